/*
 * Renders a Delivery as fixed-width text lines, 66 characters wide and 40 per page, for printing
 * as a delivery note. FillWithContent drives the process: it picks a header by delivery type, then
 * adds tables for delivered, service, return and claim items and a signature legend. Finally it
 * reflows all lines to insert page numbers and a short repeated header at each page break. Every
 * line is composed in the shared buffer: Flush fills it with spaces, InsertAtLineIndex overwrites
 * fixed columns, and JumpToPos and AddTab pad it. AddLine commits the buffer as a PrintItem and
 * clears it. User parameters in the session decide whether barcodes or container numbers are
 * listed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Printing.Layout {
	public class EpsonU590PrintLayout : ADeliveryPrintLayout {

		private static readonly ILogger log = LogManager.GetLogger();
		/// <summary>
		/// Page height used both for page breaks in AddPageInformation and CheckAndFillSpace and as
		/// GetPrintableLinesPerPage.
		/// </summary>
		private const int linesPerPage = 40;
		private const int lineLength = 66;
		/// <summary>
		/// Last valid character index of a line (65). InsertAtLineIndex refuses text that would end
		/// beyond it.
		/// </summary>
		private const int lineEnd = EpsonU590PrintLayout.lineLength - 1;
		/// <summary>
		/// Column start positions for the item tables: material at 0, description at 15, quantity
		/// at 61.
		/// </summary>
		private const int tableColGaz = 0;
		private const int tableColCapacity = 6;
		private const int tableColDescription = 15;
		private const int tableColQuantity = 61;
        private const int tabLength = 4;
        /// <summary>
        /// Column where the date is placed on the page-number line.
        /// </summary>
        private const int datePosition = 55;
		/// <summary>
		/// Line under construction. AddLine replaces it with an empty builder, and Flush replaces
		/// it with 66 spaces.
		/// </summary>
		private StringBuilder buffer = new StringBuilder();
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;
		/// <summary>
		/// Set by FillWithContent and read by every Add method, so none of them may run before it.
		/// </summary>
		private Delivery delivery;

		/// <summary>
		/// True when user parameter PICK_SD_UPDATE_R3 is "B" or "D". It then takes precedence over
		/// container numbers in AddBarcodes.
		/// </summary>
		protected bool PrintBarcodes {
			get {
                return session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("B")
                    || session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("D");
			}
		}

        /// <summary>
        /// True when PICK_SD_UPDATE_R3 is "A" or "C"; used only when PrintBarcodes is false.
        /// </summary>
        protected bool PrintContainerNumbers
        {
            get
            {
                return session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("A")
                    || session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("C");
            }
        }//PrintContainerNumbers

		/// <summary>
		/// Throws ArgumentException unless content is a Delivery.
		/// </summary>
		public override void FillWithContent( IPrintableContent content ) {
			delivery = content as Delivery;
			if( delivery == null ) {
				throw new ArgumentException( "delivery cannot be null" );
			}// if
			// The delivery number is kept in the inherited number field.
			number = delivery.Number;

		    // Delivery type "05" gets a cost-center header, "08" a production-order header, and
		    // all others the customer header. Each section is wrapped separately, so a
		    // NullReferenceException only logs at debug level and the later sections still print.
		    try {
		        switch (delivery.DeliveryType) 
                    {
                    case "05":
                        AddHeaderCostCenter();
                        break;
                    case "08":
                        AddHeaderProductionOrder();
                        break;
                    default:
                        AddHeader();
                        break;
                    }//switch
			} catch (NullReferenceException nre) {
				log.Debug("[Be.PrintLayout.FillDeliveryData]AddHeader NullPointerException: {0} " + nre.Message);
			}//try

			try {
				AddDelivered();
			} catch (NullReferenceException nre) {
				log.Debug("[Be.PrintLayout.FillDeliveryData]AddDelivered NullPointerException" + nre.Message);
			}//try

			try {
				AddServices();
			} catch (NullReferenceException nre) {
				log.Debug( "[Be.PrintLayout.FillDeliveryData]AddServices NullPointerException" + nre.Message );
				log.Debug( nre.ToString());
			}//try

			try {
				AddReturns();
			} catch (NullReferenceException nre) {
				log.Debug( "[Be.PrintLayout.FillDeliveryData]AddEmpties NullPointerException" + nre.Message );
			}//try

			try {
				AddClaims();
			} catch (NullReferenceException nre) {
				log.Debug( "[Be.PrintLayout.FillDeliveryData]AddClaims NullPointerException" + nre.Message );
			}//try

			try {
				AddLegend();
			} catch (NullReferenceException nre) {
				log.Debug( "[Be.PrintLayout.FillDeliveryData]AddLegend NullPointerException" + nre.Message );
			}//try

			// Runs last because it repaginates every line produced above.
			AddPageInformation();
		}//FillWithContent

		/// <summary>
		/// Takes all committed lines, clears them, and re-adds them one by one, inserting the page
		/// number, date and mini header at each page boundary.
		/// </summary>
		private void AddPageInformation() {
			PrintItem[] pi = ToArray();
			RemoveContent();
            int pageNum = 1;
			for( int i = 0; i < pi.Length; i++ ) {
				AddLine( pi[i] );
				// Example: once the 40th line is re-added, Count is 40, so a "page 2" line and the
				// mini header follow, provided more lines remain. No break is inserted after the
				// final line.
				if( Count % linesPerPage == 0 && i + 1 < pi.Length ) {
                    pageNum++;
                    AddPagenumAndDate(pageNum);
					AddMiniHeaderLine();
                }//if
			}//for
		}//AddPageInformation

		/// <summary>
		/// Composes the delivery number, then the customer name, in one buffer line. The line and a
		/// separation line are added only when a ship-to contact exists.
		/// </summary>
		private void AddMiniHeaderLine() {
            buffer.Append(manager.GetString(("DELIVERY_NOTE_HEADER_DELIVERYNUMBER"), CultureInfo));
            AddTab();
            buffer.Append(StringUtil.StripLeadingZeros(delivery.Number));

            AddTabs(2);
            // AddTabs(2) above pads to the next two 4-character tab stops before the customer
            // label.
            CustomerContact cust = delivery.ShipToCustomerContact;
		    if (cust != null)
		    {
                buffer.Append(manager.GetString(("DELIVERY_NOTE_HEADER_CUSTOMERNAME"), CultureInfo));
                buffer.Append(":");
                AddTab();
		        buffer.Append(cust.Name1);
		        AddLine(new PrintItem(buffer.ToString(), DefaultFontSize));
                AddSeparationLine();
		    }
		}//AddMiniHeaderLine

        /// <summary>
        /// Writes the localized page label and number, then pads to column 55 and appends today's
        /// date. If the date helper returns null, an empty string is printed instead.
        /// </summary>
        private void AddPagenumAndDate( int pageNum ) {
            String date = StringUtil.GetDateString( DateTime.Now );
            if( date == null ) {
                date = string.Empty;
            }

            StringBuilder bufferPageNum = new StringBuilder();
            bufferPageNum.Append( manager.GetString( "DELIVERY_NOTE_LEGEND_PAGE", CultureInfo ) );
            bufferPageNum.Append( " " );
            bufferPageNum.Append( pageNum );
            buffer.Append( bufferPageNum.ToString() );
            // If the page text already reaches column 55, JumpToPos adds nothing and the date
            // follows directly.
            JumpToPos( datePosition );
            buffer.Append( date );
            AddLine( new PrintItem( buffer.ToString(), this.DefaultFontSize ) );
        }

        /**
         * Add the text as a line to the <code>PrintLayout</code>.
         * And flush.
         * @param item the text of the line
         */
        public override void AddLine(PrintItem item)
        {
            // Items with empty text are not added, yet the buffer is always reset, even for a null
            // item.
            if (item != null)
            {
                if (item.Text.Length > 0)
                    Add(item);
            }//if
            buffer = new StringBuilder();
        }//AddLine

        public override int GetPrintableLinesPerPage() {
			return linesPerPage;
		}//GetPrintableLinesPerPage

        private void AddClaims()
        {
            // Claim items use the RETURNS_FULL label key for GM deliveries and CLAIMS otherwise.
            List<DeliveryItem> claims = delivery.GetDeliveryItems(DeliveryItemType.Claim);
            if (claims.Count > 0)
            {
                SortAndBuildTable(claims, delivery.IsGmDelivery ? "RETURNS_FULL" : "CLAIMS");
            }//if

        }//AddClaims

        private void AddReturns()
        {
            // Return items use the RETURNS_EMPTY label key for GM deliveries and RETURNS
            // otherwise.
            List<DeliveryItem> returns = delivery.GetDeliveryItems(DeliveryItemType.AnyReturn);
            if (returns.Count > 0)
            {
                SortAndBuildTable(returns, delivery.IsGmDelivery ? "RETURNS_EMPTY" : "RETURNS");
            }//if

        }//AddReturns

        private void AddServices()
        {
            // Service items are listed under the SERVICES label key.
            List<DeliveryItem> services = delivery.GetDeliveryItems(DeliveryItemType.Service);

            if (services.Count > 0)
            {
                SortAndBuildTable(services, "SERVICES");
            }//if
        }//AddServices

        private void AddDelivered()
        {
            // Outbound items are listed under the BOTTLES label key.
            List<DeliveryItem> outbounds = delivery.GetDeliveryItems(DeliveryItemType.Outbound);
            if (outbounds.Count > 0)
            {
                SortAndBuildTable(outbounds, "BOTTLES");
            }//if
        }//AddDelivered

        /// <summary>
        /// Standard header: page/date line, separator, then label/value rows with values starting
        /// at column 19, and a closing separator.
        /// </summary>
        private void AddHeader()
        {
            AddPagenumAndDate(1);
            AddSeparationLine();

            log.Debug(string.Format("[EpsonU590PrintLayout] {0} = {1}", manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", CultureInfo), delivery.Number));

            string sto = StringUtil.StripLeadingZeros(delivery.SoldToParty);
            if (sto == null)
                sto = "";

            // The delivery number row is printed only for deliveries that are not new, or that are
            // blank vouchers.
            if (!delivery.IsNew || delivery.IsBlankVoucher)
            {
                buffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", CultureInfo));
                JumpToPos(19);
                buffer.Append(StringUtil.StripLeadingZeros(delivery.Number));
                AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));
            }

            CustomerContact cust = delivery.ShipToCustomerContact;

            if (cust != null)
            {
                // Customer rows appear only with a ship-to contact. The second name and the
                // postcode/city rows have no label, only the indent to column 19.
                buffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNUMBER", CultureInfo));
                JumpToPos(19);
                buffer.Append(StringUtil.StripLeadingZeros(cust.KunNr2));
                buffer.Append(" ");
                AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));

                buffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNAME", CultureInfo));
                JumpToPos(19);
                buffer.Append(cust.Name1);
                AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));

                JumpToPos(19);
                buffer.Append(cust.Name2);
                AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));

                buffer.Append(manager.GetString("DELIVERY_CUSTOMERDETAILS_CUSTOMERDETAILS_LABEL_ADDRESS", CultureInfo));
                JumpToPos(19);
                buffer.Append(cust.Stras);
                AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));

                JumpToPos(19);
                buffer.Append(cust.Pstlz + " " + cust.Ort01);
                AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));

            }//if

            // Customer order number and date rows are skipped when their values are empty.
            if (!delivery.CustomerOrderNumber.Equals(string.Empty))
            {
                buffer.Append(manager.GetString("CUSTOMER_ORDER_NUMBER", CultureInfo));
                JumpToPos(19);
                buffer.Append(delivery.CustomerOrderNumber);
                AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));
            }
            if (!delivery.CustomerOrderDate.Equals(string.Empty))
            {
                buffer.Append(manager.GetString("CUSTOMER_ORDER_DATE", CultureInfo));
                JumpToPos(19);
                // If date conversion throws, the row is still printed with its label but without a
                // date.
                try
                {
                    buffer.Append(StringUtil.ConvertDate(delivery.CustomerOrderDate));
                }
                catch { }
                AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));
            }


            buffer.Append( manager.GetString( "DELIVERY_NOTE_LEGEND_PLANT", CultureInfo ) );
            JumpToPos(19);
            buffer.Append( session.Plant.Name1 );
            AddLine( new PrintItem( buffer.ToString(), this.DefaultFontSize ) );

            // The phone row is omitted when the plant has no telephone number.
            if (!session.Plant.TelephoneNumber.Equals(string.Empty))
            {
                buffer.Append(manager.GetString("DELIVERY_NOTE_PHONE_NUMBER", CultureInfo));
                JumpToPos(19);
                buffer.Append(session.Plant.TelephoneNumber);
                AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));
            }//if

            AddSeparationLine();
        }//AddHeader

        /// <summary>
        /// Header for delivery type "05": cost center id and name. A missing Costcenter makes
        /// FillWithContent log and skip the rest of the header.
        /// </summary>
        private void AddHeaderCostCenter()
        {
            AddPagenumAndDate(1);
            AddSeparationLine();

            buffer.Append(manager.GetString("COSTCENTER_ID", CultureInfo));
            JumpToPos(19);
            buffer.Append(delivery.Costcenter.Id);
            AddLine( new PrintItem( buffer.ToString(), this.DefaultFontSize ) );

            buffer.Append(manager.GetString("COSTCENTER", CultureInfo));
            JumpToPos(19);
            buffer.Append(delivery.Costcenter.Name);
            AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));

            AddSeparationLine();
        }//AddHeaderCostCenter

        /// <summary>
        /// Header for delivery type "08": only the production order id between two separators.
        /// </summary>
        private void AddHeaderProductionOrder()
        {
            AddPagenumAndDate(1);
            AddSeparationLine();

            buffer.Append(manager.GetString("PRODUCTION_ORDER", CultureInfo));
            JumpToPos(19);
            buffer.Append(delivery.ProductionOrder.Id);
            AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));

            AddSeparationLine();
        }//AddHeaderProductionOrder


        /// <summary>
        /// Builds one line holding the client signature caption at column 0 and the company caption
        /// right-aligned. A null caption is logged and left out.
        /// </summary>
        private void AddLegend()
        {
            LineFeed();
            Flush();
            String messageClient = manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE_CLIENT", CultureInfo);
            String messageCompany = manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE_MESSER", CultureInfo);
            if (messageClient == null)
            {
                log.Debug("[Be.PrintLayout.AddLegend] Client signature message is null");
            }
            else
            {
                InsertAtLineIndex(0, messageClient);
            }//if
            if (messageCompany == null)
            {
                log.Debug("[Be.PrintLayout.addLegend] Company signature message is null");
            }
            else
            {
                // Example: a 10-character caption starts at 65 - 10 = 55 and occupies columns 55
                // to 64.
                InsertAtLineIndex(lineEnd - messageCompany.Length, messageCompany);
            }//if
            AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));
        }//AddLegend

        /// <summary>
        /// Resets the buffer to exactly 66 spaces, which InsertAtLineIndex needs so that its
        /// Substring calls stay inside the line.
        /// </summary>
        private void Flush()
        {
            this.buffer = new StringBuilder(lineLength);
            for (int i = 0; i < lineLength; i++)
            {
                buffer.Append(" ");
            }//for (i)
        }//Flush

        /// <summary>
        /// Overwrites buffer columns idx to idx+len-1 with str, keeping the rest of the line.
        /// </summary>
        protected void InsertAtLineIndex(int idx, string str)
        {
            string prefix=null, postfix=null, tmp = null;
            try
            {
                // Insertion happens only for non-empty text with idx >= 0 and idx + length <= 65.
                // Otherwise the text is silently dropped. Example: a 3-character quantity at
                // column 61 ends at 64 and fits.
                if ((str != null) && (idx >= 0) && (idx + str.Length <= lineEnd) && (str.Length>0))
                {
                    tmp = buffer.ToString();
                    if (idx > 0)
                    {
                        prefix = tmp.Substring(0, idx);
                        postfix = tmp.Substring(idx + str.Length, lineLength - idx - str.Length);
                        buffer = new StringBuilder(prefix);
                        buffer.Append(str);
                        buffer.Append(postfix);
                    }
                    else
                    {
                        postfix = tmp.Substring(str.Length - 1, lineLength - str.Length - 1);
                        buffer = new StringBuilder(str);
                        buffer.Append(postfix);
                    }
                }//if
                // Whether or not anything was inserted, the buffer is forced to exactly lineLength
                // characters.
                buffer.Length = lineLength;
            }
            catch (IndexOutOfRangeException e)
            {
                log.Error(e);
            }//try
        }//InsertAtLineIndex
		
		/// <summary>
		/// Splits items into company-owned and customer-owned tables, company first. The title key
		/// is "DELIVERY_NOTE_DELIVERY_" + snippet + "_MESSER" or "_CLIENT", e.g.
		/// DELIVERY_NOTE_DELIVERY_BOTTLES_MESSER.
		/// </summary>
		private void SortAndBuildTable(List<DeliveryItem> items, string languageKeySnippet) 
		{
            if (items == null)
            {
                return;
            }//if

			List<DeliveryItem> customerOwnedContainers = new List<DeliveryItem>();
			List<DeliveryItem> companyOwnedContainers = new List<DeliveryItem>();

			foreach (DeliveryItem item in items) 
			{
				// Delivery and return items with zero delivered quantity are omitted from both
				// tables.
				if (item.QuantityDelivered == 0 && (item.IsAnyDeliver || item.IsReturn))
				{ 
                    //nothing
				}
				else if (item.IsForCustomerOwnedContainers) 
				{
					customerOwnedContainers.Add(item);
				} 
				else 
				{
					companyOwnedContainers.Add(item);
				}//if
			}//foreach (item in items)
			
			if (companyOwnedContainers.Count > 0) 
			{
				// Reserves room for the rows plus 4 lines before writing the table header; see
				// CheckAndFillSpace.
				CheckAndFillSpace(companyOwnedContainers.Count + 4);
				CreateTableHeader(manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_MESSER", CultureInfo));
				Flush();
				FillCategoryTable(companyOwnedContainers);
			}//if

			if (customerOwnedContainers.Count > 0) 
			{
				CheckAndFillSpace(customerOwnedContainers.Count + 4);
				CreateTableHeader(manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_CLIENT", CultureInfo));
				Flush();
				FillCategoryTable(customerOwnedContainers);
			}//if
		}//SortAndBuildTable
		
		/// <summary>
		/// If the current page cannot take 4 more lines plus linesToAdd, LineFeed is called once
		/// for each line left on the page.
		/// </summary>
		private void CheckAndFillSpace(int linesToAdd)
		{
			int currentLineInPage = this.Count % linesPerPage;
			// Example: with Count 30 and linesToAdd 7 (3 items + 4), 30 + 4 + 7 = 41 > 40, so
			// LineFeed runs 40 - 30 = 10 times. With 2 items (6) the sum is 40 and nothing
			// happens.
			if (currentLineInPage + 4 + linesToAdd > linesPerPage) 
			{
				int fillItems = linesPerPage - currentLineInPage;
				for( int i = 0; i < fillItems; i++ ) LineFeed();				
			}//if
		}//CheckAndFillSpace
		
		/// <summary>
		/// Writes a centered title, then the column caption line and a separator.
		/// </summary>
		private void CreateTableHeader(string label)
		{
			LineFeed();
			Flush();
			// Example: a 20-character label starts at (66 - 20) / 2 = 23. Labels longer than 65
			// characters are not printed.
			int idxToBeginAt = ( lineLength - label.Length ) / 2;
			InsertAtLineIndex(idxToBeginAt, label);
			AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));
			Flush();
			InsertAtLineIndex(tableColGaz, this.manager.GetString("DELIVERY_NOTE_TABLE_GAS", CultureInfo));
			InsertAtLineIndex(tableColDescription, manager.GetString("DELIVERY_NOTE_TABLE_DESCRIPTION", CultureInfo));
			InsertAtLineIndex(tableColQuantity, manager.GetString("DELIVERY_NOTE_TABLE_QUANTITY", CultureInfo));
			AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));
			AddSeparationLine();
		}//CreateTableHeader

		/// <summary>
		/// Prints one row per item, with batch sub-rows and barcode lines where enabled. It ends
		/// with a summary of cylinder and other unit totals.
		/// </summary>
		private void FillCategoryTable(List<DeliveryItem> items)
		{
			Product product = null;
			DeliveryItem lastItem = null;

			int numItems = items.Count;
			if (numItems == 0) return;
			
			int nrOfUnitaryCylinders = 0;
			int nrOfUnitaryOther = 0;
		    foreach (DeliveryItem item in items)
		    {
		        // A new batch table per item maps batch number to a container list for tracked
		        // items, or to a decimal quantity for untracked ones.
		        Hashtable batches = new Hashtable();
		        product = item.Product;
		        if (item.IsService)
		        {
		            InsertAtLineIndex(tableColGaz, product.ProductNumber);
		            // Service rows show the product number and the description in the navigator's
		            // two-letter language. Other rows use the item's own material number and
		            // description.
		            InsertAtLineIndex(tableColDescription, product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName).Description);
		        }
		        else
		        {
		            InsertAtLineIndex(tableColGaz, item.MatNr);
		            InsertAtLineIndex(tableColDescription, item.ProductDescription);
		        }//if

		        // Always-batched products print the item row without a quantity, then one row per
		        // batch with its count in the quantity column.
		        if (product.IsAlwaysBatched)
		        {
		            AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));
		            Flush();
		            foreach (IContainer container in item.DeliveredContainer)
		            {
		                IBatchable batchable = container as IBatchable;
		                if (batchable != null)
		                {
		                    if (!batches.ContainsKey(batchable.BatchNumber))
		                    {
		                        batches.Add(batchable.BatchNumber, new List<IContainer>());
		                    }//if
		                    ((List<IContainer>) batches[batchable.BatchNumber]).Add(container);
		                }//if
		            }//foreach
		            // Untracked entries are stored with Hashtable.Add, which throws if the batch
		            // number is already a key.
		            foreach (IUntracked untrackedItem in item.Untracked)
		            {
		                batches.Add(untrackedItem.BatchNumber, untrackedItem.QuantityDelivered);
		            }//foreach

		            foreach (object key in batches.Keys)
		            {
		                List<IContainer> containers = new List<IContainer>();
		                Decimal batchCount = 0;
		                string batchNr = key as string;
		                // For tracked items the count is the number of containers in the batch.
		                // Otherwise it is the stored quantity, and containers stays empty, so no
		                // barcode lines follow.
		                if (item.IsTracked)
		                {
		                    containers = batches[key] as List<IContainer>;
		                    batchCount = containers.Count;
		                }
		                else
		                {
		                    batchCount = (Decimal) batches[key];
		                }//if

		                // Batches with a zero count produce no row.
		                if (batchCount > 0)
		                {
		                    InsertAtLineIndex(tableColDescription,
		                                      this.manager.GetString("BATCH", CultureInfo) + ": " + batchNr);
		                    InsertAtLineIndex(tableColQuantity, batchCount.ToString());
		                    AddLine(new PrintItem(this.buffer.ToString(), this.DefaultFontSize));
		                    this.Flush();
		                    if (PrintBarcodes || PrintContainerNumbers)
		                    {
                                // Reservation splitting applies only to claims and returns, and
                                // only when user parameter DELIVER_NOTE_WITH_RESERV is active.
                                AddBarcodes( containers,
                                ( item.IsClaim || item.IsAnyReturn ) && session.User.ParameterActive( "DELIVER_NOTE_WITH_RESERV" ) );
		                    }//if
		                }//if

		            }//foreach
		        }
		        else
		        {
		            // Items without batches print their delivered quantity in the quantity column.
		            InsertAtLineIndex(tableColQuantity, item.QuantityDelivered.ToString());
		            AddLine(new PrintItem(this.buffer.ToString(), this.DefaultFontSize));
		            this.Flush();
		            if (PrintBarcodes || PrintContainerNumbers)
		            {
                        AddBarcodes( item.DeliveredContainer,
						    ( item.IsClaim || item.IsAnyReturn ) && session.User.ParameterActive( "DELIVER_NOTE_WITH_RESERV" ) );
		            }//if
		        }//if

		        if (!item.IsService)
		        {
		            if (product != null && product.IsCylinder)
		            {
		                // Quantities are truncated to int when summed. Products flagged IsCylinder
		                // count as cylinders, and everything else counts as other.
		                nrOfUnitaryCylinders += (int) item.QuantityDelivered;
		            }
		            else
		            {
		                nrOfUnitaryOther += (int) item.QuantityDelivered;
		            }//if
		        }//if

		        lastItem = item;
		    }//foreach

			// The totals line is decided by the last item only. A table ending with a service
			// prints no totals.
			if (!lastItem.IsService)
			{
				LineFeed();
				AddTab();
				buffer.Append(nrOfUnitaryCylinders + " ");
				buffer.Append(this.manager.GetString("DELIVERY_NOTE_OVERALL_CYLINDERS", CultureInfo));
				AddTabs(2);
				
				buffer.Append(nrOfUnitaryOther + " ");
				buffer.Append(this.manager.GetString("DELIVERY_NOTE_OVERALL_OTHER", CultureInfo));
				AddLine(new PrintItem(buffer.ToString(), this.DefaultFontSize));
				Flush();
			}//if
		}//FillCategoryTable

		/// <summary>
		/// Commits a line of 64 underscores, discarding any text still pending in the buffer.
		/// </summary>
		private void AddSeparationLine() {
			StringBuilder tmp = new StringBuilder( EpsonU590PrintLayout.lineEnd );
			for( int i = 0; i < 64; i++ ) {
				tmp.Append( '_' );
			}//for
			AddLine( new PrintItem( tmp.ToString(), this.DefaultFontSize ) );
		}//AddSeparationLine

        private void AddTabs(int amount)
        {
            for (int i = 0; i < amount; i++)
            {
                AddTab();
            }//for
        }//AddTabs

        /// <summary>
        /// Pads to the next multiple of 4. Example: length 10 gets 2 spaces (to 12), and length 12
        /// gets a full 4 (to 16).
        /// </summary>
        private void AddTab()
        {
            int amount = buffer.ToString().Length % tabLength;
            amount = tabLength - amount;
            for (int i = 0; i < amount; i++)
            {
                buffer.Append(" ");
            }//for
        }//AddTab

        /// <summary>
        /// Pads with spaces up to the given column and returns true. If the buffer is already at or
        /// past it, nothing changes and false is returned; text is never truncated.
        /// </summary>
        private bool JumpToPos(int position)
		{
			int length = this.buffer.ToString().Length;
			if (length < position)
			{
				int numSpacesToFill = position - length;
				for (int i = 0; i < numSpacesToFill; i++)
				{
					buffer.Append(" ");
				}//for
				return true;
			}//if
			return false;
		}//JumpToPos

        /// <summary>
        /// Prints the containers as wrapped lists of barcodes (PrintBarcodes) or container numbers,
        /// starting at the description column. With withReservation, containers failing the checks
        /// below go into a second list prefixed with the localized reservation text.
        /// </summary>
        private void AddBarcodes(List<IContainer> containers, bool withReservation)
        {
            List<IContainer> items = new List<IContainer>();
            List<IContainer> itemsWithReservation = new List<IContainer>();
            List<String> lines = new List<String>();


            if (withReservation)
            {
                foreach (IContainer container in containers)
                {
                    // A container is accepted plainly when the session is online or knows it as an
                    // offline container, and it is not reserved for someone else. That means a
                    // stock or stock-CC delivery, an empty lock number, or lock type "01" locked
                    // to this delivery's ship-to party.
                    if ((((!session.BabelIsOnline) && (session.GetOfflineContainer(container.Barcode) != null))
                        || session.BabelIsOnline)
                        && (( delivery.IsStock || delivery.IsStockCC || container.LockNumber.Equals( string.Empty ) )
                            || ( container.LockType.Equals( "01" ) && container.LockNumber.Equals( delivery.ShipToParty ) ) ))
                            items.Add( container );
                        else
                            itemsWithReservation.Add( container );
                }
            }
            else
            {
                items = containers;
            }//if

            String barcodesAsArray = PrintBarcodes ? StringUtil.CreateBarcodeList(items, false) : StringUtil.CreateContainerNumberList(items, false);
            if (!barcodesAsArray.Equals(string.Empty))
            {
                // Wrapping at 46 characters from column 15 ends each line by column 61, where the
                // quantity column begins.
                lines = CutString2Length(barcodesAsArray, 46);
                foreach (String line in lines)
                {
                    InsertAtLineIndex(tableColDescription, line);
                    AddLine(new PrintItem(this.buffer.ToString(), this.DefaultFontSize));
                    this.Flush();
                }//foreach
            }//if

            barcodesAsArray = PrintBarcodes ? StringUtil.CreateBarcodeList(itemsWithReservation, false) : StringUtil.CreateContainerNumberList(itemsWithReservation, false);
            if (!barcodesAsArray.Equals(string.Empty))
            {
                barcodesAsArray = manager.GetString("DELIVERY_NOTE_ACCEPT_WITH_RESERVATION", CultureInfo) + " " + barcodesAsArray;
                lines = CutString2Length(barcodesAsArray, 46);
                foreach (String line in lines)
                {
                    InsertAtLineIndex(tableColDescription, line);
                    AddLine(new PrintItem(this.buffer.ToString(), this.DefaultFontSize));
                    this.Flush();
                }//foreach
            }//if

        }//AddBarcodes

        /// <summary>
        /// Greedily joins space-separated words, each prefixed with a space, while the line stays
        /// within length characters. Example: "AB CD EF" with length 6 gives " AB CD" and " EF".
        /// </summary>
        private List<string> CutString2Length(string text, int length)
        {
            List<string> retorno = new List<string>();
            string[] strarray = text.Split(new Char[] { ' ' });
            string inputStr2 = string.Empty;
            for (int count = 0; count < strarray.Length; count++)
            {

                string tmp = inputStr2 + " " + strarray[count];
                if (tmp.Length <= length)
                {
                    inputStr2 = tmp;
                }
                else
                {
                    retorno.Add(inputStr2);
                    inputStr2 = " " + strarray[count];
                }
            }//for

            if (!inputStr2.Equals(string.Empty))
            {
                retorno.Add(inputStr2);
            }//if
            return retorno;
        }//CutString2Length

        /// <summary>
        /// Line width (66) exposed to the base layout.
        /// </summary>
        public override int LineLength
        {
            get
            {
                return lineLength;
            }
        }
	}//EpsonU590PrintLayout
}//Vallalor.Babel.Printing.Layout
