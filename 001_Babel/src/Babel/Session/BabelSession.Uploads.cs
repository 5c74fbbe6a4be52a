/*
 * Uploads shipment, delivery, inventory and container-service data from the session to the SAP
 * backend through the sapwas SOAP proxy. Each method calls InitSapWas first, turns business
 * objects into arrays of SAP structures, and makes one Z_MCT_SOAP call inside a try/catch.
 * Returned message tables are then shown or logged, and the first entry goes to
 * HandleBrokenSession, which decides whether the method stops early. After a successful call,
 * SetShipment and SetDeliveries reset the stock buffer and, for update or create transfers, finish
 * the electronic-signature upload. A WasConnectionErrorException is never shown in a dialog; it is
 * rethrown only when the action is actionUpdate, and otherwise the method reports failure.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using Microsoft.Win32;

using Vallalor.Babel.BO;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Util;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Process;
                     
using Vallalor.Utils.Logger;

#endregion



namespace Vallalor.Babel.Session {
	public partial class BabelSession {

		/// <summary>
		/// Returns true only when the call succeeds and the backend sends back no return, info or
		/// message rows. Any returned row makes the result false, and an exception also returns
		/// false.
		/// </summary>
		protected bool SetShipment(Shipment shipment, string action, bool updateR3) {

			InitSapWas();
			bool returnValue = true;

			//Initialize all structures needed for transfer
			ZMCT_S_CONCONTENT_BC[] barCodeParams = new ZMCT_S_CONCONTENT_BC[0];
			// Every ref parameter starts as an empty array, so the SOAP call always receives an
			// array, even for tables the chosen action never fills.
			BAPIRET2[] messageTable = new BAPIRET2[0];
			BAPIRET2[] infoMessages = new BAPIRET2[0];
			BAPIRET2[] returnParams = new BAPIRET2[0];
			// This is the only array created with one element; it carries the shipment header for
			// every action.
			ZMCT_S_SHIPMENT[] shipmentParams = new ZMCT_S_SHIPMENT[1];
			ZMCT_S_DELIVERY[] deliveryListInput = new ZMCT_S_DELIVERY[0];
			ZMCT_S_DELIVERYITEM[] deliveryItemList = new ZMCT_S_DELIVERYITEM[0];
			ZMCT_S_DELIVERYITEM_CONTAINER[] container = new ZMCT_S_DELIVERYITEM_CONTAINER[0];
			ZMCT_S_DELIVERYITEM_CONTAINER[] ignoredContainers = new ZMCT_S_DELIVERYITEM_CONTAINER[0];
			ZMCT_S_DELIVERYITEM_MASSPROD[] massproductQuantity = new ZMCT_S_DELIVERYITEM_MASSPROD[0];
			ZMCT_S_SHIPMENT_CONTAINER[] shipmentContainer = new ZMCT_S_SHIPMENT_CONTAINER[0];
			ZMCT_S_MATNR_MASSPROD_QUAN[] pickedMassprodQuantity = new ZMCT_S_MATNR_MASSPROD_QUAN[0];
			ZMCT_S_CSERVICE_ITEM_CONTAINER[] containerServices = new ZMCT_S_CSERVICE_ITEM_CONTAINER[0];

			shipmentParams [0] = shipment.ShipmentData;

			// The switch decides which tables are filled. An action matching no case sends only
			// the shipment header and empty tables.
			switch (action) {
				// Picking sends picked container barcodes tagged with the shipment number, picked
				// untracked quantities with unit and batch, and only the deliveries not yet
				// picked. For example, three deliveries with one already picked give two entries
				// in deliveryListInput.
				case actionPickShipment:
					shipmentContainer = new ZMCT_S_SHIPMENT_CONTAINER[shipment.PickedContainerCount];
					for (int j = 0; j < shipment.PickedContainerCount; j++) {
						shipmentContainer[j] = new ZMCT_S_SHIPMENT_CONTAINER();
						shipmentContainer[j].BARCODE = shipment.GetPickedContainer(j).Barcode;
						shipmentContainer[j].SHIPMENT_NUMBER = shipment.Number;
					}

					pickedMassprodQuantity = new ZMCT_S_MATNR_MASSPROD_QUAN[shipment.PickedUntrackedCount];
					for (int j = 0; j < shipment.PickedUntrackedCount; j++) {
						pickedMassprodQuantity[j] = new ZMCT_S_MATNR_MASSPROD_QUAN();
						pickedMassprodQuantity[j].MATNR = shipment.GetPickedUntracked(j).Product.ProductNumber;
						pickedMassprodQuantity[j].QUANTITY = shipment.GetPickedUntracked(j).Quantity;
						pickedMassprodQuantity[j].UNIT = shipment.GetPickedUntracked(j).Product.SalesUnit;
						pickedMassprodQuantity[j].BATCHNUMBER = shipment.GetPickedUntracked(j).BatchNumber;
					}

					// A list is used because the number of unpicked deliveries is not known in
					// advance.
					List<ZMCT_S_DELIVERY> deliveryDataTemp = new List<ZMCT_S_DELIVERY>();
					foreach(Delivery delivery in shipment.Deliveries) {
						if(!delivery.IsPicked) {
							deliveryDataTemp.Add(delivery.DeliveryData);
						}
						
					}
					deliveryListInput = deliveryDataTemp.ToArray();
					
					break;
					

				// Loading sends every delivery of the shipment, so the array is sized to
				// Deliveries.Count and filled through deliveryCount.
				case actionLoad:
					deliveryListInput = new ZMCT_S_DELIVERY[shipment.Deliveries.Count];
					int deliveryCount = 0;
					foreach(Delivery delivery in shipment.Deliveries) {

					//If parameter is active, read WADAT via RFC
					string sapDate = StringUtil.GetSapDateString(DateTime.Now);
					// With ONLINEDELI_USE_WADAT active, the date is read per delivery through
					// GetDeliveryWadat. Otherwise today's SAP-format date is used. The date is
					// assigned before DeliveryData is copied into the array.
					if (user.ParameterActive("ONLINEDELI_USE_WADAT")) {
						delivery.DeliveryDate = GetDeliveryWadat(delivery);
					}
					else {
						delivery.DeliveryDate = sapDate;
					}

				    deliveryListInput [deliveryCount++] = delivery.DeliveryData;
					}
					break;
					
				case actionUpdate:
					// FillDeliveryUpdateStructures replaces the empty arrays through ref
					// parameters and receives the shipment, so shipment-level containers and
					// container services are filled here too.
					FillDeliveryUpdateStructures(shipment.Deliveries, ref deliveryListInput, ref deliveryItemList, ref container, ref ignoredContainers, ref barCodeParams, shipment, ref shipmentContainer, ref massproductQuantity, ref containerServices);
					break;
			}


			//Start RFC
			try {
				log.InfoFormat("Start: Z_MCT_SOAP_SET_SHIPMENT (number {0})", shipment.Number);
                // updateR3 is passed as "X" when true and as an empty string when false. Every ref
                // array may come back changed by the backend, and the message checks below read
                // those returned arrays.
                sapwas.Z_MCT_SOAP_SET_SHIPMENT(
				    action, shipment.EndPlant, sessionId, updateR3 ? "X" : string.Empty,
                    ref barCodeParams, ref messageTable, ref deliveryListInput, 
                    ref deliveryItemList, ref container, ref massproductQuantity, 
                    ref infoMessages, ref shipmentParams, ref shipmentContainer, 
                    ref pickedMassprodQuantity, ref returnParams, ref ignoredContainers);

				log.Debug("End:   Z_MCT_SOAP_SET_SHIPMENT");
			}
			catch (Exception e) {
				// Non-connection errors are logged and shown. A connection error is silent, except
				// during an update, where a new WasConnectionErrorException is rethrown to the
				// caller.
				if (!(e is WasConnectionErrorException)) {
					log.Error("Exception: Z_MCT_SOAP_SET_SHIPMENT", e);
					BabelDialog.Show(e.Message);
				}

				else if (action == actionUpdate) {
					throw new WasConnectionErrorException();
				}

				return false;
			}


			//Delete buffer when transfer is done
			stock.Reset();


			//Display message 
			//... but not in case of "Transaction without messages"
			if (returnParams.Length > 0) {
				// During an update with TOUR_SYNC_NO_MSG active, messages are logged instead of
				// shown. The same rule applies to the info and message tables below.
				if (action.Equals(actionUpdate) && user.ParameterActive("TOUR_SYNC_NO_MSG")) {
					log.Info(StringUtil.FormatMessages(returnParams));
				}
				else {
					BabelDialog.Show(StringUtil.FormatMessages(returnParams));
				}

				// If return from SAP can only be run by framework user, close session
				if (!HandleBrokenSession(new ReturnParam(returnParams[0]))) {
					return false;
				}
				else {
					returnValue = false;
				}
			}

			// Info messages are shown or logged and make the result false, but they are not
			// checked for a broken session.
			if (infoMessages.Length > 0) {
				if (action.Equals(actionUpdate) && user.ParameterActive("TOUR_SYNC_NO_MSG")) {
					log.Info(StringUtil.FormatMessages(infoMessages));
				}
				else {
					BabelDialog.Show(StringUtil.FormatMessages(infoMessages));
				}
				returnValue = false;
			}

			if (messageTable.Length > 0) {
				if (action.Equals(actionUpdate) && user.ParameterActive("TOUR_SYNC_NO_MSG")) {
					log.Info(StringUtil.FormatMessages(messageTable));
				}
				else {
					BabelDialog.Show(StringUtil.FormatMessages(messageTable));
				}
				returnValue = false;
			}

		    // After loading, each item of stock or stock-CC deliveries gets its ordered quantity
		    // set to its actual quantity. Other deliveries keep their ordered quantities.
		    if (action.Equals(actionLoad)) {
		        foreach (Delivery delivery in shipment.Deliveries) {
		            if (delivery.IsStockCC || delivery.IsStock) {
		                foreach (DeliveryItem item in delivery.Items) {
		                    item.QuantityOrdered = item.QuantityActual;
		                }
		            }
		        }
		    }


		    //Complete upload of electronic signatures
			if (action.Equals(actionUpdate)) {
				// Runs for updates even when messages made the result false.
				CompleteESignUpload(shipment.Deliveries);
			}
			
			return returnValue;
		}


		protected bool SetDeliveries(List<Delivery> list, string action, bool updateR3) {
            // Convenience overload that always shows the numbers of newly created deliveries.
            return SetDeliveries(list, action, updateR3, true);
		}

		/// <summary>
		/// Returns false on an exception, on a broken session, or when a returned table contains
		/// errors per HasErrors. A newly created delivery with displayDeliveryNumber set forces
		/// true again, even after errors.
		/// </summary>
		protected bool SetDeliveries(List<Delivery> list, string action, bool updateR3, bool displayDeliveryNumber) {
			
			InitSapWas();
			bool returnValue = true;
			string shipmentNumber = string.Empty;
			ZMCT_S_CONCONTENT_BC[] barCodeParams = new ZMCT_S_CONCONTENT_BC[0];
			ZMCT_S_DELIVERYITEM_MASSPROD[] massproductQuantity = new ZMCT_S_DELIVERYITEM_MASSPROD[0];
			BAPIRET2[] messageTable = new BAPIRET2[0];
			BAPIRET2[] infoMessages = new BAPIRET2[0];
			
			int itemCount = 0;
			// Every delivery is copied once here; most actions send this array unchanged.
			// shipmentNumber ends up as the last delivery's value, and itemCount sums the items of
			// all deliveries to size the fixed item arrays.
			ZMCT_S_DELIVERY[] deliveryListInput = new ZMCT_S_DELIVERY[list.Count];
			for (int i = 0; i < list.Count; i++) {
				shipmentNumber = list[i].ShipmentNumber;
				deliveryListInput[i] = list[i].DeliveryData;
				itemCount += list[i].Items.Count;
			}

			ZMCT_S_DELIVERYITEM[] deliveryItemList = new ZMCT_S_DELIVERYITEM[0];
			ZMCT_S_DELIVERYITEM_CONTAINER[] container = new ZMCT_S_DELIVERYITEM_CONTAINER[0];
			ZMCT_S_DELIVERYITEM_CONTAINER[] ignoredContainers = new ZMCT_S_DELIVERYITEM_CONTAINER[0];
			ZMCT_S_SHIPMENT_CONTAINER[] shipmentContainer = new ZMCT_S_SHIPMENT_CONTAINER[0];
			ZMCT_S_CSERVICE_ITEM_CONTAINER[] containerServices = new ZMCT_S_CSERVICE_ITEM_CONTAINER[0];
			ZMCT_S_BARCODE_OFFLINE_LOCK[] offlineDelivLockParams = new ZMCT_S_BARCODE_OFFLINE_LOCK[0];

			List<Delivery> updateList = new List<Delivery>();
			List<ZMCT_S_DELIVERYITEM_CONTAINER> sapContainer = new List<ZMCT_S_DELIVERYITEM_CONTAINER>();
			List<ZMCT_S_DELIVERYITEM> sapDeliveryItemList = new List<ZMCT_S_DELIVERYITEM>();
			List<ZMCT_S_DELIVERYITEM_MASSPROD> sapMassproductList = new List<ZMCT_S_DELIVERYITEM_MASSPROD>();
			// The action sent to SAP can differ from the requested one. The online pick actions
			// are sent as "01", and "05" becomes actionCreate if any delivery is new.
			string transferAction = action;
			int deliveryCount;
			
			switch (action) {
				// Sends every item of every delivery. deliveryItemList is sized from itemCount, so
				// each item takes exactly one slot. Picked containers carry barcode, delivery,
				// item and batch when the container is batchable.
				case "01":
					deliveryCount = 0;
					deliveryItemList = new ZMCT_S_DELIVERYITEM[itemCount];
					foreach (Delivery delivery in list) {
						foreach (DeliveryItem item in delivery.Items) {
							deliveryItemList[deliveryCount] = item.DeliveryItemData;
							for (int i = 0; i < item.PickedContainerCount; i++) {
								IContainer c = item.GetPickedContainer(i);
								ZMCT_S_DELIVERYITEM_CONTAINER sapCont = new ZMCT_S_DELIVERYITEM_CONTAINER();
								sapCont.BARCODE = c.Barcode;
								sapCont.DELIVERY_NUMBER = delivery.Number;
								sapCont.ITEM_NUMBER = item.ItemNumber;
								if (c is IBatchable) {
									sapCont.BATCH = ((IBatchable)c).BatchNumber;
								}
								sapContainer.Add(sapCont);
							}
							foreach (IUntracked massproduct in item.Untracked) {
								ZMCT_S_DELIVERYITEM_MASSPROD sapMassprod = new ZMCT_S_DELIVERYITEM_MASSPROD();
								sapMassprod.DELIVERY_NUMBER = delivery.Number;
								sapMassprod.ITEM_NUMBER = item.ItemNumber;
								sapMassprod.QUANTITY_PICKED = massproduct.Quantity;
								// QUANTITY_DELIVERED is filled only for new deliveries. Existing
								// ones send the picked quantity alone.
								if (delivery.IsNew) {
									sapMassprod.QUANTITY_DELIVERED = massproduct.Quantity;
								}
								sapMassprod.UNIT = massproduct.Product.SalesUnit;
								sapMassprod.BATCHNUMBER = massproduct.BatchNumber;
								sapMassproductList.Add(sapMassprod);
							}
							deliveryCount++;
						}
					}
					container = sapContainer.ToArray();
					massproductQuantity = sapMassproductList.ToArray();
					break;
					
				// Online picking sends delivered rather than picked containers and quantities.
				// Items that are not container products get QUANTITY_ACTUAL overwritten with
				// QuantityDelivered.
				case actionPickOnline:
					transferAction = "01";
				    foreach (Delivery delivery in list) {
				        foreach (DeliveryItem item in delivery.Items) {
				            if (!item.Product.IsContainerProduct) {
				                item.DeliveryItemData.QUANTITY_ACTUAL = item.QuantityDelivered;
				            }

				            // Items with both delivered and ordered quantity zero are left out, so
				            // deliveryItemList may be shorter than itemCount and is built as a
				            // list.
				            if (item.QuantityDelivered != 0 || item.QuantityOrdered != 0) {
				                sapDeliveryItemList.Add(item.DeliveryItemData);
				            }
                            for (int i = 0; i < item.DeliveredContainerCount; i++) {
                                IContainer c = item.GetDeliveredContainer(i);
                                ZMCT_S_DELIVERYITEM_CONTAINER sapCont = new ZMCT_S_DELIVERYITEM_CONTAINER();
                                sapCont.BARCODE = c.Barcode;
                                sapCont.DELIVERY_NUMBER = delivery.Number;
                                sapCont.ITEM_NUMBER = item.ItemNumber;
                                if (c is IBatchable) {
                                    sapCont.BATCH = ((IBatchable)c).BatchNumber;
                                }
                                sapContainer.Add(sapCont);
                            }
                            foreach (IUntracked massproduct in item.Untracked) {
								ZMCT_S_DELIVERYITEM_MASSPROD sapMassprod = new ZMCT_S_DELIVERYITEM_MASSPROD();
								sapMassprod.DELIVERY_NUMBER = delivery.Number;
								sapMassprod.ITEM_NUMBER = item.ItemNumber;
								sapMassprod.QUANTITY_PICKED = massproduct.QuantityDelivered;
								if (delivery.IsNew) {
									sapMassprod.QUANTITY_DELIVERED = massproduct.QuantityDelivered;
								}
								sapMassprod.UNIT = massproduct.Product.SalesUnit;
								sapMassprod.BATCHNUMBER = massproduct.BatchNumber;
								sapMassproductList.Add(sapMassprod);
					        }
				        }
				    }
				    deliveryItemList = sapDeliveryItemList.ToArray();
					container = sapContainer.ToArray();
					massproductQuantity = sapMassproductList.ToArray();
					break;
				
				// Same as online picking, but only stock items are sent, and only mass products
				// get QUANTITY_ACTUAL replaced by the delivered quantity.
				case actionPickOnlineP2P:
					transferAction = "01";
				    foreach (Delivery delivery in list) {
				        foreach (DeliveryItem item in delivery.Items) {
				            if (item.IsStock) {
				                if (item.Product.IsMassproduct) {
				                    item.DeliveryItemData.QUANTITY_ACTUAL = item.QuantityDelivered;
				                }

				                if (item.QuantityDelivered != 0 || item.QuantityOrdered != 0) {
				                    sapDeliveryItemList.Add(item.DeliveryItemData);
				                }
                                for (int i = 0; i < item.DeliveredContainerCount; i++) {
                                    IContainer c = item.GetDeliveredContainer(i);
                                    ZMCT_S_DELIVERYITEM_CONTAINER sapCont = new ZMCT_S_DELIVERYITEM_CONTAINER();
                                    sapCont.BARCODE = c.Barcode;
                                    sapCont.DELIVERY_NUMBER = delivery.Number;
                                    sapCont.ITEM_NUMBER = item.ItemNumber;
                                    if (c is IBatchable) {
                                        sapCont.BATCH = ((IBatchable)c).BatchNumber;
                                    }
                                    sapContainer.Add(sapCont);
                                }
                                foreach (IUntracked massproduct in item.Untracked) {
				                    ZMCT_S_DELIVERYITEM_MASSPROD sapMassprod = new ZMCT_S_DELIVERYITEM_MASSPROD();
				                    sapMassprod.DELIVERY_NUMBER = delivery.Number;
				                    sapMassprod.ITEM_NUMBER = item.ItemNumber;
				                    sapMassprod.QUANTITY_PICKED = massproduct.QuantityDelivered;
				                    if (delivery.IsNew) {
										sapMassprod.QUANTITY_DELIVERED = massproduct.QuantityDelivered;
				                    }
				                    sapMassprod.UNIT = massproduct.Product.SalesUnit;
				                    sapMassprod.BATCHNUMBER = massproduct.BatchNumber;
									sapMassproductList.Add(sapMassprod);
                                }
				            }
				        }
				    }
				    deliveryItemList = sapDeliveryItemList.ToArray();
					container = sapContainer.ToArray();
					massproductQuantity = sapMassproductList.ToArray();
					break;
					
				// Unpicking sends all items of every delivery, with no containers or quantities.
				case actionUnpick:
					deliveryCount = 0;
					deliveryItemList = new ZMCT_S_DELIVERYITEM[itemCount];
					foreach (Delivery delivery in list) {
						foreach (DeliveryItem item in delivery.Items) {
							deliveryItemList[deliveryCount] = item.DeliveryItemData;
							deliveryCount++;
						}
					}
					break;
					
				// One date string is computed up front and shared by all deliveries when
				// ONLINEDELI_USE_WADAT is inactive.
				case actionLoad:
					//Determine "WADAT" Delivery Date
					string sapDate = StringUtil.GetSapDateString(DateTime.Now);

						deliveryCount = 0;
						foreach (Delivery delivery in list) {

							//If parameter is active, read WADAT via RFC
							if (user.ParameterActive("ONLINEDELI_USE_WADAT")) {
								delivery.DeliveryDate = GetDeliveryWadat(delivery);
							}
							else {
								delivery.DeliveryDate = sapDate;
							}

							// Overwrites the entry set before the switch, so the array carries the
							// newly assigned delivery date.
							deliveryListInput[deliveryCount++] = delivery.DeliveryData;
						}					
					break;

				// Other actions send only the delivery headers built before the switch.
				default:
					break;

				
				// A single new delivery in the list switches the whole transfer to actionCreate.
				// FillDeliveryUpdateStructures then rebuilds every table from the deliveries.
				case "05":
				    foreach (Delivery delivery in list) {
				        if (delivery.IsNew) {
							transferAction = actionCreate;
						}
						updateList.Add(delivery);
				    }
					FillDeliveryUpdateStructures(updateList, ref deliveryListInput, ref deliveryItemList, ref container, ref ignoredContainers, ref barCodeParams, null, ref shipmentContainer, ref massproductQuantity, ref containerServices);
					// When nothing is left to update, the method returns true without calling SAP,
					// resetting stock or uploading signatures.
					if (deliveryListInput.Length == 0) {
						return true;
					}
					break;
			}

			try {
		        // The log line reads list[0] inside the try, so an empty list ends up in the catch
		        // below and returns false.
		        log.InfoFormat("Start: Z_MCT_SOAP_SET_DELIVERY (number[0] {0}, action {1})", list[0].Number, transferAction);
		        sapwas.Z_MCT_SOAP_SET_DELIVERY(
		            transferAction, string.Empty, string.Empty, sessionId,
		            shipmentNumber, updateR3 ? "X" : string.Empty, ref barCodeParams,
		            ref offlineDelivLockParams, ref infoMessages, ref containerServices,
		            ref deliveryListInput, ref deliveryItemList, ref container, ref massproductQuantity,
		            ref messageTable, ref ignoredContainers);
		        log.Debug("End:   Z_MCT_SOAP_SET_DELIVERY");
			}
			catch (Exception e) {
				if (!(e is WasConnectionErrorException)) {
					log.Error("Exception: Z_MCT_SOAP_SET_DELIVERY", e);
					BabelDialog.Show(e.Message);
				}
				else if (action == actionUpdate) {
					throw new WasConnectionErrorException();
				}
				return false;
			}

			stock.Reset();
			// Unlike SetShipment, messages alone do not make the result false. Only HasErrors on
			// the returned table does.
			if (messageTable.Length > 0) {
			    BabelDialog.Show(StringUtil.FormatMessages(messageTable));
				
				// If return from SAP can only be run by framework user, close session
				if (!HandleBrokenSession(new ReturnParam(messageTable[0]))) {
					return false;
				}
				else {
                    if (HasErrors(messageTable))
                    {
                        returnValue = false;
                    }
				}

			}

			if (infoMessages.Length > 0) {
				BabelDialog.Show(StringUtil.FormatMessages(infoMessages));

                if (HasErrors(infoMessages))
                {
                    returnValue = false;
                }
			}

			// Create and "01" transfers read deliveryListInput as returned by the backend, which
			// now holds the assigned delivery numbers.
			if ((transferAction.Equals(actionCreate)) || (transferAction.Equals("01"))) {
				List<ZMCT_S_DELIVERY> newDeliveryList = new List<ZMCT_S_DELIVERY>();
				foreach (ZMCT_S_DELIVERY d in deliveryListInput) {
					// Online, each returned entry of the load or unpick type stamps its number
					// into every new delivery of the same type. With several such entries, the
					// last one wins.
					if (online) {
						// Enter creationNumber for each delivery in shipment
						if (d.DELIVERY_TYPE.Equals(actionLoad) || 
							d.DELIVERY_TYPE.Equals(actionUnpick)) 
						{
							foreach (Delivery delivery in list) {
								if (    delivery.IsNew
                                    &&  delivery.DeliveryType.Equals(d.DELIVERY_TYPE)) {
									delivery.CreationNumber = d.DELIVERY_NUMBER;
								}
							}
						}
					}

					// Entries flagged "I" with a non-empty number count as newly created. Online,
					// list[0] receives the number of the last such entry.
					if ("I".Equals(d.UPDATEFLAG) && !d.DELIVERY_NUMBER.Equals(string.Empty)) {
						newDeliveryList.Add(d);
						if (online) {
							list[0].CreationNumber = d.DELIVERY_NUMBER;
						}
					}
				}
				
				if (newDeliveryList.Count > 0) {
					if (displayDeliveryNumber) {
						// Creating a delivery counts as success here, overriding a false result
						// from the message checks.
						returnValue = true;
						if (newDeliveryList.Count == 1) {
							BabelDialog.Show(
								String.Format(manager.GetString("DELIVERY_CREATED"), newDeliveryList[0].DELIVERY_NUMBER),
								newDeliveryList[0].DELIVERY_NUMBER,
								MessageBoxButtons.OK,
								true);
						}
						else {
							// Joins the numbers with ", " and trims the trailing separator. For
							// example, 4711 and 4712 give "4711, 4712".
							string dels = string.Empty;
							foreach (ZMCT_S_DELIVERY d in newDeliveryList) {
								if (!d.DELIVERY_NUMBER.Equals(string.Empty)) {
									dels = dels + d.DELIVERY_NUMBER + ", ";
								}
							}
							if (dels.EndsWith(", ")) {
								dels = dels.Substring(0, dels.Length - ", ".Length);
							}
							BabelDialog.Show(String.Format(manager.GetString("DELIVERIES_CREATED"), dels));
						}
					}
				}
			}

			// Mirrors the load step in SetShipment: stock deliveries get their ordered quantities
			// set to the actual quantities.
			if (action.Equals(actionLoad)) {
			    foreach (Delivery delivery in list) {
			        if (delivery.IsStockCC || delivery.IsStock) {
			            foreach (DeliveryItem item in delivery.Items) {
			                item.QuantityOrdered = item.QuantityActual;
			            }
			        }
			    }
			}

			// Checks transferAction, so a "05" request that became actionCreate also completes the
			// signature upload.
			if (transferAction.Equals(actionCreate) || transferAction.Equals(actionUpdate)) {
				CompleteESignUpload(list);
			}
			return returnValue;
		}

		/// <summary>
		/// Returns false only on an exception or a broken session. Messages that do not break the
		/// session still return true.
		/// </summary>
		public bool SetInventory(Inventory inventory) {

			InitSapWas();
            List<ZMCT_S_INVENTORYITEM> itemList = new List<ZMCT_S_INVENTORYITEM>();
			ZMCT_S_INVENTORYITEM[] sapItemList = new ZMCT_S_INVENTORYITEM[0];
			List<ZMCT_S_INVENTORYITEM_CONTAINER> containerList = new List<ZMCT_S_INVENTORYITEM_CONTAINER>();
			ZMCT_S_INVENTORYITEM_CONTAINER[] sapContainerList = new ZMCT_S_INVENTORYITEM_CONTAINER[0];
			BAPIRET2[] messageTable = new BAPIRET2[0];

		    foreach (InventoryItem item in inventory.Items) {
    			// Items with scanned containers send only container rows. Items without containers
    			// send their item data only if QuantityActual is above zero, and all other items
    			// send nothing.
    			if (item.PickedContainerCount > 0 || item.PickedIncorrectContainerCount > 0) {
    				for (int i = 0; i < item.PickedContainerCount; i++) {
    					IContainer container = item.GetPickedContainer(i);
    					ZMCT_S_INVENTORYITEM_CONTAINER itemContainer = new ZMCT_S_INVENTORYITEM_CONTAINER();
    					itemContainer.CONTAINERID = container.ContainerId;
    					itemContainer.PHYSINVENTORY = item.PhysInventory;
    					itemContainer.ITEM = item.ItemNumber;
    					// MovementStatus 1 = container has been comissioned...
    					// MovementStatus 2 = ...or has been missed during an inventory
    					itemContainer.MOVEMENTSTATUS = "01";
    					containerList.Add(itemContainer);
    				}
    				for (int i = 0; i < item.PickedIncorrectContainerCount; i++) {
    					IContainer container = item.GetIncorrectContainer(i);
    					ZMCT_S_INVENTORYITEM_CONTAINER itemContainer = new ZMCT_S_INVENTORYITEM_CONTAINER();
    					itemContainer.CONTAINERID = container.ContainerId;
    					itemContainer.PHYSINVENTORY = item.PhysInventory;
    					itemContainer.ITEM = item.ItemNumber;
    					// Convert.ToSByte throws when the error value does not fit a signed byte.
    					// This runs before the try, so such an exception leaves SetInventory
    					// uncaught.
    					itemContainer.ERRORCODE = Convert.ToSByte(item.GetIncorrectContainerError(i));
    					// MovementStatus 1 = container has been comissioned...
    					// MovementStatus 2 = ...or has been missed during an inventory
    					itemContainer.MOVEMENTSTATUS = "02";
    					containerList.Add(itemContainer);
    				}
    			}
    			// (De-) Comment the massproduct quantities to the item data which only have effect if not all colis are scanned.
    			// Otherwise, only store is stored in the database in order to calculated actual stock e.g. in the next inventory
    			else if (item.QuantityActual > 0) {
    				// The massproduct's quantity, the fiscal year, the storage location and the product 
    				// number will not be transferred if all containers are scanned
    				itemList.Add(item.ItemData);
    			}
    		}
    		
    		sapContainerList = containerList.ToArray();
    		sapItemList = itemList.ToArray();

    		// Fiscal year, number and storage location come from the inventory header, and both
    		// tables are passed by ref.
    		try {
                log.InfoFormat("Start: Z_MCT_SOAP_SET_INVENTORY (number {0})", inventory.Number);
                sapwas.Z_MCT_SOAP_SET_INVENTORY(
                    string.Empty, string.Empty, inventory.FiscalYear, inventory.Number,
                    inventory.StorageLocation, sessionId, string.Empty, ref sapItemList,
                    ref sapContainerList, ref messageTable);
                log.Debug("End:   Z_MCT_SOAP_SET_INVENTORY");
    		}
    		catch (Exception e) {
    			// Connection errors are never rethrown here, whatever the state; the method just
    			// returns false.
    			if (!(e is WasConnectionErrorException)) {
    				log.Error("Exception: Z_MCT_SOAP_SET_INVENTORY", e);
    				BabelDialog.Show(e.Message);
    			}
    			return false;
    		}

    		if (messageTable.Length > 0) {
    			BabelDialog.Show(StringUtil.FormatMessages(messageTable));

				// If return from SAP can only be run by framework user, close session
				if (!HandleBrokenSession(new ReturnParam(messageTable[0]))) {
					return false;
				}
    		}

    		return true;
		}

		/// <summary>
		/// Sends every container's id and barcode plus every service's displayed material number.
		/// Both arrays are sized exactly to their source lists.
		/// </summary>
		public bool SetContainerServices(ContainerServices testing) {
			InitSapWas();
			BAPIRET2[] returnParams = new BAPIRET2[0];
			ZMCT_S_CONT_IDENTIFICATION[] sapContainer = new ZMCT_S_CONT_IDENTIFICATION[testing.Container.Count];
			ZMCT_S_MATNR[] sapServices = new ZMCT_S_MATNR[testing.Services.Count];

			int containerCount = 0;
			foreach (ContainerListPosition container in testing.Container) {
				sapContainer[containerCount] = new ZMCT_S_CONT_IDENTIFICATION();
				sapContainer[containerCount].CONTAINERID = container.Container.ContainerId;
				sapContainer[containerCount].BARCODE = container.Container.Barcode;
				containerCount++;
			}
			
			// The counter is reused as the index into the services array.
			containerCount = 0;
			foreach (IService service in testing.Services) {
				sapServices[containerCount] = new ZMCT_S_MATNR();
				sapServices[containerCount].MATNR = service.DisplayedMaterialNumber;
				containerCount++;
			}
			
			try {
				log.DebugFormat("Start: Z_MCT_SOAP_ASSIGN_SERVICES");
				sapwas.Z_MCT_SOAP_ASSIGN_SERVICES(sessionId, ref sapContainer, ref sapServices, ref returnParams);
				log.Debug("End:   Z_MCT_SOAP_ASSIGN_SERVICES");
			}
			catch (Exception e) {
				if (!(e is WasConnectionErrorException)) {
					log.Error("Exception: Z_MCT_SOAP_ASSIGN_SERVICES", e);
					BabelDialog.Show(e.Message);
				}
				return false;
			}

			// Any returned row makes the result false. The value from HandleBrokenSession is
			// ignored because the outcome is false either way.
			if (returnParams.Length > 0) {
				BabelDialog.Show(StringUtil.FormatMessages(returnParams));
				HandleBrokenSession(new ReturnParam(returnParams[0]));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Writes the container service history of the containers for a delivery.
		/// </summary>
		/// <param name="containers">The containers the services were charged for</param>
		/// <param name="deliveryNumber">The delivery the services were charged with</param>
		/// <param name="flag">The history flag</param>
		/// <param name="byPlant">True when the services are read by plant</param>
		public void SetContainerServiceHist(List<IContainer> containers, string deliveryNumber, string flag, bool byPlant) {
			// Nothing is returned, so a failed call is visible only through the log or a dialog.
			// byPlant is sent as "X" when true and as an empty string when false.
			InitSapWas();
			BAPIRET2[] returnParams = new BAPIRET2[0];
			ZMCT_S_CONT_IDENTIFICATION[] sapContainer = new ZMCT_S_CONT_IDENTIFICATION[containers.Count];

			int containerCount = 0;
			foreach (IContainer container in containers) {
				sapContainer[containerCount] = new ZMCT_S_CONT_IDENTIFICATION();
				sapContainer[containerCount].CONTAINERID = container.ContainerId;
				sapContainer[containerCount].BARCODE = container.Barcode;
				containerCount++;
			}

			try {
				log.DebugFormat("Start: Z_MCT_SOAP_SET_CSERVICE_HIST (number {0})", deliveryNumber);
				sapwas.Z_MCT_SOAP_SET_CSERVICE_HIST(byPlant ? "X" : string.Empty, flag, sessionId, deliveryNumber, ref sapContainer, ref returnParams);
				log.Debug("End:   Z_MCT_SOAP_SET_CSERVICE_HIST");
			}
			catch (Exception e) {
				if (!(e is WasConnectionErrorException)) {
					log.Error("Exception: Z_MCT_SOAP_SET_CSERVICE_HIST", e);
					BabelDialog.Show(e.Message);
				}
				return;
			}

			// Returned rows are shown and the first one goes to HandleBrokenSession. Its result is
			// ignored because nothing follows.
			if (returnParams.Length > 0) {
				BabelDialog.Show(StringUtil.FormatMessages(returnParams));
				HandleBrokenSession(new ReturnParam(returnParams[0]));
			}
		}
	}
}
