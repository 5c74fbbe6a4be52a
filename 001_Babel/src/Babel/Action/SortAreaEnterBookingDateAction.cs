/*
 * Lets the user choose the booking date for sorting-area work. The field starts from the date kept
 * in the session, or from today if none is kept. OK accepts the date only if it is neither more
 * than five days in the past nor in the future, then stores it in the session with a new
 * SortingArea and moves on to container scanning. Cancel writes the field back to the session
 * unchecked.
 */
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using System;
using log = Vallalor.Utils.Logger.LogManager;
using Vallalor.Utils.Logger;
using view = Vallalor.Babel.View;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Vallalor.Babel.Process;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Configuration;

namespace Vallalor.Babel.Action
{
    public class SortAreaEnterBookingDateAction : AbstractAction
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        private view.SortAreaEnterBookingDateView view;

        public SortAreaEnterBookingDateAction()
        {
        }

        public override void Navigate(string nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as view.SortAreaEnterBookingDateView;
            Navigator.ActionText = manager.GetString("SORTING_AREA");
            Navigator.FormTitle = manager.GetString("SORTING_AREA");

            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.BookingDateLabelText = manager.GetString("DATE") + ":";
            // An empty ActualBookingDate means no date is kept, so today's date is proposed.
            if (!session.ActualBookingDate.Equals(string.Empty))
            {
                this.view.BookingDate = session.ActualBookingDate;
            }
           else
            {
                this.view.BookingDate = StringUtil.ConvertDate(DateTime.Now); 
            }
            Navigator.EscapeHandler = CancelClicked;
            Navigator.EnterHandler = OkClicked;


            // Handlers are attached only on the first visit to this view instance, so repeated
            // Perform calls do not run OkClicked twice.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += OkClicked;
                this.view.CancelButtonClickedEvent += CancelClicked;

            }

            this.view.SetInputFocus();
            this.view.Show();
        }



        protected void OkClicked()
        {
            try
            {
                // The typed text is normalised through ConvertDate before parsing, and a
                // WrongDateFormatException raised in this block shows the format message instead.
                string date = StringUtil.ConvertDate(view.BookingDate);
                DateTime dt = StringUtil.ConvertString2DateTime(date);

                
                DateTime fiveDaysAgo = dt.AddDays(5);
                string dateactual = StringUtil.ConvertDate(DateTime.Now);
                // Today goes through the same string form and back, so both dates compare in one
                // representation.
                DateTime dtactual = StringUtil.ConvertString2DateTime(dateactual);
         
                // Rejects dates more than five days old. With today as the 10th, the 4th gives 4+5
                // = 9th, which is below the 10th and is refused, while the 5th gives the 10th and
                // passes. The message names today minus five days.
                if (fiveDaysAgo < dtactual)
                {
                    BabelDialog.Show(string.Format(manager.GetString("SORTING_AREA_WRONG_DATE"),
                        StringUtil.ConvertDate(dtactual.AddDays(-5))));
                }
                else if(dt > dtactual)
                {
                    BabelDialog.Show(manager.GetString("ERROR_BOOKING_DATE_IN_FUTURE"));
                }
                else
                {
                // Only an accepted date reaches the session, and the SortingArea is built from the
                // same normalised string.
                session.ActualBookingDate = date;
                
                session.SortingArea = new SortingArea(date);
                
                Navigate("sortAreaScanContainerView");
            } 
            }
            catch (WrongDateFormatException)
            {
                BabelDialog.Show(manager.GetString("WRONG_DATE_FORMAT"));
            }
        }

        public override void CancelClicked()
        {
            // Keeps the field content so the next Perform shows it again.
            session.ActualBookingDate = view.BookingDate;
            base.CancelClicked();
        }
    }
}
