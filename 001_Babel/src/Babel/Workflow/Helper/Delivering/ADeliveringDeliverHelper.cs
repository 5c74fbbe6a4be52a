using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using System;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
	/// <summary>
	/// Bildet eine Kapsel für Container und Deliveries, bietet Methoden zum Liefern, Umsetzen, Rücknehmen, etc...
	/// </summary>
	public abstract class ADeliveringDeliverHelper : ADeliveringHelper
	{
		#region fields 

		private BabelSession session = BabelSession.Instance;

		#region Konstruktoren

		public ADeliveringDeliverHelper(Delivery delivery, IContainer container, DeliveryItemType deliveryItemType)
			: base(delivery, container, deliveryItemType) { }

		#endregion

		#endregion Fields

		#region abstract methods

        // Ids: BUND-669
        public override abstract bool IsForTransaction();

		#endregion

		#region BO specific

		public override bool IsForDelivery()
		{
			bool isNotForDelivery = ContainerPicked4OtherDelivery();
			return !isNotForDelivery;
		}

		#endregion

		#region neue ladelogik

		/// <summary>
		/// Prüft auf korrekten Containerstatus passend zum DeliveringHelper.
		///  Bei mehreren im Helper gesteckten Containern können auch mehrere Dialoge auftauchen und quittiert werden müssen
		/// </summary>
		/// <param name="itemType">DeliveryItemType</param>
		/// <returns>true=success, false=abort</returns>
		protected bool CheckContainerState(DeliveryItemType itemType)
		{
			if (Pallet != null)
			{
				if (Pallet.Cylinder == null)
					return true;
				// Iterates a copy, so changes to Pallet.Cylinder during the checks do not break
				// the loop. The first failing cylinder aborts and the rest are left unchecked.
				Cylinder[] cylinders = Pallet.Cylinder.ToArray();
				foreach (Cylinder cyl in cylinders)
					if (!CheckContainerState(itemType, cyl))
						return false;
				return true;
			}
			return CheckContainerState(itemType, Container);
		}

		private bool CheckContainerState(DeliveryItemType itemType, IContainer c) 
		{
			// If the empty and full material numbers are the same, the state cannot be told apart
			// from items, so there is nothing to check.
			if (c.MatNrEmpty.Equals(c.MatNrFull))
				return true;

			bool deliveryItemFullFound = false; // Materialnummer des anderen Containerstatus wurde als DLI_MAT_NR im zugrundeliegenden Item entdeckt
			bool deliveryItemEmptyFound = false; // Materialnummer des aktuellen Containerstatus wurde als DLI_MAT_NR im zugrundeliegenden Item entdeckt
			string matNrInconsistentState = c.IsFull ? c.MatNrEmpty :  c.MatNrFull; // solche Container soll abgefragt werden

			string matNrContainerConsistentState = c.IsFull ? c.MatNrFull : c.MatNrEmpty; // solche Container soll weitergegeben ohne Fragen werden

			var actualDeliverable = (Delivery) Deliverable;
			// On an empties stock, a full container passes only after it is switched to empty.
			// Without ALLOW_CONTAINERSTATE_CHANGE it is rejected.
			if (actualDeliverable.IsEmptiesStock)
			{
				// Leergüter sind immer leer
				if (c.IsEmpty) 
					return true;
				if (!session.User.ParameterActive("ALLOW_CONTAINERSTATE_CHANGE"))
					return false;
				// If no confirmation is configured, the change is applied without asking.
				DialogResult res = actualDeliverable.EmptiesStockConfirmStatusChange ? 
						BabelDialog.Show(string.Format(manager.GetString("QUESTION_WRONG_CONTAINERSTATE"), c.Barcode, manager.GetString("FULL"),
								manager.GetString("EMPTY")), string.Empty, Vallalor.Babel.Dialog.MessageBoxButtons.YesNoCancel) :
						DialogResult.Yes;
				if (res.Equals(DialogResult.Yes))
				{
					c.IsFull = !c.IsFull;

					// The container is now empty, so its batch number and best-before date are
					// cleared.
					IBatchable cBatchable = c as IBatchable;
					if (cBatchable != null)
					{		
						cBatchable.BatchNumber = string.Empty;
						cBatchable.BestBeforeDate = string.Empty;
					}

					return session.UpdateContainer(c, true);
				}
				return false;
			}

			if (actualDeliverable.Items.Count > 0)
			{
				foreach (DeliveryItem item in actualDeliverable.Items)
				{
					if (item.IsFittingItemType(itemType))
					{
						// wurde in einer Lieferposition matnrfull oder matnrempty gefunden?
						if (item.MatNr.Equals(matNrInconsistentState))
							deliveryItemFullFound = true;
						if (item.MatNr.Equals(matNrContainerConsistentState))
							deliveryItemEmptyFound = true;
					}
				}
			}

			// leere Container ohne passende Position dürfen nach Rückfrage geliefert werden
			if (!deliveryItemFullFound && !deliveryItemEmptyFound
				&& session.User.ParameterActive("ASK_BEFORE_DELIVER_EMPTY")
				&& !c.ContainerType.Equals("03")) // nicht bei Paletten
			{
				// Marking the opposite state as found makes an unlisted empty container go through
				// the state-change question, for new deliveries or users with the ExtraLoad right.
				if (actualDeliverable.IsNew || session.User.Credentials.IsValidTransaction(Transactions.ExtraLoad))
				{
					if (itemType.Equals(DeliveryItemType.AnyDeliver) || itemType.Equals(DeliveryItemType.Stock))
					{
						if (c.IsEmpty)
							deliveryItemFullFound = true;
					}
				}
			}

			DialogResult result;
			// A state change is offered only when the delivery lists the opposite state's material
			// number but not the current one. If both are listed, the container fits as it is.
			if (deliveryItemFullFound && deliveryItemEmptyFound == false)
			{
				result = session.User.ParameterActive("ALLOW_CONTAINERSTATE_CHANGE") && (c.IsFull || 
					(!c.FullProduct.IsAlwaysBatched && !c.FullProduct.IsConfigurable)) ?
						BabelDialog.Show(string.Format(this.manager.GetString("QUESTION_WRONG_CONTAINERSTATE"),
						c.Barcode, (c.IsEmpty ? this.manager.GetString("EMPTY") :
						this.manager.GetString("FULL")), (c.IsEmpty ?
						this.manager.GetString("FULL") : this.manager.GetString("EMPTY"))), string.Empty,
						Vallalor.Babel.Dialog.MessageBoxButtons.YesNoCancel) : DialogResult.No;
				// Any result other than Yes or Cancel falls through to true, so the container is
				// delivered with its state unchanged. Only Cancel aborts.
				switch (result)
				{
					case DialogResult.Yes:
						c.IsFull = !c.IsFull;
						session.UpdateContainer(c, true);
						return true;
					case DialogResult.Cancel:
						return false;
				}
			}
			return true;
		}

		public override void ShowNotForTransactionDialog()
		{
			ShowNotForDeliverDialog();
		}

		/// <summary>
		/// Falls ein Container per Palettenscan hinzugefuegt wird, muss nachgefragt werden, ob die Palette oder nur die Container gescannt wurden
		/// Falls letzteres, wird der Container für sich alleine in die jeweilige Logik gegeben
		/// </summary>
		public override WorkflowController ProcessPallet(IContainerAction iContainerAction)
		{
            // Forces TakePallet for an empty pallet on SDO or cash-sales deliveries, or when
            // DELIVER_PALLET_NO_DIALOG is active and the container is not yet delivered. && binds
            // tighter than ||, so the parameter branch ignores the delivery type. The mode is set
            // before the base call so that call sees it.
            if (this.Container is Pallet && Deliverable is Delivery && 
				((((this.Container as Pallet).Cylinder.Count == 0 && (((this.Deliverable as Delivery).IsSdo) || ((this.Deliverable as Delivery).IsCashSales) || ((this.Deliverable as Delivery).IsCashSalesEc)))) 
				|| session.User.ParameterActive("DELIVER_PALLET_NO_DIALOG") && !ContainerIsAlreadyDelivered()))
            {
                session.PalletProcessingMode = PalletDialogResult.TakePallet;
            }
			return base.ProcessPallet(iContainerAction);
		}

		#endregion
	}
}
