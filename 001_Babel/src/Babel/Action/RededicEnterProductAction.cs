/*
 * Lets the user type a product number for rededication, checks it against the session's product
 * data, and on acceptance stores a ProductRededicationMovement as the session's scanned
 * deliverable before moving to "sortScanContainersView". Perform fills the view's texts, hooks the
 * view events and Navigator keys, then shows the view. OK, Enter and the live product-changed
 * callback all apply the same acceptance rules.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
	public class RededicEnterProductAction : AbstractAction
	{
		private RededicEnterProductView view;
		private BabelResourceManager manager = BabelResourceManager.Instance;

		private Session.BabelSession session = Session.BabelSession.Instance;

		public override void Navigate(string nextView)
		{
			view.Hide();
			Navigator.Call(nextView);
		}

		public override void Perform(BabelView view)
		{
			this.view = view as RededicEnterProductView;

			Navigator.ActionText = manager.GetString("ENTER_PRODUCT");
			this.view.NewProductLabelText = manager.GetString("NEW_PRODUCT");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.CancelButtonText = manager.GetString("END");
			this.view.NewProduct = string.Empty;
			this.view.ProductDescritpionLabel = "--";

			// Events are hooked only when none are attached yet, so showing the same view again
			// does not add a second handler for each click.
			if (this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += new RededicEnterProductView.OkButtonClickedEventHandler(OkClicked);
				this.view.CancelButtonClicked += new RededicEnterProductView.CancelButtonClickedEventHandler(CancelClicked);
				this.view.NewProductChanged += new RededicEnterProductView.NewProductChangedEvent(ProductNumberChanged);
			}

			// These are set outside the guard, on every Perform, so Enter and Escape act on this
			// action each time the screen is shown.
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
			Navigator.EnterHandler = new Navigator.EnterActionHandler(EnterClicked);

			this.view.SetInputFocus();
			this.view.Show();
		}

		protected void EnterClicked()
		{
			OkClicked(view.NewProduct);
		}

		protected void OkClicked(string product)
		{
			Product pr = Session.BabelSession.Instance.GetProduct(product);

			// Because && binds tighter than ||, a configurable product is refused only while
			// CONFIGURABLE_NEEDS_ORDER_REF is active. An empty entry is refused silently and only
			// gets focus back.
			if (pr == null || pr.IsEmpty || !pr.IsTracked
				|| pr.IsConfigurable
				&& session.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF"))
			{
				if (!product.Equals(string.Empty))
				{
					Dialog.BabelDialog.Show(manager.GetString("ERROR_INVALID_NEW_MATERIAL"));
				}
				view.SetInputFocus();
				return;
			}

			// Always-batched products pass the first check but are still refused, with a message
			// naming the product number.
			if (pr.IsAlwaysBatched)
			{
				Dialog.BabelDialog.Show(string.Format(manager.GetString("ERROR_BATCHABLE_PRODUCT_NOT_ALLOWED"), pr.ProductNumber));

				view.SetInputFocus();
				return;
			}

			Session.BabelSession.Instance.ScannedDeliverable
					= new ProductRededicationMovement(pr);

			Navigate("sortScanContainersView");
		}
		protected string ProductNumberChanged(string matNr)
		{
			// Applies the same acceptance rules as OkClicked, so a description appears only for a
			// number OK would accept. Otherwise the label text returned is empty.
			Product p = session.GetProduct(matNr);
			if (p != null && !p.IsEmpty && p.IsTracked && !p.IsAlwaysBatched
				&& !(p.IsConfigurable && session.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF")))
			{
				return p.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName).Description;
			}
			return string.Empty;
		}
	}
}
