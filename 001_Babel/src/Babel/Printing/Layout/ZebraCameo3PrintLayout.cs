/*
 * Builds a delivery note as fixed-width text lines of 44 characters for a Zebra printer layout. A
 * single line buffer, strBuffer, is filled at column positions by InsertAtLineIndex and committed
 * with AddLine, which always resets the buffer to spaces. LineFeed adds a blank line and also
 * resets it. FillWithContent takes a Delivery, picks a header by delivery type, then appends the
 * delivered, service, empties, claims and legend sections in that order. Each section runs in its
 * own try, so a failing section is logged and the later ones still print.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Printing;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.Navigation;


namespace Vallalor.Babel.Printing.Layout
{
    public class ZebraCameo3PrintLayout : ADeliveryPrintLayout
    {
        /// <summary>
        /// Width of every buffered line. InsertAtLineIndex keeps text before column lineEnd, so the
        /// last column stays blank.
        /// </summary>
        private const int lineLength = 44;
        private const int lineStart = 0;
        private const int lineEnd = 43;
        /// <summary>
        /// Start columns of the body fields: material and description at 8, quantity at 20, batch
        /// at 22 and per-batch quantity at 36.
        /// </summary>
        private const int BodyRow2 = 8;
        private const int BodyRow3 = 20;
        private const int BodyRow4 = 22;
        private const int BodyRow5 = 36;

        /// <summary>
        /// Number of blank lines put before the signature line in AddLegend.
        /// </summary>
        private const int LegendSpacerLength = 5;

        /// <summary>
        /// Appended in place of the cut-off tail when text would run past lineEnd.
        /// </summary>
        private const string TrimmingString = "..";


        private static ILogger log = LogManager.GetLogger();
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// The line being composed. It holds lineLength characters after every insert and is
        /// replaced by a fresh blank buffer after each AddLine or LineFeed.
        /// </summary>
        private StringBuilder strBuffer;
        /// <summary>
        /// Set by FillWithContent and read by every section method, so those methods need
        /// FillWithContent to have run first.
        /// </summary>
        private Delivery delivery;
     

        public ZebraCameo3PrintLayout()
        {
            // Creates the blank buffer, so inserts work before any line has been added.
            Flush();
        }

		public override void FillWithContent(IPrintableContent content)
		{          
            // Any content that is not a Delivery becomes null here and is rejected.
            delivery = content as Delivery;

            if(delivery == null)
            {
                throw new ArgumentException("delivery cannot be null");
            }

			// Exposed through the Number property of the base class.
			number = delivery.Number;

            try
            {
				// Type "05" gets only the cost center lines and "08" only the production order
				// line. Every other type gets the full header.
				switch (delivery.DeliveryType)
				{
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
                
            } catch (Exception ex)
            {
                log.Error("[PrintLayout.FillWithDelivery]AddHeader", ex);
            }

            try
            {
                AddDelivered();
            }
            catch (Exception ex)
            {
                log.Error("[PrintLayout.FillWithDelivery]AddDelivered", ex);
            }

            try
            {
                AddServices();
            }
            catch (Exception ex)
            {
                log.Error("[PrintLayout.FillWithDelivery]AddServices", ex);
            }
            
            try
            {
                AddEmpties();
            }
            catch (Exception ex)
            {
                log.Error("[PrintLayout.FillWithDelivery]AddEmpties", ex);
            }

            try
            {
                AddClaims();
            }
            catch (Exception ex)
            {
                log.Error("[PrintLayout.FillWithDelivery]AddClaims", ex);
            }

            try
            {
                AddLegend();
            }
            catch (Exception ex)
            {
                log.Error("[PrintLayout.FillWithDelivery]AddLegend", ex);
            }
        }

        /// <summary>
        /// Str wird in den 44-char long strBuffer an Idx eingefuegt. String is
        /// cut if it is too long.
        /// </summary>
        /// <param name="idx">Index-value to access to strBuffer</param>
        /// <param name="str">string to be inserted</param>
        protected void InsertAtLineIndex(int idx, string str)
        {
            // Splices str into the buffer at column idx and leaves the buffer at lineLength
            // characters. A null or empty str, or an idx outside 0 to 42, changes nothing.
            string strStart = null;
            string strEnd = null;
            string b = null;
            try
            {
                if (str != null && idx >= 0 && idx < lineEnd && str.Length > 0)
                {
                    // Text that would pass lineEnd is cut and marked. For idx 20 and a
                    // 30-character string, 43 − 20 − 2 = 21 characters are kept, then ".." is
                    // added, ending at column 42.
                    if (idx + str.Length > lineEnd)
                    {
                        // exceeds current line length
                        if ((idx + TrimmingString.Length) > lineEnd || str.Length <= TrimmingString.Length)
                        {
                            // don't print anything because it wouldn't be visible
                            this.strBuffer.Length = lineLength;
                            return;
                        }
                        str = str.Substring(0, lineEnd - idx - TrimmingString.Length) + TrimmingString;
                    }
					
                    b = this.strBuffer.ToString();
                    if (idx > 0)
                    {
                        strStart = b.Substring(0, idx);
                        // The tail after the inserted text is taken with length lineLength − idx −
                        // str.Length, so start, text and tail add up to 44 characters.
                        strEnd = b.Substring(idx + str.Length, lineLength - idx - str.Length);
                           
                        this.strBuffer = new StringBuilder(strStart);
                        this.strBuffer.Append(str);
                        this.strBuffer.Append(strEnd);
                    }
                    else
                    {
                        strEnd = b.Substring(str.Length - 1, lineLength - str.Length);
                        this.strBuffer = new StringBuilder(str);
                        this.strBuffer.Append(strEnd);
                    }
                }
                // Runs on every path, so the buffer keeps its fixed width.
                this.strBuffer.Length = lineLength;
            }
            catch (IndexOutOfRangeException ex)
            {
                log.Error("index out of range", ex);
            }
        }

        protected void InsertAtLineIndex(string str)
        {
            InsertAtLineIndex(0, str);
        }

        protected void AddHeader()
        {
            log.Debug(string.Format("[ZebraCameo3PrintLayout] {0} = {1}", manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", CultureInfo), this.delivery.Number));

            // Title line, followed by a blank line.
            InsertAtLineIndex(this.manager.GetString("DELIVERY_NOTE_HEADER_LABEL", CultureInfo));
            AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
            LineFeed();

            InsertAtLineIndex(this.manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", CultureInfo) + ":");
            // Right-aligns the value so that it ends at column 42; number "12345" starts at 43 − 5
            // = 38. The value is written after the label, so where the two overlap the value wins.
            InsertAtLineIndex(lineEnd - this.delivery.Number.Length, this.delivery.Number);
            AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));

            InsertAtLineIndex(this.manager.GetString("DELIVERY_NOTE_HEADER_DEPARTMENTNUMBER", CultureInfo) + ":");
            CustomerContact cc = this.delivery.ShipToCustomerContact;
            // A missing KunNr2 becomes a single space, so the line still prints its label.
            string kunNr2 = (cc.KunNr2 != null ? cc.KunNr2 : " ");
            InsertAtLineIndex(lineEnd - StringUtil.StripLeadingZeros(kunNr2).Length, StringUtil.StripLeadingZeros(kunNr2));
            AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));

            InsertAtLineIndex(this.manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNUMBER", CultureInfo) + ":");
            // Uses the sold-to party, or the ship-to party when the sold-to party is null or
            // empty.
            string soldToParty = delivery.SoldToParty != null && !delivery.SoldToParty.Equals(String.Empty) 
                ? delivery.SoldToParty : this.delivery.ShipToParty;
            InsertAtLineIndex(lineEnd - StringUtil.StripLeadingZeros(soldToParty).Length, StringUtil.StripLeadingZeros(soldToParty));
            AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));

            InsertAtLineIndex(this.manager.GetString("DELIVERY_NOTE_HEADER_ORDERNUMBER", CultureInfo) + ":");
            InsertAtLineIndex(lineEnd - StringUtil.StripLeadingZeros(this.delivery.OrderNumber).Length, StringUtil.StripLeadingZeros(this.delivery.OrderNumber));
            AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));

            InsertAtLineIndex(this.manager.GetString("DELIVERY_NOTE_HEADER_SHIPMENTPOINT", CultureInfo) + ":");
            // The shipment point comes from the session's plant, not from the delivery.
            InsertAtLineIndex(lineEnd - this.session.Plant.Name1.Length, this.session.Plant.Name1);
            AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
            LineFeed();

            InsertAtLineIndex(this.manager.GetString("CUSTOMERDETAILS_LABEL_NAME", CultureInfo) + ":");
            AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
            InsertAtLineIndex(cc.Name1);
            AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
            InsertAtLineIndex(cc.Name2);
            AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
            LineFeed();

            InsertAtLineIndex(this.manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERCITY", CultureInfo) + ":");
            AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
            InsertAtLineIndex(cc.Stras);
            // Only the street and the postcode/city lines go through HandleQuotationMarks.
            AddLine(new PrintItem(StringUtil.HandleQuotationMarks(this.strBuffer.ToString()), DefaultFontSize));
            InsertAtLineIndex(cc.Pstlz + " " + cc.Ort01);
            AddLine(new PrintItem(StringUtil.HandleQuotationMarks(this.strBuffer.ToString()), DefaultFontSize));
            LineFeed();

            InsertAtLineIndex(this.manager.GetString("DELIVERY_NOTE_HEADER_DATE", CultureInfo) + ":");
            // Prints the time of printing, not a date from the delivery.
            string dateStr = StringUtil.GetDateString(DateTime.Now);
            InsertAtLineIndex(lineEnd - dateStr.Length, dateStr);
            AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));

        }


		/// <summary>
		/// Header for cost center deliveries: two right-aligned lines, with no title, address or
		/// date.
		/// </summary>
		protected void AddHeaderCostcenter()
		{
			InsertAtLineIndex(manager.GetString("COSTCENTER_ID", CultureInfo) + ":");
			InsertAtLineIndex(lineEnd - delivery.Costcenter.Id.Length, delivery.Costcenter.Id);
			AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));

			InsertAtLineIndex(manager.GetString("COSTCENTER", CultureInfo) + ":");
			InsertAtLineIndex(lineEnd - this.delivery.Costcenter.Name.Length, this.delivery.Costcenter.Name);
			AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
		}

		/// <summary>
		/// Header for production order deliveries: one line with the order id right-aligned.
		/// </summary>
		protected void AddHeaderProductionOrder()
		{
			InsertAtLineIndex(manager.GetString("PRODUCTION_ORDER", CultureInfo) + ":");
			InsertAtLineIndex(lineEnd - this.delivery.ProductionOrder.Id.Length, this.delivery.ProductionOrder.Id);
			AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
		}

        /// <summary>
        /// Fuegt dem Layout die DeliveryItems mit der gemeinsamen Ueberschrift "label" und den Mengeneinheiten aus "quantityUnit"
        /// </summary>
        /// <param name="items"></param>
        /// <param name="label"></param>
        /// <param name="quantityUnit"></param>
        private void AddCategory(List<DeliveryItem> items, string label, Hashtable quantityUnit)
        {
            // Item number of the last item printed. Items that repeat the same number right after
            // it are skipped.
            int posNo = 0;
            string strRes = manager.GetString("PRINT_CN");
            string strQty;
            int iPosNo;
            string matNr;
            List<IContainer> containerList;
            List<IContainer> containerListWithReservation;
            int containerCount;
            IContainer container;
            string matNumber;
            int containerIdx;
            IBatchable containerWithBatch;
            IBatchable containerWithBatchWR;

            // add units for this category
            if(items != null)
            {
                // Summary block: one line per unit total, with a blank line before and after.
                LineFeed();
                foreach (string unit in quantityUnit.Keys)
				{
					// Totals with no fraction print without decimals, so 5.000 prints as "5" while
					// 2.5 stays "2.5". With unit PC this gives "5 PC " followed by the label.
					strQty = ((decimal) quantityUnit[unit] == decimal.Truncate((decimal) quantityUnit[unit]) ? 
                                                                        decimal.Truncate((decimal) quantityUnit[unit]) : 
                                                                        (decimal) quantityUnit[unit]).ToString(); 
                    
                    InsertAtLineIndex(strQty + " " + unit + " " + label);
                    AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
				}
                LineFeed();
            }
            
            // add details
            foreach (DeliveryItem item in items)
            {
                iPosNo = 0;
                try
                {
                    // An item number that does not parse leaves iPosNo at 0, so the item prints no
                    // detail lines.
                    iPosNo = int.Parse(item.ItemNumber);
                }
                catch
                {
                    log.Error(string.Format("[PrintLayout.AddCategory]item.PosNo {0} not an integer", item.ItemNumber));
                }
                if (iPosNo != 0)
                {
					if (!item.IsTracked)
					{ // Non Tracked Item
						// An untracked item prints only when it has a new item number and a
						// positive quantity. Its first line holds the number padded to six digits,
						// the material at column 8 and the quantity in parentheses at column 20.
						// The description follows on the next line.
						if ((iPosNo != posNo) && item.QuantityDelivered > 0)
						{
							posNo = iPosNo;

							InsertAtLineIndex(StringUtil.FillLeadingZeros(item.ItemNumber, 6));

							matNr = item.MatNr;
							if (matNr != null && !matNr.Equals(""))
							{
								InsertAtLineIndex(BodyRow2, matNr);
							}
							else
							{
								InsertAtLineIndex(BodyRow2, manager.GetString("DELIVERY_NOTE_UNKNOWN", CultureInfo));
							}
							InsertAtLineIndex(BodyRow3, "(" + item.QuantityDelivered + ")");
							AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));

							InsertAtLineIndex(BodyRow2, item.Product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName).Description);
							AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
							// Always-batched products get one extra line per untracked entry, with
							// the batch at column 22 and its quantity at column 36.
							if (item.Product.IsAlwaysBatched)
							{
								foreach (IUntracked untracked in item.Untracked)
								{
									InsertAtLineIndex(BodyRow4, strRes + " " + untracked.BatchNumber);
									InsertAtLineIndex(BodyRow5, "(" + untracked.QuantityDelivered + ")");
									AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
								}
							}
						}
					}
					else
					{ // tracked Item
						containerList = new List<IContainer>();
						containerListWithReservation = new List<IContainer>();

						containerCount = item.DeliveredContainerCount;

						for (containerIdx = 0; containerIdx < containerCount; containerIdx++)
						{
							container = item.GetDeliveredContainer(containerIdx);

							// Return and claim containers are split only when the user has the
							// DELIVER_NOTE_WITH_RESERV parameter. In every other case each
							// container goes to the plain list.
							if (item.IsAnyReturn || item.IsClaim)
							{
								// Nur bei gewissen Benutzern Reservierung auflisten
								if (session.User.ParameterActive("DELIVER_NOTE_WITH_RESERV"))
								{
									// A container stays in the plain list only if it is known
									// (online, or present in the session's offline containers) and
									// free for this delivery. Free means a stock delivery, no lock
									// number, or a type "01" lock on the ship-to party. Anything
									// else goes to the reservation list.
									if ((!session.BabelIsOnline && session.GetOfflineContainer(container.Barcode) != null) || session.BabelIsOnline)
									{
										if (delivery.IsStock || delivery.IsStockCC
											|| container.LockNumber.Equals(String.Empty)
											|| (container.LockType.Equals("01") && container.LockNumber.Equals(delivery.ShipToParty)))
										{
											containerList.Add(container);
											continue;
										}
									}
									containerListWithReservation.Add(container);
									continue;
								}
							}
							containerList.Add(container);
						}

                        // iPosNo is non-zero here, so this item number already parsed once above.
                        if (int.Parse(item.ItemNumber) != posNo && containerList != null)
						{
                            // add only tracked deliresult items with containers (not emptylists)
							if (containerList.Count > 0 || containerListWithReservation.Count > 0)
							{
								posNo = int.Parse(item.ItemNumber);

								InsertAtLineIndex(StringUtil.FillLeadingZeros(posNo.ToString(), 6));
								
								// Claims and returns show the item's material number, other items
								// the product number. An empty value falls back to MatNr and then
								// to the "unknown" text.
								if (item.IsClaim || item.IsReturn)
								{
									matNr = item.MatNr;
								}
								else
								{
									matNr = item.Product.ProductNumber;
								}

								if (matNr == null || matNr.Equals(String.Empty))
								{
									matNr = item.MatNr;
								}
								if (matNr != null && !matNr.Equals(String.Empty))
								{
									InsertAtLineIndex(BodyRow2, matNr);
								}
								else
								{
									InsertAtLineIndex(BodyRow2, manager.GetString("DELIVERY_NOTE_UNKNOWN", CultureInfo));
								}
								InsertAtLineIndex(BodyRow3, "(" + item.QuantityDelivered + ")");
								AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));

								InsertAtLineIndex(BodyRow2, item.Product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName).Description);
								AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
								for (containerIdx = 0; containerIdx < containerList.Count; containerIdx++)
								{
									matNumber = ((IContainer) containerList[containerIdx]).IsFull ? ((IContainer) containerList[containerIdx]).MatNrFull : ((IContainer) containerList[containerIdx]).MatNrEmpty;
									// One line per container, built by PrintUtil, starting at
									// column 8.
									InsertAtLineIndex(BodyRow2, PrintUtil.GetPrintLine((IContainer) containerList[containerIdx]));
									AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));

									containerWithBatch = containerList[containerIdx] as IBatchable;
									// A batch line follows only for full containers that carry a
									// non-empty batch number.
									if (containerWithBatch != null && !containerWithBatch.BatchNumber.Equals(String.Empty) && ((IContainer) containerList[containerIdx]).IsFull)
									{
										InsertAtLineIndex(BodyRow4, strRes + " " + containerWithBatch.BatchNumber);
										AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
									}
								}

								// Containers with reservations get their own heading, then the
								// same container and batch lines.
								if (containerListWithReservation.Count > 0)
								{
									InsertAtLineIndex(BodyRow2, manager.GetString("DELIVERY_NOTE_ACCEPT_WITH_RESERVATION", CultureInfo));
									AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
									foreach (IContainer c in containerListWithReservation)
									{
										matNumber = c.IsFull ? c.MatNrFull : c.MatNrEmpty;
										
										InsertAtLineIndex(BodyRow2, PrintUtil.GetPrintLine(c));
										AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));

										containerWithBatchWR = c as IBatchable;
										if (containerWithBatchWR != null && !containerWithBatchWR.BatchNumber.Equals(String.Empty) && c.IsFull)
										{
											InsertAtLineIndex(BodyRow4, strRes + " " + containerWithBatchWR.BatchNumber);
											AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
										}
									}
								}
							}
						}
					}
                }
            }
        }

		protected void AddDelivered()
		{
			// Outbound items. A section appears only when some unit has a key in the totals.
			List<DeliveryItem> items = delivery.GetDeliveryItems(DeliveryItemType.Outbound);
			Hashtable quantityUnit = GetQuantityUnit4Items(items);
			if (items != null)
			{
                if (quantityUnit.Count > 0)
				{
					try
					{
						// An exception here is only logged, and the lines already added for this
						// section stay in the layout.
						AddCategory(items, manager.GetString("DELIVERY_NOTE_DELIVERED_LABEL", CultureInfo), quantityUnit);
					}
					catch (Exception e) { log.Debug("ignored exception", e); }
				}
			}
		}

		protected void AddServices()
		{
			List<DeliveryItem> items = delivery.GetDeliveryItems(DeliveryItemType.Service);
			Hashtable quantityUnit = GetQuantityUnit4Items(items);
			if (items != null)
			{
				if(quantityUnit.Count > 0)
				{ 
					// The services section has a heading and then a blank line before each item.
					LineFeed();
					InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_SERVICES_LABEL", CultureInfo));
					AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
					try
					{
						foreach (DeliveryItem item in items)
						{
                            LineFeed();
							// Items numbered "0" still add their blank line but print nothing
							// else.
							if (!item.ItemNumber.Equals("0"))
							{
								InsertAtLineIndex(StringUtil.FillLeadingZeros(item.ItemNumber, 6));
								InsertAtLineIndex(BodyRow2, item.MatNr);
								InsertAtLineIndex(BodyRow3, "(" + item.QuantityDelivered + ")");
								AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
                                
                                // Service items take the product description in the navigator's
                                // language, other items their own ProductDescription.
                                if (item.IsService)
                                {
                                    InsertAtLineIndex(BodyRow2, item.Product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName).Description);
                                }
                                else
                                {
                                    InsertAtLineIndex(BodyRow2,item.ProductDescription);
                                }
                                
								AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
							}
						}
					}
					catch (Exception e) { log.Info("ZebraCameo3PrintLayout - AddServices", e); }
				}
			}
		}

		protected void AddEmpties()
		{
			// Return items of any kind. The label depends on IsGmDelivery.
			List<DeliveryItem> items = delivery.GetDeliveryItems(DeliveryItemType.AnyReturn);
			Hashtable quantityUnit = GetQuantityUnit4Items(items);
			if (items != null)
			{
                if (quantityUnit.Count > 0)
				{
					try
					{
						AddCategory(items, manager.GetString(delivery.IsGmDelivery ? "DELIVERY_NOTE_EMPTIES_LABEL_GM" : "DELIVERY_NOTE_EMPTIES_LABEL", CultureInfo), quantityUnit);
					}
					catch (NullReferenceException e) { log.Info("ZebraCameo3PrintLayout - AddEmpties", e); }
				}
			}
        }
        
        protected void AddClaims()
		{
			// Claim items, with the same flow and the same label choice as AddEmpties.
			List<DeliveryItem> items = delivery.GetDeliveryItems(DeliveryItemType.Claim);
			Hashtable quantityUnit = GetQuantityUnit4Items(items);
            if (items != null)
			{
                if (quantityUnit.Count > 0)
				{
					try
					{
						AddCategory(items, manager.GetString(delivery.IsGmDelivery ? "DELIVERY_NOTE_CLAIMS_LABEL_GM" : "DELIVERY_NOTE_CLAIMS_LABEL", CultureInfo), quantityUnit);
					}
					catch (NullReferenceException e) { log.Info("ZebraCameo3PrintLayout - AddClaims", e); }
				}
            }
        }

        protected void AddLegend()
        {
            try
            {
                for (int i = 0; i < LegendSpacerLength; i++)
                {
                    LineFeed();
                }

                string strSignature = manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE", CultureInfo);
                string strSignatureLine = String.Empty;
                // Builds a 33-character signature line.
                for (int i = 0; i < 33; i++)
                {
                    strSignatureLine += "_";
                }
                // Centers on column 21: 21 − 33 / 2 = 5, so the line covers columns 5 to 37. The
                // caption below is centered the same way.
                InsertAtLineIndex(21 - strSignatureLine.Length / 2, strSignatureLine);
                AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
                InsertAtLineIndex(21 - strSignature.Length / 2, strSignature);
                AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
                LineFeed();

                // Legend lines, each taken from the resources and starting at column 0.
                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_BARCODE", CultureInfo));
                AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_BARCODEDESC", CultureInfo));
                AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CYLNUMBER", CultureInfo));
                AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CHARGENUMBER", CultureInfo));
                AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CUSTOMER", CultureInfo));
                AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_FENVOVAN", CultureInfo));
                AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize));
            }
            catch (NullReferenceException e) { log.Info("ZebraCameo3PrintLayout - AddLegend", e); }
        }

        private void Flush()
        {
            // Replaces the buffer with lineLength spaces rather than clearing it, so the column
            // splicing in InsertAtLineIndex always has a full line to work on.
            strBuffer = new StringBuilder(lineLength);
            for (int i = 0; i < lineLength; i++)
            {
                strBuffer.Append(" ");
            }
        }
        public override void AddLine(PrintItem item)
        {
			// Null items and items with empty text are dropped. The buffer is still reset, so
			// every call starts a fresh line.
			if (item != null)
			{
                if (item.Text.Length > 0) 
                {
                    base.AddLine(item);
                }
            }
            Flush();
        }

        protected override void LineFeed()
        {
            // The base LineFeed calls the overridden AddLine, which already resets the buffer. The
            // Flush below resets it again.
            base.LineFeed();
            Flush();
        }

        public override int LineLength
        {
            // Also sets the width of the blank line that the base LineFeed adds.
            get { return lineLength; }
        }
    }
}
