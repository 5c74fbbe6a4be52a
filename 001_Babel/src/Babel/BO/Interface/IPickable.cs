/*
 * Picking contract to add, remove, clear, fetch by index and test membership of picked containers.
 */
namespace Vallalor.Babel.BO
{
    public interface IPickable
    {
        void AddPickedContainer(IContainer container);
        void RemovePickedContainer(IContainer container);
        IContainer GetPickedContainer(int index);
        void ClearPickedItems();
        bool ContainerIsAlreadyPicked(IContainer container);
    }
}
