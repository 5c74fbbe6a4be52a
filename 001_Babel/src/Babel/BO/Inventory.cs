/*
 * Holds one inventory count document: its number, storage location, stock type, container status
 * and fiscal year, plus its item list and the items being worked on. It implements IDeliverable,
 * and IsLoaded there always reads false and ignores writes. A configuration bit mask, fixed at
 * construction, is handed to every InventoryError created by GetCofiguredError. AddError keeps a
 * bit only when that mask enables it, so callers can report every failed check and let the
 * configuration filter them.
 */
using Vallalor.Babel.SapWas;
using System;
using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    public class Inventory : IDeliverable
    {
        private string status;
        private string stockType;
        private string fiscalYear;
        private string inventoryNumber;
        private string storageLocation;
        /// <summary>
        /// Not set by the constructor; Items must be assigned before ContainerIsAlreadyPicked runs.
        /// </summary>
        private List<IItem> inventoryItems;
        private InventoryItem currentItem;
        private InventoryItem iceBinContentItem;
        private bool picked;
        private byte config;
        private InventoryError error;

        public Inventory(string inventoryNumber, string storageLocation, string stockType, string status, string fiscalYear, sbyte config)
        {
            this.fiscalYear = fiscalYear;
            this.storageLocation = storageLocation;
            this.stockType = stockType;
            this.status = status;
            this.inventoryNumber = inventoryNumber;
            // Convert.ToByte throws OverflowException on a negative sbyte, so only configurations
            // from 0 to 127 are accepted; -1 fails here.
            this.config = Convert.ToByte(config);
        }

        #region IDeliverable implementierung
        
        public string Number
        {
            get { return inventoryNumber; }
            set { inventoryNumber = value; }
        }

        public bool IsPicked
        {
            get
            {
                return picked;
            }
            set { picked = value; }
        }

        public bool IsLoaded
        {
            get
            {
                return false;
            }
            set { }
        }

        public InventoryError Error
        {
            get { return error; }
            set { error = value; }
        }
      
        #endregion
       
        public List<IItem> Items
        {
            get { return inventoryItems; }
            set { inventoryItems = value; }
        }

        public string StorageLocation
        {
            get { return storageLocation; }
            set { storageLocation = value; }
        }

        public string StockType
        {
            get { return stockType; }
            set { stockType = value; }
        }

        public string ContainerStatus
        {
            get { return status; }
            set { status = value; }
        }

        public string FiscalYear
        {
            get { return fiscalYear; }
            set { fiscalYear = value; }
        }
      
        public InventoryItem CurrentItem
        {
            get { return currentItem; }
            set { currentItem = value; }
        }
      
        public InventoryItem IceBinContentItem
        {
            get { return iceBinContentItem; }
            set { iceBinContentItem = value; }
        }
       
        /// <summary>
        /// Every list entry is cast to InventoryItem. The search stops at the first item that
        /// reports the container as picked.
        /// </summary>
        public bool ContainerIsAlreadyPicked(IContainer container)
        {
            foreach (InventoryItem item in inventoryItems)
            {
                if (item.ContainerIsAlreadyPicked(container))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each call returns a new InventoryError with an empty code, so errors from one check
        /// never carry into the next.
        /// </summary>
        public InventoryError GetCofiguredError()
        {
            return new InventoryError(config);
        }
    }

    public class InventoryError
    {
        #region error constants
        /// <summary>
        /// Each constant is a separate bit, so several kinds combine with | into one byte.
        /// </summary>
        public const byte CompanyCode = 0x01;
        public const byte Plant = 0x02;
        public const byte StorageLocation = 0x04;
        public const byte StockType = 0x08;
        public const byte ContainerState = 0x10;
        public const byte Offline = 0x20;
        #endregion

        private byte rc;
        private byte config;

        internal InventoryError(byte config)
        {
            rc = 0;
            this.config = config;
        }

        public byte ErrorCode { get { return rc; } }

        public bool NoError { get { return this.rc == 0; } }

        public bool IsError(byte rc)
        {
            // Tests the configuration, not the recorded errors: it tells whether a kind is
            // enabled. With config 0x05, IsError(Plant) is 0x05 & 0x02 = 0, so false.
            return (config & rc) > 0;
        }

        /// <summary>
        /// With config 0x05, AddError(Plant) is ignored, while AddError(StorageLocation) sets rc to
        /// 0x04 and NoError turns false.
        /// </summary>
        public void AddError(byte rc)
        {
            if (IsError(rc))
            {
                this.rc |= rc;
            }
        }
    }
}
