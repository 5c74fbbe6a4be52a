/*
 * Adds a scanned shipment or delivery to the session's scanned offline ticket, or takes it off
 * again. Operate sends the number to the unloading or the loading path. Both fetch the document
 * through the session, refuse deliveries that belong to a shipment, and otherwise set the ticket's
 * shipment or append to its delivery list. Scanning something already on the ticket asks whether
 * to remove it, and scanning a different shipment asks whether to replace the current one. The
 * loading path also rejects deliveries from another plant, already updated ones and unpicked ones,
 * each with a message dialog.
 */
using System;

using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Workflow.Operation
{
    public class ScanForOfflineTicketOperation
    {
        #region Fields
        BabelSession session = BabelSession.Instance;
        BabelResourceManager manager = BabelResourceManager.Instance;
        #endregion Fields


        #region Methods

        /// <summary>
        /// The unloading path converts the number to the internal shipment format first; the
        /// loading path uses it as entered.
        /// </summary>
        public void Operate(string number, bool forUnloading)
        {
            if (forUnloading)
                ForUnloading(number);
            else
                ForLoading(number);
        }

        public void ForUnloading(string number)
        {
            // A null result ends the method without any message.
            IDeliverable deliverable = session.GetUnloadingDoc(
                StringUtil.ConvertShipmentNumberToInternalFormat(number));

            if (deliverable != null)
            {
                if (deliverable is Shipment)
                {
                    Shipment shipment = deliverable as Shipment;

                    if (session.ScannedOfflineTicket.Shipment != null)
                    {
                        if (session.ScannedOfflineTicket.Shipment.Number.Equals(shipment.Number))
                        {
                            ShowRemoveShipmentDialog(shipment);
                        }
                        else
                        {
                            ShowReplaceShipmentDialog(shipment);
                        }
                    }
                    else
                    {
                        // With no shipment on the ticket yet, the scanned one is set without
                        // asking.
                        session.ScannedOfflineTicket.Shipment = shipment;
                    }
                }
                else if (deliverable is Delivery)
                {
                    Delivery delivery = deliverable as Delivery;

                    if (!delivery.ShipmentNumber.Equals(string.Empty))
                    {
                        // A delivery that belongs to a shipment is only reported and not added.
                        DeliveryIsPartOfShipment(delivery.Number, delivery.ShipmentNumber);                         
                    }
                    else
                    {
                        // If the delivery is already on the ticket, the remove dialog is offered
                        // and nothing is added.
                        foreach (Delivery del in session.ScannedOfflineTicket.Deliveries)
                        {
                            if (del.Number.Equals(delivery.Number))
                            {
                                ShowRemoveDeliveryDialog(del);
                                return;
                            }
                        }
                        session.ScannedOfflineTicket.Deliveries.Add((Delivery)deliverable);
                        // The delivery is stamped with the ticket number only when it is added.
                        delivery.OfflineTicketNumber = session.ScannedOfflineTicket.OfflineTicketNumber;
                    }
                }
            }

        }

        public void ForLoading(string number)
        {
            // Tries the number as a shipment first and falls back to a delivery lookup only when
            // no shipment is found.
            IDeliverable deliverable = session.GetShipment(number, "X", true);

            if (deliverable != null)
            {
                Shipment shipment = deliverable as Shipment;
                
                // Every delivery of the shipment must pass the plant, updated and picked checks;
                // the first failure shows its dialog and drops the whole shipment.
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    if (!IsFittingVstel(delivery))
                    {
                        return;
                    }
                    else 
                    {
                        if (delivery.IsUpdated)
                        {
                            BabelDialog.Show(string.Format(manager.GetString("ERROR_DELIVERY_ALREADY_PROCESSED"), delivery.Number));
                            return;
                        }
                        // For shipment deliveries, being picked for a shipment also counts as
                        // picked, unlike in the single delivery check below.
                        if (!delivery.IsPicked && !delivery.IsPicked4Shipment && !delivery.IsClaim && !delivery.IsLoaded)
                        {
                            DeliverableNotPicked(delivery.Number);
                            return;
                        }
                    }
                }

                // The same shipment handling as in ForUnloading.
                if (session.ScannedOfflineTicket.Shipment != null)
                {
                    if (session.ScannedOfflineTicket.Shipment.Number.Equals(shipment.Number))
                    {
                        ShowRemoveShipmentDialog(shipment);
                    }
                    else
                    {
                        ShowReplaceShipmentDialog(shipment);
                    }
                }
                else
                {
                    session.ScannedOfflineTicket.Shipment = (Shipment)shipment;
                }
            }
            else // deliverable == null
            {
                deliverable = session.GetDelivery(number, "X", false);

                Delivery delivery = deliverable as Delivery;

                if (delivery != null)
                {
                    // For a single delivery the checks run in this order: part of a shipment,
                    // wrong plant, already updated, not picked, already on the ticket; each shows
                    // a dialog and stops.
                    if (!delivery.ShipmentNumber.Equals(string.Empty))
                    {
                        DeliveryIsPartOfShipment(delivery.Number, delivery.ShipmentNumber);  
                        return;
                    }

                    if (!IsFittingVstel(delivery))
                    {
                        return;
                    }

                    if (delivery.IsUpdated)
                    {
                        BabelDialog.Show(string.Format(manager.GetString("ERROR_DELIVERY_ALREADY_PROCESSED"), delivery.Number));
                        return;
                    }
                    if (!delivery.IsPicked && !delivery.IsLoaded && !delivery.IsClaim)
                    {
                        DeliverableNotPicked(deliverable.Number);
                        return;
                    }

                    foreach (Delivery del in session.ScannedOfflineTicket.Deliveries)
                    {
                        if (del.Number.Equals(delivery.Number))
                        {
                            ShowRemoveDeliveryDialog(del);
                            return;
                        }
                    }

                    session.ScannedOfflineTicket.Deliveries.Add((Delivery)deliverable);
                    ((Delivery)deliverable).OfflineTicketNumber = session.ScannedOfflineTicket.OfflineTicketNumber;
                }
 
            }    
        }

        private void DeliveryIsPartOfShipment(string number, string shipmentNumber)
        {
            
            BabelDialog.Show(string.Format(manager.GetString("DELIVERY_PART_OF_SHIPMENT"), number, shipmentNumber));            
        }

        private void ShowReplaceShipmentDialog(Shipment shipment)
        {
            // Only a Yes swaps in the new shipment; any other answer keeps the current one.
            DialogResult result = BabelDialog.Show(
                string.Format(manager.GetString("SHIPMENT_ALREADY_LOADED"), 
                session.ScannedOfflineTicket.Shipment.Number, 
                shipment.Number),
                string.Empty,
                MessageBoxButtons.YesNo);

            switch (result)
            {
                case DialogResult.Yes:
                    session.ScannedOfflineTicket.Shipment = (Shipment)shipment;
                    return;

                default:
                    break;
            }
        }

        public void ShowRemoveDeliveryDialog(Delivery delivery)
        {
            // Only a Yes removes the delivery from the ticket's list.
            DialogResult result = BabelDialog.Show(
                string.Format(manager.GetString("DELIVERY_ALREADY_LOADED"),
                delivery.Number),
                string.Empty,
                MessageBoxButtons.YesNo);

            switch (result)
            {
                case DialogResult.Yes:
                    session.ScannedOfflineTicket.Deliveries.Remove(delivery);
                    return;

                default:
                    break;
            }
        }

        private void ShowRemoveShipmentDialog(Shipment shipment)
        {
            // Only a Yes clears the ticket's shipment.
            DialogResult result = BabelDialog.Show(
                string.Format(manager.GetString("SHIPMENT_ALREADY_LOADED_SAME"),
                shipment.Number),
                string.Empty,
                MessageBoxButtons.YesNo);

            switch (result)
            {
                case DialogResult.Yes:
                    session.ScannedOfflineTicket.Shipment = null;
                    return;

                default:
                    break;
            }
        }

        protected void DeliverableNotPicked(string number)
        {
            BabelDialog.Show(string.Format(manager.GetString("DELIVERABLE_NOT_PICKED"), number));
        }

        protected void DeliverableNotUpdated(string number)
        {
            BabelDialog.Show(string.Format(manager.GetString(""), number));
        }

        private bool IsFittingVstel(Delivery delivery)
        {
            // Compares the delivery's VStel with the session plant's Werks; on a mismatch the user
            // is told and false is returned.
            if (!delivery.VStel.Equals(session.Plant.Werks))
            {
                BabelDialog.Show(
                    string.Format(
                    manager.GetString("ERROR_DELIVERY_WRONG_PLANT_LOADING"),
                    delivery.Number, delivery.VStel)
                    
                    );
                return false;
            }

            return true;
        }

        #endregion Methods
    }
}
