/*
 * Builds a new stock delivery of type "03" from supplying and receiving plant, purchOrg,
 * purchGroup and the empties flags, and puts it in session.SelectedDelivery for the following
 * steps.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Action;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation {
    public class CreateDeliveryStockOperation {

        private BabelSession session = BabelSession.Instance;

        public void Operate(string supplyingPlant, string receivingPlant, string purchOrg,
            string purchGroup, bool isEmpties, bool confirmStatusChange) {
            Delivery _delivery = new Delivery();
            _delivery.Number = ".";
            _delivery.BuKrs = session.User.CompanyCode;
            _delivery.DeliveryType = "03";
            _delivery.VStel = supplyingPlant;
            _delivery.VkOrg = purchOrg;
            _delivery.EkGrp = purchGroup;
            _delivery.IsEmptiesStock = isEmpties;
            _delivery.EmptiesStockConfirmStatusChange = confirmStatusChange;
            _delivery.ShipToParty = receivingPlant;
            // An invalid customer number or a connection error aborts the action; a null customer
            // instead raises InvalidCustomerNumberException with a message.
            try {
                _delivery.ShipToCustomer = session.GetCustomer(_delivery.ShipToParty, string.Empty, _delivery.DeliveryType);
            } catch (InvalidCustomerNumberException) {
                throw new ActionAbortedException();
            } catch (WasConnectionErrorException) {
                throw new ActionAbortedException();
            }
            if (_delivery.ShipToCustomer == null) {
                throw new InvalidCustomerNumberException(BabelResourceManager.Instance.GetString("ERROR_NO_SHIP_TO_PARTY"));
            }
            // DePalletSto is copied from the first plant whose Werks equals the receiving plant;
            // with no match the delivery keeps its default.
            foreach (Plant plant in session.PlantList) {
                if (plant.Werks.Equals(receivingPlant)) {
                    _delivery.DePalletSto = plant.DePalletSto;
                    break;
                }
            }
            session.SelectedDelivery = _delivery;
        }
    }
}
