/*
 * Builds a new Delivery from header values, a Costcenter or a ProductionOrder, and stores it as
 * the session's selected delivery. For header values it resolves the partner missing from the
 * input. A sold-to number leads through the customer's IsWe contacts to the ship-to party, and a
 * ship-to number leads through IsAg contacts to the sold-to party. Contacts are filtered by sales
 * organisation, distribution channel and division, where an empty header value matches any
 * contact. One match is taken directly, several are offered in a sorted choice dialog, and lookup
 * failures become ActionAbortedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class CreateDeliveryOperation
    {
        #region Member Variables

        /// <summary>
        /// The session supplies the user's company code and the customer lookups, and it receives
        /// the new delivery. The manager supplies the localized error and dialog texts.
        /// </summary>
        private BabelSession session = BabelSession.Instance;
        private BabelResourceManager manager = BabelResourceManager.Instance;

        #endregion

        #region Operate: CreateDelivery

        /// <summary>
        /// Fills the delivery header, then resolves the second partner from customerNo. It returns
        /// normally only after both partner numbers and customers are set; every other outcome ends
        /// in an exception.
        /// </summary>
        public void Operate(bool isSoldToCustomer, string customerNo, string plant, string salesOrganisation,
                                string distributionChannel, string division, string deliveryType, string salesGroup,
                                    string customerPoNumber, string customerPoDate, bool isFreeOfCharge)
        {
            Delivery delivery = new Delivery();
            // Maps the display key of each matching contact to that contact. keyItem keeps the
            // most recently added key, which is the only key when exactly one contact matches.
            Hashtable htCustomers = new Hashtable();
            Object keyItem = null;

            delivery.Number = ".";
            delivery.DeliveryType = deliveryType;

            delivery.Spart = division;
            delivery.VStel = plant;
            delivery.VtWeg = distributionChannel;
            delivery.VkOrg = salesOrganisation;
            delivery.VkBur = salesGroup;
            // The company code comes from the logged-in user, not from the caller.
            delivery.BuKrs = session.User.CompanyCode;
            
            delivery.CustomerOrderNumber = customerPoNumber;
            delivery.CustomerOrderDate = customerPoDate;

            delivery.UpdateFlag =  "I";

            delivery.IsFreeOfCharge = isFreeOfCharge;

            // Check if this is a blank voucher delivery: If so, set flag
            if (deliveryType.Equals("09"))
            {
                // The delivery carries type 01 plus the IsBlankVoucher flag, so every GetCustomer
                // call below passes 01, not 09.
                delivery.DeliveryType = "01";
                delivery.IsBlankVoucher = true;
            }

            // Assigned before any customer lookup, so the session already refers to this delivery
            // when a lookup or selection step below throws.
            session.SelectedDelivery = delivery;
            
            // Sold to party checking
            if (isSoldToCustomer)
            {
                // customerNo is the sold-to party here; it is converted to the internal number
                // format before the lookup.
                delivery.SoldToParty = StringUtil.ConvertCustomerNumberToInternalFormat(customerNo);
                try
                {
                    delivery.SoldToCustomer = session.GetCustomer(delivery.SoldToParty, delivery.Spart, delivery.DeliveryType);
                    // BlockCheck runs inside the try, so an InvalidCustomerNumberException or
                    // WasConnectionErrorException from either call ends the workflow as
                    // ActionAbortedException.
                    delivery.SoldToCustomer.BlockCheck();
                }
                catch (InvalidCustomerNumberException)
                {
                    throw new ActionAbortedException();
                }
                catch (WasConnectionErrorException)
                {
                    throw new Workflow.Operation.Exceptions.ActionAbortedException();
                }

                // This check sits outside the try, so its exception reaches the caller as is
                // rather than becoming ActionAbortedException.
                if (delivery.SoldToCustomer == null)
                {
                    throw new Workflow.Operation.Exceptions.InvalidCustomerNumberException(manager.GetString("ERROR_NO_SOLD_TO_PARTY"));                    
                }

                // Check customer for correct sales org - there could be more than one
                foreach (CustomerContact customerContact in delivery.SoldToCustomer.Contacts)
                {
                    // Only contacts flagged IsWe are candidates for the ship-to party in this
                    // branch.
                    if (customerContact.IsWe)
                    {   // matching criteria found?
                        // Each of the three checks passes when the values match or the delivery
                        // value is empty. For example, an empty VkOrg with VtWeg 10 and Spart 00
                        // accepts contacts of any sales organisation in channel 10 and division
                        // 00.
                        if (customerContact.VkOrg == delivery.VkOrg || delivery.VkOrg.Equals(String.Empty))
                        {
                            if (customerContact.VtWeg == delivery.VtWeg || delivery.VtWeg.Equals(String.Empty))
                            {
                                if (customerContact.Spart == delivery.Spart || delivery.Spart.Equals(String.Empty))
                                {
                                    // If there was more than only one entry found: unify the entry
                                    keyItem = StringUtil.CutLeadingZeros(customerContact.KunNr2) + ", " +
                                                               customerContact.VkOrg + ", " +
                                                               customerContact.VtWeg + ", " +
                                                               customerContact.Spart + "\r" +
                                                               customerContact.Name1 + "\r" +
                                                               customerContact.Stras + "\r" +
                                                               customerContact.Pstlz + " " +
                                                               customerContact.Ort01;
                                    // The key combines number, sales area, name, street, and
                                    // postal code with city, so contacts with the same number but
                                    // different sales areas get distinct keys. Adding an identical
                                    // key twice makes Hashtable.Add throw ArgumentException.
                                    htCustomers.Add(keyItem, customerContact);
                                }
                            }
                        }
                    } // if (customerContact.IsWe)
                } // foreach (CustomerContact customerContact in delivery.SoldToCustomer.Contacts)
                // Sold to party not found?
                if (htCustomers.Count == 0)
                {
                    // No contact passed the filter, so no ship-to party can be set.
                    throw new Workflow.Operation.Exceptions.InvalidCustomerNumberException(manager.GetString("ERROR_NO_SHIP_TO_PARTY"));
                }
                // exactly one found: everything is fine
                if (htCustomers.Count == 1)
                {
                    // keyItem holds the single key here; that contact's KunNr2 becomes the ship-to
                    // number.
                    delivery.ShipToParty = StringUtil.ConvertCustomerNumberToInternalFormat((htCustomers[keyItem]
                                                                                as CustomerContact).KunNr2);
                    // The division is taken from the contact, so an empty division in the input is
                    // filled here and then used for the following lookup.
                    delivery.Spart = (htCustomers[keyItem] as CustomerContact).Spart;
                    // Reload selected customer with ship to customer number
                    try
                    {
                        delivery.ShipToCustomer = session.GetCustomer(delivery.ShipToParty, 
                                                                        delivery.Spart, delivery.DeliveryType);
                    }
                    catch (InvalidCustomerNumberException)
                    {
                        throw new ActionAbortedException();
                    }
                    catch (WasConnectionErrorException)
                    {
                        throw new Workflow.Operation.Exceptions.ActionAbortedException();
                    }
                    // Both partners are set at this point.
                    return;
                }
                // more than one total : user must select the correct ship to customer
                List<string> itemList = new List<string>();
                // Keys are collected and sorted as strings, with the first sorted entry
                // preselected in the dialog. Because each key starts with the contact number, a
                // key starting "123" sorts before one starting "45", since the comparison goes
                // character by character.
                foreach (Object objectItem in htCustomers.Keys)
                {
                    itemList.Add(objectItem as string);
                }
                itemList.Sort();
                // Show multiple choice dialog
                string multipleResult = MultipleChoiceDialog.Show(String.Empty, manager.GetString("DIALOG_SELECT_SHIP_TO_PARTY"),
                                                            itemList, itemList[0], true);
                // parse the result: extract customer number
                foreach (Object objectItem in htCustomers.Keys)
                {
                    // The returned text is compared with every key; if it equals none, the loop
                    // ends and the workflow is aborted below.
                    if ((objectItem as string).Equals(multipleResult))
                    {
                        // Same assignments as the single-match path, using the contact behind the
                        // chosen key.
                        delivery.ShipToParty = StringUtil.ConvertCustomerNumberToInternalFormat((
                                                                        htCustomers[objectItem] as CustomerContact).KunNr2);
                        delivery.Spart = (htCustomers[objectItem] as CustomerContact).Spart;
                        // Reload selected customer with ship to customer number
                        try
                        {
                            delivery.ShipToCustomer = session.GetCustomer(delivery.ShipToParty, 
                                                                        delivery.Spart, delivery.DeliveryType);
                        }
                        catch (InvalidCustomerNumberException)
                        {
                            throw new ActionAbortedException();
                        }
                        catch (WasConnectionErrorException)
                        {
                            throw new Workflow.Operation.Exceptions.ActionAbortedException();
                        }
                        return;
                    }
                }

                // Selected nothing: cancel the workflow
                throw new ActionAbortedException();
            } // isSoldToCustomer
            else
            {
                // In this branch customerNo is the ship-to party, and the sold-to party is derived
                // from its contacts.
                delivery.ShipToParty = StringUtil.ConvertCustomerNumberToInternalFormat(customerNo);
                try
                {
                    delivery.ShipToCustomer = session.GetCustomer(delivery.ShipToParty, delivery.Spart, delivery.DeliveryType);
                }
                catch (InvalidCustomerNumberException)
                {
                    throw new ActionAbortedException();
                }
                catch (WasConnectionErrorException)
                {
                    throw new Workflow.Operation.Exceptions.ActionAbortedException();
                }
                
                // A null ship-to customer reports ERROR_NO_SHIP_TO_PARTY, while an empty contact
                // match below reports ERROR_NO_SOLD_TO_PARTY.
                if (delivery.ShipToCustomer == null)
                {
                    throw new Workflow.Operation.Exceptions.InvalidCustomerNumberException(manager.GetString("ERROR_NO_SHIP_TO_PARTY"));
                }
                // Check customer for correct sales org - there could be more than one
                foreach (CustomerContact customerContact in delivery.ShipToCustomer.Contacts)
                {
                    // This mirrors the sold-to branch: contacts flagged IsAg are the candidates
                    // for the sold-to party, filtered by the same three sales-area rules.
                    if (customerContact.IsAg)
                    {   // matching criteria found?
                        if (customerContact.VkOrg == delivery.VkOrg || delivery.VkOrg.Equals(String.Empty))
                        {
                            if (customerContact.VtWeg == delivery.VtWeg || delivery.VtWeg.Equals(String.Empty))
                            {
                                if (customerContact.Spart == delivery.Spart || delivery.Spart.Equals(String.Empty))
                                {
                                    // If there was more than only one entry found: unify the entry
                                    keyItem = StringUtil.CutLeadingZeros(customerContact.KunNr2) + ", " +
                                                               customerContact.VkOrg + ", " +
                                                               customerContact.VtWeg + ", " +
                                                               customerContact.Spart + "\r" +
                                                               customerContact.Name1 + "\r" +
                                                               customerContact.Stras + "\r" +
                                                               customerContact.Pstlz + " " + 
                                                               customerContact.Ort01;
                                    // Same key layout as in the sold-to branch, so the dialog text
                                    // looks alike for both directions.
                                    htCustomers.Add(keyItem, customerContact);
                                }
                            }
                        }
                    } // if (customerContact.IsAG)
                } // foreach (CustomerContact customerContact in delivery.ShipToCustomer.Contacts)

                // Ship to party not found?
                if (htCustomers.Count == 0)
                {
                    throw new Workflow.Operation.Exceptions.InvalidCustomerNumberException(manager.GetString("ERROR_NO_SOLD_TO_PARTY"));
                }
                // exactly one found: everything is fine
                if (htCustomers.Count == 1)
                {
                    // With one match, the contact's KunNr2 becomes the sold-to number, and its
                    // division replaces the delivery's.
                    delivery.SoldToParty = StringUtil.ConvertCustomerNumberToInternalFormat((htCustomers[keyItem]
                                                                                as CustomerContact).KunNr2);
                    delivery.Spart = (htCustomers[keyItem] as CustomerContact).Spart;
                    // reload selected customer with sold to party customer number
                    try
                    {
                        delivery.SoldToCustomer = session.GetCustomer(delivery.SoldToParty, 
                                                                        delivery.Spart, delivery.DeliveryType);
                        // Only the sold-to customer goes through BlockCheck, in both branches; the
                        // ship-to customer is loaded without it.
                        delivery.SoldToCustomer.BlockCheck();
                    }
                    catch (InvalidCustomerNumberException)
                    {
                        throw new ActionAbortedException();
                    }
                    catch (WasConnectionErrorException)
                    {
                        throw new Workflow.Operation.Exceptions.ActionAbortedException();
                    }

                    return;
                }

                // more than one total : user must select the correct sold to customer
                List<string> itemList = new List<string>();
                foreach (Object objectItem in htCustomers.Keys)
                {
                    itemList.Add(objectItem as string);
                }
                // Sorted the same way as the ship-to list, with the first entry preselected.
                itemList.Sort();
                // Show multiple choice dialog
                string multipleResult = MultipleChoiceDialog.Show(String.Empty, manager.GetString("DIALOG_SELECT_SOLD_TO_PARTY"),
                                                            itemList, itemList[0], true);
                // parse the result
                foreach (Object objectItem in htCustomers.Keys)
                {
                    // A dialog result that matches no key falls through to ActionAbortedException.
                    if ((objectItem as string).Equals(multipleResult))
                    {
                        delivery.SoldToParty = StringUtil.ConvertCustomerNumberToInternalFormat((
                                                                        htCustomers[objectItem] as CustomerContact).KunNr2);
                        delivery.Spart = (htCustomers[objectItem] as CustomerContact).Spart;
                        // reload selected customer with sold to customer number
                        delivery.SoldToCustomer = session.GetCustomer(delivery.SoldToParty, 
                                                                        delivery.Spart, delivery.DeliveryType);
                        // Only BlockCheck is inside this try, and only
                        // InvalidCustomerNumberException is converted to ActionAbortedException.
                        // Any exception from the GetCustomer call above propagates unchanged.
                        try
                        {
                            delivery.SoldToCustomer.BlockCheck();
                        }
                        catch (InvalidCustomerNumberException)
                        {
                            throw new ActionAbortedException();
                        }

                        return;
                    }
                }


                // Selected nothing: cancel the workflow  
                throw new ActionAbortedException();
            } // else
        } // void Operate: CreateDelivery

        #endregion

        #region Operate: CreateDeliveryForCostcenter

        /// <summary>
        /// Creates a delivery for a cost center with fixed type 05 and the user's company code. No
        /// customer partners or sales area are set, and the result replaces the session's selected
        /// delivery.
        /// </summary>
        public void Operate(Costcenter costcenter)
        {
            Delivery delivery = new Delivery();
            delivery.Number = ".";
            delivery.DeliveryType = "05";
            delivery.Costcenter = costcenter;
            delivery.BuKrs = session.User.CompanyCode;

            session.SelectedDelivery = delivery;
        } // void Operate: CreateDeliveryForCostcenter (Costcenter costcenter)

        #endregion

        #region Operate: CreateDeliveryForProductionOrder

        /// <summary>
        /// Same as the cost-center overload, but with fixed type 08 and the production order
        /// attached.
        /// </summary>
        public void Operate(ProductionOrder productionOrder)
        {
            Delivery delivery = new Delivery();
            delivery.Number = ".";
            delivery.DeliveryType = "08";
            delivery.ProductionOrder = productionOrder;
            delivery.BuKrs = session.User.CompanyCode;

            session.SelectedDelivery = delivery;
        } // void Operate: CreateDeliveryForProductionOrder (ProductionOrder productionOrder)

        #endregion
    } // class CreateDeliveryOperation
} // namespace Vallalor.Babel.Workflow.Operation
