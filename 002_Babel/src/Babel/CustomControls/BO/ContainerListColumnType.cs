namespace Vallalor.Babel.CustomControls.BO
{
    /// <summary>
    /// Columns of a <see cref="Vallalor.Babel.CustomControls.ContainerList"/>.
    /// </summary>
    public enum ContainerListColumnType
    {
        /// <summary>Barcode of the container.</summary>
        Barcode,
        /// <summary>Barcode of the container.</summary>
        barcode,
        /// <summary>Barcode of the container.</summary>
        Container,
        /// <summary>Container type.</summary>
        ContainerType,
        /// <summary>Material number.</summary>
        Material,
        /// <summary>Material number.</summary>
        MaterialNumber,
        /// <summary>Material description.</summary>
        Description,
        /// <summary>Scanned type.</summary>
        Type,
        /// <summary>Scanned type.</summary>
        ScannedType,
        /// <summary>Scanned type.</summary>
        DestinationType,
        /// <summary>Material number of a service.</summary>
        HARDWARE_SHORT_NUMBER,
        /// <summary>Material description of a service.</summary>
        HARDWARE_SERVICE_DESCRIPTION
    }
}
