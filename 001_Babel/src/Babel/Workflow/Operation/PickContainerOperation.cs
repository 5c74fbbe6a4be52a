/*
 * Adds a scanned container to a deliverable through a picking helper chosen for that deliverable
 * and container. Pallets and palletised cylinders first go through pallet processing, which may
 * return a workflow to run later. Ordered checks follow; a failing check throws, and the catch
 * blocks show dialogs, remove the earlier pick, add the container as extra load, or abort. The
 * finally block runs any pending pallet workflow and unlocks the container unless it was added.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Helper.Picking;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
	public sealed class PickContainerOperation
	{
		readonly BabelSession session = BabelSession.Instance;
		readonly BabelResourceManager manager = BabelResourceManager.Instance;
		public void Operate(IContainer container, string status, IDeliverable deliverable, IContainerAction containerAction, bool knownPalletProcessingMode)
		{
			WorkflowController wfc = null;
			// Starts true and is set false only once the container has been added, either normally
			// or as extra load.
			bool unlockContainer = true;
			IPickingHelper pickingHelper = PickingHelperFactory.GetInstance(deliverable, container);

			// The session's pallet mode is reset unless the caller says it is already known.
			if(!knownPalletProcessingMode)
			{
				session.PalletProcessingMode = PalletDialogResult.None;
			}

			if(container is Pallet || (container is Cylinder && (container as Cylinder).Pallet != null))
			{
				try
				{
					wfc = pickingHelper.ProcessPallet(containerAction);
				}
				catch(PalletisedContainerScannedException ex)
				{
					throw ex;
				}
				catch(BreakPalletException ex)
				{
					wfc = ex.Wc;
				}
				catch(GotoMdmException ex)
				{
					throw ex;
				}
			}

			try
			{
				// The checks run in a fixed order: already picked, type, division, customer,
				// state, and need. A failed type, division or customer check aborts.
				if (pickingHelper.ContainerIsAlreadyPicked())
				{
					throw new ContainerAlreadyPickedException();
				}

				if (!pickingHelper.IsCorrectContainerType())
				{
					throw new ActionAbortedException();
				}

				if (!pickingHelper.IsCorrectDivision())
				{
					throw new ActionAbortedException();
				}

				if (!pickingHelper.IsCorrectCustomer())
				{
					throw new ActionAbortedException();
				}

				pickingHelper.CheckContainerState(status);

				if (!pickingHelper.ContainerNeeded())
				{
					throw new ContainerNotNeededException();
				}

				pickingHelper.AddContainer();
				unlockContainer = false;
			}
			catch (ContainerAlreadyPickedException)
			{
				DialogResult dres = pickingHelper.ShowAlreadyPickedDialog();
					
				// OK removes the earlier pick and unlocks; Cancel returns; any other result falls
				// through to finally.
				switch (dres)
				{
					case DialogResult.OK :
						pickingHelper.RemovePickedContainer();
						pickingHelper.UnlockContainer();
						break;
					case DialogResult.Cancel :
						return;
				}
			}
			catch (ContainerNotNeededException)
			{
				// When extra load is allowed the user is asked. No unlocks the container and
				// returns. Yes adds it as extra load, and even after an insufficient-stock message
				// the container stays locked.
				if (pickingHelper.AllowsContainerAsExtraLoad())
				{
					DialogResult res = pickingHelper.ShowNotNeededDialog();
						
					if (res == DialogResult.No)
					{
						pickingHelper.UnlockContainer();
						return;
					}
					else
					{
						try
						{
							pickingHelper.AddContainerAsExtraload();
						}
						catch (InsufficientStockException ex)
						{
							BabelDialog.Show(ex.Message);
						}
						unlockContainer = false;
					}
				}
				else
				{
					pickingHelper.ShowNotNeededInformation();
					unlockContainer = true;
				}
			}
			catch(ContainerAlreadyBookedException cabex)
			{
				// The message names the booked barcode and the deliverable's number.
				BabelDialog.Show(string.Format(manager.GetString("ERROR_CONTAINER_ALREADY_BOOKED"), cabex.Barcode, deliverable.Number));
				unlockContainer = true;
			}
			catch(ActionAbortedException)
			{
				unlockContainer = true;
				return;
			}
			finally
			{
				// Being in finally, this also runs on the return paths above.
				if(wfc != null)
				{
					wfc.Process(false);
				}

				if(unlockContainer)
				{
					pickingHelper.UnlockContainer();
				}
			}
		}
	}
}
