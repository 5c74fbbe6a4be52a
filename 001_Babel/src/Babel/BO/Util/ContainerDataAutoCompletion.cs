using System;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// Completes the master data of a container that SAP reports incomplete, so that it can be processed:
    /// a cylinder without manufacturer gets the unknown manufacturer and a temporary manufacturer number.
    /// </summary>
    public class ContainerDataAutoCompletion
    {
        private const string tempManufCylNumberPrefix = "TEMP_";

        public static void Complete(IContainer container)
        {
            // Only cylinders are completed; other containers stay unchanged.
            Cylinder cylinder = container as Cylinder;
            if (cylinder == null)
            {
                return;
            }

            // Only empty fields are filled, and values already present are kept.
            if (cylinder.ManufacturerId.Equals(string.Empty))
            {
                cylinder.ManufacturerId = ABabelObjectConst.ManufacturerIdUnknown;
            }
            if (cylinder.ManufCylNr.Equals(string.Empty))
            {
                // For example, barcode 123 gives the manufacturer number "TEMP_123".
                cylinder.ManufCylNr = tempManufCylNumberPrefix + cylinder.Barcode;
            }
        }
    }
}
