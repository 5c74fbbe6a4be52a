/*
 * Completes toll palletisation for a purchase order. The stock correction movement is completed,
 * any given cylinders are added to the pallet, toll manufacturing is completed through the
 * session, and all locks are released. When both a pallet and cylinders are given, the order is
 * then reloaded and becomes session.ScannedDeliverable.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;

using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow.Operation
{
    class CompleteTollPalletisationOperation
    {
        private BabelSession session = BabelSession.Instance;

        internal void Operate(PurchaseOrder purchaseOrder, Pallet pallet, List<Cylinder> cylinders)
        {
            this.session.CompleteSorting((IGoodsMovement)purchaseOrder.StockCorrectionMvt);

            if (pallet != null && cylinders != null)
            {
                foreach (Cylinder cylinder in cylinders)
                {
                    pallet.Cylinder.Add(cylinder);
                }
            }

            // A false result throws before UnlockAll, so the locks are not released in that case.
            if (!this.session.CompleteTollManufacturing(purchaseOrder, pallet))
                throw new ActionAbortedException();
            this.session.UnlockAll();

            if (pallet != null && cylinders != null)
            {
                // The reloaded order takes over the reference document number and the selected
                // item, matched by ItemNumber. For items whose product is always batched, it also
                // takes Charge and ExpireDate from the order passed in. A failed reload throws
                // LoadPickableException.
                PurchaseOrder po = this.session.GetPurchaseOrder(purchaseOrder.Number, purchaseOrder.Date);
                if (po == null)
                    throw new LoadPickableException();
                po.RefDocNo = purchaseOrder.RefDocNo;

                if (purchaseOrder.SelectedItem != null)
                {
                    foreach (PurchaseOrderItem item in po.Items)
                    {
                        if (item.ItemNumber.Equals(purchaseOrder.SelectedItem.ItemNumber))
                        {
                            po.SelectedItem = item;
                            break;
                        }
                    }
                }

                foreach (PurchaseOrderItem item in purchaseOrder.Items)
                {
                    if (item.Product.IsAlwaysBatched)
                    {
                        foreach (PurchaseOrderItem poItem in po.Items)
                        {
                            if (poItem.ItemNumber.Equals(item.ItemNumber))
                            {
                                poItem.Charge = item.Charge;
                                poItem.ExpireDate = item.ExpireDate;
                                break;
                            }
                        }
                    }
                }

                this.session.ScannedDeliverable = po;
            }
        }        
    }
}
