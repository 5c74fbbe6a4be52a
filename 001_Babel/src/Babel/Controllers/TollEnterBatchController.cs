/*
 * Asks for a batch number and a best-before date, then inserts the batch through the database
 * service. The constructor sets up two language managers: mylm, from the FormFileTracer, supplies
 * this form's label texts, and lm supplies the shared OK and Cancel texts. Init builds the button
 * handlers, InitFSMinEvent attaches them and may overwrite the three info labels from its
 * parameters, and CleanUp detaches them. OK returns the insert result and hides the form with
 * true; Cancel returns "-1" and hides it with false.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Controllers
{
	/// <summary>
	/// Controller for entering a batch number and best-before date.
	/// </summary>
	public class TollEnterBatchController : BabelController
	{
		private LanguageManager lm;
		private LanguageManager mylm;
		private CurrencyConvert cc;

		private TollEnterBatchView.OkButtonClickedEventHandler tollEnterBatchOkEventDelegate = null;
		private TollEnterBatchView.CancelButtonClickedEventHandler tollEnterBatchCancelEventDelegate = null;

		public TollEnterBatchController() {
			lm = Vallalor.LabReport.BABEL.BABEL.Instance.LMB;
			cc = new CurrencyConvert();
			FormFileTracer = new Vallalor.Babel.Util.FormFileTracer(Vallalor.LabReport.BABEL.BABEL.Instance.TempWorkDir,
				"TollEnterBatchController.cs");
			mylm = FormFileTracer.FormLanguageManager;
		}

		public override void Init(BabelView view) {
			base.Init(view);

			tollEnterBatchOkEventDelegate
				= new TollEnterBatchView.OkButtonClickedEventHandler(this.TollEnterBatchOK);
			tollEnterBatchCancelEventDelegate
				= new TollEnterBatchView.CancelButtonClickedEventHandler(this.TollEnterBatchCancel);
		}

		public override void InitGui() {
			TollEnterBatchView view = (TollEnterBatchView)BabelView;
			view.InfoLabelText = mylm.GetString("InfoLabelText");
			view.MatNrLabelText = mylm.GetString("MatNrLabelText");
			view.MatDescrLabelText = mylm.GetString("MatDescrLabelText");
			view.BatchLabelText = mylm.GetString("BatchLabelText");
			view.BestBeforeLabelText = mylm.GetString("BestBeforeLabelText");
			view.OkButtonText = lm.GetString("Cmd_Ok");
			view.CancelButtonText = lm.GetString("Cmd_Cancel");
		}

		public override void InitValues() {
			// The default best-before is two years from now, as text from
			// CurrencyConvert.TimeToString.
			string bestBeforeDate = cc.TimeToString(DateTime.Now.AddYears(2));
			TollEnterBatchView view = (TollEnterBatchView)BabelView;
			view.Batch = "";
			view.BestBeforeDate = bestBeforeDate;
		}

		public override void RefreshData() {
		}



		// TollEnterBatchView

		public void TollEnterBatchOK() {
			TollEnterBatchView view = (TollEnterBatchView)BabelView;
			string batch = view.Batch.Trim().ToUpper();
			string bestBeforeStr = view.BestBeforeDate.Trim();


			// A blank best-before field falls back to the same two-year default used by InitValues
			// rather than failing.
			if (bestBeforeStr.Trim().Equals("")) {
				bestBeforeStr = cc.TimeToString(DateTime.Now.AddYears(2));
			}
			DateTime bestBefore = cc.UploadStringToTime(bestBeforeStr);
			// DateTime.MinValue marks a date that could not be converted; the warning leaves the
			// form open and asks for focus on the batch box again.
			if (bestBefore == DateTime.MinValue) {
				MessageBox.Show(mylm.GetString("BestBeforeLabelText"), lm.GetString("Cmd_Ok"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				view.SetInputFocus();
				return;
			}

			SetReturnValue(baseEntity.dbService.TollInsertBatch(batch, bestBefore));


			AppInstance.HideForm(this, true);
		}

		public void TollEnterBatchCancel() {
			SetReturnValue("-1");
			AppInstance.HideForm(this, false);
		}

		public override void CleanUp() {
			base.CleanUp();

			TollEnterBatchView view = (TollEnterBatchView)BabelView;

			view.OkButtonClicked -= tollEnterBatchOkEventDelegate;
			view.CancelButtonClicked -= tollEnterBatchCancelEventDelegate;
		}



		#region ChainController Members
		public override void InitFSMinEvent(StateChangedEventArgs e) {
			TollEnterBatchView view = (TollEnterBatchView)BabelView;
			view.OkButtonClicked += tollEnterBatchOkEventDelegate;
			view.CancelButtonClicked += tollEnterBatchCancelEventDelegate;
			view.SetInputFocus();

			if (e.Parameters != null) {
				// Parameters are pipe-separated; for example "Info|4711|Pump" puts Info, 4711 and
				// Pump into the info, material number and material description labels, replacing
				// the texts set by InitGui.
				String[] parms = e.Parameters.Split(new Char[] { '|' });
				view.InfoLabelText = parms[0];
				view.MatNrLabelText = parms[1];
				view.MatDescrLabelText = parms[2];
			}
		}

		#endregion
	}
}
