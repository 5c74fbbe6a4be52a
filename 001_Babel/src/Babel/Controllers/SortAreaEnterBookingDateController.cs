/*
 * Asks for a booking date in a small dialog. Init builds the OK and Cancel handlers, InitGui and
 * InitValues set the button texts and an empty date, InitFSMinEvent attaches the handlers, and
 * CleanUp detaches them. On OK the text is converted by CurrencyConvert, and its short date string
 * becomes the return value before the form is hidden with true. Cancel hides the form with false
 * and sets no value.
 */
using System;
using System.Data;
using System.Text;
using Vallalor.Babel.View;
using System.Windows.Forms;

namespace Vallalor.Babel.Controllers
{
	public class SortAreaEnterBookingDateController : BabelController
	{
		private LanguageManager lm;
		private CurrencyConvert cc;


		/// <summary>
		/// Stored so InitFSMinEvent and CleanUp add and remove the same instances; Init must run
		/// first, because adding a null delegate attaches nothing.
		/// </summary>
		private SortAreaEnterBookingDateView.OkButtonClickedEventHandler formOkButtonClickedDelegate;
		private SortAreaEnterBookingDateView.CancelButtonClickedEventHandler formCancelButtonClickedDelegate;
		


		public SortAreaEnterBookingDateController()
			: base()
		{
			lm = Vallalor.LabReport.BABEL.BABEL.Instance.LMB;
			cc = new CurrencyConvert();
		}

		public override void Init(BabelView view)
		{
			base.Init(view);

			formOkButtonClickedDelegate =
				new SortAreaEnterBookingDateView.OkButtonClickedEventHandler(this.sortAreaEnterBookingDateViewOkButtonClicked);

			formCancelButtonClickedDelegate =
				new SortAreaEnterBookingDateView.CancelButtonClickedEventHandler(this.sortAreaEnterBookingDateViewCancelButtonClicked);
		}

		public override void InitGui()
		{
			SortAreaEnterBookingDateView view = (SortAreaEnterBookingDateView)BabelView;

			view.OkButtonText = lm.GetString("Cmd_Ok");
			view.CancelButtonText = lm.GetString("Cmd_Cancel");
		}

		public override void InitValues()
		{
			SortAreaEnterBookingDateView view = (SortAreaEnterBookingDateView)BabelView;
			view.BookingDate = string.Empty;
		}

		public override void RefreshData()
		{
		}

		#region ChainController Members
		public override void InitFSMinEvent(StateChangedEventArgs e)
		{
			SortAreaEnterBookingDateView view = (SortAreaEnterBookingDateView)BabelView;
			view.OkButtonClickedEvent += formOkButtonClickedDelegate;
			view.CancelButtonClickedEvent += formCancelButtonClickedDelegate;

			view.SetInputFocus();
		}

		#endregion

		public override void CleanUp()
		{
			base.CleanUp();
			SortAreaEnterBookingDateView view = (SortAreaEnterBookingDateView)BabelView;
			view.OkButtonClickedEvent -= formOkButtonClickedDelegate;
			view.CancelButtonClickedEvent -= formCancelButtonClickedDelegate;
		}

		public void sortAreaEnterBookingDateViewOkButtonClicked()
		{
			SortAreaEnterBookingDateView view = (SortAreaEnterBookingDateView)BabelView;

			string dateStr = cc.UploadStringToTime(view.BookingDate).ToShortDateString();
			// new DateTime(0) is the zero-tick value, equal to DateTime.MinValue; a result whose
			// short date string matches it counts as unreadable input, and the dialog stays open
			// after the alert.
			if (dateStr.Equals(new DateTime(0).ToShortDateString())) {
				AlertMessageService.ShowAlertMessage
					(lm.GetString("WrongDateFormatTitle"),
					lm.GetString("WrongDateFormat"), MessageBoxIcon.Question, AlertMessageButtons.OK);
				return;
			}

			string ret = dateStr;
			SetReturnValue(ret);
			AppInstance.HideForm(this,true);
		}

		public void sortAreaEnterBookingDateViewCancelButtonClicked()
		{
			AppInstance.HideForm(this, false);
		}
	}
}
