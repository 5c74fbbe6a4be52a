/*
 * Creates or reuses a claim delivery under the session's selected delivery. It rejects an empty
 * number or reason, and a number already used by any main delivery of the offline ticket or by a
 * claim of any other main delivery. If the selected delivery already has a claim with that number,
 * only its reason is updated. Otherwise a new claim copies the selected delivery's header data,
 * and in both cases the claim becomes session.SelectedClaim.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Operation
{
    public class CreateClaimOperation
    {
        private BabelSession session = BabelSession.Instance;

        public void Operate(string number, string reason, string deliveryType)
        { 
            if(number.Equals(string.Empty))
            {
                throw new Operation.Exceptions.EmptyDeliveryNumberException();
            }

            if (reason.Equals(string.Empty))
            {
                throw new Operation.Exceptions.EmptyDeliveryReasonException();
            }

            foreach (Delivery mainDelivery in session.ScannedOfflineTicket.CompleteDeliveries)
            {
                if (mainDelivery.Number.Equals(number))
                {
                    throw new Operation.Exceptions.DeliveryNumberAlreadyExistsException();
                }

                // The selected delivery's own claims are skipped here, so that reusing one of its
                // claim numbers reaches the update branch below instead of failing.
                if (mainDelivery != session.SelectedDelivery)
                { 
                    foreach (Delivery claimDelivery in mainDelivery.Claims)
                    {
                        if (claimDelivery.Number.Equals(number))
                        {
                            throw new Operation.Exceptions.DeliveryNumberAlreadyExistsException();
                        }
                    }
                }
            }

            // Example: with claim 700001 already under the selected delivery, entering 700001 with
            // reason "B" only changes its OrderReason to "B".
            foreach(Delivery claim in session.SelectedDelivery.Claims)
            {
                if (claim.Number.Equals(number))
                {
                    claim.OrderReason = reason;
                    session.SelectedClaim = claim;
                    return;
                }
            }

            Delivery newItem = new Delivery();
            newItem.Number = number;
            newItem.DeliveryType = deliveryType;
            // The claim is added to the list before its fields are filled, but it is the same
            // object, so the later assignments are visible through the list.
            session.SelectedDelivery.Claims.Add(newItem);
            newItem.BuKrs = session.SelectedDelivery.BuKrs;
            newItem.DeliveryDate = session.SelectedDelivery.DeliveryDate;
            newItem.OrderReason = reason;
            newItem.ShipToCustomer = session.SelectedDelivery.ShipToCustomer;
            newItem.ShipToParty = session.SelectedDelivery.ShipToParty;            
            newItem.SoldToCustomer = session.SelectedDelivery.SoldToCustomer;
            newItem.SoldToParty = session.SelectedDelivery.SoldToParty; 
                       
            // The division is copied only when the DELIVER_ON_SPART_LEVEL user parameter is off;
            // otherwise Spart is left unset on the new claim.
            if (!session.User.ParameterActive("DELIVER_ON_SPART_LEVEL"))
            {
                newItem.Spart = session.SelectedDelivery.Spart;
            }

            newItem.Status = session.SelectedDelivery.Status;
            newItem.UpdateFlag = "I";
            newItem.VkBur = session.SelectedDelivery.VkBur;
            newItem.VkOrg = session.SelectedDelivery.VkOrg;
            newItem.VStel = session.SelectedDelivery.VStel;
            newItem.VtWeg = session.SelectedDelivery.VtWeg;
            // ParentNumber links the claim back to its main delivery.
            newItem.ParentNumber = session.SelectedDelivery.Number;
            
            newItem.SapMaxItemNumber = string.Empty;
            newItem.CustomerOrderDate = string.Empty;
            newItem.CustomerOrderNumber = string.Empty;
            session.SelectedClaim = newItem;
        }
    }
}
