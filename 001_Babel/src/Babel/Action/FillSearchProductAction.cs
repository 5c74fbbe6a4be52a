/*
 * Lists the products that the filling station of the session's fill batch can fill, and sets the
 * one chosen as the batch's product. Perform labels the view and wires OK once, maps Enter to OK
 * and Escape to cancel, and then fills the list through InitData. OkClicked looks up the chosen
 * material number in the session and steps back in the navigation history to the view that opened
 * this one.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action {

	/// <summary>
	/// Filling: choice of the product among those the filling station may fill.
	/// </summary>
	public class FillSearchProductAction : AbstractAction {

		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;
		private FillSearchProductView view;

		public override void Navigate( string nextView ) {
			view.Hide();
			Navigator.Call( nextView );
		}

		public override void Perform( BabelView view ) {
			this.view = view as FillSearchProductView;
			Navigator.ActionText = manager.GetString( "MODHEAD_CHOOSE_PRODUCT" );
			this.view.ProductNoColumnTitle = manager.GetString( "PRODUCTNR" );
			this.view.DescriptionColumnTitle = manager.GetString( "DESCRIPTION" );
			this.view.OkButtonText = manager.GetString( "OK" );

			// The null check keeps the OK handler from being added again each time the view is
			// entered.
			if ( this.view.OkButtonClicked == null ) {
				this.view.OkButtonClicked += new FillSearchProductView.OkClickedEventHandler( OkClicked );
			}
			Navigator.EnterHandler = new Navigator.EnterActionHandler( OkClicked );
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler( CancelClicked );

			InitData();
			this.view.Show();
			this.view.SetInputFocus();
		}

		/// <summary>
		/// Lists the products of the filling station read before.
		/// </summary>
		protected void InitData() {
			view.ClearProducts();

			FillingStation fillingStation = session.FillBatch.FillingStation;
			// Without a station read before, the list stays empty and only stepping back or cancel
			// is left.
			if ( fillingStation == null ) {
				return;
			}
			foreach ( string matNr in fillingStation.MatNumbers ) {
				Product product = session.GetProduct( matNr );
				// Material numbers with no product in the session are skipped; a product without a
				// description is listed with an empty text.
				if ( product != null ) {
					ProductDescription description = product.GetProductDescription();
					view.AddProduct( matNr, description != null ? description.Description : string.Empty );
				}
			}
		}

		/// <summary>
		/// The chosen product becomes the product of the filling.
		/// </summary>
		protected void OkClicked() {
			Product product = session.GetProduct( view.ProductNumber );
			// An unknown number leaves the batch product unchanged, but the view still steps back.
			if ( product != null ) {
				session.FillBatch.SetProduct( product );
			}
			Navigator.HistoryStepBack();
		}
	}
}
