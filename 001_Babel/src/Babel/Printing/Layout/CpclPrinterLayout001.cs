/*
 * Lays out a delivery note as fixed-width text lines for a CPCL label printer. Each line is built
 * in a 44-character buffer of spaces: InsertAtLineIndex overlays text at a given column, and
 * AddLine hands the finished buffer to the base layout's AddText and then resets it to spaces.
 * FillWithContent takes a Delivery and writes a header chosen by delivery type. It then adds the
 * outbound, service, return and claim sections and a signature legend, and closes the label with
 * EndLabel. The delivery and the line buffer are shared state, so every insert for a line must
 * happen before the AddLine that emits it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;


namespace Vallalor.Babel.Printing.Layout {
	/// <summary>
	/// used to create a Zebra label on a CPCL printer
	/// Uses farnell cameo3 (CPCL language)
	/// </summary>
	public class CpclPrinterLayout001: ACpclPrintLayout {
		private const int	hOffset			= 4;		// offset to the default left position
		private const int	vOffsetSmall	= 3;		// vertical offset / distance to previous line 
		private const int	fontSizeSmall	= 0;		// font size to use
		private const int	lineFeedsAtEnd	= 2;		// number of line feeds at end of label

		/// <summary>
		/// Width of the line buffer in characters; Flush fills it to this length and
		/// InsertAtLineIndex cuts it back to this length after each insert.
		/// </summary>
		private const int	lineLength	= 44;			// offset per line
		private const int	lineStart	= 0;
		/// <summary>
		/// Last column index (43); inserted text is kept to end before this column, so
		/// right-aligned values placed at lineEnd minus their length occupy columns up to 42.
		/// </summary>
		private const int	lineEnd		= lineLength-1;
		
		/// <summary>
		/// Body column positions: material number and descriptions start at column 8, quantities at
		/// 20, batch numbers at 22 and batch quantities at 36.
		/// </summary>
		private const int	BodyRow2	= 8;				
		private const int	BodyRow3	= 20;				
		private const int	BodyRow4	= 22;				
		private const int	BodyRow5	= 36;				
	
		/// <summary>
		/// Number of empty line feeds before the signature line, leaving room to sign.
		/// </summary>
		private const int	LegendSpacerLength	= 5;

		/// <summary>
		/// Appended to text cut short so it still ends before lineEnd; an insert with no room for
		/// these two characters is dropped instead.
		/// </summary>
		private const string	TrimmingString		= "..";	// used to trim strings longer than one line

		private static readonly Vallalor.Utils.Logger.ILogger  log = Vallalor.Utils.Logger.LogManager.GetLogger(); 
	 
		private Vallalor.Babel.Resources.BabelResourceManager manager = Vallalor.Babel.Resources.BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;

		/// <summary>
		/// The line currently being composed; every method that prints writes into it and then
		/// calls AddLine, which replaces it with a fresh blank line.
		/// </summary>
		private StringBuilder strBuffer;
        /// <summary>
        /// Set by FillWithContent and read by every section method, so those methods only work
        /// after FillWithContent has assigned it.
        /// </summary>
        private Delivery delivery;

		/// <summary>
		/// Initializes a new instance of the <see cref="Vallalor.Babel.Printing.Layout.CpclPrinterLayout001"/> class.
		/// </summary>
		public CpclPrinterLayout001() {
			// Creates the blank 44-space buffer before any insert can touch it.
			Flush();

			// Sets the inherited line-feed spacing to the same vertical offset that AddLine passes
			// for each text line.
			linefeed = vOffsetSmall;
		}

		public override void FillWithContent(IPrintableContent content) {
			// Clears content from a previous call so the same layout object can be filled again.
			this.RemoveContent();

			// A null content or any content that is not a Delivery ends up null here and is
			// rejected below.
			this.delivery = content as Delivery;

			if (this.delivery == null) {
				throw new ArgumentException("delivery cannot be null");
			}

			this.number		= this.delivery.Number;				

			try {
				// Type "05" gets the cost-center header, "08" the production-order header, and
				// every other type the full customer header.
				switch (this.delivery.DeliveryType)  {
					case "05":
						AddHeaderCostcenter();
						break;
					
					case "08":
						AddHeaderProductionOrder();
						break;
					
					default:
						AddHeader();
						break;
				}
			} catch (Exception exception) {
				log.Error("[PrintLayout.FillWithDelivery]AddHeader",exception);
			}

			try {
				AddDelivered();
			} catch (Exception exception) {
				log.Error("[PrintLayout.FillWithDelivery]AddDelivered",exception);
			}
			
			try {
				AddServices();
			} catch (Exception exception) {
				log.Error("[PrintLayout.FillWithDelivery]AddServices",exception);
			}

			try {
				AddEmpties();
			} catch (Exception exception) {
				log.Error("[PrintLayout.FillWithDelivery]AddEmpties",exception);
			}

			try {
				AddClaims();
			} catch (Exception exception) {
				log.Error("[PrintLayout.FillWithDelivery]AddClaims",exception);
			}

			try {
				AddLegend();
			} catch (Exception exception) {
				log.Error("[PrintLayout.FillWithDelivery]AddLegend",exception);
			}

			EndLabel(0,1,lineFeedsAtEnd);
		}
		
		
		/// <summary>
		/// Overlays str onto the line buffer starting at column idx, leaving the other columns as
		/// they were. Null or empty text, or idx outside 0..42, changes nothing. Text running past
		/// lineEnd is cut and ends with "..". For example, idx 8 and a 50-character string give 33
		/// characters plus "..", filling columns 8 to 42.
		/// </summary>
		protected void  InsertAtLineIndex(int idx, string str) {
			string	headpart	= null;
			string	tailpart	= null;
			string	buffer		= null;

			try {
				// A right-aligned value whose length is zero gives idx 43 and one longer than 43
				// gives a negative idx, so both fall outside this check and nothing is inserted.
				if ((str != null) && (idx >= 0) && (idx < lineEnd) && (str.Length > 0)) {
					if ((idx + str.Length) > lineEnd) {
						// If even ".." does not fit after idx, or the text is no longer than "..",
						// the text is dropped and the line stays as it was.
						if (((idx + TrimmingString.Length) > lineEnd) || (str.Length <= TrimmingString.Length)) {
							strBuffer.Length = lineLength;
							return;
						}
						
						str = str.Substring(0, (lineEnd - idx - TrimmingString.Length)) + TrimmingString;
					}

					buffer	= strBuffer.ToString();

					
					// For a column past zero, the line is rebuilt from the characters before idx,
					// the new text, and the characters after it, keeping the total at 44.
					if (idx > 0) {
						headpart	= buffer.Substring(0, idx);
						tailpart	= buffer.Substring(idx + str.Length, (lineLength - idx - str.Length));
						strBuffer	= new StringBuilder(headpart);
						strBuffer.Append(str);
						strBuffer.Append(tailpart);
					} else {
						tailpart	= buffer.Substring((str.Length-1), (lineLength - str.Length));
						strBuffer	= new StringBuilder(str);
						strBuffer.Append(tailpart);
					}
				}

				// Keeps the buffer at exactly lineLength characters whatever path was taken above.
				strBuffer.Length = lineLength;
			} catch (IndexOutOfRangeException exception) {
				log.Error("index out of range", exception);
			}
		}

		
        /// <summary>
        /// Inserts at column zero, as done for labels and left-aligned text.
        /// </summary>
        protected void InsertAtLineIndex(string str) {
			InsertAtLineIndex(0, str);
		}



		/// <summary>
		/// Adds delivery header.
		/// </summary>
		protected void AddHeader()
		{
			//	Header, z.B.  LIEFERSCHEIN Nr 123456
			log.Debug("[CpclPrinterLayout001] " + manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", this.CultureInfo) + " = " + delivery.Number);

			// The header title is printed alone on the first line, followed by a blank line.
			InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_LABEL", this.CultureInfo));
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
			LineFeed();


			//	Delivery number - right aligned
			InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", this.CultureInfo) + ":");
			// Right-aligns the number: a 6-character number gives column 43 minus 6, which is 37,
			// so it fills columns 37 to 42 beside the label already at column 0.
			InsertAtLineIndex(lineEnd - delivery.Number.Length, delivery.Number);
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));


			//	Department number - right aligned
			InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_DEPARTMENTNUMBER", this.CultureInfo) + ":");
			CustomerContact ContactCustomerPartner	= delivery.ShipToCustomerContact;
			// A null KunNr2 is replaced by a single space so the length and strip calls below get
			// a string.
			string	str		= ((ContactCustomerPartner.KunNr2 != null) ? ContactCustomerPartner.KunNr2 : " ");
			
			InsertAtLineIndex(lineEnd - Vallalor.Babel.Util.StringUtil.StripLeadingZeros(str).Length, Vallalor.Babel.Util.StringUtil.StripLeadingZeros(str));
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));


			//	Customer Number - right aligned
			InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNUMBER", this.CultureInfo) + ":");
			// Uses the sold-to party when it is set and not empty, otherwise the ship-to party.
			string		soldToID	= ((delivery.SoldToParty != null) 
										&& (delivery.SoldToParty != string.Empty)) ? delivery.SoldToParty : delivery.ShipToParty;

			InsertAtLineIndex(lineEnd - Vallalor.Babel.Util.StringUtil.StripLeadingZeros(soldToID).Length, Vallalor.Babel.Util.StringUtil.StripLeadingZeros(soldToID));
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));


			//	Order Number - right aligned
			InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_ORDERNUMBER", this.CultureInfo) + ":");
			InsertAtLineIndex(lineEnd - Vallalor.Babel.Util.StringUtil.StripLeadingZeros(delivery.OrderNumber).Length, Vallalor.Babel.Util.StringUtil.StripLeadingZeros(delivery.OrderNumber));
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));


			//	Shipment Point - right aligned
			InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_SHIPMENTPOINT", this.CultureInfo) + ":");
			// The shipment point is the name of the plant held by the session, not a field of the
			// delivery.
			InsertAtLineIndex(lineEnd - BabelSession.Instance.Plant.Name1.Length, BabelSession.Instance.Plant.Name1);
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
			LineFeed();

		
			//	Customer Name
			InsertAtLineIndex(manager.GetString("CUSTOMERDETAILS_LABEL_NAME", this.CultureInfo) + ":");
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
			// Name1 and Name2 each get their own line; an empty or null name still prints a blank
			// line, because AddLine always receives the 44-character buffer.
			InsertAtLineIndex(ContactCustomerPartner.Name1);
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
			InsertAtLineIndex(ContactCustomerPartner.Name2);
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
			LineFeed();
		

			//	Customer Postcode and City
			InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERCITY", this.CultureInfo) + ":");
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
			InsertAtLineIndex(ContactCustomerPartner.Stras);
			// Only the street line and the postcode and city line pass through
			// HandleQuotationMarks before printing.
			AddLine(new PrintItem(StringUtil.HandleQuotationMarks(this.strBuffer.ToString()),this.DefaultFontSize));
			InsertAtLineIndex(ContactCustomerPartner.Pstlz + " " + ContactCustomerPartner.Ort01);
			AddLine(new PrintItem(StringUtil.HandleQuotationMarks(this.strBuffer.ToString()),this.DefaultFontSize));
			LineFeed();
		

			//	Date - right aligned
			InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_DATE", this.CultureInfo) + ":");
			// The printed date is the current time when the label is built, formatted by
			// StringUtil.
			string dateStr = StringUtil.GetDateString(DateTime.Now);
			InsertAtLineIndex(lineEnd - dateStr.Length, dateStr);
			AddLine(new PrintItem("" + this.strBuffer.ToString(), this.DefaultFontSize));
		}

		/// <summary>
		/// Adds the header costcenter.
		/// </summary>
		protected void  AddHeaderCostcenter() {
			// Cost-center labels replace the whole customer header; the ID and the name are
			// right-aligned on their label lines.
			InsertAtLineIndex(manager.GetString("COSTCENTER_ID", this.CultureInfo) + ":");
			InsertAtLineIndex(lineEnd - delivery.Costcenter.Id.Length, delivery.Costcenter.Id);
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

			InsertAtLineIndex(manager.GetString("COSTCENTER", this.CultureInfo) + ":");
			InsertAtLineIndex(lineEnd - delivery.Costcenter.Name.Length, delivery.Costcenter.Name);
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
		}



		/// <summary>
		/// Adds the header production order.
		/// </summary>
		protected void  AddHeaderProductionOrder() {
			// Production-order deliveries print only this one header line.
			InsertAtLineIndex(manager.GetString("PRODUCTION_ORDER", this.CultureInfo) + ":");
			InsertAtLineIndex(lineEnd - delivery.ProductionOrder.Id.Length, delivery.ProductionOrder.Id);
			AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
		}


		/// <summary>
		/// Prints one item section. First comes one summary line per quantity unit in quantityUnit,
		/// giving the total and the section label. Then each item gets a block of lines. Untracked
		/// items show their quantity and batches, and tracked items list their delivered
		/// containers. Those containers are split into plain ones and ones accepted with a
		/// reservation. Items sharing the last printed position number are printed only once.
		/// </summary>
		private void AddCategory(List<DeliveryItem> items, string label, Hashtable quantityUnit) {
			int currpos  = 0;
			
			string		prefix1	= manager.GetString("PRINT_CN");
			string		quantity;
			int			posNr;
			string		matNr;
			
			if (items != null) {
				LineFeed();

				foreach (string key in quantityUnit.Keys) {
					// Whole quantities print without decimals: 5.000 prints as "5", while 2.5
					// keeps its fraction.
					quantity	= (Decimal.Truncate((decimal)quantityUnit[key]) == (decimal)quantityUnit[key])
									? Decimal.Truncate((decimal)quantityUnit[key]).ToString()
									: ((decimal)quantityUnit[key]).ToString();
						
					InsertAtLineIndex(quantity + " " + key + " " + label);
					AddLine(new PrintItem("" + strBuffer.ToString(), this.DefaultFontSize));
				}
				
				LineFeed();
			}
			
			
			foreach (DeliveryItem item in items) {
				// Reset so an item number that does not parse leaves posNr at 0 and the item is
				// skipped below.
				posNr = 0;

				try { 
					posNr = int.Parse(item.ItemNumber); 
				} catch { 
					log.Error("[PrintLayout.AddCategory]item.PosNo " + item.ItemNumber + " not an integer");
				}
			
				if (posNr == 0)	// unspecific Items mit Pos-Nr.: 0 / no print 
					continue;
				
				//	tracked?
				if (item.IsTracked == false)	// not tracked
				{	
					// pos no and quantity only 1 times
					if ((posNr != currpos) && (item.QuantityDelivered > 0))
					{
						// Remembering the position means a following item with the same position
						// number is not printed again.
						currpos = posNr;
	
						// item number
						InsertAtLineIndex(StringUtil.FillLeadingZeros(item.ItemNumber,6));

						// Material number
						matNr	= item.MatNr;
						if ((matNr != null) && !matNr.Equals(String.Empty)) {	
							InsertAtLineIndex(BodyRow2,matNr);
						} else {
							InsertAtLineIndex(BodyRow2,manager.GetString("DELIVERY_NOTE_UNKNOWN",CultureInfo));
						}

						// delivered quantity
						InsertAtLineIndex(BodyRow3,"(" + item.QuantityDelivered.ToString() + ")");
						
						// First item line: six-digit position at column 0, material at column 8
						// and the delivered quantity in brackets at column 20.
						AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));		
                        
						// description
                        InsertAtLineIndex(BodyRow2, item.Product.GetProductDescription(CultureInfo.TwoLetterISOLanguageName).Description);
						AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));						
    						
						// batch (product == charge)
						if (item.Product.IsAlwaysBatched)				 
						{	
							//item.Untracked ist immer nur 1 UntrackedItem
							foreach (IUntracked untrackedItem in item.Untracked) 
							{
								// One line per batch entry, with the batch prefix and number at
								// column 22 and that batch's quantity at column 36.
								InsertAtLineIndex(BodyRow4,prefix1 + " " + untrackedItem.BatchNumber);
								InsertAtLineIndex(BodyRow5,"(" + untrackedItem.QuantityDelivered + ")");						
								AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
							}
						}
					}
				}
				else // tracked
				{
					// Containers are split into two groups so that those with a reservation can be
					// listed under their own heading.
					List<IContainer> nonReservedContainer	= new List<IContainer>();
					List<IContainer> containerWithReservation = new List<IContainer>();

					for (int j = 0; j < item.DeliveredContainerCount; j++)  {
						IContainer container = item.GetDeliveredContainer(j);
						
						// The split applies only to return or claim items when the user has the
						// DELIVER_NOTE_WITH_RESERV parameter; every other container goes to the
						// plain list.
						if ((item.IsAnyReturn || item.IsClaim) &&  session.User.ParameterActive("DELIVER_NOTE_WITH_RESERV")) {
							// Offline, the container must be known to the session's offline store
							// to be checked; an unknown container goes to the reserved list.
							if (((!session.BabelIsOnline) && (session.GetOfflineContainer(container.Barcode) != null)) 
								|| session.BabelIsOnline) {
								// A container counts as plain for stock deliveries, when it has no
								// lock number, or when it is locked with type "01" to this
								// delivery's ship-to party; any other lock puts it in the reserved
								// list.
								if (delivery.IsStock || delivery.IsStockCC || container.LockNumber.Equals(string.Empty) || (container.LockType.Equals("01") && container.LockNumber.Equals(delivery.ShipToParty))) {
									nonReservedContainer.Add(container);
								} else {
									containerWithReservation.Add(container);
								}
							} else {
								containerWithReservation.Add(container);
							}
						} else {
							nonReservedContainer.Add(container);
						}
					}

					// pos no and quantity only 1 times
					if (int.Parse(item.ItemNumber) != currpos && nonReservedContainer != null && (nonReservedContainer.Count > 0 || containerWithReservation.Count > 0))
					{
						currpos = int.Parse(item.ItemNumber);

						// item number
						InsertAtLineIndex(StringUtil.FillLeadingZeros(currpos.ToString(),6));

						// Material number
						string matnr;
						// Claims and returns show the item's own material number, other items the
						// product number, with a fallback to the item's material number when that
						// is empty.
						if (item.IsClaim || item.IsReturn)
							matnr = item.MatNr;
						else
							matnr = item.Product.ProductNumber;

						if (string.IsNullOrEmpty(matnr))
							matnr = item.MatNr;
							
						if ((matnr != null) && !matnr.Equals(String.Empty)) {	
                            InsertAtLineIndex(BodyRow2, matnr);
						} else {
							InsertAtLineIndex(BodyRow2, manager.GetString("DELIVERY_NOTE_UNKNOWN",CultureInfo));
						}

						// delivered quantity
						InsertAtLineIndex(BodyRow3, "(" + item.QuantityDelivered.ToString() + ")");
                        AddLine(new PrintItem("" + this.strBuffer.ToString(), this.DefaultFontSize));

						// description
						InsertAtLineIndex(BodyRow2, item.Product.GetProductDescription(Vallalor.Babel.Navigation.Navigator.CultureInfo.TwoLetterISOLanguageName).Description);
						AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
						
						for (int i = 0; i < nonReservedContainer.Count; i++)  {
							string productmatnr;
							if (nonReservedContainer[i].IsFull) {
								productmatnr = nonReservedContainer[i].MatNrFull;
							} else {
								productmatnr = nonReservedContainer[i].MatNrEmpty;
							}
							
							// One line per plain container, text from PrintUtil.GetPrintLine at
							// column 8.
							InsertAtLineIndex(BodyRow2, PrintUtil.GetPrintLine(nonReservedContainer[i]));
							AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

							IBatchable batchable = nonReservedContainer[i] as IBatchable;
							// A batch line follows only for full containers that have a non-empty
							// batch number.
							if ((batchable != null) && (!batchable.BatchNumber.Equals(string.Empty) && nonReservedContainer[i].IsFull)) {
								InsertAtLineIndex(BodyRow4,prefix1 + " " + batchable.BatchNumber);
								AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
							}
						}

						// Reserved containers come after the plain ones, under a heading line, in
						// the same format.
						if (containerWithReservation.Count > 0) {
							// Ausgabe Container mit Reservierung

							InsertAtLineIndex(BodyRow2,manager.GetString("DELIVERY_NOTE_ACCEPT_WITH_RESERVATION",CultureInfo));
							AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

							foreach (IContainer container in containerWithReservation) {
                                string productmatnr;
								if (container.IsFull) {
									productmatnr = container.MatNrFull;
								} else {
									productmatnr = container.MatNrEmpty;
								}
							
								InsertAtLineIndex(BodyRow2, PrintUtil.GetPrintLine(container));
								AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

								IBatchable batchable = container as IBatchable;
								if ((batchable != null) && (!batchable.BatchNumber.Equals(string.Empty) && container.IsFull)) {
									InsertAtLineIndex(BodyRow4,prefix1 + " " + batchable.BatchNumber);
									AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
								}
							}
						}
					}
				}
			}
		}  // AddCategory()        


		/// <summary>
		/// Outbound items form the delivered section; nothing prints when there are no quantity
		/// units, and any failure inside is logged at debug level and the section is abandoned.
		/// </summary>
		protected void  AddDelivered() {
			List<DeliveryItem> tempColl1 = delivery.GetDeliveryItems(DeliveryItemType.Outbound);
			Hashtable quantityUnit = this.GetQuantityUnit4Items(tempColl1);

			if ((tempColl1 != null) && (quantityUnit.Count > 0)) {
				try {                
					AddCategory(tempColl1, manager.GetString("DELIVERY_NOTE_DELIVERED_LABEL",CultureInfo), quantityUnit);
				} catch (Exception exception) {
					log.Debug("ignored exception", exception);
				}
			}
		}  // AddDelivered()        

		/// <summary>
		/// Service items print their own heading and, for each item, a blank line and then a number
		/// line and a description line.
		/// </summary>
		protected void  AddServices() {
			// service
			List<DeliveryItem> tempColl1 = delivery.GetDeliveryItems(DeliveryItemType.Service);
			Hashtable quantityUnit = this.GetQuantityUnit4Items(tempColl1);

			if ((tempColl1 != null) && (quantityUnit.Count > 0)) {
				LineFeed();
				InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_SERVICES_LABEL",CultureInfo));
				AddLine(new PrintItem("" + this.strBuffer.ToString(), this.DefaultFontSize));

				try {
					foreach (DeliveryItem item in tempColl1) {
						LineFeed();
						// Items with number "0" still add the blank line but print nothing else.
						if (!item.ItemNumber.Equals("0"))
						{
							InsertAtLineIndex(0, StringUtil.FillLeadingZeros(item.ItemNumber,6));
							InsertAtLineIndex(BodyRow2,item.MatNr);
							InsertAtLineIndex(BodyRow3,"(" + item.QuantityDelivered.ToString() + ")");
							AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

							// Service items take the description from their product in the
							// navigator's language, other items their stored ProductDescription.
							if (item.IsService) {
								InsertAtLineIndex(BodyRow2,item.Product.GetProductDescription(Vallalor.Babel.Navigation.Navigator.CultureInfo.TwoLetterISOLanguageName).Description);
							} else {
								InsertAtLineIndex(BodyRow2,item.ProductDescription);
							}
							AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));
						}
					}
				} catch (Exception exception) {
					log.Info("ZebraCameo3PrintLayout - AddServices",exception);
				}
			}
		}  // AddServices()        


		/// <summary>
		/// Returned items form the empties section, with a separate label for GM deliveries.
		/// </summary>
		protected void  AddEmpties() {
			List<DeliveryItem> tempColl1 = delivery.GetDeliveryItems(DeliveryItemType.AnyReturn);
			Hashtable quantityUnit = this.GetQuantityUnit4Items(tempColl1);

			if ((tempColl1 != null) && (quantityUnit.Count > 0)) {
				try {                
					AddCategory(tempColl1, manager.GetString((delivery.IsGmDelivery) ? "DELIVERY_NOTE_EMPTIES_LABEL_GM" : "DELIVERY_NOTE_EMPTIES_LABEL",CultureInfo), quantityUnit);
				} catch (NullReferenceException exception) {
					log.Info("ZebraCameo3PrintLayout - AddEmpties",exception);
				}
			}
		}  // AddEmpties()        


		/// <summary>
		/// Claims print like empties, with their own label and a GM variant.
		/// </summary>
		protected void  AddClaims() {
			List<DeliveryItem> tempColl1 = delivery.GetDeliveryItems(DeliveryItemType.Claim);
			Hashtable quantityUnit = this.GetQuantityUnit4Items(tempColl1);

			if ((tempColl1 != null) && (quantityUnit.Count > 0)) {
				try {
					AddCategory(tempColl1, manager.GetString((delivery.IsGmDelivery) ? "DELIVERY_NOTE_CLAIMS_LABEL_GM" : "DELIVERY_NOTE_CLAIMS_LABEL",CultureInfo), quantityUnit);
				} catch (NullReferenceException exception) {
					log.Info("ZebraCameo3PrintLayout - AddClaims",exception);
				}
			}
		}  // AddClaims()        

		
		/// <summary>
		/// Adds the legend.
		/// </summary>
		protected void  AddLegend() {
			try {                
				for (int i=0;i < LegendSpacerLength ;i++) {
					LineFeed();
				}

				string strSign = manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE",CultureInfo);

				string lineString = string.Empty;
				for (int i=0;i<33;i++) {
					lineString += "_";
				}
				// Centers the 33-character rule on column 21: 21 minus 16 gives column 5, so it
				// fills columns 5 to 37.
				InsertAtLineIndex(21-(lineString.Length/2), lineString);
				AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

				// The caption is centered the same way, so a 10-character caption starts at column
				// 16.
				InsertAtLineIndex(21-(strSign.Length/2), strSign);
				AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

				LineFeed();
				InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_BARCODE",CultureInfo));
				AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

				InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_BARCODEDESC",CultureInfo));
				AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

				InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CYLNUMBER",CultureInfo));
				AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

				InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CHARGENUMBER",CultureInfo));
				AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

				InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CUSTOMER",CultureInfo));
				AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

				InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_MESSER",CultureInfo));
				AddLine(new PrintItem("" + this.strBuffer.ToString(),this.DefaultFontSize));

			} catch (NullReferenceException exception) {
				log.Info("ZebraCameo3PrintLayout - AddLegend",exception);
			}
		}  // AddLegend()        

		/// <summary>
		/// Flushes the string buffer.
		/// </summary>
		private void Flush() {
			// Replaces the buffer with 44 spaces, so the next line starts blank and inserts at any
			// column have text to overlay.
			this.strBuffer = new StringBuilder(lineLength);
			for (int i = 0; i < lineLength; i++) {
				strBuffer.Append(" ");
			}
		}

		/// <summary>
		/// Adds a print item and flushes the string buffer
		/// </summary>
		/// <param name="item">item to print</param>
		public override void AddLine(PrintItem item) {
			// Text is sent with the small font size, the left offset of 4 and the vertical offset
			// of 3. A null item or empty text sends nothing, but the buffer is still reset.
			if ((item != null) && (item.Text.Length > 0)) {
				AddText(item.Text, this.defaultFont, fontSizeSmall, hOffset, vOffsetSmall);
			}

			Flush();
		}

		/// <summary>
		/// overrides the charactes per line setting
		/// </summary>
		public override int LineLength {
			// Reports the 44-character line width that this layout composes.
			get {
				return lineLength;
			}
		}
	} // class
} // namespace
