/*
 * Lets the user, during container creation, choose between searching for an existing container and
 * creating a new one. Perform switches the scanner off, sets the texts and shows the template and
 * SAP booking check boxes only when the session allows them. CreateClicked builds the container
 * from a template, from a temporary container left by the search, or empty. It stores the
 * container in the session slot for the selected type and opens that type's input view. Cancel
 * goes back to the navigator's last mark when there is one.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Summary description for MdmDecideSearchOrMdmAction.
	/// </summary>
	public class MdmDecideSearchOrMdmAction : AbstractAction
	{
		private BabelResourceManager manager = BabelResourceManager.Instance;
		private MdmDecideSearchOrMdmView view;
		private BabelSession session = BabelSession.Instance;
        
		public override void Navigate(string nextView)
		{
			view.Hide();
			Navigator.Call(nextView);
		}

		public override void Perform(BabelView view)
		{
			this.view = view as MdmDecideSearchOrMdmView;
			// The scanner stays off on this screen; only the buttons drive it.
			ScannerFactory.GetScanner().Enable(false);

			// Set navigator actiontext 
			Navigator.ActionText = manager.GetString("");

			// Set the view's lable texts,
			this.view.MessageLabelText = manager.GetString("SEARCH_CONTAINER_OR_CREATE");
			this.view.CreateButtonText = manager.GetString("NO_MATCH");
			this.view.SearchButtonText = manager.GetString("BUTTON_SEARCH_PRODUCT");
			this.view.CancelButtonText = manager.GetString("END");
			this.view.WithTemplateCheckBoxText = manager.GetString("CREATE_WITH_TEMPLATE");			
			this.view.BookSapCheckBoxText = manager.GetString("BOOK_SAP_GOODS_RECEIPT");

			// Shown only during MasterdataMaintenance when a template exists, no temporary
			// container is pending and the template's type equals the selected type; the null
			// check on TemplateContainer comes before TypeOfContainer is read, so a missing
			// template cannot throw.
			this.view.WithTemplateCheckBoxVisible = 
				session.Transaction.Transaction.Equals(Transactions.MasterdataMaintenance) &&
								session.TemplateContainer != null && 
								session.ScannedTemporaryContainer == null && 
								session.TemplateContainer.TypeOfContainer.Equals(session.SelectedContainerType);
			
			// Also needs the user parameter ALLOW_MDM_BOOK_SAP, and only in MasterdataMaintenance.
			this.view.BookSapCheckBoxVisible = session.Transaction.Transaction.Equals(Transactions.MasterdataMaintenance) &&
										       session.User.ParameterActive("ALLOW_MDM_BOOK_SAP");
			// Attach eventhandler methods
			if (this.view.CreateButtonClicked == null)
			{
				// Subscribed only while CreateButtonClicked is null, so a reused view does not run
				// each handler twice.
				this.view.CreateButtonClicked += new MdmDecideSearchOrMdmView.CreateButtonClickedEventHandler(this.CreateClicked);
				this.view.SearchButtonClicked += new MdmDecideSearchOrMdmView.SearchButtonClickedEventHandler(this.SearchClickedClicked);
				this.view.CancelButtonClicked += new MdmDecideSearchOrMdmView.CancelButtonClickedEventHandler(this.CancelClicked);
			}

			// Escape behaves like the cancel button, including the return to the last mark.
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
			
			this.view.SetInputFocus();
			this.view.Show();
		}

		// Create new bundle and cylinder and start mdm actions
		protected void CreateClicked()
		{
			IContainer c = null;
			
			// create container object from template
			if (this.view.WithTemplateCheckBoxChecked)
			{
				// A checked template box wins even when a temporary container from the search is
				// waiting.
				c = ContainerCreator.GetContainerWithTemplate(session.TemplateContainer, session.SelectedContainerType, session.Barcode);                 
			}
			else if (session.ScannedTemporaryContainer != null)
			{
				// if the container was temporary from search view
				// then we take this container
				c = session.ScannedTemporaryContainer;
				// The session slot is emptied once the container is taken, so the next create does
				// not pick it up again.
				session.ScannedTemporaryContainer = null;
			}
			else // default empty container
			{ 
				c = ContainerCreator.GetContainer(session.SelectedContainerType, session.Barcode);
			}
			
			c.BookSapGoodsReceipt = view.BookSapCheckBoxChecked; 
			
			// Only the five listed types store the container and navigate; any other type returns
			// without doing either.
			switch (session.SelectedContainerType)
			{					
				case ContainerType.Bundle: // bundle
					// The as cast yields null if the created object is not a Bundle, and that null
					// is what the session then holds.
					session.ScannedBundle = c as Bundle;
					Navigate("mdmInputBundleDataView");
					return;
			        
				case ContainerType.Cylinder: // cylinder
					session.ScannedCylinder = c as Cylinder;
					Navigate("mdmInputCylinderDataView");
					return;
			        
				case ContainerType.IceBin: // icebin
					session.ScannedIceBin = c as IceBin;
					Navigate("mdmInputIcebinDataView");
					return;

				case ContainerType.Generic: // generic
					session.ScannedGenericContainer = c as GenericContainer;
			        Navigate("mdmInputGenericDataView");
					return;
				
				case ContainerType.Pallet: // pallet
					session.ScannedPallet = c as Pallet;
					Navigate("mdmInputPalletDataView");
					return;
			}
		}

		// Test searchbutton
		protected void SearchClickedClicked()
		{
			Navigate("mdmSearchContainerView");
		}

		/// <summary>
		/// Returns to the last mark if there is one, otherwise cancels the action
		/// </summary>
		public override void CancelClicked()
		{
			// When a return mark exists, the base cancel is skipped.
			if (Navigator.HasReturnMark()) 
			{
				Navigator.BackToLastMark();
				return;
			}			
			base.CancelClicked();
		}
	}
}
