/*
 * Gives a purchase order's header fields, and the items inherited from ADeliverable, to the
 * picking logic. It finds the highest numeric item number and the picked cylinders that are not
 * yet on a pallet. It also gathers qualifying containers into a subcontractor stock correction
 * movement. Whether that movement is gathered at all is decided once, in the constructor, from a
 * user parameter in the session. While that parameter is off, the add and remove calls for the
 * movement do nothing.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO
{
    public class PurchaseOrder : ADeliverable
    {
        private String date;
        private ZMCT_S_PO_HEADER header;
        private bool picked = false;
        private String refDocNo;
        private PurchaseOrderItem selectedItem;
        /// <summary>
        /// The list is only stored and returned here. Nothing in this class fills or reads it.
        /// </summary>
        private List<PurchaseOrderItem> incompleteItems = new List<PurchaseOrderItem>();
        private bool bookVendorStockCorrectionMovement;
        private SubcontractorStockCorrectionMovement stockCorrection = new SubcontractorStockCorrectionMovement();

        public PurchaseOrder(ZMCT_S_PO_HEADER header)
        {
            this.header = header;
            // The parameter is read only here, so a change made later in the session does not
            // affect an order that already exists.
            this.bookVendorStockCorrectionMovement = BabelSession.Instance.User.ParameterActive("TOLLMA_GM_VENDOR_STOCK");
        }

        /// <summary>
        /// The "original" purchase order number
        /// </summary>
        public String RefDocNo
        {
            get { return this.refDocNo; }
            set { this.refDocNo = value; }
        }

        public String Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        public List<PurchaseOrderItem> IncompleteItems
        {
            get { return this.incompleteItems; }
            set { this.incompleteItems = value; }
        }

        public String CompanyCode
        {
            get { return this.header.COMP_CODE; }
        }

        public String CreateDate
        {
            get { return this.header.CREAT_DATE; }
        }

        public String CreatedBy
        {
            get { return this.header.CREATED_BY; }
        }

        public override String Number
        {
            get { return header.PO_NUMBER; }
            set { header.PO_NUMBER = value; }
        }

        public override bool IsPicked
        {
            get { return picked; }
            set { picked = value; }
        }

        public String Vendor
        {
            get { return this.header.VENDOR; }
        }

        public String VendorName
        {
            get { return this.header.VENDORNAME; }
        }

        public String ValidationStart
        {
            get { return this.header.VPER_START; }
        }

        public String ValidationEnd
        {
            get { return this.header.VPER_END; }
        }

        /// <summary>
        /// Determine the highest itemnumber in this class
        /// </summary>
        public override string MaxItemNumber
        {
            // Item numbers that do not parse as int are skipped by the empty catch. Leading zeros
            // are lost, so "00010", "00020" and "ABC" give "20". With no numeric items the result
            // is "0".
            get
            {
                int maxVal = 0;
                int currVal = 0;

                foreach (PurchaseOrderItem curr in this.Items)
                {
                    try
                    {
                        currVal = int.Parse(curr.ItemNumber);
                        if (currVal > maxVal)
                        {
                            maxVal = currVal;
                        }
                    }
                    catch
                    {
                    }
                }

                return maxVal.ToString();
            }
        }

        public bool IsCrossCompany
        {
            // Only the exact value "X" counts as cross-company.
            get { return header.CROSSCOMPANY.Equals("X"); 
            }
        }

        public PurchaseOrderItem SelectedItem
        {
            get { return selectedItem; }
            set { selectedItem = value; }
        }

        public SubcontractorStockCorrectionMovement StockCorrectionMvt
        {
            get { return stockCorrection; }
        }

        public bool HasConfigurablePos()
        {
            foreach (PurchaseOrderItem item in Items)
            {
                if (item.Product.IsConfigurable)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same three conditions as GetCylinders2Palletise, so it returns true exactly
        /// when that list would be non-empty. It stops at the first match.
        /// </summary>
        public bool HasCylinders2Palletise()
        {
            foreach (PurchaseOrderItem pItem in Items)
            {
                if(pItem.Product.TypeOfContainer.Equals(ContainerType.Cylinder))
                {
                    foreach(IContainer container in pItem.PickedContainer)
                    {
                        if(container is Cylinder && ((Cylinder)container).Pallet == null)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Cylinders are returned in item order, and within each item in pick order.
        /// </summary>
        public List<Cylinder> GetCylinders2Palletise()
        {
            List<Cylinder> cyls = new List<Cylinder>();
            foreach (PurchaseOrderItem pItem in Items)
            {
                foreach (IContainer container in pItem.PickedContainer)
                {
                    if (pItem.Product.TypeOfContainer.Equals(ContainerType.Cylinder) && container is Cylinder && ((Cylinder)container).Pallet == null)
                    {
                        cyls.Add((Cylinder)container);
                    }
                }
            }
            return cyls;
        }

        /// <summary>
        /// A container is added only if all three conditions hold: the parameter is active, the
        /// container is locked to this order's vendor, and its lock type equals
        /// StatusPicked4Shipment.
        /// </summary>
        public void AddContainer2StockCorrectionMvt(IContainer container, PurchaseOrderItem item)
        {
            if (this.bookVendorStockCorrectionMovement)
            {
                if (container.LockNumber.Equals(this.Vendor))
                {
                    if (container.LockType.Equals(PurchaseOrder.StatusPicked4Shipment))
                    {
                        this.stockCorrection.Add(container, item);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the container from every movement item that holds it, not just the first one.
        /// </summary>
        public void RemoveContainerFromStockCorrectionMvt(IContainer container)
        {
            if (this.bookVendorStockCorrectionMovement)
            {
                foreach (GMItem gmi in this.stockCorrection.Items)
                {
                    if (gmi.ContainerIsAlreadyPicked(container))
                    {
                        gmi.RemovePickedContainer(container);
                    }
                }
            }
        }
    }
}
