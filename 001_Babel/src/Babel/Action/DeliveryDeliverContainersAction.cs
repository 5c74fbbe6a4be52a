/*
 * Sets up the scan of containers for a delivery on top of the shared deliver-handler base. It
 * picks the item type from the selected delivery, lets the base prepare the view, then labels the
 * buttons and loads the list. OK is passed on to the base. If no container is found for the
 * barcode, or a legacy mapping fails, the field is cleared and the list reloaded, unless the user
 * was sent to the master data maintenance.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Scan of the containers delivered to the customer, or to the receiving plant of a stock transfer.
	/// </summary>
	public class DeliveryDeliverContainersAction : ADeliverHandlerAction
	{
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;
		private DeliveryDeliverContainersView view;

		public override void Perform(BabelView view)
		{
			this.view = view as DeliveryDeliverContainersView;

			// Stock transfers (IsStock or IsStockCC) use the Stock item type and every other
			// delivery keeps AnyDeliver; the type is set before base.Perform runs.
			DeliveryItemType = DeliveryItemType.AnyDeliver;
			if (session.SelectedDelivery.IsStock || session.SelectedDelivery.IsStockCC)
			{
				DeliveryItemType = DeliveryItemType.Stock;
			}

			base.Perform(this.view);

			this.view.SaveButtonText = manager.GetString("LABEL_BUTTON_COMPLETE");
			this.view.CancelButtonText = manager.GetString("END");

			// SaveButtonClicked is null only before the first wiring, so handlers are subscribed
			// and columns initialised once even when Perform runs again for the same view.
			if (this.view.SaveButtonClicked == null)
			{
				this.view.SaveButtonClicked += new DeliveryDeliverContainersView.SaveButtonClickedEventHandler(SaveClicked);
				this.view.CancelButtonClicked += new DeliveryDeliverContainersView.CancelButtonClickedEventHandler(CancelClicked);
				InitColumns(ProductListTransaction.DeliveryDeliver);
			}

			this.view.ProductListFullSize = true;

			SetColumnTitles();
			InitData();
		}

		protected override void OkClicked()
		{
			try
			{
				base.OkClicked();
			}
			catch (NoContainerFoundException)
			{
				// A true result means the view was left for the master data maintenance, so the
				// barcode and list are kept for the return.
				if (!HandleNoContainerFound(view.Barcode))
				{
					view.Barcode = string.Empty;
					InitData();
				}
			}
			catch (LegacyMappingException)
			{
				view.Barcode = string.Empty;
				InitData();
			}
		}
	}
}
