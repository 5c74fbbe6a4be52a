namespace Vallalor.Babel.Printing.ESign
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Globalization;
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Util;

	/// <summary>
	/// Signable delivery note layout.
	/// </summary>
	public class ESign : AESign
	{
		/// <summary>
		/// Maximum width of the header description
		/// </summary>
		private const int headerDescriptionWidth = 116;

		/// <summary>
		/// Maximum width of the header's data
		/// </summary>
		private const int headerDataWidth  = 116;

		/// <summary>
		/// Maximum width of the itemlist header
		/// </summary>
		private const int itemListHeaderWidth = 234;

		/// <summary>
		/// Maximum witdh of the itemlist's matnr 
		/// </summary>
		private const int itemListMatnrWidth = 70;
		
		/// <summary>
		/// Maximum width of the itelist's product description
		/// </summary>
		private const int itemListProductDescrWidth = 127;

		/// <summary>
		/// Maximum width of the itemlist's qty
		/// </summary>
		private const int itemListQtyWidth = 35;

		/// <summary>
		/// Maximum witdh of the itelist's batch display field
		/// </summary>
		private const int itemListBatchWidth = 160;

		/// <summary>
		/// Maximum width of the itemlist's barcode display field
		/// </summary>
		private const int itemListBarcodeWidth = 160;

		/// <summary>
		/// Maximum width of the itelist's summary display field
		/// </summary>
		private const int itemListSummaryWidth = 200;

		/// <summary>
		/// How many lines beside a field to stay in sync
		/// </summary>
		private const int numberOfLines = 31;

		/// <summary>
		/// Point where to print the header's description
		/// </summary>
		private Point headerDescription = new Point(3, 3);

		/// <summary>
		/// Point where to print the header data
		/// </summary>
		private Point headerData = new Point(119, 3);

		/// <summary>
		/// Point where to print the itemlist header
		/// </summary>
		private Point itemListHeader = new Point(3, 10);

		/// <summary>
		/// Point where to print the matnr
		/// </summary>
		private Point itemListMatnr = new Point(3, 5);

		/// <summary>
		/// Point where to print the productdescription
		/// </summary>
		private Point itemListProductDescr = new Point(73, 5);

		/// <summary>
		/// Point where to print the quantity
		/// </summary>
		private Point itemListQty = new Point(200, 5);

		/// <summary>
		/// Point where to print the batch
		/// </summary>
		private Point itemListBatch = new Point(20, 0);

		/// <summary>
		/// Point where to print the barcode
		/// </summary>
		private Point itemListBarcode = new Point(30, 0);

		/// <summary>
		/// Point where to print the summary
		/// </summary>
		private Point itemListSummary = new Point(30, 0);

		/// <summary>
		/// Regular font size 8
		/// </summary>
		private Font fontRegular = new Font("Tahoma", 8, FontStyle.Regular);

		/// <summary>
		/// Bigger font than regular font size 9
		/// </summary>
		private Font fontBig = new Font("Tahoma", 9, FontStyle.Bold);

		/// <summary>
		/// Printable font size 8 and bold
		/// </summary>
		private Font fontBold = new Font("Tahoma", 8, FontStyle.Bold);

		/// <summary>
		/// underlined font size 8
		/// </summary>
		private Font fontUnderlined = new Font("Tahoma", 8, FontStyle.Underline);

		#region construction and init
		/// <summary>
		/// Creates a new eSign object
		/// </summary>
		/// <param name="name">
		/// Indentifyer of eSign
		/// </param>
		/// <param name="delivery">
		/// Root delivery object
		/// </param>
		/// <param name="cultureInfo">
		/// culture info
		/// </param>
		public ESign(string name, Delivery delivery, CultureInfo cultureInfo) : base(name, delivery, cultureInfo)
		{			
			// The call order sets the page order: header, delivered, services, returns, claims,
			// and the signature page last.
			AddHeader();
			AddDelivered();
			AddServices();
			AddReturned();
			AddClaimed();
			AddSignaturePanel(this.manager.GetString("SIGN_HERE", cultureInfo), this.fontRegular);

			// Closes the still open signature panel; without this the signature page would not be
			// in the page list.
			CompleteLayout();
		}
		#endregion
		#region add header content methods

		/// <summary>
		/// Add delivery header
		/// </summary>
		private void AddHeader()
		{
			//  print delivery number, customer number and general information
			string customerNumber = StringUtil.StripLeadingZeros(this.delivery.SoldToParty);

			// Only the first header line starts 20 units down. The fields are reset to 0
			// afterwards, so the following lines sit directly below one another.
			this.headerData.Y	= this.headerDescription.Y = 20;

			if (customerNumber == null)
			{
				customerNumber = "";
			}

			AddHeaderDescription(this.manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", this.cultureInfo));
			AddHeaderData(StringUtil.StripLeadingZeros(this.delivery.Number));
			CompleteLine();

			this.headerData.Y	= this.headerDescription.Y = 0;

			CustomerContact customerContact = this.delivery.ShipToCustomerContact;

			if (customerContact != null)
			{
				AddHeaderDescription(this.manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNAME", this.cultureInfo));
				AddHeaderData(customerContact.Name1);
				CompleteLine();

				this.headerData.Y	= this.headerDescription.Y = 0;

				// Name2 must not be null. This extra name line prints data only, with no
				// description.
				if (!customerContact.Name2.Equals(string.Empty))
				{
					AddHeaderData(customerContact.Name2);
					CompleteLine();
				}

				AddHeaderDescription(this.manager.GetString("DELIVERY_CUSTOMERDETAILS_CUSTOMERDETAILS_LABEL_ADDRESS", this.cultureInfo));
				AddHeaderData(customerContact.Stras);
				CompleteLine();

				AddHeaderData(customerContact.Pstlz + " " + customerContact.Ort01);
				CompleteLine();

				AddHeaderDescription(this.manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNUMBER", this.cultureInfo));
				AddHeaderData(StringUtil.StripLeadingZeros(customerContact.KunNr2));
				CompleteLine();
			}

			if (!this.delivery.CustomerOrderNumber.Equals(string.Empty))
			{
				AddHeaderDescription(this.manager.GetString("CUSTOMER_ORDER_NUMBER", this.cultureInfo));
				AddHeaderData(this.delivery.CustomerOrderNumber);
				CompleteLine();
			}

			if (!this.delivery.CustomerOrderDate.Equals(string.Empty))
			{
				AddHeaderDescription(this.manager.GetString("CUSTOMER_ORDER_DATE", this.cultureInfo));

				// A date that cannot be converted prints as empty, but its line and label still
				// appear.
				try
				{
					string date = StringUtil.ConvertDate(this.delivery.CustomerOrderDate);
					AddHeaderData(date);
				}
				catch
				{
					AddHeaderData(string.Empty);
				}
	
				CompleteLine();
			}

			AddHeaderDescription(this.manager.GetString("DELIVERY_NOTE_LEGEND_PLANT", this.cultureInfo));
			AddHeaderData(this.session.Plant.Name1);
			CompleteLine();

			if (!this.session.Plant.TelephoneNumber.Equals(string.Empty))
			{
				AddHeaderDescription(this.manager.GetString("DELIVERY_NOTE_PHONE_NUMBER", this.cultureInfo));
				AddHeaderData(this.session.Plant.TelephoneNumber);
				CompleteLine();
			}

			AddHeaderDescription(this.manager.GetString("DELIVERY_NOTE_HEADER_DATE", this.cultureInfo));
			// Online with ONLINEDELI_USE_WADAT active, the date comes from the session for this
			// delivery; otherwise today's date, formatted by GetSapDateString.
			AddHeaderData(this.session.BabelIsOnline && this.session.User.ParameterActive("ONLINEDELI_USE_WADAT") ? this.session.GetDeliveryWadat(this.delivery) : StringUtil.GetSapDateString(DateTime.Now));
			CompleteLine();
		}

		/// <summary>
		/// Print line of header description
		/// </summary>
		/// <param name="text">
		/// Description text
		/// </param>
		private void AddHeaderDescription(string text)
		{
			AddText(text, headerDescriptionWidth, this.headerDescription, this.fontBold, numberOfLines, ContentAlignment.TopLeft);
		}

		/// <summary>
		/// Print line of header data
		/// </summary>
		/// <param name="text">
		/// Data text
		/// </param>
		private void AddHeaderData(string text)
		{
			AddText(text, headerDataWidth, this.headerData, this.fontBold, numberOfLines, ContentAlignment.TopLeft);
		}
		#endregion

		#region add itemlist content methods
		/// <summary>
		/// Add positions for delivered containers to the delivery note
		/// </summary>
		private void AddDelivered()
		{
			List<DeliveryItem> items = this.delivery.GetDeliveryItems(DeliveryItemType.Outbound);
		
			if (items.Count > 0)
			{
				SortItemList(items, "BOTTLES");
			}
		}

		/// <summary>
		/// Add positions for service containers to the delivery note
		/// </summary>
		private void AddServices()
		{
			List<DeliveryItem> items = this.delivery.GetDeliveryItems(DeliveryItemType.Service);
		
			if (items.Count > 0)
			{
				SortItemList(items, "SERVICES");
			}
		}

		/// <summary>
		/// Add positions for returned containers to the delivery note
		/// </summary>
		private void AddReturned()
		{
			List<DeliveryItem> items = this.delivery.GetDeliveryItems(DeliveryItemType.AnyReturn);
		
			if (items.Count > 0)
			{
				SortItemList(items, "RETURNS");
			}
		}

		/// <summary>
		/// Add positions for claimed containers to the delivery note
		/// </summary>
		private void AddClaimed()
		{
			List<DeliveryItem> items = this.delivery.GetDeliveryItems(DeliveryItemType.Claim);
		
			if (items.Count > 0)
			{
				SortItemList(items, "CLAIMS");
			}
		}

		/// <summary>
		/// Helper method to print the delivery items grouped into the predefined
		/// categories
		/// </summary>
		/// <param name="items">
		/// List of delivery items
		/// </param>
		/// <param name="languageKeySnippet">
		/// Language key snippet to get the right header line
		/// </param>
		private void SortItemList(List<DeliveryItem> items, string languageKeySnippet)
		{		
			// languageKeySnippet is inserted into two resource keys: one heading for own
			// containers and one for customer-owned containers.
			List<DeliveryItem> list = new List<DeliveryItem>();
			List<DeliveryItem> clientOwnedlist = new List<DeliveryItem>();

			foreach (DeliveryItem deliveryItem in items)
			{
				// Deliver and return items with zero quantity are dropped. Services and claims
				// stay even at zero.
				if (deliveryItem.QuantityDelivered == 0 && (deliveryItem.IsAnyDeliver || deliveryItem.IsReturn))
				{
					continue;
				}
				
				if (deliveryItem.IsForCustomerOwnedContainers)
				{
					clientOwnedlist.Add(deliveryItem);
				}
				else
				{
					list.Add(deliveryItem);
				}
			}

			if (list.Count > 0)
			{
				AddItemListHeader(this.manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_MESSER", this.cultureInfo));
				AddItemList(list);
			}

			if (clientOwnedlist.Count > 0)
			{
				AddItemListHeader(this.manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_CLIENT", this.cultureInfo));
				AddItemList(clientOwnedlist);
			}		
		}

		/// <summary>
		/// Print a single itemlist header line
		/// </summary>
		/// <param name="text">
		/// itemlist header text
		/// </param>
		private void AddItemListHeader(string text)
		{
			// Each item list starts on a new page.
			CompleteActualPanel();
			AddText(text, itemListHeaderWidth, this.itemListHeader, this.fontBig, numberOfLines, ContentAlignment.TopCenter);
			CompleteLine();

			AddText(this.manager.GetString("DELIVERY_NOTE_TABLE_GAS", this.cultureInfo), itemListMatnrWidth, this.itemListMatnr, this.fontUnderlined, numberOfLines, ContentAlignment.TopLeft);
			AddText(this.manager.GetString("DELIVERY_NOTE_TABLE_DESCRIPTION", this.cultureInfo), itemListProductDescrWidth, this.itemListProductDescr, this.fontUnderlined, numberOfLines, ContentAlignment.TopLeft);
			AddText(this.manager.GetString("DELIVERY_NOTE_TABLE_QUANTITY", this.cultureInfo), itemListQtyWidth, this.itemListQty, this.fontUnderlined, numberOfLines, ContentAlignment.TopRight);
			CompleteLine();
		}

		/// <summary>
		/// Print a single item for the itemlist of the delivery note
		/// </summary>
		/// <param name="items">
		/// Itemlist
		/// </param>
		private void AddItemList(List<DeliveryItem> items)
		{
			int sumCylinders = 0;
			int sumNonCylinders = 0;

			foreach (DeliveryItem deliveryItem in items)
			{
				// Values are List<IContainer> for tracked containers and decimal for untracked
				// ones. They are read back by IsTracked below, so one item must not mix both
				// kinds.
				Hashtable quantityByBatch = new Hashtable();
				this.AddText(deliveryItem.MatNr, itemListMatnrWidth, this.itemListMatnr, this.fontBold, numberOfLines, ContentAlignment.TopLeft);
				this.AddText(deliveryItem.Product.GetProductDescription(this.cultureInfo.TwoLetterISOLanguageName).Description, itemListProductDescrWidth, this.itemListProductDescr, this.fontBold, numberOfLines, ContentAlignment.TopLeft);
				
				if (!deliveryItem.Product.IsAlwaysBatched)
				{
					AddText(Quantity2String(deliveryItem.QuantityDelivered.ToString()), itemListQtyWidth, this.itemListQty, this.fontBold, numberOfLines, ContentAlignment.TopRight);
				}
				else 
				{										
					foreach (IContainer iContainer in deliveryItem.DeliveredContainer)
					{
						IBatchable iBatchable = iContainer as IBatchable;
						if (iBatchable != null)
						{						
							if (!quantityByBatch.ContainsKey(iBatchable.BatchNumber))
							{						
								quantityByBatch.Add(iBatchable.BatchNumber, new List<IContainer>());
							}
												
							(quantityByBatch[iBatchable.BatchNumber] as List<IContainer>).Add(iContainer);						
						}
					}

					foreach (IUntracked untracked in deliveryItem.Untracked)
					{
						// Hashtable.Add throws if an untracked batch number repeats or matches a
						// container batch already added.
						quantityByBatch.Add(untracked.BatchNumber, untracked.QuantityDelivered);
					}					
				}	

				CompleteLine();

				// Without batch rows (an unbatched product, or no batchable containers), barcodes
				// are printed for all delivered containers.
				if (quantityByBatch.Keys.Count > 0)
				{                
					foreach (object batchKey in quantityByBatch.Keys)
					{
						List<IContainer> listOfContainers = new List<IContainer>();
						decimal quantity = 0;
						string batch = batchKey as string;
						if (deliveryItem.IsTracked)
						{
							listOfContainers = quantityByBatch[batchKey] as List<IContainer>;
							// For tracked items the batch quantity is the number of containers in
							// that batch.
							quantity = listOfContainers.Count;
						}
						else
						{
							quantity = (decimal)quantityByBatch[batchKey];
						}

						// Batches with a quantity of zero are not printed.
						if (quantity > 0)
						{    
							this.AddText(this.manager.GetString("BATCH", this.cultureInfo) + ": " + batch, 160, this.itemListBatch, this.fontRegular, numberOfLines, ContentAlignment.TopLeft);
							// The quantity uses the quantity column's X and the batch row's Y.
							this.AddText(Quantity2String(quantity.ToString()), itemListQtyWidth, new Point(this.itemListQty.X, this.itemListBatch.Y), this.fontBold, numberOfLines, ContentAlignment.TopRight);
							CompleteLine();
						
							if (PrintBarcodes || PrintContainerNumbers)
							{
								AddBarcodes(listOfContainers, deliveryItem.IsClaim || deliveryItem.IsAnyReturn);
							}
						}					
					}
				}
				else 
				{			
					if (PrintBarcodes || PrintContainerNumbers)
					{
						AddBarcodes(deliveryItem.DeliveredContainer, deliveryItem.IsClaim || deliveryItem.IsAnyReturn);
					}					
				}

				if (!deliveryItem.IsService)
				{
					if (deliveryItem.Product != null && deliveryItem.Product.IsCylinder)
					{
						// The cast truncates fractions, so 2.5 counts as 2. Services count towards
						// neither total.
						sumCylinders += (int)(deliveryItem.QuantityDelivered);
					}
					else 
					{				
						sumNonCylinders += (int)(deliveryItem.QuantityDelivered);
					}
				}						
			}

			// Both totals are printed when either one is non-zero. The first starts 20 units down.
			if (sumCylinders > 0 || sumNonCylinders > 0)
			{
				{
					AddText(sumCylinders.ToString() + " " + this.manager.GetString("DELIVERY_NOTE_OVERALL_CYLINDERS", this.cultureInfo), itemListSummaryWidth, new Point(this.itemListSummary.X, 20), this.fontBold, numberOfLines, ContentAlignment.TopLeft);
					CompleteLine();
				}

				{
					AddText(sumNonCylinders.ToString() + " " + this.manager.GetString("DELIVERY_NOTE_OVERALL_OTHER", this.cultureInfo), itemListSummaryWidth, this.itemListSummary, this.fontBold, numberOfLines, ContentAlignment.TopLeft);
					CompleteLine();
				}
			}				
		}

		/// <summary>
		/// Prune trailing zeros and the decimal separator if they are unnecessary
		/// </summary>
		/// <param name="qty">
		/// Quantity as string
		/// </param>
		/// <returns>
		/// prepared quantity
		/// </returns>
		private string Quantity2String(string qty)
		{
			string quantity = qty;

			// ToString and this check both use the current culture's separator. For example,
			// "12.500" becomes "12.5" and "3.000" becomes "3". "100" has no separator, so it keeps
			// its zeros.
			if (quantity.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]) >= 0)
			{
				string stringQuantity = quantity;
				quantity = stringQuantity.TrimEnd('0');
				
				stringQuantity = quantity;
				quantity = stringQuantity.TrimEnd(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);
			}

			return quantity;
		}

		/// <summary>
		/// Print displaying barcodes of containers
		/// </summary>
		/// <param name="containers">
		/// the produced containers
		/// </param>
		/// <param name="withReservation">
		/// print with or without a reservation
		/// </param>
		private void AddBarcodes(List<IContainer> containers, bool withReservation)
		{
			List<IContainer> otherList = new List<IContainer>();
			List<IContainer> reservationList = new List<IContainer>();

			if (withReservation)
			{
				foreach (IContainer iContainer in containers)
				{
					// && binds tighter than ||, so this is two cases. Offline: containers known in
					// the offline store are listed normally. Online: stock deliveries, unlocked
					// containers, or lock type "01" held by the ship-to party are listed normally.
					// Every other container goes under the reservation heading.
					if (!this.session.BabelIsOnline && this.session.GetOfflineContainer(iContainer.Barcode) != null 
						|| this.session.BabelIsOnline && (this.delivery.IsStock || this.delivery.IsStockCC || iContainer.LockNumber.Equals(string.Empty) || iContainer.LockType.Equals("01") && iContainer.LockNumber.Equals(this.delivery.ShipToParty)))
					{
						otherList.Add(iContainer);
					} 
					else 
					{
						reservationList.Add(iContainer);
					}
				}
			}
			else
			{
				// This uses the caller's list itself, not a copy.
				otherList = containers;
			}
			
			string text = PrintBarcodes ? StringUtil.CreateBarcodeList(otherList, false) : StringUtil.CreateContainerNumberList(otherList, false);
			if (!text.Equals(string.Empty))
			{
				AddText(text, itemListBarcodeWidth, this.itemListBarcode, this.fontRegular, numberOfLines, ContentAlignment.TopLeft);
			}
			// With no text pending, the line height is 0 and the cursor stays put.
			CompleteLine();

			// The reservation list always prints barcodes, even when container numbers are chosen.
			text = StringUtil.CreateBarcodeList(reservationList, false);
			if (!text.Equals(string.Empty))
			{
				AddText(this.manager.GetString("DELIVERY_NOTE_ACCEPT_WITH_RESERVATION", this.cultureInfo), itemListBarcodeWidth, this.itemListBarcode, this.fontBold, numberOfLines, ContentAlignment.TopLeft);
				CompleteLine();

				AddText(text, itemListBarcodeWidth, this.itemListBarcode, this.fontRegular, numberOfLines, ContentAlignment.TopLeft);
				CompleteLine();
			}			
		}

		#endregion
	}
}
