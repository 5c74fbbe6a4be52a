/*
 * Describes a goods movement that transfers stock from one storage location to another within the
 * session's plant. Each new item gets the plant as both source and target, the two locations and
 * the ToOtherStorageLocation move type. AllowsContainer admits only containers in the source
 * location whose stock type is "1".
 */
using System;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// Summary description for ChangeStoreLocMovement.
	/// </summary>
	public class ChangeStoreLocMovement:AGoodsMovement
	{

		//Storage locations
		private string fromStorageLocation;
		private string targetStorageLocation;	

		public string From
		{
			get { return fromStorageLocation; }
		}

		public string To
		{
			get { return targetStorageLocation; }
		}

		protected override void PopulateNewItem(GMItem item)
		{
			item.Plant = session.Plant.Werks;
			item.MovePlant = session.Plant.Werks;
			item.StorageLocation = fromStorageLocation;
			item.MoveStoreLoc = targetStorageLocation;
			item.MoveType = ToOtherStorageLocation;
		}

		public  ChangeStoreLocMovement(string fromStorageLocation, string targetStorageLocation)
		{
			this.fromStorageLocation = fromStorageLocation;
			this.targetStorageLocation = targetStorageLocation;
		}

		/// <summary>
		/// Always reports the move type constant; the setter discards any value it is given.
		/// </summary>
		public override String Number
		{
			get { return ToOtherStorageLocation; }
			set {} //so nothings happens
		}

		public override gmAllowsError AllowsContainer(IContainer container)
		{
			// The location is checked first, so a container wrong in both location and stock type
			// reports storageLocation.
			if (!fromStorageLocation.Equals(container.StorageLoc))
			{
				return gmAllowsError.storageLocation;
			}

			if (!container.StockType.Equals("1"))
			{
				return gmAllowsError.stocktype;
			}

			return gmAllowsError.none;
		}
	}
}
