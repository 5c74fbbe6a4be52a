/*
 * Books a sorted container into a return or claim delivery of the sorting area and takes it out
 * again. GetDelivery finds the delivery for the position, first by an external return's number,
 * then by ship-to party, booking date and optionally Spart; ProcessContainer creates one when none
 * fits, then adds the container to the matching delivery item or creates that item. For claims on
 * ice bins the bin's content is booked or offset as untracked quantity too. Positions are only
 * listed as added or removed when the area's status equals the position's status.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.Action;
using Vallalor.Babel.Resources;
using Vallalor.Babel.BO;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Helper.Delivering;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Process;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.Workflow.Helper.SortingArea {
    public class SortingAreaDeliverHelper : ASortingAreaHelper {
        public SortingAreaDeliverHelper(ContainerListPosition container, Vallalor.Babel.Process.SortingArea sortingArea, ExternalReturn externalReturn)
            : base(container, sortingArea, externalReturn) {
            type = ContainerListPositionType.Delivery;
        }

        public override void ProcessContainer() {
            DeliveryItem deliveryItem = null;
            Delivery delivery = GetDelivery();
            if (delivery == null) {
                delivery = new Delivery();
                // New delivery numbers are a dot followed by the container's lock number and the
                // booking date; the lock number also becomes the ship-to party.
                delivery.Number = "." + container.LockNumber + BookingDate;
                // Empties become type "11" when ALLOW_RETURN_EMPTIES is active and "01" otherwise;
                // every other status gives "02".
                delivery.DeliveryType = clp.Status == SelectionItemType.Empties ? session.User.ParameterActive("ALLOW_RETURN_EMPTIES") ? "11" : "01" : "02";
                // With DELIVER_ON_SPART_LEVEL the Spart comes from the empty product for empties
                // and from the full product otherwise; without it "99" is used.
                delivery.Spart = session.User.ParameterActive("DELIVER_ON_SPART_LEVEL") ? (clp.Status == SelectionItemType.Empties ? container.EmptyProduct.Spart : container.FullProduct.Spart) : "99";
                delivery.VStel = session.Plant.Werks;
                delivery.VtWeg = session.User.VtWeg;
                delivery.VkOrg = session.User.VkOrg;
                delivery.VkBur = session.User.VkBur;
                delivery.BuKrs = session.User.CompanyCode;
                delivery.UpdateFlag = "I";
                delivery.DeliveryDate = BookingDate;
                delivery.ShipToParty = container.LockNumber;
				// Claims ask for an order reason, listing only reasons in the UI's two-letter
				// language as "Augru: Bezei". Cancelling returns before the delivery is added, so
				// nothing is booked; with no matching reasons no dialog appears and OrderReason is
				// not set here.
				if (delivery.IsClaim) {
					List<string> choiceList = new List<string>();
					foreach (OrderReason reason in session.OrderReasons) {
						if (reason.Spras.Equals(Navigator.CultureInfo.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase)) {
							choiceList.Add(reason.Augru + ": " + reason.Bezei);
						} 
					}
					if (choiceList.Count > 0) {
						string selectedReason = MultipleChoiceDialog.Show(string.Empty,
						manager.GetString("ORDER_REASON"),
						choiceList,
						choiceList[0]);
						if (string.IsNullOrEmpty(selectedReason)) {
							return;
						}
						// Keeps the text before the first colon, so "Z1: Broken" gives "Z1".
						delivery.OrderReason = selectedReason.Substring(0, selectedReason.IndexOf(":"));
					}
				}
                // Registered under the position's status, which is where GetDelivery looks on the
                // next call.
                sortingArea.AddDeliverable(delivery, clp.Status);
            }

            deliveryItem = GetDeliveryItem(delivery);
            if (deliveryItem == null) {
                // Claims get a Claim item created with "02", other deliveries an AnyReturn item
                // with "01".
                DeliveryItemCreator deliveryItemCreator = new DeliveryItemCreator(delivery, delivery.IsClaim ? DeliveryItemType.Claim : DeliveryItemType.AnyReturn);
                deliveryItemCreator.CreateDeliveryItem(container, delivery.IsClaim ? "02" : "01");
                // Only positions of the area's current transaction are listed as added.
                if (sortingArea.Status == clp.Status) {
                    sortingArea.AddedContainer.Add(clp);
                }
            } else {
                try {
                    deliveryItem.AddDeliveredContainer(container);
                    if (sortingArea.Status == clp.Status) {
                        sortingArea.AddedContainer.Add(clp);
                    }
                } catch (ContainerAlreadyDeliveredException) {
                    // A second booking of the same container surfaces as already processed rather
                    // than already delivered.
                    throw new ContainerAlreadyProcessedException();
                }
            }

			// A claimed ice bin also books its content, on the item whose material number equals
			// the content's product number, creating that item when none exists.
			if (delivery.IsClaim && container is IceBin) {
				MassProduct iceBin = (container as IceBin).Content;
				deliveryItem = GetDeliveryItem(delivery, iceBin);
				if (deliveryItem == null) {
					DeliveryItemCreator deliveryItemCreator = new DeliveryItemCreator(delivery, DeliveryItemType.Claim);
					deliveryItemCreator.CreateDeliveryItem(iceBin, "02");
				} else {
					deliveryItem.AddDeliveredUntracked(iceBin);
				}
			}
        }

        /// <summary>
        /// Removes the container from every item that delivered it while summing the remaining
        /// delivered counts. Items left with 0 and 3 give 3, so the delivery stays; a sum of 0
        /// removes the whole delivery from the area.
        /// </summary>
        public override void RemoveContainer() {
            Delivery delivery = GetDelivery();
            if (delivery != null) {
                int deliveredCount = 0;
                foreach (DeliveryItem di in delivery.Items) {
                    if (di.ContainerIsAlreadyDelivered(container)) {
                        di.RemoveDeliveredContainer(container);
                        if (sortingArea.Status == clp.Status) {
                            sortingArea.RemovedContainer.Add(clp);
                        }
                    }
                    deliveredCount += di.DeliveredContainerCount;
                }
                if (deliveredCount == 0) {
                    sortingArea.RemoveDeliverable(delivery, clp.Status);
                } else {
					// When the delivery stays, a claimed ice bin's content is offset by adding a
					// clone with negated quantity through the Claim untracked helper.
					if (delivery.IsClaim && container is IceBin) {
						MassProduct iceBin = (MassProduct)(container as IceBin).Content.Clone();
						iceBin.Quantity = -iceBin.Quantity;
						IUntrackedHelper helper = DeliveringHelperFactory.GetInstance(DeliveryItemType.Claim, delivery, iceBin);
						helper.AddUntracked();
					}
                }
            }
        }

        /// <summary>
        /// True only when the delivery and its matching item exist and that item already lists the
        /// container as delivered.
        /// </summary>
        public override bool IsAlreadyProcessed() {
            DeliveryItem deliveryItem = null;
            Delivery delivery = GetDelivery();
            if (delivery == null) {
                return false;
            }

            deliveryItem = GetDeliveryItem(delivery);
            if (deliveryItem != null && deliveryItem.ContainerIsAlreadyDelivered(container)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// External returns of type "11" or "02" are matched by delivery number, first among the
        /// area's deliveries, then by loading through the session; a loaded delivery is used only
        /// when IsInitial, after being flagged "U", given the return's date and added to the area.
        /// Otherwise the first delivery with the container's lock number as ship-to party and the
        /// booking date is taken, also requiring a matching Spart under DELIVER_ON_SPART_LEVEL.
        /// </summary>
        protected Delivery GetDelivery() {
            List<IDeliverable> deliverableList = sortingArea.GetDeliverables(clp.Status);
            if (externalReturn != null && (externalReturn.DeliveryType.Equals("11") || externalReturn.DeliveryType.Equals("02"))) {
                if (deliverableList != null) {
                    foreach (IDeliverable d in deliverableList) {
                        if (d is Delivery) {
                            Delivery deliv = d as Delivery;
                            if (deliv.Number.Equals(externalReturn.DeliveryNumber)) {
                                return deliv;
                            }
                        }
                    }
                }
                //vorhandenen Beleg aus Datenbank holen
                Delivery delivery = session.GetDelivery(externalReturn.DeliveryNumber, string.Empty, true);
                if (delivery != null && delivery.IsInitial) {
                    delivery.UpdateFlag = "U";
                    delivery.DeliveryDate = externalReturn.DeliveryDate;
                    sortingArea.AddDeliverable(delivery, clp.Status);
                    return delivery;
                }
            }
            if (deliverableList != null) {
                foreach (IDeliverable d in deliverableList) {
                    if (d is Delivery) {
                        Delivery deliv = d as Delivery;
                        if (deliv.ShipToParty.Equals(container.LockNumber) && deliv.DeliveryDate.Equals(BookingDate)) {
                            if (session.User.ParameterActive("DELIVER_ON_SPART_LEVEL")) {
                                // SDO and empties-return deliveries match on the empty product's
                                // Spart, claims on the full product's.
                                if (deliv.IsSdo && deliv.Spart.Equals(container.EmptyProduct.Spart)
                                    || deliv.IsReturnEmpties && deliv.Spart.Equals(container.EmptyProduct.Spart)
                                    || deliv.IsClaim && deliv.Spart.Equals(container.FullProduct.Spart)) {
                                    return deliv;
                                }
                            } else {
                                return deliv;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Claim items match on the container's full material number, return items on its empty
        /// one; the first match wins.
        /// </summary>
        protected DeliveryItem GetDeliveryItem(Delivery delivery) {
            foreach (DeliveryItem item in delivery.Items) {
                if (((item.IsClaim) && (item.MatNr.Equals(container.MatNrFull))) || (item.IsReturn) && (item.MatNr.Equals(container.MatNrEmpty))) {
                    return item;
                }
            }
            return null;
        }

		/// <summary>
		/// Matches the mass product's product number against item material numbers only, ignoring
		/// claim or return type.
		/// </summary>
		protected DeliveryItem GetDeliveryItem(Delivery delivery, MassProduct massproduct) {
			foreach (DeliveryItem item in delivery.Items) {
				if (item.MatNr.Equals(massproduct.ProductNumber)) {
					return item;
				}
			}
			return null;
		}
    }
}
