using System;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Shared by containers that carry batch data. Most dates are strings, and some members are
    /// read-only or write-only.
    /// </summary>
    public interface IBatchable
    {
        /// <summary>
        /// Gets the barcode of the container
        /// </summary>
        string Barcode
        { 
            get;
        }

        /// <summary>
        /// Holds the serial number 
        /// </summary>
        string BatchNumber
        { 
            set;
            get;
        }

        /// <summary>
        /// Holds the validity (als branch: expiry date)
        /// </summary>
        string BestBeforeDate
        { 
            set;
            get; 
        }

        /// <summary>
        /// Holds a next mdm date
        /// </summary>
        string NextImpDate
        { 
            set; 
            get;
        }

        /// <summary>
        /// Holds a next mdm date for minimum shelf life date
        /// </summary>
        DateTime MinShelfLifeUnderRunDate
        {
            // Unlike the other dates this is a DateTime and has no setter.
            get;
        }

        /// <summary>
        /// Holds the plant number. Corresponds with a customer number
        /// </summary>
        string CompanyCode
        {
            set;
            get;
        }

        /// <summary>
        /// Information of pre-filled container
        /// </summary>
        Product FullProduct
        {
            set;
            get;
        }

        /// <summary>
        /// Information about the content after flushing a container
        /// Filling station uses this for getting the content of an
        /// empty bundle tank
        /// </summary>
        Product EmptyProduct
        {
            set;
            get;
        }

        /// <summary>
        /// "Determines, whether the item is a bundle or not"
        /// </summary>
        bool IsBundle
        {
            get;
        }

        /// <summary>
        /// Determines, whether the item is a cylinder or not
        /// </summary>
        bool IsCylinder
        {
            get;
        }

        /// <summary>
        /// Determines whether the item is an ice bin or not
        /// </summary>
        bool IsIceBin
        {
            get;
        }

        /// <summary>
        /// Write-only; the interface offers no getter.
        /// </summary>
        string StorageLoc
        {
            set;
        }

        /// <summary>
        /// Read-only, in the same way as Barcode.
        /// </summary>
        string ContainerId
        {
            get;
        }

        string ClaimLabel
        {
            set;
            get;
        }
    }
}
