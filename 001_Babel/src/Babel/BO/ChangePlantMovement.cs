/*
 * Goods movement that moves stock between plants as well as between storage locations, extending
 * the storage-location movement with a source plant and a target plant. Its item template writes
 * both plant pairs and the P2P move type. A container qualifies only by its storage location.
 */
using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
   public class ChangePlantMovement : ChangeStoreLocMovement
   {
      private string fromPlant;
      private string toPlant;

      public ChangePlantMovement(string fromStorageLocation, string targetStorageLocation, string fromPlant, string toPlant)
         : base(fromStorageLocation, targetStorageLocation)
      {
         this.fromPlant = fromPlant;
         this.toPlant = toPlant;
      }

      public override string Number
      {
         get
         {
            return P2P;
         }
         // Number always reports P2P, and any value assigned to it is discarded.
         set{}
      }

      public string FromPlant
      {
         get
         {
            return this.fromPlant;
         }
      }

      public string TargetPlant
      {
         get
         {
            return this.toPlant;
         }
      }

      public override gmAllowsError AllowsContainer(IContainer container)
      {
         // Only the container's storage location is compared with the base's From value; the
         // container's plant is not checked.
         if (!this.From.Equals(container.StorageLoc))
         {
            return gmAllowsError.storageLocation;
         }

         return gmAllowsError.none;
      }

      protected override void PopulateNewItem(GMItem item)
      {
          item.Plant = this.FromPlant;
          item.MovePlant = this.TargetPlant;
          item.StorageLocation = this.From;
          item.MoveStoreLoc = this.To;
          item.MoveType = P2P;
      }
   }
}
