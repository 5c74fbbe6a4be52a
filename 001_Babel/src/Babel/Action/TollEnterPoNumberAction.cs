/*
 * Lets the user enter or scan a purchase order number, with a date and a reference document
 * number, then loads the order through the session and opens its details view. Perform releases
 * all session locks, labels the view, empties both number fields and fills the date with today's
 * date. The OK and Search buttons, the Enter key and the scanner all lead to LoadPurchaseOrder,
 * and on success to the same details view. The loaded order is stored as
 * session.ScannedDeliverable, where the following views find it.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Toll manufacturing: entry of the purchase order to process.
    /// </summary>
    public class TollEnterPoNumberAction : AbstractAction
    {
        #region Fields

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        private TollEnterPoNumberView view;

        #endregion

        #region AbstractAction methods

        public override void Navigate(string nextView)
        {
            // The scanner is switched off before another view is called, so scans no longer reach
            // this action.
            ScannerFactory.GetScanner().Enable(false);
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            session.UnlockAll();

            this.view = view as TollEnterPoNumberView;

            Navigator.ActionText = manager.GetString("PURCHASE_ORDER");
            this.view.PoNumberLabelText = manager.GetString("PO_NUMBER");
            this.view.DateLabelText = manager.GetString("DATE");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.SearchButtonText = manager.GetString("SEARCH");

            // Subscriptions survive on the view between visits, so they are added only once, while
            // OkButtonClicked has no handler.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new TollEnterPoNumberView.OkButtonClickedEventHandler(OkClicked);
                this.view.SearchButtonClicked += new TollEnterPoNumberView.SearchButtonClickedEventHandler(SearchClicked);
            }
            // Enter goes through EnterClicked, because OkClicked takes the number and date as
            // arguments and the key handler passes none.
            Navigator.EnterHandler = new Navigator.EnterActionHandler(EnterClicked);
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

            this.view.Number = string.Empty;
            this.view.RefDocNumber = string.Empty;
            // The date field starts as today in the format StringUtil.ConvertDate produces;
            // LoadPurchaseOrder converts whatever the field holds when the order is loaded.
            this.view.Date = StringUtil.ConvertDate(DateTime.Now);

            ScannerFactory.GetScanner().SetOnScan(new OnScan(BarcodeScanned));
            ScannerFactory.GetScanner().Enable(true);

            this.view.SetInputFocus();
            this.view.Show();
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// A scan replaces the number but keeps the date currently in the view.
        /// </summary>
        protected void BarcodeScanned(string barcode)
        {
            view.Number = barcode;
            EnterClicked();
        }

        protected void EnterClicked()
        {
            OkClicked(view.Number, view.Date);
        }

        /// <summary>
        /// Loads the purchase order and shows its details, from where its picking list opens.
        /// </summary>
        protected void OkClicked(string number, string date)
        {
            if (LoadPurchaseOrder(number, date))
            {
                Navigate("tollDisplayPoDetailsView");
            }
        }

        /// <summary>
        /// Loads the purchase order and shows its details first.
        /// </summary>
        protected void SearchClicked()
        {
            if (LoadPurchaseOrder(view.Number, view.Date))
            {
                Navigate("tollDisplayPoDetailsView");
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns true only when the number is not empty, the date converts and the session finds
        /// an order; on every failure the focus goes back to the view and
        /// session.ScannedDeliverable is left unchanged.
        /// </summary>
        private bool LoadPurchaseOrder(string number, string date)
        {
            if (number.Equals(string.Empty))
            {
                view.SetInputFocus();
                return false;
            }

            try
            {
                // The converted date replaces the entered one and is what GetPurchaseOrder
                // receives; a WrongDateFormatException shows the rejected date in a dialog.
                date = StringUtil.ConvertDate(date);
            }
            catch (WrongDateFormatException exception)
            {
                BabelDialog.Show(manager.GetString("WRONG_DATE_FORMAT") + ": " + exception.Date);
                view.SetInputFocus();
                return false;
            }

            PurchaseOrder po = session.GetPurchaseOrder(number, date);
            // No dialog is shown here when no order is found; only the focus is reset.
            if (po == null)
            {
                view.SetInputFocus();
                return false;
            }

            // The reference document number is read straight from the view at load time, not
            // passed in like the number and date.
            po.RefDocNo = view.RefDocNumber;
            session.ScannedDeliverable = po;
            return true;
        }

        #endregion
    }
}
