/*
 * Undo contract with an int identifier plus enlist, snapshot, discard and apply steps.
 */
namespace Vallalor.Babel.Persistence
{
    public interface IUndoObject
    {
        int UndoIdentifier { get; }

        void Add2UndoTransaction();
        void CloneUndoData();
        void DeleteUndoData();
        void PerformUndo();
    }
}
