using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Helper;
using Vallalor.Babel.Workflow.Helper.Delivering;
using Vallalor.Babel.Workflow.Helper.Picking;
using Vallalor.Babel.Workflow.Helper.PO;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// Summary description for AddUntracked2DeliverableOperation.
	/// </summary>
	public class AddUntracked2DeliverableOperation
	{
		BabelSession session= BabelSession.Instance;

		#region operate
		
		/// <summary>
		/// Home transfer. adds a untracked object as UNTRACKED_PO to a Po object
		/// </summary>
		/// <param name="po"></param>
		/// <param name="untracked"></param>
		public void Operate(PurchaseOrder po, IUntracked untracked)
		{
			// A null untracked returns before anything else, including the reset of
			// session.ScannedUntracked in the other overloads.
			if (untracked==null)
				return;

			// A zero quantity or a null order does nothing. This overload never clears
			// session.ScannedUntracked.
			if (untracked.Quantity!=0 && po!=null)
			{
				IUntrackedHelper helper = PurchaseOrderFactory.GetInstance(po,untracked);
				ProcessHelper(helper, false);
			}
		}
		
		/// <summary>
		/// Adds an IUntracked object to a deliverable
		/// </summary>
		/// <param name="deliverable"></param>
		/// <param name="untracked"></param>
		/// <param name="status"></param>
		public void Operate(IDeliverable deliverable, IUntracked untracked, string status)
		{
			if (untracked==null)
				return;

			if (untracked.Quantity!=0 && deliverable!=null)
			{
				IUntrackedHelper helper = PickingHelperFactory.GetInstance(deliverable,untracked,status);
				ProcessHelper(helper, false);
			}
			// Cleared even when the quantity is zero or the deliverable is null.
			session.ScannedUntracked= null;
		}

		/// <summary>
		/// Adds a untracked object to a delivery
		/// </summary>
		/// <param name="delivery"></param>
		/// <param name="untracked"></param>
		/// <param name="deliveryItemType"></param>
		/// <param name="autoExtraLoad"></param>
		public void Operate(Delivery delivery, IUntracked untracked, DeliveryItemType deliveryItemType, bool autoExtraLoad)
		{
			if (untracked==null)
				return;

			if (untracked.Quantity!=0 && delivery!=null)
			{
				IUntrackedHelper helper = DeliveringHelperFactory.GetInstance(deliveryItemType,delivery, untracked);
				// Only this overload can add an extra load without asking; the others always pass
				// false.
				ProcessHelper(helper, autoExtraLoad);
			}
			session.ScannedUntracked= null;
		}

		#endregion

		#region process
		
		/// <summary>
		/// Process all steps to add an untracked. Use the IUntrackedHelper to do this.
		/// </summary>
		/// <remarks>
		/// First is checked if the untracked is correct
		/// Then, it is checked if the untracked object is needed
		/// If it is needed, then the untracked is added
		/// Else, the helper is catched
		/// </remarks>
		/// <param name="helper"></param>
		/// <param name="autoExtraload"></param>
		protected void ProcessHelper(IUntrackedHelper helper, bool autoExtraload)
		{			
			// The division is checked before need. ActionAbortedException is not caught here and
			// reaches the caller.
			try
			{
				if (!helper.IsCorrectDivision())
					throw new ActionAbortedException();

				if (!helper.UntrackedNeeded())
					throw new ContainerNotNeededException();
				
				helper.AddUntracked();
			}
			catch(ContainerNotNeededException)
			{
				if (autoExtraload)
				{
					// With autoExtraload the item is added as an extra load without any dialog,
					// and handling ends at the return below.
					try
					{
						helper.AddUntrackedAsExtraload();
					}
					catch (InsufficientStockException ex)
					{
						BabelDialog.Show(ex.Message);
					}
					return;
				}
				// Otherwise the user confirms the extra load, or only sees an information message
				// when extra load is not allowed.
				if (helper.AllowsUntrackedAsExtraLoad())
				{
					DialogResult r = helper.ShowNotNeededDialog();
					if (r== DialogResult.Yes)
					{
						try
						{
							helper.AddUntrackedAsExtraload();
						}
						catch (InsufficientStockException ex)
						{
							BabelDialog.Show(ex.Message);
						}
					}
				}
				else
				{
					helper.ShowNotNeededInformation();
				}
			}
			catch(InsufficientStockException ex)
			{
				// A stock shortage is shown to the user and not rethrown.
				BabelDialog.Show(ex.Message);
			}
		}

		#endregion
	}
}
