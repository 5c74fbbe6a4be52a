/*
 * Undoes the picking of the scanned pallet and its cylinders, but only during a picking
 * transaction. For a shipment, every cylinder and then the pallet are removed from the shipment.
 * For a delivery, each item is checked and only containers the item reports as already picked are
 * removed. Finally ScannedPallet is cleared.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// </summary>
	public class RemoveCompletePalletOperation
	{
        private BabelSession session = BabelSession.Instance;

        /// <summary>
		/// Constructor
		/// </summary>
		public RemoveCompletePalletOperation()
		{
		}

        internal void Operate()
        {
            Transactions tc = session.Transaction.Transaction;
	        // Outside picking, the method returns early and ScannedPallet is left as it is.
	        switch (tc) {
	        case Transactions.Picking: break;
	        default: return;
            }
            
            if (session.ScannedDeliverable is Shipment)
            {
                Shipment shipment = session.ScannedDeliverable as Shipment;
                foreach (Cylinder cylinder in session.ScannedPallet.Cylinder)
			    {
				    shipment.RemovePickedContainer(cylinder);
			    }
                shipment.RemovePickedContainer(session.ScannedPallet);
            }
            else if (session.ScannedDeliverable is Delivery)
            {
                Delivery delivery = session.ScannedDeliverable as Delivery;
                // The pallet check sits inside the cylinder loop, so it runs once per cylinder.
                // With no cylinders, the delivery items are not touched.
                foreach (Cylinder cylinder in session.ScannedPallet.Cylinder)
			    {
				    foreach (DeliveryItem item  in delivery.Items)
                    {
                        if (item.ContainerIsAlreadyPicked(session.ScannedPallet))
                        {
                            item.RemovePickedContainer(session.ScannedPallet);
                        }
                        if (item.ContainerIsAlreadyPicked(cylinder))
                        {
                            item.RemovePickedContainer(cylinder);
                        }
                    }
			    }
            }

			session.ScannedPallet = null;
        }
	}
}
