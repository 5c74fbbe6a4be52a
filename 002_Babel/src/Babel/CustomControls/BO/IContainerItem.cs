namespace Vallalor.Babel.CustomControls.BO
{
    /// <summary>
    /// An item a <see cref="Vallalor.Babel.CustomControls.ContainerList"/> shows.
    /// </summary>
    public interface IContainerItem
    {
        /// <summary>
        /// Read-only texts, one for each kind of column the list can show.
        /// </summary>
        string DisplayedBarcode { get; }
        string DisplayedContainerType { get; }
        string DisplayedMaterialNumber { get; }
        string DisplayedScannedType { get; }
        string DisplayedMaterialDescr { get; }
    }
}
