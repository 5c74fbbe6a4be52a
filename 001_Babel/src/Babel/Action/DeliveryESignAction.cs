/*
 * Pages through the e-sign document held in session.ESign. Perform shows the first page and a
 * counter label. The next button and Enter move forward one page. A failed move past the end asks
 * whether to finish signing; on yes the document is finished and the delivery main view opens. The
 * other button steps back one page, or, from the first page, walks forward to the last page. The
 * zero-based displayedPageIndex is the only state shared between the handlers and ChangePage.
 */
using System;
using System.Text;
using Vallalor.Babel.Controls;
using Vallalor.Babel.View;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Action;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Dialog;
using System.Windows.Forms;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    public class DeliveryESignAction : AbstractAction
    {
        BabelResourceManager manager = BabelResourceManager.Instance;
        BabelSession session = BabelSession.Instance;
        DeliveryESignView view;

        /// <summary>
        /// Zero-based page index shown as one-based. Example: index 0 of a 3-page document is
        /// labelled "1/3".
        /// </summary>
        int displayedPageIndex;


        static readonly ILogger log = LogManager.GetLogger();
        public override void Navigate(string nextView)
        {
            // The current page panel is removed from the view before it is hidden and the next
            // view is called.
            view.RemoveDataPanel();
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as DeliveryESignView;

            Navigator.ActionText = manager.GetString("ESIGN");
            if (this.view.NextPageClicked == null)
            {
                this.view.NextPageClicked += new DeliveryESignView.NextPageButtonClickedEventHandler(NextPageClicked);
                this.view.LastPageClicked += new DeliveryESignView.LastPageButtonClickedEventHandler(LastPageClicked);
            }
            Navigator.EnterHandler = NextPageClicked;
            Navigator.EscapeHandler = CancelClicked;

            displayedPageIndex = 0;
            this.view.DataPanel = session.ESign.GetPage(displayedPageIndex, false);
            this.view.PageLabelText = manager.GetString("DELIVERY_NOTE_LEGEND_PAGE") + " " + (displayedPageIndex + 1).ToString() + "/" + session.ESign.NumberOfPages.ToString();
            this.view.SetInputFocus();
            this.view.Show();
        }

        protected void NextPageClicked()
        {
            // The index is advanced before ChangePage, which fails when no page exists at the new
            // index; that failure is what offers completion.
            displayedPageIndex++;
            if (!ChangePage(true))
            {
                Dialog.DialogResult result = BabelDialog.Show(manager.GetString("DIALOG_COMPLETE_ESIGN"), string.Empty, Dialog.MessageBoxButtons.YesNo);
                if (result.Equals(Dialog.DialogResult.Yes))
                {
                    session.ESign.Finish();
                    Navigate("deliveryMainView");
                }
                else
                {
                    // Declining restores the index so it matches the page still shown.
                    displayedPageIndex--;
                }
            }
        }
        protected void LastPageClicked()
        {
            if (displayedPageIndex == 0)
            {
                // From the first page, NextPageClicked is called until the index reaches
                // NumberOfPages - 1. Example: with 3 pages the index goes 0, 1, 2 and the loop
                // ends.
                while (displayedPageIndex < (session.ESign.NumberOfPages - 1))
                {
                    NextPageClicked();
                }
            }
            else
            {
                displayedPageIndex--;
                // If no previous page is returned, the index is restored and the current page
                // stays.
                if (!ChangePage(false))
                {
                    displayedPageIndex++;
                }
            }
        }

        /// <summary>
        /// A null panel means no page is available; false is returned and the view is left
        /// untouched. Otherwise the panel, counter label and display are updated.
        /// </summary>
        private bool ChangePage(bool pageUp)
        {
            Panel panel = session.ESign.GetPage(displayedPageIndex, pageUp);
            if (panel != null)
            {
                view.DataPanel = panel;
                view.PageLabelText = manager.GetString("DELIVERY_NOTE_LEGEND_PAGE") + " " + (displayedPageIndex + 1).ToString() + "/" + session.ESign.NumberOfPages.ToString();

                view.Refresh();
                return true;
            }
            else
                return false;
        }
    }
}
