using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Helper.PO {
	public class UntrackedPurchaseOrderHelper : AUntrackedHelper {
		
		private PurchaseOrder purchaseOrder = null;
		private IUntracked untracked = null;
        private BabelSession session = BabelSession.Instance;

        public UntrackedPurchaseOrderHelper( PurchaseOrder purchaseOrder, IUntracked untracked ) {
			this.purchaseOrder = purchaseOrder;
			this.untracked = untracked;
		}

		public override IDeliverable Deliverable {
			get { return purchaseOrder; }
		}

		public override IUntracked Untracked {
			get { return untracked; }
		}

		//check if the used delivery allows an untracked picking + returning a bool value for the action
		public override bool UntrackedNeeded() {
			decimal quantityInPo = new decimal(0);
			bool Response = false;
			
			if ( untracked.Quantity < new decimal( 0 ) ) {
				return true;
			}
	
			foreach ( PurchaseOrderItem item in purchaseOrder.Items ) {
				if ( item.MatNr.Equals( untracked.ProductNumber ) ) {
					quantityInPo = quantityInPo + ( item.QuantityOrdered - item.QuantityActual );
				}
			}
			
			if ( untracked.Quantity <= quantityInPo ) {
					Response = true;
				}
			return Response;
		}
		//check if untracked amount can be added as untracked extra load to the pickdelivery
		public override bool AllowsUntrackedAsExtraLoad() {
			// Purchase orders never take untracked extra loads, so AddUntrackedAsExtraload below
			// does nothing.
			return false;
		}

		public override void AddUntrackedAsExtraload() {
			
		}

		//split the untracked item and transfer them to the pickdelivery items
		public override void AddUntracked() {
			// Every matching item receives the untracked in turn. The loop stops early only once
			// the quantity has reached exactly zero.
			foreach ( PurchaseOrderItem item in purchaseOrder.Items ) {
				if ( item.MatNr.Equals( untracked.ProductNumber ) ) {
					item.AddPickedUntracked( untracked );
				}
				if ( untracked.Quantity == new decimal( 0 ) ) {
					break;
				}
			}
		}
	}
}
