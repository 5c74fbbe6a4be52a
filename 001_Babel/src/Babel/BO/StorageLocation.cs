using System;

using Vallalor.Babel.SapWas;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// Summary description for StorageLocation.
	/// </summary>
	public class StorageLocation : APersistentObject, ICloneable
	{
		/// <summary>
		/// This storage location represents a null value. 
		/// </summary>
		private const string defaultStorageLocation = "0001";

		private ZMCT_S_STORAGE_LOCATION storageLocationData;
		
		/// <summary>
		/// Creates domain objects of this type.
		/// </summary>
		/// <param name="storageLocationData">The storage location's basic resource.</param>
		public StorageLocation(ZMCT_S_STORAGE_LOCATION storageLocationData)
		{
			//Checks not necessary because the data shouldn't be null.
			//All checks were made in the Session (ThrowExceptionIfZero())
			this.storageLocationData = storageLocationData;
		}

		/// <summary>
		/// For subclasses; starts with an empty data record.
		/// </summary>
		protected StorageLocation()
		{
			storageLocationData = new ZMCT_S_STORAGE_LOCATION();
		}

		public static string DefaultStorageLocation
		{
			get
			{
				return defaultStorageLocation;
			}
		}

		/// <summary>
		/// Returns the Werks property of this storage location.  
		/// </summary>
		public string Werks
		{
			get{return storageLocationData.WERKS;}
		}
		 
		/// <summary>
		/// Returns the storage location's storage location number. 
		/// </summary>
		public string Number
		{
			get{return storageLocationData.LGORT;}
		}

		/// <summary>
		/// Returns the storage location's description. 
		/// </summary>
		public string Description
		{
			get{return storageLocationData.LGOBE;}
		}

		public string Oid
		{
			// Plant and number joined by "#", for example plant 1000 and location 0001 give
			// "1000#0001".
			get{return Werks + "#" + Number;}
		}

		/// <summary>
		/// Returns a string representation of the storage location. 
		/// </summary>
		/// <returns>Representation of the storage location.</returns>
		public override String ToString()
		{
			// The description is the display text of a storage location.
			return Description;
		}

		/// <summary>
		/// Is used internally for caching purposes.
		/// </summary>
		/// <returns></returns>
		public override object GetIdentifier()
		{
			// The type name is prefixed so that objects of other types with the same plant and
			// number get distinct cache identifiers.
			return this.GetType().ToString() + "#" + this.Werks + "#" + Number;
		}

		#region ICloneable Members

		public object Clone()
		{
			// The clone is built on the same storageLocationData reference that this object holds.
			return new StorageLocation(this.storageLocationData);
		}

		#endregion
	}
}
