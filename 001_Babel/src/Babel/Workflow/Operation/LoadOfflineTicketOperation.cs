/*
 * Loads an offline ticket before switching the application to offline delivery. It checks the
 * ticket has complete deliveries and a user, stamps it with the session plant, then picks and
 * loads its shipment and loads every delivery through the session. Only when all of that succeeds
 * are the session closed, the online flag cleared, the ticket saved and the transaction set to
 * OfflineDelivery.
 */
using System;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Operation
{
    public class LoadOfflineTicketOperation
    {
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;

        public void Operate()
        {
            OfflineTicket ticket = session.ScannedOfflineTicket;
            // No complete deliveries raises LoadPickableException, while a missing user raises
            // ActionAbortedException with the same message.
            if (ticket.CompleteDeliveries.Count == 0)
            {
                BabelDialog.Show(manager.GetString("ERROR_NO_DELIVERABLE_SELECTED"),string.Empty);
                throw new LoadPickableException();
            }
            if (ticket.User == null)
            {
                BabelDialog.Show(manager.GetString("ERROR_NO_DELIVERABLE_SELECTED"), string.Empty);
                throw new ActionAbortedException();
            }
            ticket.Plant = session.Plant;
            try
            {

                if (ticket.Shipment != null)
                {
                    // Picking runs only when the shipment is neither picked nor loaded; loading is
                    // attempted whenever a shipment exists.
                    if (!(ticket.Shipment.IsPicked || ticket.Shipment.IsLoaded))
                    {
                        if (!session.PickShipment(ticket.Shipment))
                        {
                            throw new LoadPickableException();
                        }
                        ticket.Shipment.IsPicked = true;
                    }
                    if (!session.LoadShiment(ticket.Shipment))
                    {
                        throw new LoadPickableException();
                    }
                }
                foreach (Delivery delivery in ticket.Deliveries)
                {
                    if (!session.LoadDelivery(delivery))
                    {
                        // Stock deliveries get a second load attempt after SetLoaded; any other
                        // failed delivery throws at once.
                        if (delivery.IsStock || delivery.IsStockCC)
                        {
                            delivery.SetLoaded();
                            if (!session.LoadDelivery(delivery))
                            {
                                throw new LoadPickableException();
                            }
                        }
                        else
                        {
                            throw new LoadPickableException();
                        }
                    }
                }
                // Any earlier failure throws before this point, so the session stays open and
                // online when a load fails.
                session.Close();
                session.BabelIsOnline = false;
                PersistenceConnection.Instance.SaveOfflineTicket();
                session.Transaction.Transaction = Transaction.Transactions.OfflineDelivery;
            }
            catch (LoadPickableException)
            {
                // Rethrown without a dialog, so the caller can tell a pick or load failure from
                // other errors.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is shown to the user and then rethrown.
                BabelDialog.Show(ex.Message);
                throw ex;
            }
        }
    }
}
