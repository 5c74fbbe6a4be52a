/*
 * Collects the data for a claim on a delivery. Online it stores that data on the selected delivery
 * in the session; offline it creates a claim through a workflow. Perform labels the view, wires
 * the buttons, Enter, Escape and the scanner, and uses the online flag and the blank-voucher flag
 * to decide whether the document number field and the order reasons are shown. Enter, the Ok
 * button and a scan all end in OkClicked, which leaves the screen through Navigate.
 */
using System;

using Vallalor.Utils.Logger;
using Vallalor.Babel.Action;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Action for entering the claim data of a delivery.
	/// </summary>
	public class DeliveryEnterClaimDataAction : AContainerAction
	{
		private DeliveryEnterClaimDataView view;
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private BabelSession session = BabelSession.Instance;
		private static readonly ILogger log = LogManager.GetLogger();

		/// <summary>
		/// overriden public member functions
		/// </summary>
		/// 
		public override void Navigate(string nextView)
		{
			// The scanner is left disabled when control passes to the next view.
			view.Hide();

            SetScanner(false);
			Navigator.Call(nextView);
		}
		public override void Perform(BabelView view)
		{			
			this.view = view as DeliveryEnterClaimDataView;

			Navigator.ActionText = manager.GetString("DELIVERY_INFO");

			this.view.DocumentNumberLabelText = manager.GetString("BLANK_DELIVERY");
			this.view.DescriptionLabelText = manager.GetString("ORDER_REASON");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.CancelButtonText = manager.GetString("END");

			// Handlers are added only while the Ok event has no subscribers, so calling Perform
			// again on the same view does not attach them twice.
			if (this.view.OkButtonClicked == null) 
			{
				this.view.OkButtonClicked += new DeliveryEnterClaimDataView.OkButtonClickedEventHandler(OkClicked);
				this.view.CancelButtonClicked += new DeliveryEnterClaimDataView.CancelButtonClickedEventHandler(CancelClicked);
			}
			// The document number is asked for only offline or for a blank voucher, and only then
			// is the scanner enabled to fill it.
			if (session.BabelIsOnline && !session.SelectedDelivery.IsBlankVoucher)
			{
				this.view.DocumentNumberLabelVisible = false;
				this.view.DocumentNumberVisible = false;
				SetScanner(false);
			}
			else
			{
				this.view.DocumentNumberLabelVisible = true;
				this.view.DocumentNumberVisible = true;
				SetScanner(true);
			}

			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
			Navigator.EnterHandler =  new Navigator.EnterActionHandler(EnterClicked);

			this.view.Show();
			this.view.SetInputFocus();

			if (session.BabelIsOnline && session.SelectedDelivery.IsBlankVoucher)
			{
				// in case of an online blank voucher we show
				// no order reasons
				this.view.OrderReasonsVisible = false;
			}
			else
			{
				this.view.OrderReasonsVisible = true;
				InitData();
			}
		}

		/// <summary>
		/// Inits the order reason data in the OrderClaim-view
		/// </summary>
		protected void InitData()
		{
			view.ClearOrderReasons();
			foreach (OrderReason orderReason in session.OrderReasons)
			{
				// Only reasons whose Spras matches the culture's two-letter language, ignoring
				// case, are listed; with culture de-DE, reasons with Spras "DE" or "de" are kept.
				if (orderReason.Spras.Equals(Navigator.CultureInfo.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase))
				{
					view.AddOrderReason(orderReason);
				}
			}
		}

		/// <summary>
		/// Click Handler for the Next key
		/// </summary>
		protected void EnterClicked()
		{
			// With no description selected the reason stays empty, which OkClicked rejects online
			// while order reasons are shown.
			String reason = String.Empty;
			if (view.Description != null)
			{
				reason = view.Description.Augru;
			}

			OkClicked(view.DocumentNumber, reason);
		}

		/// <summary>
		/// Click Handler for the Ok button
		/// </summary>
		protected void OkClicked(String number, String orderReason)
		{
			number = number.ToUpper();

			// An empty number skips the conversion and is passed on as it is.
			if (!number.Equals(String.Empty))
			{
				number = StringUtil.ConvertDeliveryNumberToInternalFormat(number);
			}

			if (session.BabelIsOnline)
			{
				// Online, a reason is required only while order reasons are shown; the online
				// blank voucher hides them and needs none.
				if (view.OrderReasonsVisible && orderReason.Equals(String.Empty))
				{
					BabelDialog.Show(manager.GetString("EMPTY_DELIVERY_REASON"));
					return;
				}

				// A claim delivery gets only the reason and keeps its number; any other delivery
				// gets the entered number, and the reason is dropped.
				if (session.SelectedDelivery.IsClaim)
				{
					session.SelectedDelivery.OrderReason = orderReason;
				}
				else
				{
					session.SelectedDelivery.Number = number;
				}

				Navigate("deliveryMainView");
			}
			else
			{
				try
				{
					CreateClaimOperation createClaimOperation = new CreateClaimOperation();
					CreateClaim command = new CreateClaim(createClaimOperation, number, orderReason, "02");
					WorkflowController controller = new WorkflowController(command);
					controller.Process(false);

					Navigate("deliveryClaimedContainersView");
				}
				catch (EmptyDeliveryNumberException)
				{
					BabelDialog.Show(manager.GetString("EMPTY_DELIVERY_NUMBER"));
				}
				catch (EmptyDeliveryReasonException)
				{
					BabelDialog.Show(manager.GetString("EMPTY_DELIVERY_REASON"));
				}
                catch (DeliveryNumberAlreadyExistsException)
                {
                    BabelDialog.Show(string.Format(manager.GetString("DELIVERY_ALREADY_EXISTS"),number));
                }
				catch (System.Exception e)
				{
					log.Error("DeliveryEnterClaimDataAction - OkClicked", e);
				}	
			}
		}
		/// <summary>
		/// overriden protected member functions
		/// </summary>
		protected override void BarcodeScanned(String barcode)
		{
			view.DocumentNumber = barcode;
			
			// With order reasons hidden there is nothing left to choose, so a scan submits at
			// once; otherwise the user still has to pick a reason.
			if (!view.OrderReasonsVisible) 
			{
				EnterClicked();
			}
		}
	}
}
