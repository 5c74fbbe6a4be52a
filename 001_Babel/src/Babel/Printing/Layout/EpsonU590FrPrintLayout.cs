/*
 * Builds a delivery note as fixed-width text lines for a printer page 66 columns wide and 55 lines
 * long. FillWithContent takes a Delivery and emits, in order, a header chosen by delivery type, a
 * combined delivered/returned table, service and claim tables, and a signature legend. Each of
 * these steps except the first page-number line catches NullReferenceException and only logs it.
 * Lines are composed in the shared buffer field with JumpToPos, AddTab, Flush and
 * InsertAtLineIndex, and AddLine commits the buffer as a PrintItem and resets it.
 * AddPageInformation then re-adds every line, inserting a page number, date and short header after
 * each 55-line page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Utils.Logger;
namespace Vallalor.Babel.Printing.Layout
{
  /// <summary>
  /// Delivery note layout for Epson U590 with country-specific adjustments for France
  /// </summary>
  public class EpsonU590FrPrintLayout : ADeliveryPrintLayout
  {
    /// <summary>
    /// Buffer for the printable line
    /// </summary>
    private StringBuilder buffer = new StringBuilder();
    /// <summary>
    /// Resource strings are always looked up with the layout's CultureInfo, so labels follow the
    /// note's language rather than the thread's.
    /// </summary>
    private BabelResourceManager manager = BabelResourceManager.Instance;
    private static readonly ILogger log = LogManager.GetLogger();
    private BabelSession session = BabelSession.Instance;
    /// <summary>
    /// Page height used both for inserting page headers and for keeping tables from starting too
    /// close to a page end.
    /// </summary>
    private const int linesPerPage = 55;
    private const int lineLength = 66;
    /// <summary>
    /// Last column index; InsertAtLineIndex only accepts text whose end index idx + length is at
    /// most this value (65).
    /// </summary>
    private const int lineEnd = lineLength - 1;
    private const int tableColGaz = 0;
    private const int tableColCapacity = 6;
    /// <summary>
    /// Description starts at 15 and is cut to maxMaterialTextLength (31) characters, so it ends at
    /// column 45, before the combined delivered column at 47.
    /// </summary>
    private const int tableColDescription = 15;
    private const int tableColQuantity = 57;
    private const int tableColQuantityCombined = 47;
    private const int tabLength = 4;
    /// <summary>
    /// Column where the date starts on the page-number line.
    /// </summary>
    private const int datePosition = 48;
    private const int maxMaterialTextLength = 31;
    /// <summary>
    /// Set once by FillWithContent and read by every header and table method afterwards.
    /// </summary>
    private Delivery delivery;
    public override void FillWithContent(IPrintableContent content)
    {
      // A content object of any other type also ends up null here and is rejected by the same
      // check.
      this.delivery = content as Delivery;
      if (this.delivery == null)
      {
        throw new ArgumentException("delivery cannot be null");
      }
      number = delivery.Number;
      // Type "05" gets the cost-center header and "08" the production-order header; any other
      // value gets the full customer header.
      try
      {
        switch (this.delivery.DeliveryType)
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
        }
      }
      catch (NullReferenceException e)
      {
        log.Debug("[Be.PrintLayout.FillDeliveryData]AddHeader NullPointerException: {0} " + e.Message);
      }
      try
      {
        AddDelivered();
      }
      catch (NullReferenceException ex)
      {
        log.Debug("[Be.PrintLayout.FillDeliveryData]AddDelivered NullPointerException" + ex.Message);
      }
      try
      {
        AddServices();
      }
      catch (NullReferenceException ex)
      {
        log.Debug("[Be.PrintLayout.FillDeliveryData]AddServices NullPointerException" + ex.Message);
        log.Debug(ex.ToString());
      }
      try
      {
        AddClaims();
      }
      catch (NullReferenceException ex)
      {
        log.Debug("[Be.PrintLayout.FillDeliveryData]AddClaims NullPointerException" + ex.Message);
      }
      try
      {
        AddLegend();
      }
      catch (NullReferenceException ex)
      {
        log.Debug("[Be.PrintLayout.FillDeliveryData]AddLegend NullPointerException" + ex.Message);
      }
      // Runs last because it needs the complete item list to know where pages break.
      AddPageInformation();
    }
    private void AddPageInformation()
    {
      // Takes a snapshot of everything added so far, empties the content, and re-adds it one item
      // at a time so Count tracks the running line number.
      PrintItem[] items = ToArray();
      RemoveContent();
      int pageNum = 1;
      for (int i = 0; i < items.Length; i++)
      {
        AddLine(items[i]);
        // After every 55th line, and only if more lines follow, a page line and mini header are
        // inserted. These inserted lines also count, so, for example, after item 55 Count becomes
        // 55, the page line makes it 56 and the header and separator make it 58.
        if (Count % EpsonU590FrPrintLayout.linesPerPage == 0 && (i + 1) < items.Length)
        {
          pageNum++;
          AddPagenumAndDate(pageNum);
          AddMiniHeaderLine();
        }
      }
    }
    private void AddMiniHeaderLine()
    {
      // Short repeat header for the following pages: the delivery number, then the ship-to name if
      // there is one, each after tab stops.
      buffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER",CultureInfo));
      AddTab();
      buffer.Append(StringUtil.StripLeadingZeros(delivery.Number));
      AddTabs(2);
      CustomerContact shipTo = delivery.ShipToCustomerContact;
      if(shipTo != null)
      {
        buffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNAME",CultureInfo));
        buffer.Append(":");
        AddTab();  
        buffer.Append(shipTo.Name1);
        // The line is committed only when a ship-to contact exists; otherwise the text stays in
        // the buffer until the next AddLine resets it.
        AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
        AddSeparationLine();
      }
    }
    private void AddPagenumAndDate(int pageNum)
    {
      // A null date string is replaced with empty text so the line still prints the page number.
      string dateTime = StringUtil.GetDateTimeString(DateTime.Now);
      if(dateTime == null)
      {
        dateTime = string.Empty; 
      }
      // This local builder shadows the field; only its result is appended to the shared buffer,
      // which is then padded to column 48 for the date.
      StringBuilder buffer = new StringBuilder();
      buffer.Append(manager.GetString("DELIVERY_NOTE_LEGEND_PAGE",CultureInfo));
      buffer.Append(" ");
      buffer.Append(pageNum);
      this.buffer.Append(buffer.ToString());
      JumpToPos(datePosition);
      this.buffer.Append(dateTime);
      AddLine(new PrintItem(this.buffer.ToString(),DefaultFontSize));
    }
    /// <summary>
    /// Empty or null items are dropped rather than added as blank lines; the buffer is reset in
    /// every case, so callers must compose one line at a time.
    /// </summary>
    public override void AddLine(PrintItem item)
    {
      if(item != null && item.Text.Length > 0)
      {
        Add(item);
      }
      buffer = new StringBuilder();
    }
    public override int GetPrintableLinesPerPage()
    {
      return linesPerPage;
    }
    private void AddClaims()
    {
      // Gm deliveries label this table with the "RETURNS_FULL" key part, other deliveries with
      // "CLAIMS".
      List<DeliveryItem> claims = delivery.GetDeliveryItems(DeliveryItemType.Claim);
      if(claims.Count > 0)
      {
        SortAndBuildTable(claims, delivery.IsGmDelivery? "RETURNS_FULL" : "CLAIMS");
      }
    }
    private void AddReturns()
    {
      List<DeliveryItem> returns = delivery.GetDeliveryItems(DeliveryItemType.AnyReturn);
      if(returns.Count > 0)
      {
        SortAndBuildTable(returns, delivery.IsGmDelivery? "RETURNS_EMPTY" : "RETURNS");
      }
    }
    private void AddServices()
    {
      List<DeliveryItem> services = delivery.GetDeliveryItems(DeliveryItemType.Service);
      if(services.Count > 0)
      {
        SortAndBuildTable(services,"SERVICES");
      }     
    }
    private void AddDelivered()
    {
      // Outbound and return items go into one table so each delivered material can be shown next
      // to its returned counterpart.
      List<DeliveryItem> deliveries = delivery.GetDeliveryItems(DeliveryItemType.Outbound);
      List<DeliveryItem> returns = delivery.GetDeliveryItems(DeliveryItemType.AnyReturn);
      if(deliveries.Count > 0 || returns.Count > 0)
      {
        SortAndBuildCombinedTable(deliveries,returns,"BOTTLES");
      }     
    }
    private void AddHeader()
    {
      // Every header type starts with the page-1 number and date line, since AddPageInformation
      // only adds numbers for page 2 onwards.
      AddPagenumAndDate(1);
      AddSeparationLine();
      log.Debug(string.Format("[EpsonU590FRPrintLayout] {0} = {1}",manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER",CultureInfo), delivery.Number));
        string receiverNo = StringUtil.StripLeadingZeros(delivery.SoldToParty);
      if(receiverNo == null)
      {
        receiverNo = "";
      }     
      
      // The delivery number is printed for existing deliveries and for blank vouchers, on the same
      // line as the plant.
      if(!delivery.IsNew || delivery.IsBlankVoucher )
      {
      buffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER",CultureInfo));
      JumpToPos(19);
      buffer.Append(StringUtil.StripLeadingZeros(delivery.Number));
      buffer.Append(" ");
      }
      buffer.Append(manager.GetString("DELIVERY_NOTE_LEGEND_PLANT",CultureInfo));
      // JumpToPos returns false when the text already reaches column 19, so one space is added to
      // keep the plant name apart from its label.
      if(!JumpToPos(19))
      {
        buffer.Append(" ");
      }
      buffer.Append(session.Plant.Name1);

      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));

      // The order number line appears only for deliveries that are neither new nor blank vouchers.
      if(!delivery.IsNew && !delivery.IsBlankVoucher)
      {
      buffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_ORDERNUMBER",CultureInfo));
      JumpToPos(19);
      buffer.Append(StringUtil.StripLeadingZeros(delivery.OrderNumber));
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      }
      /************************shipTo*******************************
       * Kundenadresse
       ************************************************************/


      CustomerContact shipTo = delivery.ShipToCustomerContact;
      if(shipTo != null)
      {
        this.buffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNAME",CultureInfo));
        JumpToPos(19);
        this.buffer.Append(shipTo.Name1);
        AddLine(new PrintItem(this.buffer.ToString(),DefaultFontSize));
       // Name2 of Shipto
        JumpToPos(19);
        this.buffer.Append(shipTo.Name2);
        AddLine(new PrintItem(this.buffer.ToString(),DefaultFontSize));       

        this.buffer.Append(manager.GetString("DELIVERY_CUSTOMERDETAILS_CUSTOMERDETAILS_LABEL_ADDRESS", CultureInfo));
        JumpToPos(19);
        this.buffer.Append(shipTo.Stras);
        AddLine(new PrintItem(this.buffer.ToString(),DefaultFontSize));
        JumpToPos(19);
        this.buffer.Append(shipTo.Pstlz + " " +  shipTo.Ort01);	  
        AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      }

      buffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNUMBER",CultureInfo));
      JumpToPos(19);
      // The label is printed even without a ship-to contact, followed by an empty value.
      if(shipTo != null)
      {
        buffer.Append(StringUtil.StripLeadingZeros(shipTo.KunNr));
      }
      buffer.Append(" ");
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      if(!delivery.CustomerOrderNumber.Equals(string.Empty))
      {
        buffer.Append(manager.GetString("CUSTOMER_ORDER_NUMBER",CultureInfo));
        JumpToPos(19);
        buffer.Append(delivery.CustomerOrderNumber);
        AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      }
      if(!delivery.CustomerOrderDate.Equals(string.Empty))
      {
        buffer.Append(manager.GetString("CUSTOMER_ORDER_DATE",CultureInfo));
        JumpToPos(19);
        // A date that fails to convert is ignored, and the label line is still printed without a
        // value.
        try
        {
          buffer.Append(StringUtil.ConvertDate(delivery.CustomerOrderDate));
        }
        catch{}
        AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      }
      // For claims the order reason code is shown as its text in the note's culture.
      if(delivery.IsClaim)
      {
        buffer.Append(manager.GetString("ORDER_REASON",CultureInfo));
        JumpToPos(19);
        buffer.Append(session.GetOrderReasonText(delivery.OrderReason,CultureInfo));
        AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      }
      AddSeparationLine();
    }
    private void AddHeaderCostCenter()
    {
      AddPagenumAndDate(1);
      AddSeparationLine();
      buffer.Append(manager.GetString("COSTCENTER_ID",CultureInfo));
      JumpToPos(19);
      // Assumes a cost center is set; a null one throws a NullReferenceException, which
      // FillWithContent catches and logs, ending the header early.
      buffer.Append(delivery.Costcenter.Id);
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      buffer.Append(manager.GetString("COSTCENTER",CultureInfo));
      JumpToPos(19);
      buffer.Append(delivery.Costcenter.Name);
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      AddSeparationLine();
    }
    private void AddHeaderProductionOrder()
    {
      AddPagenumAndDate(1);
      AddSeparationLine();
      buffer.Append(manager.GetString("PRODUCTION_ORDER",CultureInfo));
      JumpToPos(19);
      buffer.Append(delivery.ProductionOrder.Id);
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      
      AddSeparationLine();
    }
    private void AddLegend()
    {
      // Five line feeds leave room above the signature labels.
      LineFeed();
      LineFeed();
      LineFeed();
      LineFeed();
      LineFeed();
      Flush();
      string clientMessage = manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE_CLIENT",CultureInfo);
      string messerMessage = manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE_MESSER",CultureInfo);
      if(clientMessage == null)
      {
        log.Debug("[Be.PrintLayout.AddLegend] Client signature message is null");
      }
      else
      {
        // The client label starts at column 0; the supplier label is right-aligned so it ends just
        // before lineEnd. For example, a 10-character label starts at 55 and fills columns 55 to
        // 64.
        InsertAtLineIndex(0,clientMessage);
      }
      if(messerMessage == null)
      {
        log.Debug("[Be.PrintLayout.addLegend] Supplier signature message is null");
      }
      else
      {
        InsertAtLineIndex(lineEnd - messerMessage.Length,messerMessage);
      }
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      Flush();
      // The user's name is printed below the supplier label, right-aligned the same way, as "First
      // LAST".
      string signature = session.User.NameFirst + " " + session.User.NameLast.ToUpper();
      // A name of 65 or more characters is shortened to "F. LAST"; if that still does not fit,
      // InsertAtLineIndex leaves the line blank.
      if(signature.Length >= lineEnd)
      {
        signature = session.User.NameFirst.Substring(0,1) + ". " + session.User.NameLast.ToUpper();
      }
      InsertAtLineIndex(lineEnd - signature.Length,signature);
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
    }
    /// <summary>
    /// Fills the buffer with exactly 66 spaces, so InsertAtLineIndex can overwrite columns in
    /// place.
    /// </summary>
    private void Flush()
    {
      buffer = new StringBuilder(lineLength);
      for(int i = 0; i < lineLength; i++)
      {
        buffer.Append(" ");
      }
    }
    /// <summary>
    /// Overwrites the buffer from column idx with str and keeps the length at lineLength. It
    /// expects a Flush-filled 66-character buffer. Text that is null, empty, negative-indexed or
    /// ending past index 65 is not inserted.
    /// </summary>
    protected void InsertAtLineIndex(int idx, string str)
    {
      string leadingText = null;
      string trailingText = null;
      string restoreText = null;
      try
      {
        if(str != null && idx >= 0 && (idx + str.Length) <= lineEnd && str.Length > 0)
        {
          restoreText = buffer.ToString();
          if(idx > 0)
          {
            leadingText = restoreText.Substring(0,idx);
            // For example, idx 15 and "ABC" keep columns 0 to 14, put ABC at 15 to 17, and keep
            // the 48 characters from column 18, giving 66 again.
            trailingText = restoreText.Substring(idx + str.Length,EpsonU590FrPrintLayout.lineLength - idx - str.Length);
            buffer = new StringBuilder(leadingText);
            buffer.Append(str);
            buffer.Append(trailingText);
          }
          else
          {
            trailingText = restoreText.Substring(str.Length-1,EpsonU590FrPrintLayout.lineLength - str.Length - 1);
            buffer = new StringBuilder(str);
            buffer.Append(trailingText);
          }
        }
        // Applied even when nothing was inserted; it truncates longer text, and StringBuilder pads
        // a shorter one with '\0' characters.
        buffer.Length = EpsonU590FrPrintLayout.lineLength;
      }
      catch(IndexOutOfRangeException e)
      {
        log.Error(e);
      }
    }
    private void SortAndBuildTable(List<DeliveryItem> items, string languageKeySnippet)
    {
      if(items == null)
      {
        return;
      }
      List<DeliveryItem> ownedItems = new List<DeliveryItem>();
      List<DeliveryItem> rentedItems = new List<DeliveryItem>();
      foreach (DeliveryItem item in items)
      {
        // Deliver and return items with zero quantity are skipped; other item kinds are kept even
        // at zero.
        if(item.QuantityDelivered == 0 && (item.IsAnyDeliver || item.IsReturn))
        {
          continue;
        }
        // Items for customer-owned containers go under the "_CLIENT" heading, all others under
        // "_MESSER".
        if(item.IsForCustomerOwnedContainers)
        {
          rentedItems.Add(item);
        }
        else
        {
          ownedItems.Add(item);
        }
      }
      if(ownedItems.Count > 0)
      {
        // The four extra lines cover the blank line, title, column headings and separator.
        CheckAndFillSpace(ownedItems.Count + 4);
        CreateTableHeader(this.manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_MESSER", CultureInfo));
        // The table rows need a 66-space buffer for InsertAtLineIndex.
        Flush();
        FillCategoryTable(ownedItems);
      }
      if(rentedItems.Count > 0)
      {
        CheckAndFillSpace(rentedItems.Count + 4);
        CreateTableHeader(this.manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_CLIENT", CultureInfo));
        Flush();
        FillCategoryTable(rentedItems);
      }
    }
    private void SortAndBuildCombinedTable(List<DeliveryItem> delivered, List<DeliveryItem> returned,string languageKeySnippet)
    {
      if(delivered == null || returned == null)
      {
        return;
      }
      List<DeliveryItem> ownedItems = new List<DeliveryItem>();
      List<DeliveryItem> rentedItems = new List<DeliveryItem>();

      List<DeliveryItem> ownedReturnItems = new List<DeliveryItem>();
      List<DeliveryItem> rentedReturnItems = new List<DeliveryItem>();

      foreach (DeliveryItem item in delivered)
      {
        if(item.QuantityDelivered == 0 && (item.IsAnyDeliver || item.IsReturn))
        {
          continue;
        }
        if(item.IsForCustomerOwnedContainers)
        {
          rentedItems.Add(item);
        }
        else
        {
          ownedItems.Add(item);
        }
      }
      foreach (DeliveryItem item in returned)
      {
        if(item.QuantityDelivered == 0 && (item.IsAnyDeliver || item.IsReturn))
        {
          continue;
        }
        if(item.IsForCustomerOwnedContainers)
        {
          rentedReturnItems.Add(item);
        }
        else
        {
          ownedReturnItems.Add(item);
        }
      }
      if(ownedItems.Count > 0 || ownedReturnItems.Count > 0)
      {
        // Only the delivered count is reserved here, even though returned rows are printed in the
        // same table.
        CheckAndFillSpace(ownedItems.Count + 4);
        CreateCombinedTableHeader(this.manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_MESSER", CultureInfo));
        Flush();
        FillCombinedCategoryTable(ownedItems,ownedReturnItems);
      }
      if(rentedItems.Count > 0 || rentedReturnItems.Count > 0)
      {
        CheckAndFillSpace(rentedItems.Count + 4);
        CreateCombinedTableHeader(this.manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_CLIENT", CultureInfo));
        Flush();
        FillCombinedCategoryTable(rentedItems,rentedReturnItems);
      }
    }
    private void CheckAndFillSpace(int linesToAdd)
    {
      // Lines already used on the current page. For example, with Count 40 and 14 lines to add, 40
      // + 4 + 14 = 58 exceeds 55, so 15 line feeds are issued to fill the rest of the page.
      int typedLines = Count % linesPerPage;
      if(typedLines + 4 + linesToAdd > linesPerPage)
      {
        int linesLeft = linesPerPage - typedLines;
        for(int i = 0; i < linesLeft; i++)
        {
          LineFeed();
        }
      }
    }
    private void CreateTableHeader(string label)
    {
      LineFeed();
      Flush();
      // Centers the title; for example, a 20-character label starts at (66 - 20) / 2 = 23.
      int index = (EpsonU590FrPrintLayout.lineLength - label.Length)/2;
      InsertAtLineIndex(index,label);
      this.AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      Flush();
      InsertAtLineIndex(EpsonU590FrPrintLayout.tableColGaz,manager.GetString("DELIVERY_NOTE_TABLE_GAS", CultureInfo));
      InsertAtLineIndex(EpsonU590FrPrintLayout.tableColDescription,manager.GetString("DELIVERY_NOTE_TABLE_DESCRIPTION", CultureInfo));
      InsertAtLineIndex(EpsonU590FrPrintLayout.tableColQuantity,manager.GetString("DELIVERY_NOTE_TABLE_QUANTITY", CultureInfo));
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      AddSeparationLine();
    }
    private void CreateCombinedTableHeader(string label)
    {
      LineFeed();
      Flush();
      
      int index = (EpsonU590FrPrintLayout.lineLength - label.Length)/2;
      InsertAtLineIndex(index,label);
      this.AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      Flush();
      InsertAtLineIndex(EpsonU590FrPrintLayout.tableColGaz,manager.GetString("DELIVERY_NOTE_TABLE_GAS", CultureInfo));
      InsertAtLineIndex(EpsonU590FrPrintLayout.tableColDescription,manager.GetString("DELIVERY_NOTE_TABLE_DESCRIPTION", CultureInfo));
      // Combined tables have two quantity columns: delivered at 47 and returned at 57.
      InsertAtLineIndex(EpsonU590FrPrintLayout.tableColQuantityCombined,manager.GetString("DELIVERY_NOTE_QTY_DELIVERED", CultureInfo));
      InsertAtLineIndex(EpsonU590FrPrintLayout.tableColQuantity,manager.GetString("DELIVERY_NOTE_QTY_RETURNED", CultureInfo));
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      AddSeparationLine();
    }
    private void FillCategoryTable(List<DeliveryItem> items)
    {
      Product product = null;
      DeliveryItem item = null;
      int itemCount = items.Count;
      //Reset quantities
      int cylQuantity = 0;
      int bunQuantity = 0;
      int palQuantity = 0;
      int otherQuantity = 0;
      decimal contentQuantity = 0;
      if(itemCount == 0)
      {
        return;
      }
      // Rows are ordered by the user's configured sort for the delivery list.
      items = SortItemList(items,ProductListTransaction.DeliveryDeliver);
      foreach (DeliveryItem di in items)
      {
        Hashtable beHash = new Hashtable();
        product = di.Product;
        // Service rows use the product number and the description in the navigator's language;
        // other rows use the item's material number and description.
        if(di.IsService)
        {
          InsertAtLineIndex(tableColGaz,product.ProductNumber);
         
          this.InsertAtLineIndex(tableColDescription,CutProductDescription(product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName).Description));
        }
        else
        {
          InsertAtLineIndex(tableColGaz,di.MatNr);
          this.InsertAtLineIndex(tableColDescription,CutProductDescription(di.ProductDescription));
        }

        // Batched products print the material line without a quantity, then one row per batch
        // number with its quantity.
        if(product.IsAlwaysBatched)
        {

          AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
          Flush();
          // Containers are counted first, so every value in the table is still a boxed int and the
          // (int) unboxing works. Untracked quantities are added afterwards with Convert.ToDecimal
          // because values can then be int or decimal.
          foreach (IContainer container in di.DeliveredContainer)
          {
            IBatchable test = container as IBatchable;
            if(test != null)
            {
              if(beHash.ContainsKey(test.BatchNumber))
              {
                beHash[test.BatchNumber] = (int)beHash[test.BatchNumber] + 1;
              }
              else
              {
                beHash.Add(test.BatchNumber,1);
              }
            }
          }

          foreach (IUntracked be in di.Untracked)
          {
            if(beHash.ContainsKey(be.BatchNumber))
            {
              beHash[be.BatchNumber] = Convert.ToDecimal(beHash[be.BatchNumber]) + Convert.ToDecimal(be.QuantityDelivered);
            }
            else
            {
              beHash.Add(be.BatchNumber,be.QuantityDelivered);
            }
          }
          
          // Hashtable enumeration order is not defined, so batch rows may print in any order.
          foreach (object key in beHash.Keys)
          {
            this.InsertAtLineIndex(tableColDescription,key as string);
            this.InsertAtLineIndex(tableColQuantity,Quantity2String(beHash[key].ToString()));
            AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
            Flush();
          }
        }
        else
        {
          this.InsertAtLineIndex(tableColQuantity,Quantity2String(di.QuantityDelivered));
          AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
          Flush();
        }

        // Claim labels print only if the user holds the ClaimLabel transaction. They are wrapped
        // to 40 characters at column 16, so they end by column 55.
        if(di.IsClaim && session.User.Credentials.IsValidTransaction(Transactions.ClaimLabel))
        {
          List<IBatchable> batchables = new List<IBatchable>();
          foreach (IContainer container in di.DeliveredContainer)
          {
            IBatchable test = container as IBatchable;
            if(test != null)
            {
              batchables.Add(test);
            }
          }
          string claimLabel = StringUtil.CreateClaimLabelList(batchables,false);
          if(!claimLabel.Equals(string.Empty))
          {
            List<string> labelParts = CutString2Length(claimLabel,40);
            foreach (string str in labelParts)
            {
              InsertAtLineIndex(16,str);
              AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
              Flush();

            }
          }
        }
        
        /*************Calculation of Totals************************/
        if(!di.IsService && product != null)
        {
          // Classification is checked in this order: cylinder, bundle, pallet, ice bin or generic
          // as "other", everything else as content. Only content keeps fractional quantities; the
          // (int) casts truncate the others.
          if(product.IsCylinder)
          {
            cylQuantity += (int)di.QuantityDelivered;
          }
          else if(product.IsBundle)
          {
            bunQuantity += (int)di.QuantityDelivered;
          }
          else if (product.IsPallet)
          {
            palQuantity += (int)di.QuantityDelivered;
          }
          else if (product.IsIceBin || product.IsGeneric)
          {
            otherQuantity += (int)di.QuantityDelivered;
          }
          else
          {
            contentQuantity += di.QuantityDelivered;
          }
        }
        // Remembers the last row; if it is a service, as in a service-only table, the totals lines
        // are skipped.
        item = di;
      }
      if(item.IsService)
      {
        return;
      }

      this.LineFeed();
      AddTab();
      buffer.Append(manager.GetString("DELIVERY_NOTE_CLAIMS_LABEL",CultureInfo) + ": ");
      buffer.Append(cylQuantity + " ");
      buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CYLINDERS",CultureInfo) + "  ");
      buffer.Append(bunQuantity + " ");
      buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_BUNDLES",CultureInfo) + "  ");
      buffer.Append(palQuantity + " ");
      buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_PALLETS",CultureInfo));
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      if(otherQuantity > 0 || contentQuantity > 0)
      {
        // Three tabs from an empty buffer indent the second totals line to column 12.
        AddTab();
        AddTab();
        AddTab();
        if(otherQuantity > 0)
        {
          buffer.Append(otherQuantity + " ");
          buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_OTHERS",CultureInfo) + "  ");
        }
        if(contentQuantity > 0)
        {
          buffer.Append(Quantity2String(contentQuantity) + " ");
          buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CONTENT",CultureInfo) + "  ");
        }
       AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      }
      Flush();
    
    }
    private void FillCombinedCategoryTable(List<DeliveryItem> delivered, List<DeliveryItem> returned)
    {
      Product product = null;
      DeliveryItem item = null;
      DeliveryItem correspondingItem = null;
      if(delivered.Count == 0 && returned.Count == 0)
      {
        return;
      }
      // SortItemList may return the same list it was given, so the Remove calls below can change
      // the caller's list.
      delivered = SortItemList(delivered,ProductListTransaction.DeliveryDeliver);
      returned = SortItemList(returned,ProductListTransaction.DeliveryReturn);
      //Reset quantities
      int delCylQuantity = 0;
      int delBunQuantity = 0;
      int delPalQuantity = 0;
      int delOtherQuantity = 0;
      decimal delContentQuantity = 0;

      int retCylQuantity = 0;
      int retBunQuantity = 0;
      int retPalQuantity = 0;
      int retOtherQuantity = 0;
      decimal retContentQuantity = 0;

      foreach (DeliveryItem di in delivered)
      {
        Hashtable beHash = new Hashtable();
        product = di.Product;
        // The matching returned item is removed so it is not printed again in the returned-only
        // loop below.
        correspondingItem = GetCorrespondingItem(di,returned);
        decimal quantity = 0.0m;
        if(correspondingItem != null)
        {
          returned.Remove(correspondingItem);
          quantity = correspondingItem.QuantityDelivered;
        }
        InsertAtLineIndex(tableColGaz,di.MatNr);
        this.InsertAtLineIndex(tableColDescription,CutProductDescription(di.ProductDescription));
        if(product.IsAlwaysBatched)
        {
          // For batched products the returned quantity goes on the material line at column 57, and
          // the batch rows below carry delivered quantities at column 47.
          this.InsertAtLineIndex(tableColQuantity,quantity.ToString());
          AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
          Flush();
          foreach (IContainer container in di.DeliveredContainer)
          {
            IBatchable test = container as IBatchable;
            if(test != null)
            {
              if(beHash.ContainsKey(test.BatchNumber))
              {
                beHash[test.BatchNumber] = (int)beHash[test.BatchNumber] + 1;
              }
              else
              {
                beHash.Add(test.BatchNumber,1);
              }
            }
          }

          foreach (IUntracked be in di.Untracked)
          {
            if(beHash.ContainsKey(be.BatchNumber))
            {
              beHash[be.BatchNumber] = Convert.ToDecimal(beHash[be.BatchNumber]) + Convert.ToDecimal(be.QuantityDelivered);
            }
            else
            {
              beHash.Add(be.BatchNumber,be.QuantityDelivered);
            }
          }
          
          foreach (object key in beHash.Keys)
          {
            this.InsertAtLineIndex(tableColDescription,key as string);
            this.InsertAtLineIndex(tableColQuantityCombined,Quantity2String(beHash[key].ToString()));
            AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
            Flush();
          }
        }
        else
        {
          this.InsertAtLineIndex(tableColQuantityCombined,Quantity2String(di.QuantityDelivered));
          this.InsertAtLineIndex(tableColQuantity,Quantity2String(quantity));
          AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
          Flush();
        }
        UpdateCompleteQuantitites(di,correspondingItem, ref delCylQuantity, ref delBunQuantity,ref delPalQuantity, ref delOtherQuantity, ref delContentQuantity, ref retCylQuantity, ref retBunQuantity, ref retPalQuantity, ref retOtherQuantity, ref retContentQuantity);
        item = di;
      }
      // Returned items without a delivered counterpart get their own rows showing 0 delivered.
      foreach (DeliveryItem di in returned)
      {
        product = di.Product;
        decimal quantity = 0.0m;
        InsertAtLineIndex(tableColGaz,di.MatNr);
        this.InsertAtLineIndex(tableColDescription,CutProductDescription(di.ProductDescription));
        this.InsertAtLineIndex(tableColQuantityCombined,Quantity2String(quantity));
        this.InsertAtLineIndex(tableColQuantity,Quantity2String(di.QuantityDelivered));
        AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
        Flush();
        UpdateCompleteQuantitites(di,null, ref delCylQuantity, ref delBunQuantity,ref delPalQuantity, ref delOtherQuantity, ref delContentQuantity, ref retCylQuantity, ref retBunQuantity, ref retPalQuantity, ref retOtherQuantity, ref retContentQuantity);
        // When nothing was delivered, the first returned item decides whether totals are shown;
        // the early return above ensures at least one list has items.
        if(item == null)
        {
          item = di;
        }
      }
      if(item.IsService)
      {
        return;
      }

      this.LineFeed();
      AddTab();
      buffer.Append(manager.GetString("DELIVERY_NOTE_DELIVERED_LABEL",CultureInfo) + ": ");
      buffer.Append(delCylQuantity + " ");
      buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CYLINDERS",CultureInfo) + "  ");
      buffer.Append(delBunQuantity + " ");
      buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_BUNDLES",CultureInfo) + "  ");
      buffer.Append(delPalQuantity + " ");
      buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_PALLETS",CultureInfo));
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      if(delOtherQuantity > 0 || delContentQuantity > 0)
      {
        AddTab();
        AddTab();
        AddTab();
        if(delOtherQuantity > 0)
        {
          buffer.Append(delOtherQuantity + " ");
          buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_OTHERS",CultureInfo) + "  ");
        }
        if(delContentQuantity > 0)
        {
          buffer.Append(Quantity2String(delContentQuantity) + " ");
          buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CONTENT",CultureInfo) + "  ");
        }
        AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      }
      Flush();
      LineFeed();
      AddTab();
      buffer.Append(manager.GetString("DELIVERY_NOTE_EMPTIES_LABEL",CultureInfo) + ": ");
      buffer.Append(retCylQuantity + " ");
      buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CYLINDERS",CultureInfo) + "  ");
      buffer.Append(retBunQuantity + " ");
      buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_BUNDLES",CultureInfo) + "  ");
      buffer.Append(retPalQuantity + " ");
      buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_PALLETS",CultureInfo));
      AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      if(retOtherQuantity > 0 || retContentQuantity > 0)
      {
        AddTab();
        AddTab();
        AddTab();
        if(retOtherQuantity > 0)
        {
          buffer.Append(retOtherQuantity + " ");
          buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_OTHERS",CultureInfo) + "  ");
        }
        if(retContentQuantity > 0)
        {
          buffer.Append(Quantity2String(retContentQuantity) + " ");
          buffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CONTENT",CultureInfo) + "  ");
        }
        AddLine(new PrintItem(buffer.ToString(),DefaultFontSize));
      }
      Flush();
    }
    private DeliveryItem GetCorrespondingItem(DeliveryItem item, List<DeliveryItem> items)
    {
      // A delivered material is matched with the returned item of its mapped "empty" material
      // number, or of the same number when no mapping exists. The first match in the list wins.
      string realProduct = session.ProductMapper.GetEmpty(item.MatNr);
      if(realProduct == null || realProduct.Equals(string.Empty))
      {
        realProduct = item.MatNr;
      }
      foreach (DeliveryItem di in items)
      {
        if(di.MatNr.Equals(realProduct))
        {
          return di;
        }
      }
      return null;
    }
    /// <summary>
    /// Adds an item to the delivered totals if it is outbound and to the returned totals if it is
    /// any return. A paired return item also adds its quantity to the returned totals. Service
    /// items add nothing.
    /// </summary>
    private void UpdateCompleteQuantitites(DeliveryItem item, DeliveryItem correspondingItem, ref int cylQuantity, ref int bunQuantity, ref int palQuantity, ref int otherQuantity, ref decimal contentQuantity, ref int cylRetQty, ref int bunRetQty, ref int palRetQty, ref int otherRetQty, ref decimal contentRetQty)
    {
      if(!item.IsService)
      {
        if(item.IsOutbound && item.Product != null)
        {
          if(item.Product.IsCylinder)
          {
            cylQuantity += (int)item.QuantityDelivered;
          }
          else if(item.Product.IsBundle)
          {
            bunQuantity += (int)item.QuantityDelivered;
          }
          else if (item.Product.IsPallet)
          {
            palQuantity += (int)item.QuantityDelivered;
          }
          else if (item.Product.IsIceBin || item.Product.IsGeneric)
          {
            otherQuantity += (int)item.QuantityDelivered;
          }
          else
          {
            contentQuantity += item.QuantityDelivered;
          }
        }
        if(item.IsAnyReturn && item.Product != null)
        {
          if(item.Product.IsCylinder)
          {
            cylRetQty += (int)item.QuantityDelivered;
          }
          else if(item.Product.IsBundle)
          {
            bunRetQty += (int)item.QuantityDelivered;
          }
          else if (item.Product.IsPallet)
          {
            palRetQty += (int)item.QuantityDelivered;
          }
          else if (item.Product.IsIceBin || item.Product.IsGeneric)
          {
            otherRetQty += (int)item.QuantityDelivered;
          }
          else
          {
            contentRetQty += item.QuantityDelivered;
          }
        }
        if(correspondingItem != null && correspondingItem.Product != null)
        {
          if(correspondingItem.Product.IsCylinder)
          {
            cylRetQty += (int)correspondingItem.QuantityDelivered;
          }
          else if(correspondingItem.Product.IsBundle)
          {
            bunRetQty += (int)correspondingItem.QuantityDelivered;
          }
          else if (correspondingItem.Product.IsPallet)
          {
            palRetQty += (int)correspondingItem.QuantityDelivered;
          }
          else if (correspondingItem.Product.IsIceBin || correspondingItem.Product.IsGeneric)
          {
            otherRetQty += (int)correspondingItem.QuantityDelivered;
          }
          else
          {
            contentRetQty += correspondingItem.QuantityDelivered;
          }
        }
      }
    }
    private void AddSeparationLine()
    {
      StringBuilder builder = new StringBuilder(lineEnd);
      // Draws 64 underscores (lineEnd - 1); the constructor argument only sets the initial
      // capacity.
      for(int i = 0; i < lineEnd-1; i++)
      {
        builder.Append('_');
      }
      AddLine(new PrintItem(builder.ToString(),DefaultFontSize));
    }
    private void AddTabs(int amount)
    {
      for(int i = 0; i < amount; i++)
      {
        AddTab();
      }
    }
    private void AddTab()
    {
      // Pads to the next multiple of tabLength. From length 6 it adds 2 spaces, reaching 8; at an
      // exact multiple such as 8 it adds a full 4.
      int posHor = (buffer.ToString().Length)%tabLength;
      int spaces = tabLength - posHor;
      for(int i = 0; i < spaces; i++)
      {
        buffer.Append(" ");
      }
    }
    private bool JumpToPos(int position)
    {
      // Returns false and adds nothing when the text already reaches or passes the column.
      int typedPosition = buffer.ToString().Length;
      if(typedPosition < position)
      {
        int spaces = position - typedPosition;
        for(int i = 0; i < spaces; i++)
        {
          buffer.Append(" ");
        }
        return true;
      }
      return false;
    }
    private string Quantity2String(decimal qty) 
    {
      return Quantity2String(qty.ToString());
    }
    private string Quantity2String(string qty) 
    {
      string str = qty;
      //256.0
      //254.021
      if(str.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]) >= 0)
      {
        str = str.TrimEnd('0');
        str = str.TrimEnd(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);

      }
      return str;
    }
    private string CutProductDescription(string description)
    {
      if(description.Equals(string.Empty))
      {
        return string.Empty;
      }
      // Keeps at most 31 characters so the description ends before the quantity columns.
      return description.Substring(0,description.Length>maxMaterialTextLength?maxMaterialTextLength:description.Length);
    }
    /// <summary>
    /// Word-wraps on single spaces into lines of at most length characters. For example, "AB CDE"
    /// at length 4 gives "AB" and "CDE". A word longer than length is cut into length-sized pieces,
    /// and its remainder starts the next line, so "ABCDEFGHIJ" gives "ABCD", "EFGH" and then "IJ".
    /// </summary>
    private List<string> CutString2Length(string text, int length)
    {
      List<string> lines = new List<string>();
      string[] textParts = text.Split(' ');
      string tempLine = string.Empty;
      for(int i = 0; i < textParts.Length; i++)
      {
        string tempText = string.Empty;
        if(tempLine.Equals(string.Empty))
        {
          tempText = textParts[i];
        }
        else
        {
          tempText = tempLine + " " + textParts[i];
        }
        if(tempText.Length <= length)
        {
          tempLine = tempText;
        }
        else
        {
          if(!tempLine.Equals(string.Empty))
          {
            lines.Add(tempLine);
          }
          if(textParts[i].Length > length)
          {
            string temp = textParts[i];
            string shortPart = null;
            do
            {
              shortPart = temp.Substring(0,length);
              lines.Add(shortPart);
              temp = temp.Substring(length);
            }while(temp.Length > length);
            if(temp.Length > 0)
            {
              tempLine = temp;
            }
            else
            {
              tempLine = string.Empty;
            }
          }
          else
          {
            tempLine = textParts[i];
          }
        }
      }
      if(!tempLine.Equals(string.Empty))
      {
        lines.Add(tempLine);
      }
      return lines;
    }
    private List<DeliveryItem> SortItemList(List<DeliveryItem> items, ProductListTransaction transaction)
    {
      List<DeliveryItem> returnList= new List<DeliveryItem>();
      // Uses the sort type from the user's product list config for the given transaction. Without
      // a config or a comparer for that type, the input list itself is returned unsorted.
      ProductListConfig listConfig = session.User.GetProductListConfig(transaction);
      if(listConfig != null)
      {
        int sortType = listConfig.SortingTypeInt;
        System.Collections.Generic.IComparer<IProductItem> comp = ProductItemComparerFactory.GetComparer(sortType);
        if(comp != null)
        {
          List<IProductItem> ipItems = new List<IProductItem>();
          foreach (DeliveryItem item in items)
          {
            ipItems.Add(item);
          }
          ipItems.Sort(comp);
          foreach (IProductItem loopItem in ipItems)
          {
            returnList.Add(loopItem as DeliveryItem);
          }
          return returnList;
        }
        else
        {
          return items;
        }
      }
      else
      {
        return items;
      }
    }
    /// <summary>
    /// Line width in characters reported to the base layout: 66.
    /// </summary>
    public override int LineLength
    {
      get
      {
        return EpsonU590FrPrintLayout.lineLength; 
      }
    }
  }
}
