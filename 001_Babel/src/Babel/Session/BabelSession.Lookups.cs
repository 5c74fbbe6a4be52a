/*
 * Fetches lookup data from the SAP web service held in sapwas: product groups, containers by
 * barcode or id, container and customer searches, plants with storage locations, purchase orders
 * and inventories. Each method follows one pattern. It passes empty output arrays by ref together
 * with the session id. If the call throws, it shows a dialog unless the exception is a
 * WasConnectionErrorException. It treats any returned BAPIRET2 message as a reason to stop, and
 * otherwise wraps the raw SAP structures in business objects. The methods share session fields
 * such as log, manager, sessionId, Barcode, returnParam and searchCriterium, and their failure
 * results differ: false, null, an empty list or a thrown exception.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;

using Vallalor;
using Vallalor.Utils;
using Vallalor.Utils.Logger;
using Vallalor.Babel;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Util;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Session
{
	/// <summary>
	/// Class containing all param of the current session.
	/// </summary>
	public partial class BabelSession
	{
		/// <summary>
		/// Get product groups from SAP.
		/// </summary>
		public bool GetProductGroups()
		{
			// The empty arrays give the ref parameters a non-null start value, so the Length
			// checks and loops below have something to work on after the call.
			BAPIRET2[] messages = new BAPIRET2[] { };
			ZMCT_S_PRODUCT_GROUP[] prodGroups = new ZMCT_S_PRODUCT_GROUP[] { };

			// clear old product groups
			ProductGroupUtil.Instance.Clear();

			// The cache was cleared before the call, so every failure path below leaves
			// ProductGroupUtil empty rather than holding stale groups.
			try 
			{
				log.InfoFormat("Start: Z_MCT_SOAP_GET_PRODUCT_GROUPS");
				sapwas.Z_MCT_SOAP_GET_PRODUCT_GROUPS(user.CompanyCode, sessionId, ref prodGroups, ref messages);
				log.Debug("End: Z_MCT_SOAP_GET_PRODUCT_GROUPS");
			}
			catch (Exception e) 
			{
                // Connection errors get no log entry or dialog here, but the method still reports
                // failure with false.
                if (!(e is WasConnectionErrorException))
				{
					log.Error("Exception: Z_MCT_SOAP_GET_PRODUCTS", e);
					BabelDialog.Show(e.Message);
				}
				return false;
			}

			// Any message, whether info or error, counts as failure here, and unlike the other
			// lookups HandleBrokenSession is not called.
			if ( messages.Length > 0 ) 
			{
				BabelDialog.Show( StringUtil.FormatMessages(messages) );
				return false;
			}

			// Groups go into the singleton cache one at a time and are then persisted together by
			// SaveProductGroup.
			foreach (ZMCT_S_PRODUCT_GROUP productGroup in prodGroups)
			{
				ProductGroupUtil.Instance.AddProductGroup(productGroup);
			}

			// save product group to database
			PersistenceConnection.Instance.SaveProductGroup();

			// True is returned only after the cache has been filled and saved.
			return true;
		}



		/// <summary>
		/// Get container by barcode. This method delivers containers determined by barcode.
		/// However if the parameter returnAllCont is true, all container of the supercontainer are
		/// returned beside the originally selected. The barcode is not translated.
		/// </summary>
		/// <param name="ident"></param>
		/// <param name="barcode"></param>
		/// <param name="aggregationFlag"></param>
		/// <param name="id"></param>
		/// <param name="returnAllCont"></param>
		/// <param name="getLastMovement"></param>
		/// <returns></returns>
		protected List<IContainer> GetOnlineContainer(ZMCT_S_CONT_IDENTIFICATION[] ident, String barcode, 
									 String id, String aggregationFlag, bool returnAllCont, bool getLastMovement)
		{
			// Holds the container id returned by the service, which is used as a third match key
			// besides the barcode and id arguments.
			String containerId = String.Empty;
			List<IContainer> containers = new List<IContainer>();
			// containers collects only the entries matching the search, foundContainer collects
			// every container built from the response, and cylinder collects cylinders listed as
			// BARCODE_SUB in contentBc so they can later be linked to bundles and pallets.
			List<IContainer> foundContainer = new List<IContainer>();
			List<Cylinder> cylinder = new List<Cylinder>();

			// Unlike GetProductGroups and GetPlants, this method calls InitSapWas before calling
			// the service.
			InitSapWas();

			// RFC parameters (output)
			ZMCT_BUNDLEDATA[] bundleData = new ZMCT_BUNDLEDATA[]{};
			// These typed arrays refer to records in containData through MANDT and CONTAINERID,
			// and the joins below rely on that.
			ZMCT_S_CHECKRESULT[] checkResult = new ZMCT_S_CHECKRESULT[]{};
			ZMCT_S_CONCONTENT_BC[] contentBc = new ZMCT_S_CONCONTENT_BC[]{};
			ZMCT_CONTAINDATA[] containData = new ZMCT_CONTAINDATA[]{};
			ZMCT_CYLINDDATA[] cylindData = new ZMCT_CYLINDDATA[]{};
			ZMCT_ICEBINDATA[] icebinData = new ZMCT_ICEBINDATA[]{};
			ZMCT_PALLETDATA[] palletData = new ZMCT_PALLETDATA[]{};
			ZMCT_S_CONT_MSG_SOAP[] containerMessages = new ZMCT_S_CONT_MSG_SOAP[]{};
			ZMCT_MOVEMENT[] containerMovement = new ZMCT_MOVEMENT[]{};
			BAPIRET2[] messages = new BAPIRET2[]{};

			try
			{
				log.Debug("Start: Z_MCT_SOAP_GET_CONTAINERS");
			    // getLastMovement becomes the SAP flag value "X" when true and an empty string
			    // when false.
			    containerId = sapwas.Z_MCT_SOAP_GET_CONTAINERS(aggregationFlag, true == getLastMovement ? "X" : String.Empty,
                                                               sessionId, ref bundleData, ref checkResult, ref contentBc,
                                                               ref containData, ref ident, ref cylindData, ref icebinData,
                                                               ref containerMessages, ref containerMovement, ref palletData,
                                                               ref messages); 

				log.Debug("End:   Z_MCT_SOAP_GET_CONTAINERS");
			}
			catch (Exception e)
			{
                if (!(e is WasConnectionErrorException))
				{
					log.Error("Exception: Z_MCT_SOAP_GET_CONTAINERS", e);
					BabelDialog.Show(e.Message);
				}
                // Every exception, including a connection error, leaves as
                // WasConnectionErrorException, so callers only have to catch that one type; other
                // exceptions are logged and shown first.
                throw new WasConnectionErrorException();
			}

			// check if there are any messages
			if (messages.Length > 0)
			{
				// Only the first message is examined. When HandleBrokenSession returns false, all
				// messages are shown and the still-empty containers list is returned.
				if (!HandleBrokenSession(new ReturnParam(messages[0])))
				{
					// error handling
					BabelDialog.Show(StringUtil.FormatMessages(messages));
					return containers;
				}

				// returnParam is a session field, so the last container result stays available to
				// other code after this method ends.
				returnParam = new ReturnParam(messages[0]);

				// there are some messages
				if (returnParam.IsInfo)
				{
					// Info messages do not stop processing, and execution continues into building
					// the containers whether or not the dialog appears.
					if (User.ParameterActive("SHOW_CONTAINER_INFOS"))
					{
						BabelDialog.Show(returnParam.Message);
					}
				}
				else
				{
					// Each non-info case throws: a lock gives ContainerLockedException, any of the
					// five legacy mapping errors gives LegacyMappingException carrying all
					// messages, and anything else gives NoContainerFoundException.
					if (returnParam.HasError(ErrorType.ContainerLocked, "ZMCT_MESSAGE"))
					{
						throw new ContainerLockedException(returnParam.Message);
					}
                    else if (returnParam.HasError(ErrorType.LegacyMappingBC, "ZMCT_MESSAGE") ||
					         returnParam.HasError(ErrorType.LegacyMappingID, "ZMCT_MESSAGE") ||
							 returnParam.HasError(ErrorType.LegacyMappingManufData, "ZMCT_MESSAGE") ||
							 returnParam.HasError(ErrorType.LegacyMappingCustomer, "ZMCT_MESSAGE") ||
							 returnParam.HasError(ErrorType.LegacyMappingProduct, "ZMCT_MESSAGE"))
					{
						throw new LegacyMappingException(messages);
					}
					throw new NoContainerFoundException();
				}
			}

			// put data in output structures
			try
			{
				// create copy of container data
				List<ZMCT_CONTAINDATA> tmpContainData = new List<ZMCT_CONTAINDATA>();
				// The copy is needed because each typed record removes its matching containData
				// entry from it. Afterwards only records without a specialised type remain, and
				// these become GenericContainer objects. Removing from the copy while enumerating
				// containData avoids changing the collection being iterated.
				foreach (ZMCT_CONTAINDATA contain in containData)
					tmpContainData.Add(contain);

				// containers //
				log.Debug("Start: Init Container");
				// Nested join on client and container id; the break at the end means each cylinder
				// record pairs with at most its first matching containData record.
				foreach (ZMCT_CYLINDDATA cylind in cylindData)
				{
					foreach (ZMCT_CONTAINDATA contain in containData)
					{
						if (cylind.MANDT.Equals(contain.MANDT) && cylind.CONTAINERID.Equals(contain.CONTAINERID))
						{  
							Cylinder c = new Cylinder(cylind, contain);
							tmpContainData.Remove(contain);
 
							// seek searched container
							if (c.Barcode.Equals(barcode) || c.ContainerId.Equals(id) || c.ContainerId.Equals(containerId))
							{   
								// Matching by barcode, id or the service's containerId. Barcode is
								// updated to each match in turn, so when several containers match,
								// the last one processed sets it.
								containers.Add(c);
								if (!c.Barcode.Equals(Barcode))
								{
									Barcode = c.Barcode;
								}
							}
                                
							// Every built container goes into foundContainer whether or not it
							// matched, because messages, movements and products are attached
							// through this list.
							foundContainer.Add(c);
							log.DebugFormat("Cylinder {0} found", c.Barcode);

							// find cylinder of bundle
							foreach (ZMCT_S_CONCONTENT_BC content in contentBc)
							{
								// A cylinder is kept for linking only if some content record names
								// it as a sub barcode.
								if (content.BARCODE_SUB.Equals(c.Barcode))
								{
									cylinder.Add(c);
									break;
								}
							}
							
							// find check result
							foreach (ZMCT_S_CHECKRESULT check in checkResult)
							{
								// Only the first check result with the same container id is
								// attached.
								if (check.CONTAINERID.Equals(c.ContainerId))
								{
									c.CheckResult = new CheckResult(check);
									break;
								}
							}

							break;
						}    
					}
				}

				// bundles
				foreach (ZMCT_BUNDLEDATA bundledata in bundleData)
				{
					foreach (ZMCT_CONTAINDATA contain in containData)
					{
						if (bundledata.MANDT.Equals(contain.MANDT) && bundledata.CONTAINERID.Equals(contain.CONTAINERID))
						{  
							// Bundles match on one extra condition: containers is still empty. For
							// example, a scanned barcode that matched no cylinder makes the first
							// bundle processed the result, while later bundles still need a real
							// match.
							Bundle d = new Bundle(bundledata, contain);
							tmpContainData.Remove(contain);

							// seek searched container
							if (d.Barcode.Equals(barcode) || d.ContainerId.Equals(id) ||
								containers.Count == 0 || d.ContainerId.Equals(containerId)) // containers.Count == 0, damit Bunlde die zum Container sind gefunden werden
							{   
								containers.Add(d);
								if (!d.Barcode.Equals(Barcode))
								{
									Barcode = d.Barcode;
								}
							}

							foundContainer.Add(d);
							log.DebugFormat("Bundle {0} found", d.Barcode);

							// find cylinder of bundle
							foreach (Cylinder c in cylinder)
							{
								// Only the first content record naming the cylinder is checked. If
								// its super barcode is another bundle, the inner loop stops and
								// this bundle gets no link for that cylinder.
								foreach (ZMCT_S_CONCONTENT_BC content in contentBc)
								{
									if (content.BARCODE_SUB.Equals(c.Barcode))
									{
										if (!content.BARCODE_SUPER.Equals(d.Barcode)) break;

										log.DebugFormat("Cylinder {0} found on bundle {1}", c.Barcode, d.Barcode);

										// The link is set in both directions, so bundle.Cylinder
										// and cylinder.Bundle agree.
										d.Cylinder.Add(c);
										c.Bundle = d;

										// When the linked cylinder was the one searched for, the
										// bundle is added to containers too, so a cylinder search
										// also returns its bundle.
										if (!c.Barcode.Equals(barcode) && !c.ContainerId.Equals(id)) break;

                                        containers.Add(d);
										break;
									}
								}
							}

							// find check result
							foreach (ZMCT_S_CHECKRESULT check in checkResult)
							{
								if (check.CONTAINERID.Equals(d.ContainerId))
								{
									d.CheckResult = new CheckResult(check);
									break;
								}
							}
                            // Reset after the cylinders and the check result have been attached to
                            // the new bundle.
                            d.PropertyChanged = false;
							break;
						}
					}
				}

				// icebins
				foreach (ZMCT_ICEBINDATA icebindata in icebinData)
				{
					// Icebins use the same join and matching as cylinders, but they take part in
					// no content links.
					foreach (ZMCT_CONTAINDATA contain in containData)
					{
						if (icebindata.MANDT.Equals(contain.MANDT) && icebindata.CONTAINERID.Equals(contain.CONTAINERID))
						{  
							IceBin d = new IceBin(icebindata, contain);
							tmpContainData.Remove(contain);

							// seek searched container
							if (d.Barcode.Equals(barcode) || d.ContainerId.Equals(id) || d.ContainerId.Equals(containerId))
							{   
								containers.Add(d);
								if (!d.Barcode.Equals(Barcode))
								{
									Barcode = d.Barcode;
								}
							}
                           
							foundContainer.Add(d);
							log.DebugFormat("Icebin {0} found", d.Barcode);

							// find check result
							foreach (ZMCT_S_CHECKRESULT check in checkResult)
							{
								if (check.CONTAINERID.Equals(d.ContainerId))
								{
									d.CheckResult = new CheckResult(check);
									break;
								}
							}

							break;
						}
					}
				}

				// pallets
				foreach (ZMCT_PALLETDATA palletdata in palletData)
				{
					// Pallets use the same join. Cylinders are linked through BARCODE_SUPER as for
					// bundles, but a searched cylinder does not add its pallet to containers.
					foreach (ZMCT_CONTAINDATA contain in containData)
					{
						if (palletdata.MANDT.Equals(contain.MANDT) && palletdata.CONTAINERID.Equals(contain.CONTAINERID))
						{  
							Pallet d = new Pallet(palletdata, contain);
							tmpContainData.Remove(contain);

							// seek searched container
							if (d.Barcode.Equals(barcode) || d.ContainerId.Equals(id) || d.ContainerId.Equals(containerId))
							{   
								containers.Add(d);
								if (!d.Barcode.Equals(Barcode))
								{
									Barcode = d.Barcode;
								}
							}

							foundContainer.Add(d);

							// find check result
							foreach (ZMCT_S_CHECKRESULT check in checkResult)
							{
								if (check.CONTAINERID.Equals(d.ContainerId))
								{
									d.CheckResult = new CheckResult(check);
									break;
								}
							}

							log.DebugFormat("Pallet {0} found", d.Barcode);

							// find cylinder of pallet
							foreach (Cylinder c in cylinder)
							{
								// As for bundles, only the first content record of each cylinder
								// decides which pallet it belongs to.
								foreach (ZMCT_S_CONCONTENT_BC content in contentBc)
								{
									if (content.BARCODE_SUB.Equals(c.Barcode))
									{
										if (!content.BARCODE_SUPER.Equals(d.Barcode)) break;

										log.DebugFormat("Cylinder {0} found on pallet {1}", c.Barcode, d.Barcode);

										d.Cylinder.Add(c);
										c.Pallet = d;

										break;
									}
								}
							}

							break;
						}
					}
				}

				// containers
				foreach (ZMCT_CONTAINDATA contain in tmpContainData)
				{
					// Only the records left unclaimed by the typed loops reach this point, so each
					// containData record yields exactly one container in total.
					GenericContainer c = new GenericContainer(contain);

					// seek searched container
					if (c.Barcode.Equals(barcode) || c.ContainerId.Equals(id) || c.ContainerId.Equals(containerId))
					{   
						containers.Add(c);
						if (!c.Barcode.Equals(Barcode))
						{
							Barcode = c.Barcode;
						}
					}
					foundContainer.Add(c);

					// find check result
					foreach (ZMCT_S_CHECKRESULT check in checkResult)
					{
						if (check.CONTAINERID.Equals(c.ContainerId))
						{
							c.CheckResult = new CheckResult(check);
							break;
						}
					}
				}

				// messages
				foreach (ZMCT_S_CONT_MSG_SOAP msg in containerMessages)
				{
					// Each message goes to the first found container with the same id; messages
					// for unknown ids are dropped.
					ContainerMessage message = new ContainerMessage(msg);

					// find container for message
					foreach (IContainer c in foundContainer)
					{
						if (c.ContainerId.Equals(message.ContainerId))
						{
							c.AddMessage(message);
							break;
						}
					}
				}

				// movements
				foreach (ZMCT_MOVEMENT movement in containerMovement)
				{
					// A movement is assigned, not added, so when several movements share a
					// container id the one latest in the array remains as LastMovement.
					ContainerMovement move = new ContainerMovement(movement);

					// find container for movement
					foreach (IContainer c in foundContainer)
					{
						if (c.ContainerId.Equals(movement.CONTAINERID))
						{
							c.LastMovement = move;
							break;
						}
					}
				}

				log.Debug("End:   InitContainer");
			}
			catch (Exception e)
			{
				// Errors while building are only logged, and the method goes on with whatever
				// lists were filled before the failure.
				log.Error("Exception: InitContainer", e);
			}

			try 
			{
				// Products are resolved for every found container, not just the matches.
				InitProducts(foundContainer);
			}
			catch (ProductNotFoundException e) 
			{
				// A missing product shows the material number and barcode, and the method returns
				// null, which differs from the empty list returned by the message path.
				BabelDialog.Show(string.Format(manager.GetString("ERROR_NO_PRODUCT_FOR_CONTAINER"), e.MatNr, e.Barcode));
			
				return null;
			}

			// With returnAllCont the whole response is returned, for example all containers of a
			// supercontainer instead of only the scanned one.
			if (returnAllCont)
			{
				return foundContainer;
			}
			
			return containers;
		}


		/// <summary>
		/// Search containers by container number and manufacturer cylinder number.
		/// </summary>
		protected List<SearchResult> SearchContainer(String containerNumb, String manufCylNumber, String type)
		{
			// Search results and messages come back through these ref arrays, in the same order of
			// arguments the service expects.
			ZMCT_S_SEARCH_RESULT[] searchResult = new ZMCT_S_SEARCH_RESULT[]{};
			BAPIRET2[] messages = new BAPIRET2[]{};

			InitSapWas();
       
			try
			{
				log.InfoFormat("Start: Z_MCT_SOAP_SEARCH_CONTAINERS (containernumb {0}, manufcylnumber {1}", containerNumb, manufCylNumber);
				sapwas.Z_MCT_SOAP_SEARCH_CONTAINERS(containerNumb, type, manufCylNumber, sessionId, ref messages, ref searchResult);
				log.Debug("End:   Z_MCT_SOAP_SEARCH_CONTAINERS");
			}
			catch (Exception e)
			{
                if (!(e is WasConnectionErrorException))
				{
					log.Error("Exception: Z_MCT_SOAP_SEARCH_CONTAINERS", e);
					BabelDialog.Show(e.Message);
				}
				// Null marks a failed call, while an empty list below marks a successful search
				// with no hits.
				return null;
			}
				 
			if (messages.Length > 0) 
			{
				BabelDialog.Show(StringUtil.FormatMessages(messages));
				// The dialog is shown before HandleBrokenSession gets the first message, and the
				// result of HandleBrokenSession is ignored because null is returned either way.
				HandleBrokenSession(new ReturnParam(messages[0]));
				return null;
			}
 
			// init searchCriterium
			searchCriterium = new SearchCriterium(containerNumb, manufCylNumber);

			// init search result list
			List<SearchResult> searchResults = new List<SearchResult>();

			// searchCriterium has already been stored at this point, even when the search finds
			// nothing.
			if (searchResult.Length > 0)
			{
				foreach (ZMCT_S_SEARCH_RESULT sr in searchResult)
				{
					searchResults.Add(new SearchResult(sr));
				}
			}
			else 
			{
				// No hits still return an empty list rather than null, after the user has been
				// told.
				BabelDialog.Show(manager.GetString("ERROR_NO_SEARCH_RESULT"));
			}

			return searchResults;
		}


		/// <summary>
		/// Search for customer contact
		/// </summary>
		public List<CustomerContact> SearchCustomer(String searchTerm, String partnerFunction)
		{
			// in parameters
			ZMCT_S_CUSTOMER_CONTACT[] contact = new ZMCT_S_CUSTOMER_CONTACT[]{};
			// Same failure convention as SearchContainer: null for an exception or messages, and a
			// list otherwise.
			BAPIRET2[] messages = new BAPIRET2[]{};
			List<CustomerContact> res = new List<CustomerContact>();

			InitSapWas();

			// out params
			CustomerContact cContact;

			try
			{
				log.InfoFormat("Start: Z_MCT_SOAP_SEARCH_CUSTOMER (searchterm {0}", searchTerm);
				sapwas.Z_MCT_SOAP_SEARCH_CUSTOMER(searchTerm, partnerFunction, SessionId, ref contact, ref messages);
				log.Debug("End:   Z_MCT_SOAP_SEARCH_CUSTOMER");
			}
			catch (Exception e)
			{
                if (!(e is WasConnectionErrorException))
				{
					log.Error("Exception: Z_MCT_SOAP_SEARCH_CUSTOMER", e);
					BabelDialog.Show(e.Message);
				}
				return null;
			}

			if (messages.Length > 0) 
			{
				BabelDialog.Show( StringUtil.FormatMessages(messages) );
				HandleBrokenSession(new ReturnParam(messages[0]));
				return null;
			}

			// customer contact available
            foreach (ZMCT_S_CUSTOMER_CONTACT cont in contact)
            {
                // Every returned contact is wrapped; an empty response yields an empty list with
                // no dialog.
                cContact = new CustomerContact(cont);

                res.Add(cContact);
            }

			return res;
		}


		/// <summary>
		/// Get plants from SAP.
		/// </summary>
		public List<Plant> GetPlants(String id, bool readStorageLocations)
		{
			// rfc in params
			ZMCT_S_PLANTDATA[] plantData = new ZMCT_S_PLANTDATA[]{};
			// Storage locations come back as one flat array for all plants and are grouped by
			// WERKS below.
			ZMCT_S_STORAGE_LOCATION[] stockLocation = new ZMCT_S_STORAGE_LOCATION[]{};
			BAPIRET2[] messages = new BAPIRET2[]{};

			List<Plant> plants = new List<Plant>();

			try
			{
				log.Debug("Start: Z_MCT_SOAP_GET_PLANT");
					
				// This call runs without InitSapWas and relies on sapwas already being set up.
				sapwas.Z_MCT_SOAP_GET_PLANT(id, readStorageLocations ? "X" : String.Empty, 
										 SessionId, ref plantData, ref messages, ref stockLocation); 
           
				log.Debug("End:   Z_MCT_SOAP_GET_PLANT");
			}
			catch(Exception e)
			{
                if (!(e is WasConnectionErrorException))
				{
					log.Debug("Exception: Z_MCT_SOAP_GET_PLANT", e);
					BabelDialog.Show(e.Message);
				}
				// Failures return the empty list, so callers cannot tell a failed call from a
				// plant id with no result.
				return plants;
			}

			if ( messages.Length > 0 )
			{
				BabelDialog.Show( StringUtil.FormatMessages(messages) );
				HandleBrokenSession(new ReturnParam(messages[0]));
				return plants;
			}

			Plant p;

			foreach (ZMCT_S_PLANTDATA plant in plantData)
			{
				p = new Plant(plant);

				// read storage locations for plant
				foreach (ZMCT_S_STORAGE_LOCATION storageLocation in stockLocation)
				{
					// A storage location is attached to each plant whose Werks matches its WERKS.
					if (storageLocation.WERKS.Equals(p.Werks))
					{
						new StorageLocation(storageLocation);
						p.StorageLocations.Add(new StorageLocation(storageLocation));
					}
				}

				plants.Add(p);
			}

			return plants;
		}


		/// <summary>
		/// Get plant by id. The callee has to ensure, that the plant is existent.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public Plant GetPlant(String id)
		{
            // id must not be null, since Equals is called on it. An empty id returns null without
            // contacting SAP.
            if (id.Equals(String.Empty))
		    {
                return null;
		    }

			// Storage locations are always requested here. Because GetPlants returns an empty list
			// on failure, a failure also ends in null.
			List<Plant> plants = GetPlants(id, true);

			if (plants.Count > 0)
			{
				return plants[0];
			}

			return null;
		}


		/// <summary>
		/// Gets purchase orders from SAP.
		/// </summary>
		public PurchaseOrder GetPurchaseOrder(String number, String date)
		{
			// out parameters
			ZMCT_S_PO_ITEM[] orderItems = new ZMCT_S_PO_ITEM[]{};
			BAPIRET2[] messages = new BAPIRET2[]{};

			InitSapWas();

			// out parameters
			List<string> notProcessableMatNrs = new List<string>();
			// Assigned only inside the try, and every catch path returns, so it is set whenever it
			// is read.
			ZMCT_S_PO_HEADER orderHeader;
			PurchaseOrder po;
			int k;

			try
			{
				log.InfoFormat("Start: Z_MCT_SOAP_GET_PURCHASE_ORDER (number: {0}", number);
				orderHeader = sapwas.Z_MCT_SOAP_GET_PURCHASE_ORDER(number, sessionId, ref orderItems, ref messages);
				log.Debug("End:   Z_MCT_SOAP_GET_PURCHASE_ORDER");
			}
			catch (Exception e)
			{
                if (!(e is WasConnectionErrorException))
				{
					log.Error("Exception: Z_MCT_SOAP_GET_PURCHASE_ORDER", e);
					BabelDialog.Show(e.Message);
				}
				return null;
			}

			if (messages.Length > 0)
			{
				BabelDialog.Show(StringUtil.FormatMessages(messages));
				HandleBrokenSession(new ReturnParam(messages[0]));
				return null;
			}

            // The header is built first so each item can reference its order.
            po = new PurchaseOrder(orderHeader);

			// init items
			for (k = 0; k < orderItems.Length; k++)
			{
				// Every item must belong to the session plant. The first mismatch shows a dialog
				// and returns null, discarding any items already added.
				if (!orderItems[k].WERKS.Equals(Plant.Werks))
				{
					BabelDialog.Show(string.Format(manager.GetString("ERROR_PO_NOT_VALID_FOR_PLANT"), po.Number, Plant.Werks, orderItems[k].WERKS));
					return null;
				}

				PurchaseOrderItem item = new PurchaseOrderItem(orderItems[k], po);
				// Items whose material has no product are left out of the order rather than
				// failing it.
				item.Product = GetProduct(item.MatNr);

				if (item.Product != null)
				{
					po.Items.Add(item);
				}
				else if (!notProcessableMatNrs.Contains(item.MatNr))
				{
					// Each unprocessable material number is recorded once, however many items use
					// it.
					notProcessableMatNrs.Add(item.MatNr);
				}
			}

			// The date comes from the caller, not from the SAP header.
			po.Date = date;

			// output messages
			if (User.ParameterActive("ALERT_ITEM_MATERIAL_ERROR") && notProcessableMatNrs.Count > 0)
			{
				// Skipped items are reported only when the user parameter is active; otherwise the
				// order is returned silently without them.
				BabelDialog.Show(StringUtil.FormatUnprocessableMaterialsMessage(notProcessableMatNrs));
			}

			return po;
		}


		/// <summary>
		/// Gets inventory from SAP.
		/// </summary>
		public Inventory GetInventory(String number, String storageLocation, String stockType, String status, String fiscalYear)
		{
			// out params
			ZMCT_S_INVENTORYITEM[] invItems = new ZMCT_S_INVENTORYITEM[]{};
			// Items come back through this array; document number, posting date and storage
			// location come back as out values.
			BAPIRET2[] messages = new BAPIRET2[]{};

			String docNum = "";
			String postDate = "";

			InitSapWas();

			// out params
			sbyte recordNum;
			Inventory inventory;
			List<IItem> items;
			int j;

			try
			{
				log.InfoFormat("Start: Z_MCT_SOAP_GET_INVENTORY (number {0})", number);
                // storageLocation is sent as input and overwritten by the out value, so the
                // Inventory gets the storage location reported by the service.
                recordNum = sapwas.Z_MCT_SOAP_GET_INVENTORY(status, fiscalYear, number, storageLocation, sessionId, stockType,
                                                 ref invItems, ref messages, out postDate, out docNum, out storageLocation);
				log.Debug("End:   Z_MCT_SOAP_GET_INVENTORY");
			}
			catch (Exception e)
			{
                if (!(e is WasConnectionErrorException))
				{
					log.Error("Exception: Z_MCT_SOAP_GET_INVENTORY", e);
					BabelDialog.Show(e.Message);
				}
				return null;
			}

			if (messages.Length > 0) 
			{
				BabelDialog.Show(StringUtil.FormatMessages(messages));
				HandleBrokenSession(new ReturnParam(messages[0]));
				return null;
			}

			// recordNum is the sbyte return value of the service call.
			inventory = new Inventory(docNum, storageLocation, stockType, status, fiscalYear, recordNum);
			items = new List<IItem>();

			for (j = 0; j < invItems.Length; j++)
			{
				// Each raw item becomes an InventoryItem in the same order as returned.
				items.Add(new InventoryItem(invItems[j]));
			}

			inventory.Items = items;

			return inventory;
		}
	}
}
