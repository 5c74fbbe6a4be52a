/*
 * Holds dialog result and button-set enums plus pallet dialog flags. DialogResult and
 * MessageBoxButtons share names with System.Windows.Forms types, so a file importing both
 * namespaces must qualify them.
 */
namespace Vallalor.Babel.Dialog
{
    public enum DialogResult
    {
        OK,
        Yes,
        No,
        Cancel,
        Add,
        Delete,
        None,
        Product,
        Container,
        CashSales,
        Rushorder,
        Exit
    };

    public enum MessageBoxButtons
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel,
        AddDeleteCancel,
        ContainerProduct,
        YesNoExit
    };

    /// <summary>
    /// Distinct single-bit flags combined with OR; All is 1+2+4+8 = 15, and that addition equals OR
    /// only because no bits overlap.
    /// </summary>
    public static class PalletDialogButtons
    {
        public const byte None = 0x0;
        public const byte TakePallet = 0x1;
        public const byte BreakPallet = 0x2;
        public const byte TakeContainerOut = 0x4;
        public const byte Palletise = 0x8;
        public const byte All = TakePallet + BreakPallet + TakeContainerOut + Palletise;
    }

    /// <summary>
    /// This is a plain enum, not flags, and its order differs from the constants above: for
    /// example, BreakPallet is 3 here but 0x2 there.
    /// </summary>
    public enum PalletDialogResult
    {
        None,
        TakePallet,
        TakeContainerOut,
        BreakPallet,
        GoPalletise,
        Cancel
    }
}
