/*
 * Looks up a delivery by number, online through the session or offline in the scanned ticket,
 * checks it and stores it in session.SelectedDelivery. Some rejections only show a message, clear
 * the selection and return, while others throw. Callers must therefore check SelectedDelivery as
 * well as catch exceptions. Online, it also resolves already-picked deliveries and, when the user
 * parameter allows, pre-fills untracked mass products with as much stock as is available.
 */
using System;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.BO;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Util;
using Vallalor.Babel.Printing;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
	public class SelectDeliveryOperation
	{
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;
		
		internal void Operate(string number, Boolean online)
        {
            if (number.Equals(string.Empty))
            {
                throw new EmptyDeliveryNumberException();
            }
            
            if (online)
            {
                Delivery delivery = session.GetDelivery(number, "X", false);

                // A delivery that belongs to a shipment is refused unless the user may run the
                // online shipment delivery transaction.
                if (delivery != null && !delivery.ShipmentNumber.Equals(string.Empty) 
                    && !session.User.Credentials.IsValidTransaction(Transactions.ShipmentDeliveryOnline))
                {
                    BabelDialog.Show(
                        string.Format(manager.GetString("ERROR_DELIVERY_PART_OF_SHIPMENT"), number, delivery.ShipmentNumber)
                        );
                    session.SelectedDelivery = null;
                    return;
                }

                session.SelectedDelivery = delivery;

                // A null delivery skips this block and ends in DeliveryNumberNotFoundException,
                // with SelectedDelivery already set to null.
                if (delivery != null)
                {
                    //Check create deliery date
                    if (!delivery.IsNew)
                    {
                        DateTime currentDate = System.DateTime.Now;
                        // Warns, without stopping, when the delivery date lies more than one month
                        // after the current time. A date five weeks ahead shows the message, and
                        // one three weeks ahead does not. New deliveries skip this check.
                        DateTime tmp = currentDate.AddMonths(1);
                        if (tmp.CompareTo(StringUtil.ConvertString2DateTime(delivery.DeliveryDate)) < 0)
                        {
                            BabelDialog.Show(manager.GetString("MESSAGE_CHECK_PDA_DATE"));
                        }
                    }

                    if (delivery.IsPicked)
                    {
                        // The question is asked only when something was picked and the user has
                        // ALERT_DELIVERABLE_PICKED active; otherwise No is assumed. Yes discards
                        // the picking, No treats the picked items as delivered, and any other
                        // result aborts.
                        DialogResult result = (DialogResult)(delivery.HasAnythingPicked && session.User.ParameterActive("ALERT_DELIVERABLE_PICKED")
                            ? BabelDialog.Show(String.Format(manager.GetString("DIALOG_ONLINE_DELIVERY_ALREADY_PICKED"), delivery.Number), String.Empty, MessageBoxButtons.YesNo)
                            : DialogResult.No);

                        switch (result)
                        {
                            case DialogResult.Yes: delivery.ClearPicking(); break;
                            case DialogResult.No: delivery.MovePicked2Delivered(); break;
                            default: throw new ActionAbortedException();
                        }
                    }

                    // Deliveries that were already processed are refused with a message rather
                    // than an exception.
                    if (delivery.IsUpdated)
                    {
                        BabelDialog.Show(string.Format(manager.GetString("ERROR_DELIVERY_ALREADY_PROCESSED"), delivery.Number));
                        session.SelectedDelivery = null;
                        return;
                    }

                    // Each untracked mass product item is delivered with its ordered quantity,
                    // limited by stock. Availability is checked for the ordered amount plus what
                    // was delivered before, and configurable products skip the check.
                    if (session.User.ParameterActive("DELIVERY_AUTO_DELIV_UNTRACKED") && !delivery.IsPicked)
                    {
                        foreach (DeliveryItem item in delivery.Items)
                        {
                            if (item.Product.IsMassproduct && !item.Product.IsAlwaysBatched)
                            {
                                MassProduct untracked = new MassProduct(item.Product, item.Charge);
                                untracked.Quantity = item.QuantityOrdered;
                                Decimal alreadyDelivered = delivery.DeliveredUntrackedQty(untracked);
                                try
                                {
                                    if (!untracked.Product.IsConfigurable)
                                    {
                                        session.CheckAvailability(untracked, untracked.Quantity + alreadyDelivered, item.Unit);
                                    }
                                    item.AddDeliveredUntracked(untracked);
                                }
                                catch (InsufficientStockException insufficientStockException)
                                {
                                    // On a shortage, only the stock not yet taken by earlier
                                    // deliveries is added. For example, with 10 ordered, 4 already
                                    // delivered and 12 available, the check for 14 fails and 12 -
                                    // 4 = 8 is delivered. With 3 available, the result is -1 and
                                    // nothing is added.
                                    untracked.Quantity = insufficientStockException.Available - alreadyDelivered;
                                    if (untracked.Quantity > 0)
                                    {
                                        item.AddDeliveredUntracked(untracked);
                                    }
                                }
                            }
                        }
                    }
                    return;
                }
            }
            else
            {
                // Offline, the first delivery in the ticket that matches the number is used. A
                // delivery that is no longer open throws ActionAbortedException after its message,
                // and the date warning here runs without the IsNew test.
                foreach (Delivery delivery in session.ScannedOfflineTicket.CompleteDeliveries)
                {
                    if (delivery.IsNumber(number))
                    {
                        if (!delivery.IsOpen)
                        {
                            BabelDialog.Show(string.Format(manager.GetString("ERROR_DELIVERY_ALREADY_PROCESSED"), delivery.Number));
                            throw new ActionAbortedException();
                        }
                        session.SelectedDelivery = delivery;
                        DateTime currentDate = System.DateTime.Now;
                        DateTime tmp = currentDate.AddMonths(1);
                        if (tmp.CompareTo(StringUtil.ConvertString2DateTime(delivery.DeliveryDate)) < 0)
                        {
                            BabelDialog.Show(manager.GetString("MESSAGE_CHECK_PDA_DATE"));
                        }
                        return;
                    }
                }
            }
            // Reached when no delivery matches offline or when the online lookup returned null.
            throw new DeliveryNumberNotFoundException();
        }
	}
}
