using System;
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
	/// <summary>
	/// Bildet eine Kapsel für Container und Deliveries, bietet Methoden zum Liefern, Umsetzen, Rücknehmen, etc...
	/// </summary>
	public abstract class ADeliveringHelper : AHelper, IDeliveringHelper
	{
		#region fields 

		/// <summary>
		/// One session instance shared by every delivering helper.
		/// </summary>
		private static BabelSession session = BabelSession.Instance;

		private Delivery delivery;
		private DeliveryItemType deliveryItemType;
		protected ContainerItemMapping containerItemMapping;

		private List<IContainer> containers = new List<IContainer>();

		#endregion

		#region abstract methods
														  
		public abstract bool IsForTransaction();
		public abstract bool IsForDelivery();
		public abstract void ShowNotForTransactionDialog();

		#endregion

		#region constructors

		internal ADeliveringHelper(IDeliverable deliverable, IContainer container, DeliveryItemType deliveryItemType)
			: base(deliverable, container)
		{
			this.deliveryItemType = deliveryItemType;
			Container = container;
			Deliverable = deliverable;
		}

		#endregion

		#region public methods

		/// <summary>
		/// Gibt <code>true</code> zurück, wenn der Container in gleicher Division liegt wie der Beleg.
		/// </summary>
		/// <returns><code>true</code>, wenn der Container in gleicher Division liegt wie der Beleg, sonst <code>false</code></returns>
		public bool IsCorrectDivision()
		{
			// Wenn Beleg ein Stock ist oder Divisionsbehandlung nicht aktiv ist 
			// wird immer true zurückgegeben
			if (this.Delivery.IsStock || this.Delivery.IsStockCC || ((session.User.ParameterActive("DELIVER_ON_SPART_LEVEL") == false)))
				return true;
			// Noch nicht zugewiesene Divison übernehmen
			if (this.Delivery.Spart.Equals(string.Empty) && (this.Container.FullProduct != null))
				this.Delivery.Spart = this.Container.FullProduct.Spart;
			// Zu überprüfende Container aufbauen
			this.containers = new List<IContainer>();
			// A palletised container checks the pallet and every cylinder on it. An unpalletised
			// container checks only itself.
			if (this.pallet != null)
			{
				this.containers.Add(this.pallet);
				foreach (Cylinder cyl in this.pallet.Cylinder)
					this.containers.Add(cyl);
			}
			else
			{
				this.containers.Add(this.container);
			}
			// Container überprüfen
			foreach (IContainer curContainer in this.containers)
			{
				// Containers without a full product are never checked. Because an unassigned
				// division was just copied from the scanned container, the first scan on such a
				// delivery always passes for that container.
				if ((curContainer.FullProduct != null) && !(curContainer.FullProduct.Spart.Equals(this.Delivery.Spart)))
				{
					BabelDialog.Show(string.Format(this.manager.GetString("ERROR_WRONG_SPART"),
						curContainer.FullProduct.ProductNumber,
						curContainer.FullProduct.Spart, this.Delivery.Spart), this.manager.GetString("CONTAINER")
						+ " " + curContainer.Barcode);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Prüft ob der Container bereits in einem anderen Beleg für die Lieferung bearbeitet ist.
		/// Dabei wird <code>true</code> zurückgegeben wenn der Container in einem Beleg der 
		/// gleichen Belegart, also z.B. Lieferung, bearbeitet ist.
		/// ACHTUNG!!! Es wird nur anhand der Containernummer und dem hinterlegten Materialstamm in den 
		/// Exitemgruppen ein Match gesucht. Es wird nicht geprüft ob es sich um den selben Container/Bundle/Palette handelt!
		/// Diese Methode wird zur Prüfung verwendet ob eine bereits Belegunabhängig (ONLINE) mit dem Backend synchronisierte 
		/// Lieferung jetzt offline bearbeitet wird. Sie wird ausschliesslich in diesem beschriebenen Fall aufgerufen.
		/// </summary>
		/// <returns></returns>
		public virtual bool ContainerIsAlreadyDelivered()
		{
			// gibt es in den deliveryitems bereits einen container mit diesem Material?
			foreach (DeliveryItem curItem in this.Deliverable.Items)
			{
				// Only items of this helper's item type are searched. For a pallet, a hit on the
				// pallet or on any of its cylinders counts.
				if (curItem.IsFittingItemType(this.deliveryItemType))
				{
					if (this.pallet != null)
					{
						if (curItem.ContainerIsAlreadyDelivered(this.pallet))
							return true;
						foreach (Cylinder cylinder  in this.pallet.Cylinder)
						{
							if (curItem.ContainerIsAlreadyDelivered(cylinder))
								return true;
						}
					}
					else
					{
						if (curItem.ContainerIsAlreadyDelivered(this.Container))
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Prüft ob der Container bereits in einem anderen Beleg für die Lieferung bearbeitet ist.
		/// Dabei wird <code>true</code> zurückgegeben wenn der Container in einem Beleg der 
		/// gleichen Belegart, also z.B. Lieferung, bearbeitet ist oder in einer dazugehörigen 
		/// Rücknahme, Retoure oder Stock.
		/// ACHTUNG!!! Es wird nur anhand der Containernummer und dem hinterlegten Materialstamm in den 
		/// Exitemgruppen ein Match gesucht. Es wird nicht geprüft ob es sich um den selben Container/Bundle/Palette handelt!
		/// Diese Methode wird zur Prüfung verwendet ob eine bereits Belegabhängig (OFFLINE) geladene Lieferung vor dem 
		/// Laden bereits auf dem Client (ONLINE) bearbeitet wurde. Der Beleg wird also nur geladen, wenn das übergebene Item noch
		/// nicht in der Item-Liste enthalten ist.
		/// </summary>
		/// <returns></returns>
		public virtual bool ContainerIsAlreadyProcessed()
		{
			// Collects every item from the ticket's deliveries and their claims, plus those of the
			// collective shipment, before matching.
			List<DeliveryItem> itemList = new List<DeliveryItem>();

			// ClaimHandling: 
			//	1. Scan einer Lieferung die schon vollständig zurückgenommen wurde 
			//	   wäre unmöglich wenn die Container der bereits vorhandenen Claims extraload geworden wären.
			//	2. Scan eines Claims der bereits vorhanden ist und die Container hier nach extra load geworden wären.

			// Alle Items der Busreg
			if (session.ScannedOfflineTicket.Deliveries.Count == 0)
			{
				// Vorgang zum ersten mal in Busreg gescannt, Items aus Backend-Beleg dürfen noch nicht beachtet werden außer bei 
				// Claims (da hier auch die geladenen Claims aus dem Backend überprüft werden sollen).
				foreach (DeliveryItem item in this.Deliverable.Items)
				{
					itemList.Add(item);
				}
			}
			// Claims with the same number as the current delivery are skipped, so the current
			// document's own items never count as earlier processing.
			foreach (Delivery dlv in session.ScannedOfflineTicket.Deliveries)
			{
				foreach (DeliveryItem item in dlv.Items)
				{
					itemList.Add(item);
				}
				foreach (Delivery clm in dlv.Claims)
				{
					if (!clm.Number.Equals(this.delivery.Number))
					{
						foreach (DeliveryItem item in clm.Items)
						{
							itemList.Add(item);
						}
					}
				}
			}

			// Alle Items des Sammeltickets
			if (session.ScannedOfflineTicket.Shipment != null)
			{
				// The collective shipment is searched the same way, again skipping claims with the
				// current number.
				foreach (Delivery dlv in session.ScannedOfflineTicket.Shipment.Deliveries)
				{
					foreach (DeliveryItem item in dlv.Items)
					{
						itemList.Add(item);
					}
					foreach (Delivery clm in dlv.Claims)
					{
						if (!clm.Number.Equals(this.delivery.Number))
						{
							foreach (DeliveryItem item in clm.Items)
							{
								itemList.Add(item);
							}
						}
					}
				}
			}

			// gibt es in den deliveryitems bereits einen container mit diesem Material?
			foreach (DeliveryItem curItem in itemList)
			{
				// Unlike ContainerIsAlreadyDelivered, items of every type are matched here. The
				// first hit returns true.
				if (this.pallet != null)
				{
					if (curItem.ContainerIsAlreadyDelivered(this.pallet))
						return true;
					foreach (Cylinder cylinder in this.pallet.Cylinder)
					{
						if (curItem.ContainerIsAlreadyDelivered(cylinder))
						{
							return true;
						}
					}
				}
				else
				{
					if (curItem.ContainerIsAlreadyDelivered(this.Container))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// An item left with no delivered, ordered or picked quantity is dropped from the
		/// deliverable.
		/// </summary>
		protected void HandleDeliveryItem(DeliveryItem item)
		{
			// Wenn durch das Hinzufügen eines Containers eine bisher noch nicht zugeordnete Mengenzeile entsteht,
			// wird diese entfernt
			if (item.QuantityDelivered == 0 && item.QuantityOrdered == 0 && item.PickedContainerCount == 0)
				Deliverable.Items.Remove(item);
		}

		public void RemoveDeliveredContainer()
		{
			List<DeliveryItem> listItems = new List<DeliveryItem>();
			foreach (DeliveryItem item in Deliverable.Items)
			{
				// For a pallet every item is scanned. Only the pallet itself is unlocked, not its
				// cylinders.
				if (pallet != null)
				{
					if (item.ContainerIsAlreadyDelivered(pallet))
					{
						session.UnlockContainer(pallet);
						item.RemoveDeliveredContainer(pallet);
						// Affected items are cleaned up only after the loop, because removing them
						// from Deliverable.Items during the foreach would break the enumeration.
						listItems.Add(item);
					}
					foreach (Cylinder cylinder in pallet.Cylinder)
					{
						if (item.ContainerIsAlreadyDelivered(cylinder))
						{
							item.RemoveDeliveredContainer(cylinder);
							listItems.Add(item);
						}
					}
				}
				else if (item.ContainerIsAlreadyDelivered(Container))
				{
					// A single container is removed from the first matching item only. The early
					// return also skips the division reset below.
					session.UnlockContainer(Container);
					// Wenn der entfernte Container ein gut gefülltes Icebin ist, wird für das Untracked eine safe Exit-Position geschaffen 
					// (ACHTUNG! Immer vor dem Container, sonst entsteht ein neuer Beleg; siehe auch "RemoveDeliveredContainer" bei AHasContentDeliveringHelper).
					if (Container is IceBin && Container.IsFull)
					{
						// The cloned content quantity is negated, e.g. 12.5 becomes -12.5, so the
						// untracked line offsets the content leaving with the bin.
						MassProduct m = (MassProduct)((IceBin)Container).Content.Clone();
						m.Quantity = -m.Quantity;

						DeliveringHelperFactory.GetInstance(
							deliveryItemType, delivery, m).AddUntracked();
					}
					item.RemoveDeliveredContainer(Container);
					HandleDeliveryItem(item);
					return;
				}
			}
			// Falls das RUECKNAHME_LIST_ITEM durch das Entfernen des Containers entartet ist, 
			// wird es erst hier behandelt
			foreach (DeliveryItem item in listItems)
			{
				HandleDeliveryItem(item);
			}

			// Falls das (letzte) DLV_ITEM_TYP_CLM beim Wegfall von geladenen Containern die Spart an den Beleg überschrieben hat: Divison zurücksetzen
			if (session.User.ParameterActive("DELIVER_ON_SPART_LEVEL"))
			{
				// A claim's division is cleared only when no item still has delivered containers.
				if (Delivery.IsClaim)
				{
					foreach (DeliveryItem i in Delivery.Items)
					{
						if (i.DeliveredContainerCount > 0)
						{
							// Es gibt noch eine geladene Mengenzeile => Spart muß auf dem Beleg bleiben => raus
							return;
						}
					}
					// Es gibt keine geladene Mengenzeile => Spart darf nun vom Beleg entfernt werden
					Delivery.Spart = string.Empty;
				}
			}
		}

		#endregion

		#region properties

		public override IDeliverable Deliverable
		{
			get
			{
				return delivery;
			}
			set
			{
				// Only a Delivery is kept. Any other IDeliverable is stored as null.
				delivery = value as Delivery;
			}
		}

		/// <summary>
		/// Online and not yet processed, the base buttons are used. Otherwise fixed values are
		/// chosen by container kind, and a result of 1 is reported as 0.
		/// </summary>
		public override byte PalletDialogButtons2Display
		{
			get
			{
				byte result = 0;
				if (session.BabelIsOnline)
				{
					if (ContainerIsAlreadyProcessed())
						result = (container is Pallet ? ((container as Pallet).Cylinder.Count > 0
							? (byte)3
							: (byte)1) :
							(byte)7);
					else
						return base.PalletDialogButtons2Display;
				}
				else
					result = (container is Pallet ? ((container as Pallet).Cylinder.Count > 0
						? (byte)3
						: (byte)1) :
						(byte)7);
				if (result == 1)
					return (byte)0;
				return result;
			}
		}
	
		protected Delivery Delivery
		{
			get
			{
				return delivery;
			}
		
		}

		#endregion

		/// <summary>
		/// Every mapped container is added to its item. Full icebin content is added as untracked
		/// only when the mapping marked it ContentMapped.
		/// </summary>
		public override void AddMappedContainer(ContainerItemMapping mapping)
		{
			foreach (System.Collections.DictionaryEntry entry in mapping.Mapping)
			{
				IContainer container = entry.Key as IContainer;
				DeliveryItem item = entry.Value as DeliveryItem;
				item.AddDeliveredContainer(container);
				if ((container is IceBin) && (container.IsFull) && ((container as IceBin).ContentMapped))
					DeliveringHelperFactory.GetInstance(deliveryItemType,
						delivery, (container as IceBin).Content).AddUntracked();
			}
		}

		/// <summary>
		/// Needs containerItemMapping from ContainerNeeded. A full configurable container, or
		/// unmapped icebin content that refuses extra load, vetoes the operation. A new delivery
		/// then skips the transaction check.
		/// </summary>
		public override bool AllowsContainerAsExtraLoad()
		{
			foreach (IContainer con in containerItemMapping.ExtraLoad)
			{
				if (con.IsFull && con.FullProduct.IsConfigurable)
					return false;
				if (con is IceBin && con.IsFull && !(con as IceBin).ContentMapped
					&& !DeliveringHelperFactory.GetInstance(deliveryItemType,
					delivery, (con as IceBin).Content).AllowsUntrackedAsExtraLoad())
					return false;
			}
			if ( this.delivery.IsNew )
				return true;
			return base.AllowsContainerAsExtraLoad();
		}

		/// <summary>
		/// Each fitting item starts at its delivered quantity and takes one container per match
		/// while still below the ordered quantity. Example: ordered 3, delivered 1, three matching
		/// cylinders: two are mapped and the third becomes extra load.
		/// </summary>
		public static ContainerItemMapping MapContainerList2Items(Delivery delivery, List<IContainer> list,
			DeliveryItemType deliveryItemType)
		{
			ContainerItemMapping result = new ContainerItemMapping();
			Hashtable itemQuantity = new Hashtable();

			// Bestandteile für den inneren Vergleich herstellen
			foreach (DeliveryItem item in delivery.Items)
			{
				if (item.IsFittingItemType(deliveryItemType))
					itemQuantity.Add(item, item.QuantityDelivered);
			}

			// Vergleichen und hinzufügen
			foreach (IContainer con in list)
			{
				// Vorbereitung für das mappen von Untracked 
				if (con is IceBin)
				{
					(con as IceBin).ContainerMapped = false; // (vom Backend übergebene Container war vor dem Mapping noch vorbelegt) 
					(con as IceBin).ContentMapped = false;
				}
				// Mapping
				bool found = false;
				// Matches on the full or empty material number according to the fill state, plus
				// the storage location.
				string matNr = con.IsFull ? con.MatNrFull : con.MatNrEmpty;
				foreach (System.Collections.DictionaryEntry entry in itemQuantity)
				{
					DeliveryItem item = entry.Key as DeliveryItem;
					if (item.MatNr.Equals(matNr) && item.LgOrt.Equals(con.StorageLoc))
					{	// Materialnummer und Lagerort stimmt überein
						decimal value = (decimal)entry.Value;			// die bisher gelieferte Menge
						if (value < item.QuantityOrdered)
						{	// es ist noch nicht mehr geliefert worden als bestellt wurde
							//  und ConfigurableMaterial hat die gleiche VgBel/VgPos
							if (con.IsEmpty || !con.FullProduct.IsConfigurable || !Session.BabelSession.Instance.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF") || (item.IsStock && con.AufNr == item.VgBelAcc && con.PosNr == item.VgPosAcc)
								|| (!item.IsStock && con.AufNr == item.VgBel && con.PosNr == item.VgPos))
							{
								if ((con.PickingNumber == null) || (con.PickingNumber.IndexOf(item.DeliveryNumber) < 0)
									|| (con.PickingNumber.Equals(item.Oid)))
								{
									found = true;
									value++;
									itemQuantity[item] = value;
									result.Add(con, item);
									// "04" is the type that ShowAlreadyDeliveredDialog labels
									// ICEBIN. The bin is already mapped and counted here. If its
									// content is not needed, found turns false, and the bin is
									// also recorded as extra load.
									if ("04".Equals(con.ContainerType) && con.IsFull)
									{
										// Untracked mitdenken
										(con as IceBin).ContainerMapped = true;
										found = (DeliveringHelperFactory.GetInstance(deliveryItemType, delivery, (con as IceBin).Content)).UntrackedNeeded();
										(con as IceBin).ContentMapped = found;
										break;
									}
									else
									{
										found = true;
										break;
									}
								} // tritt auf wenn Container aus anderer Lieferung gescant wird der aber den gesuchten Materialstamm enthält! (also meistens ExtraLoad)
							}
						}
					}
				}
				// Containers that fit no item, or that exceed every item's ordered quantity,
				// become extra load.
				if (!found)
					result.AddExtraLoad(con);
			}
			return result;
		}

		#region neue ladelogik

		/// <summary>
		/// Rebuilds the container list and mapping. AddContainer, AddContainerAsExtraload and
		/// AllowsContainerAsExtraLoad depend on this having run first. Returns true only when
		/// nothing falls to extra load.
		/// </summary>
		public override bool ContainerNeeded()
		{
			containers = new List<IContainer>();
			if (pallet != null)
			{
				containers.Add(pallet);
				foreach (Cylinder cyl in pallet.Cylinder)
				{
					containers.Add(cyl);
				}
			}
			else
			{
				containers.Add(container);
			}

			containerItemMapping = MapContainerList2Items(delivery, containers, deliveryItemType);

			return !containerItemMapping.HasExtraLoad;
		}

		public override void AddContainer()
		{
			AddMappedContainer(containerItemMapping);
		}

		/// <summary>
		/// Mapped containers are added first. Each unmapped container goes to the first tracked
		/// item with the same material and location, or to a newly created item.
		/// </summary>
		public override void AddContainerAsExtraload()
		{
			AddMappedContainer(containerItemMapping);
			foreach (IContainer container in containers)
			{
				// alle noch nicht geladenen Container daten anlegen
				if (!containerItemMapping.Mapping.Contains(container))
				{
					// Returns and empty containers are booked under the empty material number,
					// everything else under the full one.
					DeliveryItem item = GetFirstItem(
					  ((deliveryItemType == DeliveryItemType.AnyReturn) || (container.IsEmpty)) ? container.MatNrEmpty : container.MatNrFull,
					  delivery, container.StorageLoc);
					if (item != null)
						item.AddDeliveredContainer(container);
					else
					{
                        DeliveryItemCreator creator = new DeliveryItemCreator(delivery, deliveryItemType);
                        // The same condition picks the item code, "01" for returns and empties and
                        // "02" otherwise.
                        creator.CreateDeliveryItem(container, ((deliveryItemType == DeliveryItemType.AnyReturn) || (container.IsEmpty)) ? "01" : "02");
                    }
					// und ggf die abhängigen Untracked
					if ((container is IceBin) && (container.IsFull))
					{
						// Claims never add icebin content as untracked extra load.
						if (!(container as IceBin).ContentMapped && !deliveryItemType.Equals(DeliveryItemType.Claim))
						{
							DeliveringHelperFactory.GetInstance(deliveryItemType, delivery,
							  (container as IceBin).Content).AddUntrackedAsExtraload();
						}
					}
				}
				else if ((container is IceBin) && (container.IsFull) && !((container as IceBin).ContentMapped)
						&& !deliveryItemType.Equals(DeliveryItemType.Claim))
				{
					// A mapped bin whose content was not needed still gets that content added as
					// untracked extra load.
					DeliveringHelperFactory.GetInstance(deliveryItemType,
							delivery, (container as IceBin).Content).AddUntrackedAsExtraload();
				}
			}
		}

		#endregion

		#region Divison und Customer

		// BUND-661
		/// <summary>
		/// Gibt <code>true</code> zurück, wenn der Containerkunde mit dem Belegablegekunden identisch ist.
		/// </summary>
		/// <returns><code>true</code>, wenn der Containerkunde mit dem Belegablegekunden identisch ist, sonst <code>false</code></returns>
		public bool IsCorrectCustomer()
		{
			// Stock, stock CC and component documents accept any customer. Returns accept any
			// customer when owner update is active.
			if (delivery.IsStock || delivery.IsStockCC || delivery.IsComponent)
				return true;

			// BUN-1184: Rückname erkennt Eigentum am Kunden
			if (deliveryItemType.Equals(DeliveryItemType.AnyReturn) &&
				session.User.ParameterActive("RETURN_CUST_CONT_UPDATE_OWNER"))
				return true;

			containers = new List<IContainer>();
			if (this.pallet != null)
			{
				containers.Add(this.pallet);
				foreach (Cylinder cyl in this.pallet.Cylinder)
					containers.Add(cyl);
			}
			else
			{
				containers.Add(this.container);
			}
			
			bool found;
			// Alle Container überprüfen
			foreach (IContainer curContainer in containers)
			{
				// Problematisch ist dabei nur eine Lieferung mit falschem Lieferempfänger
				if (curContainer.FullProduct != null
					&& curContainer.FullProduct.IsCustomerOwned 
					&& curContainer.IsCustomerOwned
					&& (!curContainer.CustomerNumber.Equals(delivery.ShipToParty)))
				{
					// A differing owner is still accepted when the sold-to customer has a WE
					// contact with the container's customer number.
					found = false;
					foreach (CustomerContact contact in delivery.SoldToCustomer.Contacts)
					{
						if (contact.IsWe && contact.KunNr2.Equals(curContainer.CustomerNumber))
						{
							found = true;
							break;
						}
					}
					if (!found)
					{
						BabelDialog.Show(string.Format(manager.GetString("ERROR_CUSTOMEROWNED_MISMATCH"),
							curContainer.Barcode, curContainer.CustomerNumber, delivery.ShipToParty),
							manager.GetString("CONTAINER") + " " + curContainer.Barcode);
						return false;
					}
				}
			}
			return true;
		}

		#endregion

		#region Lieferbelegnummer - wird sowohl für Lieferung als auch für Rücknahme verwendet

		/// <summary>
		/// Uses substring matching on the picking number. PickingNumber must be non-null, and an
		/// empty one never counts as another delivery's.
		/// </summary>
		protected bool ContainerPicked4OtherDelivery()
		{
			if (this.container.PickingNumber.Equals(string.Empty))
			{
				// Container hat die Auftragszuordnung verloren
				return false;
			}
			if (this.container.PickingNumber.IndexOf(this.delivery.Number) > -1)
				// Container gehört zum gewählten Lieferbeleg
				return false;
			if (!this.delivery.IsStock && !this.delivery.IsStockCC
				&& !this.delivery.ShipmentNumber.Equals(string.Empty)
				&& this.container.PickingNumber.IndexOf(this.delivery.ShipmentNumber) > -1)
				// Container gehört einer Lieferung im gewählten Sammelticket
				return false;
			// Container gehört zu einer anderen Lieferung -> Error
			return true;
		}		
		#endregion
	
		#region Diverse Helper

		/// <summary>
		/// Considers only tracked items of this helper's type. Returns null when none fits.
		/// </summary>
		private DeliveryItem GetFirstItem(string matNr, Delivery delivery, string storageLoc)
		{
			foreach (DeliveryItem item in delivery.Items)
			{
				if (item.IsFittingItemType(deliveryItemType) && item.MatNr.Equals(matNr) && item.IsTracked
					&& item.LgOrt.Equals(storageLoc))
					return item;
			}
			return null;
		}

		#endregion

		#region Dialoge

		public void ShowAlreadyProcessedDialog()
		{
			BabelDialog.Show(this.manager.GetString("ERROR_DELIVERY_ALREADY_DELIVERED"));
		}

		public DeliveryItemType DeliveryItemType
		{
			get
			{
				return this.deliveryItemType;
			}
		}

		public virtual DialogResult ShowAlreadyDeliveredDialog()
		{
			string containerType = string.Empty;
			// Unknown type codes leave the label empty in the message.
			switch (this.container.ContainerType)
			{
				case "01":
					containerType = this.manager.GetString("CYLINDER");
					break;
				case "02":
					containerType = this.manager.GetString("BUNDLE");
					break;
				case "04":
					containerType = this.manager.GetString("ICEBIN");
					break;
				case "03":
					containerType = this.manager.GetString("PALLET");
					break;
				case "05":
					containerType = this.manager.GetString("GENERIC_CONTAINER");
					break;
			}
			return BabelDialog.Show(string.Format(this.manager.GetString("ERROR_CONTAINER_ALREADY_DELIVERED"),
				containerType, this.container.Barcode), string.Empty, Dialog.MessageBoxButtons.OKCancel);
		}

		public virtual void ShowNotForDeliverDialog()
		{
			BabelDialog.Show(string.Format(this.manager.GetString("ERROR_CONTAINER_NOT_FOR_DELIVER"),
				this.container.Barcode));
		}

		public virtual void ShowNotForReturnDialog()
		{
			BabelDialog.Show(string.Format(this.manager.GetString("ERROR_CONTAINER_NOT_FOR_RETURN"),
				this.container.Barcode));
		}

		public virtual void ShowNotForClaimDialog()
		{
			BabelDialog.Show(string.Format(this.manager.GetString("ERROR_CONTAINER_NOT_FOR_CLAIM"),
				this.container.Barcode));
		}

		public virtual void ShowNotForComponentDialog()
		{
			BabelDialog.Show(string.Format(this.manager.GetString("ERROR_CONTAINER_NOT_FOR_COMPONENT"),
				this.container.Barcode));
		}

		public virtual void ShowNotForDeliveryDialog()
		{
			BabelDialog.Show(string.Format(this.manager.GetString("ERROR_CONTAINER_PICKED_FOR_OTHER_DOC"),
				this.container.Barcode));
		}

		#endregion
	}
}
