using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Pick action for full containers
	/// </summary>
	public class PickFullContainerListAction : APickContainerListAction
	{
		private BabelResourceManager manager = BabelResourceManager.Instance;

		/// <summary>
		/// Switch to the nextview
		/// </summary>
		/// <param name="nextView"></param>
		public override void Navigate(string nextView)
		{
			ScannerFactory.GetScanner().Enable(false);
			view.Hide();
			Navigator.Call(nextView);
		}

		/// <summary>
		/// Initializes the view
		/// </summary>
		/// <param name="view">BabelView</param>
		public override void Perform(BabelView view)
		{
			status = "02";
			this.view = view as PickFullContainerListView;
			this.view.Show();
			this.view.OkButtonText = manager.GetString("OK");
			this.view.BarcodeLabelText = manager.GetString("BARCODE");
			this.view.CompleteButtonText = manager.GetString("COMPLETE");
			this.view.CancelButtonText = manager.GetString("END");
			this.view.EmptyContainerButtonText = manager.GetString("EMPTY");
			base.Perform(view);
			InitPickables();
		}

		/// <summary>
		/// Set focus to input field
		/// </summary>
		public override void SetInputFocus()
		{
			view.SetInputFocus();
		}
	}
}
