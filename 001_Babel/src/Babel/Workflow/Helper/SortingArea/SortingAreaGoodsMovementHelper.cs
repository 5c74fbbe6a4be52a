/*
 * Books a container scanned in a sorting area onto a goods movement deliverable of the area.
 * ProcessContainer reuses a matching movement from the area's deliverables for the position's
 * status, or builds and registers one. For empties it can also add the container to a second
 * tester movement to storage location "0002". It may first ask the user to reset a container in
 * state "02". RemoveContainer reverses this and drops any movement left with no picked containers.
 * The clp, container, sortingArea, session and manager members are inherited from
 * ASortingAreaHelper.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    /// <summary>
    /// Description of SortingAreaGoodsMovementHelper.
    /// </summary>
    public class SortingAreaGoodsMovementHelper : ASortingAreaHelper
    {
        public SortingAreaGoodsMovementHelper(ContainerListPosition container, 
                                              Vallalor.Babel.Process.SortingArea sortingArea,
                                              ExternalReturn externalReturn) :
                                              base(container, sortingArea, externalReturn)
        {
        	// Marks which kind of list position this helper handles, after the base constructor
        	// has stored the container, area and return.
        	type = ContainerListPositionType.GoodsMovement; 
        }
      
        /// <summary>
        /// Process container.
        /// </summary>
        public override void ProcessContainer()
        {          
           	// A new movement is built only when this lookup finds none, so repeated scans with the
           	// same plant, storage location and booking date share one movement.
           	IGoodsMovement gm = GetGoodsMovement();
           	IGoodsMovement gmTester = null;     	
        	                     
           	if (gm == null)
           	{
           		// Full containers of stock type "4" get a ClaimsP2PMovement; every other case gets
           		// a ChangePlantMovement from the container's plant to the session plant, keeping
           		// the storage location.
           		if (clp.Status.Equals(SelectionItemType.Fulls))
           		{
     	     		if (container.StockType.Equals("4"))
     	     		{
     	     			gm = new ClaimsP2PMovement(container.Plant);
     	     		}
     	     		else
     	     		{
     	     			gm = new ChangePlantMovement(container.StorageLoc, container.StorageLoc, container.Plant, session.Plant.Werks);
     	     		}
           		}
           		else
           		{
           			gm = new ChangePlantMovement(container.StorageLoc, container.StorageLoc, container.Plant, session.Plant.Werks);
           		}
           		
      			// GetGoodsMovement matches on PostingDate, so without this the next scan would not
      			// find the movement and would create a duplicate.
      			gm.PostingDate = BookingDate;
           		// Registered before the try block, so an exception below leaves this movement
           		// among the deliverables.
           		sortingArea.AddDeliverable(gm, clp.Status);
           	}
           	
         	// A tester movement is only considered for empties whose Retest value is zero or less,
         	// and only when the user parameter CREATE_GM_TESTERS is active.
         	if (clp.Status.Equals(SelectionItemType.Empties) && container.CheckResult.Retest <= 0 && session.User.ParameterActive("CREATE_GM_TESTERS"))
      		{
      			gmTester = GetGoodsMovementTester();
      			
      			if (gmTester == null)
      			{
      				// Unlike gm, a newly built tester is not registered yet; that happens in the
      				// try block, only after the state check passes.
      				gmTester = new ChangeStoreLocMovement(container.StorageLoc, "0002");
      				gmTester.PostingDate = BookingDate;
      			}
      		}
           	          	            	
           	try
			{
				// An empty scan of a non-pallet container whose status is "02" needs confirmation;
				// Yes resets it, while No or Cancel throws UpdateException, which the catch below
				// rethrows.
				if (clp.Status.Equals(SelectionItemType.Empties) && !(container is Pallet) && container.Status.Equals("02"))
				{
					DialogResult result = BabelDialog.Show(string.Format(manager.GetString("QUESTION_WRONG_CONTAINERSTATE"), container.Barcode, 
					                                                                                                         manager.GetString("FULL"),
					                                                                                                         manager.GetString("EMPTY")),
					                                                                                                         string.Empty,MessageBoxButtons.YesNoCancel);
					if (result.Equals(Dialog.DialogResult.Yes))
				    {
						// Resetting also clears the batch number, best-before date and ice bin
						// amount, then persists the container before the missing movement entry is
						// recorded.
						container.Status = "01";
						
						if (container is IBatchable)
						{
							(container as IBatchable).BatchNumber = string.Empty;
					      	(container as IBatchable).BestBeforeDate = string.Empty;
						}
						
						if (container is IceBin)
						{
							(container as IceBin).ActualAmount = 0;
						}
						   		  			
						if (!session.UpdateContainer(container))
					    {
					        throw new UpdateException();
					    }

					    sortingArea.AddMissingMvtEntry(container, BookingDate);
				    }
				    else
				    {
				        throw new UpdateException();
				    }
				}
				   				
				// A ContainerAlreadyPickedException raised here reaches the caller as
				// ContainerAlreadyProcessedException.
				gm.Add(container);       		

				if (gmTester != null)
      			{
      				sortingArea.AddDeliverable(gmTester, clp.Status);
      				gmTester.Add(container);
      			}
				
				// The position is only tracked as added when the area's current status matches the
				// position's status.
				if (sortingArea.Status == clp.Status)
		   		{
		   			sortingArea.AddedContainer.Add(clp);		   			
		   		}
			}
			catch (ContainerAlreadyPickedException cap)
			{
				throw new ContainerAlreadyProcessedException();
			}
			catch (UpdateException ue)
			{
				throw;
			}
			catch (Exception e)
			{
				// Any other exception is logged and swallowed, so the caller cannot tell that the
				// container was not booked.
				log.Error("SortingAreaGoodsMovementHelper - ProcessContainer", e);
			}
       }
       
       /// <summary>
       /// Remove container.
       /// </summary>
       public override void RemoveContainer()
       {         	
           	// Both movements are looked up with the same rules ProcessContainer used, so a removal
           	// finds the movements the container was added to.
           	IGoodsMovement gm = GetGoodsMovement();
           	IGoodsMovement gmTester = GetGoodsMovementTester();
           	
           	if (gm != null)
           	{
           		RemoveContainerFromGoodsMovement(gm);           		
           	}
           	
       		if (gmTester != null)
      		{
				RemoveContainerFromGoodsMovement(gmTester);				
      		}
       		
       		sortingArea.RemoveMissingMvtEntry(container);       	
       }
       
       /// <summary>
       /// Remove Container From Goods Movement.
       /// </summary>
       /// <param name="goodsMovement">The GoodsMovement.</param>
       private void RemoveContainerFromGoodsMovement(IGoodsMovement goodsMovement)
       {
           	// The sum runs over all items after removal; for example, counts of 0 and 2 leave the
           	// movement in place, while all zeros remove it from the area.
           	int sum = 0;
           	
            foreach (GMItem gmi in goodsMovement.Items)
   			{
           		if (gmi.ContainerIsAlreadyPicked(container))
           		{
           			gmi.RemovePickedContainer(container);
  					
           			// The Contains check keeps a position from being listed twice when several
           			// items held the container.
           			if (sortingArea.Status == clp.Status && !sortingArea.RemovedContainer.Contains(clp))
		   			{		   			
		   				sortingArea.RemovedContainer.Add(clp);		   				
		   			}
           		}

       			sum+= gmi.PickedContainerCount;
			}
           	
           	if (sum == 0)
           	{
           		sortingArea.RemoveDeliverable(goodsMovement, clp.Status);
           	}
       }
       
       /// <summary>
       /// Container is already processed.
       /// </summary>
       /// <returns>If true, the container is already processed, otherwise false.</returns>	
       public override bool IsAlreadyProcessed()
       {
           	// Only the item whose material number fits the position's status is checked, so a
           	// container picked under another material counts as not processed.
           	IGoodsMovement gm = GetGoodsMovement();
           	GMItem gmItem = null;
           	
           	if (gm == null)
           	{
           		return false;
           	}
           	
           	gmItem = GetGMItem(gm);
           	
           	if (gmItem == null)
           	{
           		return false;
           	}
           	
            if (gmItem.ContainerIsAlreadyPicked(container))
            {
            	return true;
            }
            else
      			return false;
       }
       
       /// <summary>
       /// Get GoodsMovement.
       /// </summary>       
       /// <returns>The GoodsMovement.</returns>	
       protected virtual IGoodsMovement GetGoodsMovement()
       {
       		// The first matching deliverable wins; ChangePlantMovements are skipped for full stock
       		// type "4" containers so those resolve to the ClaimsP2PMovement instead.
       		List<IDeliverable> deliverables = sortingArea.GetDeliverables(clp.Status);
           	
           	if (deliverables != null)
           	{
           		foreach (IDeliverable gm in deliverables)
           		{               			
           			if (gm is ChangePlantMovement
           			    && (gm as ChangePlantMovement).FromPlant.Equals(container.Plant)
           			    && (gm as ChangePlantMovement).From.Equals(container.StorageLoc) 
           			    && !(container.StockType.Equals("4") && clp.Status.Equals(SelectionItemType.Fulls))
           			    && (gm as ChangePlantMovement).PostingDate.Equals(BookingDate))
           			{
           				return gm as IGoodsMovement;
           			}
           			else if (gm is ClaimsP2PMovement 
           			         && (gm as ClaimsP2PMovement).Plant.Equals(container.Plant)
           			         && container.StockType.Equals("4")
           			         && (gm as ClaimsP2PMovement).PostingDate.Equals(BookingDate))
           			{
           				return gm as IGoodsMovement;
           			}
           		}
           	}
           	
           	return null;
       }
       
       /// <summary>
       /// Get Goods Movement Tester.
       /// </summary>       
       /// <returns>The Goods Movement Tester.</returns>	
       protected IGoodsMovement GetGoodsMovementTester()
       {
       		// Matches only movements from the container's storage location to "0002" with the
       		// current booking date.
       		List<IDeliverable> deliverables = sortingArea.GetDeliverables(clp.Status);
      	
           	if (deliverables != null)
           	{
           		foreach (IDeliverable gm in deliverables)
           		{			
           			if (gm is ChangeStoreLocMovement
           			    && (gm as ChangeStoreLocMovement).From.Equals(container.StorageLoc)
           			    && (gm as ChangeStoreLocMovement).To.Equals("0002")
           			    && (gm as ChangeStoreLocMovement).PostingDate.Equals(BookingDate))
           			{
           				return gm as IGoodsMovement;
           			}
           		}
           	}
           	
           	return null;
       }
       
       /// <summary>
       /// Get gm item.
       /// </summary>       
       /// <returns>The gm item.</returns>	
       protected GMItem GetGMItem(IGoodsMovement gm)
       {
       		string matnr = string.Empty;
           	
       		// Every status except Empties, including Fulls, uses the full material number.
       		switch (clp.Status)
           	{
           		default:           			
           			matnr = container.MatNrFull;
           			break;
           			
            	case SelectionItemType.Empties:   
           			matnr = container.MatNrEmpty;
           			break;
           	}
           	
           	foreach (GMItem gmi in gm.Items)
       		{
       			if (gmi.MatNr.Equals(matnr))
       			{
       				return gmi;
       			}
       		}
           	
           	return null;
       }
    }
    
}
