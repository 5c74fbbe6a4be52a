/*
 * Goods movement that books items within the session's plant, using a move type and a stock type
 * fixed at construction. Each new item is filled from that pair plus fixed location and status
 * values. Only batchable containers that are not empty are accepted.
 */
using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
   class ScrapMovement : AGoodsMovement
   {
      private string moveType;
      private string stockType;

      public ScrapMovement(string moveType, string stockType)
      {
         this.moveType = moveType;
         this.stockType = stockType;
      }

      protected override void PopulateNewItem(GMItem item)
      {
         // The source and target plant are the same, and so are the source and target storage
         // location.
         item.Plant = session.Plant.Werks;
         item.MovePlant = session.Plant.Werks;
         item.StorageLocation = "0001";
         item.MoveStoreLoc = "0001";
         item.MoveType = moveType;
         item.ContainerStatus = "02";
         item.StockType = stockType;
      }

      public override gmAllowsError AllowsContainer(IContainer container)
      {
         // The batchable check runs first, so an empty container that is not IBatchable reports
         // notFillable rather than status.
         if (!(container is IBatchable))
         {
            return gmAllowsError.notFillable;
         }

         if (container.IsEmpty)
         {
            return gmAllowsError.status;
         }

         return gmAllowsError.none;
      }

      public override string Number
      {
         get
         {
            return moveType;
         }
         set
         {
            throw new Exception("The method or operation is not implemented.");
         }
      }

      public string StockType
      {
         get
         {
            return this.stockType;
         }
      }
   }
}
