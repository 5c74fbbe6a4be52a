/*
 * Wraps one purchase-order line record so that most properties read and write its fields directly,
 * and adds picking logic on top. Containers are picked through the base class, after which the
 * actual quantity is set to the picked container count and the parent order adds or removes the
 * container in its stock-correction movement. Untracked goods merge into a list keyed by product
 * and batch number, capped at the ordered quantity, and any remainder stays in the passed object.
 * Several display members dereference the attached Product, so it must be set before they are
 * read.
 */
using System.Collections.Generic;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
	/// <summary>
	/// Summary description for PurchaseOrderItem.
	/// </summary>
	public class PurchaseOrderItem : AItem, IItem, IProductItem {
		public PurchaseOrderItem(ZMCT_S_PO_ITEM poItemData, PurchaseOrder parent) {
			this.poItemData = poItemData;
			this.parent = parent;
		}

		/// <summary>
		/// Blank item: string fields start empty rather than null because later code calls
		/// Equals(string.Empty) on values such as ExpireDate and SalesOrder.
		/// </summary>
		public PurchaseOrderItem(PurchaseOrder parent) {
			this.parent = parent;
			this.poItemData = new ZMCT_S_PO_ITEM();

			this.Charge = string.Empty;
			this.MatNr = string.Empty;
			this.ItemNumber = string.Empty;
			this.PoNumber = string.Empty;
			this.QuantityActual = 0;
			this.QuantityOrdered = 0;
			this.Unit = string.Empty;
			this.UpdateFlag = string.Empty;
			this.ExpireDate = string.Empty;
			this.SalesOrder = string.Empty;
			this.SalesOrderItem = string.Empty;
			this.Stocktype = string.Empty;
			this.LagerOrt = string.Empty;
		}

		public string Charge {
			get { return poItemData.CHARG; }
			set { poItemData.CHARG = value; }
		}

		public string ContainerStatus {
			get { return poItemData.CONTAINERSTATUS; }
			set { poItemData.CONTAINERSTATUS = value; }
		}

		public string LagerOrt {
			get { return poItemData.LGORT; }
			set { poItemData.LGORT = value; }
		}

		public string Stocktype {
			get { return poItemData.STOCKTYPE; }
			set { poItemData.STOCKTYPE = value; }
		}

		public string MatNr {
			get { return poItemData.MATNR; }
			set { poItemData.MATNR = value; }
		}

		public string ItemNumber {
			get { return poItemData.PO_ITEM; }
			set { poItemData.PO_ITEM = value; }
		}

		public string PoNumber {
			get { return poItemData.PO_NUMBER; }
			set { poItemData.PO_NUMBER = value; }
		}

		public decimal QuantityActual {
			get { return poItemData.QUANTITY_ACTUAL; }
			set { poItemData.QUANTITY_ACTUAL = value; }
		}

		public decimal QuantityOrdered {
			get { return poItemData.QUANTITY_ORDERED; }
			set { poItemData.QUANTITY_ORDERED = value; }
		}

		public string Unit {
			get { return poItemData.UNIT; }
			set { poItemData.UNIT = value; }
		}

		public string UpdateFlag {
			get { return poItemData.UPDATEFLAG; }
			set { poItemData.UPDATEFLAG = value; }
		}

		public string Werks { get { return poItemData.WERKS; } }

		public string ExpireDate {
			get { return poItemData.EXPIREDATE; }
			set { poItemData.EXPIREDATE = value; }
		}

		public Product Product {
			get { return product; }
			set { product = value; }
		}

		public string ProductDescription {
			// Falls back to MatNr when there is no product or no description.
			get { 
				ProductDescription productDesc = null;
				if (product != null) {
					productDesc = product.GetProductDescription();
					if (productDesc != null)
						return productDesc.Description;
				}
				return this.MatNr;
			}
		}
		
		public string SalesOrder {
			get { return poItemData.SALES_ORD; }
			set { poItemData.SALES_ORD = value; }
		}

		public string SalesOrderItem {
			get { return poItemData.S_ORD_ITEM; }
			set { poItemData.S_ORD_ITEM = value; }
		}

		public List<IUntracked> Untracked {
			get { return untracked; }
		}

		public override void RemovePickedContainer(IContainer container) {
			base.RemovePickedContainer(container);
			// Replaces the actual quantity with the picked container count, discarding whatever it
			// held before.
			QuantityActual = PickedContainerCount;
			parent.RemoveContainerFromStockCorrectionMvt(container);
		}

		public override void ClearPickedItems() {
			base.ClearPickedItems();
		}

		/// <summary>
		/// Only applies to always-batched products; entries with no batch number are dropped and
		/// their quantities subtracted. Entries are collected first and removed afterwards because
		/// removing from a list inside its foreach throws. Product must be set.
		/// </summary>
		public void RemoveIncompleteUntracked() {
			if (product.IsAlwaysBatched) {
				List<IUntracked> toBeRemoved = new List<IUntracked>();
				foreach (IUntracked entry in untracked) {
					if (entry.BatchNumber.Equals(string.Empty)) {
						toBeRemoved.Add(entry);
						QuantityActual -= entry.Quantity;
					}
				}
				foreach (IUntracked obj in toBeRemoved)
					untracked.Remove(obj);
			}
		}

		public override void AddPickedContainer(IContainer container) {
			base.AddPickedContainer(container);
			
			QuantityActual = PickedContainerCount;

			// For batch-managed products, an item without expiry date is put once into the
			// parent's incomplete list; otherwise an IBatchable container gets this item's Charge
			// and ExpireDate.
			if (product != null && product.Batch.Equals("X")) {
				if (this.ExpireDate.Equals(string.Empty)) {
					if (!parent.IncompleteItems.Contains(this))
						parent.IncompleteItems.Add(this);
				} else {
					IBatchable batchable = container as IBatchable;
					if (batchable != null) {
						batchable.BatchNumber = Charge;
						batchable.BestBeforeDate = this.ExpireDate;
					}
				}
			}

			parent.AddContainer2StockCorrectionMvt(container, this);
		}

		public void AddPickedUntracked(IUntracked untrackedObj) {
			bool found = false;
			// Computed once before merging, e.g. ordered 10 and actual 7 give 3.
			decimal requiredQuantity = QuantityOrdered - QuantityActual;

			foreach (IUntracked entry in untracked) {
				// Matches on product and batch number; only the first match is updated.
				if (entry.ProductNumber.Equals(untrackedObj.ProductNumber) && entry.BatchNumber.Equals(untrackedObj.BatchNumber)) {
					found = true;
					AddUntracked(untrackedObj, entry, requiredQuantity);
					break;
				}
			}

			// A new entry is cloned with zero quantity and then filled through AddUntracked.
			// Negative or zero input with no matching entry, or nothing still required, is
			// ignored.
			if (!found && untrackedObj.Quantity > 0 && requiredQuantity > 0) {
				IUntracked newUntracked = (IUntracked) untrackedObj.Clone();
				newUntracked.Quantity = 0;
				AddUntracked(untrackedObj, newUntracked, requiredQuantity);
				untracked.Add(newUntracked);
			}
		}

		/// <summary>
		/// Moves quantity from untrackedObj into existingUntracked and keeps QuantityActual in
		/// step. Removing more than the entry holds (entry 4, input -6) empties it, lowers actual
		/// by 4 and leaves -2 in the input. Adding more than required (required 3, input 5) adds 3,
		/// sets actual to ordered and leaves 2. Any other input moves whole and zeroes the input.
		/// </summary>
		private void AddUntracked(IUntracked untrackedObj, IUntracked existingUntracked, decimal requiredQuantity) {
			if (untrackedObj.Quantity < 0 && (-untrackedObj.Quantity > existingUntracked.Quantity)) {
				untrackedObj.Quantity += existingUntracked.Quantity;
				QuantityActual -= existingUntracked.Quantity;
				existingUntracked.Quantity = 0;
			} else if (untrackedObj.Quantity > 0 && (untrackedObj.Quantity > requiredQuantity)) {
				untrackedObj.Quantity -= requiredQuantity;
				QuantityActual = this.QuantityOrdered;
				existingUntracked.Quantity += requiredQuantity;
			} else {
				existingUntracked.Quantity += untrackedObj.Quantity;
				QuantityActual += untrackedObj.Quantity;
				untrackedObj.Quantity = 0;
			}
		}

		private PurchaseOrder parent;
		private ZMCT_S_PO_ITEM poItemData;
		private Product product;
		private List<IUntracked> untracked = new List<IUntracked>();
		/// <summary>
		/// An ordered quantity equal to this value is shown as QuantityActual + 1.
		/// </summary>
		private static decimal unlimited = new decimal(9999999999L);

		#region IProductItem Members

		public DisplayType DisplayType {
			get {
				// Returns a new default DisplayType on each call.
				return new DisplayType();
			}
		}

		public string DisplayedDescription {
			get {
				// With a sales order, shows "order:item" instead of the product description.
				if (SalesOrder.Equals(string.Empty))
					return ProductDescription;
				else
					return SalesOrder + ":" + SalesOrderItem;
			}
		}

		public string DisplayedMaterialNumber {
			get {
				return MatNr;
			}
		}

		public decimal DisplayedQuantityActual {
			get {
				// decimal.Truncate drops trailing scale on whole values, so 5.000 shows as 5;
				// fractional values are returned unchanged.
				if (QuantityActual != decimal.Truncate(QuantityActual))
					return QuantityActual;
				else
					return decimal.Truncate(QuantityActual);
			}
		}

		public decimal DisplayedQuantityOrdered {
			get {
				// When the ordered quantity is the sentinel, the display becomes actual plus one,
				// e.g. actual 3 shows 4.
				if (!QuantityOrdered.Equals(unlimited)) {
					if (QuantityOrdered != decimal.Truncate(QuantityOrdered))
						return QuantityOrdered;
					else
						return decimal.Truncate(QuantityOrdered);
				} else
					return QuantityActual + 1;
			}
		}

		public string DisplayedSalesUnit {
			get {
				return product.SalesUnit;
			}
		}

		public string DisplayedStatus {
			get {
				// Only status "02" reads as FULL; any other value, including null, reads as EMPTY.
				if ("02".Equals(ContainerStatus))
					return Vallalor.Babel.Resources.BabelResourceManager.Instance.GetString("FULL");
				else
					return Vallalor.Babel.Resources.BabelResourceManager.Instance.GetString("EMPTY");
			}
		}

		public string DisplayedVolume {
			get {
				return product.Volum.ToString();
			}
		}

		public string DisplayedVolumeUnit {
			get {
				return product.VolEh;
			}
		}

		public bool IsCustomerOwned {
			get { return product.IsCustomerOwned; }
		}

		public bool IsError {
			get {
				return false;
			}
		}

		public bool Modified {
			// Always reports true; the setter ignores its value.
			get {	return true; }
			set {	}
		}

		public string DisplayedItemType {
			get {
				return string.Empty;
			}
		}

		public string DisplayedStockType {
			get {
				return string.Empty;
			}
		}

		public string DisplayedStorageLocation {
			get {
				return LagerOrt;
			}
		}

		public string DisplayedContainerType {
			get {
				return product.ContainerType;
			}
		}

		#endregion

	}
}
