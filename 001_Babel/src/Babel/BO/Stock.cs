/*
 * Checks whether requested product quantities are covered by current stock. Requests are summed in
 * one table per key of plant, storage location, product, batch and unit. CheckAvailability reads
 * each key's stock once from the session, caches it in a second table, and throws
 * InsufficientStockException for the first key found short. With evaluate false the tables are
 * never created and every method returns at once, so all stock counts as available.
 */
using System;
using System.Collections;

using Vallalor.Babel.Session;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// The class Stock is a container for Productstock-data
	/// </summary>
	public class Stock
	{
		/// <summary>
		/// Stock cache keyed by StockEntry.ToString(). It is kept across checks until Reset, so
		/// later checks reuse the value read first.
		/// </summary>
		private Hashtable entries;
		/// <summary>
		/// Requested totals, using the same key form.
		/// </summary>
		private Hashtable requested;
		private bool generalAvailability;

		public bool GeneralAvailability
		{
			get{return generalAvailability;}
		}

		public Stock(bool evaluate)
		{
			generalAvailability = !evaluate;
			if( !generalAvailability )
			{
				entries = new Hashtable();
				requested = new Hashtable();
			}
		}

		/// <summary>
		/// Reads stock from the session only on the first lookup of a key. Example: a stock of 6
		/// against a request of 8 returns false.
		/// </summary>
		private bool Allows( StockEntry key, decimal value )
		{
			if( generalAvailability )
				return true;
			decimal stock = 0;
			if( !entries.ContainsKey( key.ToString() ) )
			{
				stock = BabelSession.Instance.ReadCurrentStock( key.Plant, key.StorageLocation, key.ProductNumber, key.Batch, key.Unit );
				entries.Add( key.ToString(), stock );
			}
			else
				stock = (decimal)entries[key.ToString()];
			return ( stock >= value );
		}

		public void Reset()
		{
			if( !generalAvailability )
			{
				entries.Clear();
				ResetRequested();
			}
		}

		internal void ResetRequested()
		{
			if( !generalAvailability )
				requested.Clear();
		}

		/// <summary>
		/// Adds a Material-Stock Requestion to <code>this.requested<code>.
		/// All relevant production data will be extracted from <code>item<code>.
		/// </summary>
		/// <param name="item">Item</param>
		/// <param name="value">Stockrequest-Value</param>
		internal void AddRequested( DeliveryItem item, decimal value )
		{
			// do not check internal services
			if( !item.Product.IsConfigurable && !item.Product.IsServiceOffline && !item.Product.IsServiceOnline && !item.IsAnyReturn )
				AddRequested( item.Product.ProductNumber, item.Charge, item.Werks, item.LgOrt, value, string.Empty );
		}

		/// <summary>
		/// Adds a Material-Stock Requestion to <code>this.requested<code>
		/// </summary>
		/// <param name="productNumber">Materialnumber</param>
		/// <param name="batch">Charge</param>
		/// <param name="werks">Plant</param>
		/// <param name="storageLocation">Storage Location</param>
		/// <param name="value">Stockrequest-Value</param>
		internal void AddRequested( string productNumber, string batch, string werks, string storageLocation, decimal value, string unit )
		{
			// Example: two requests of 5 and 3 for the key "P1:L1:M1:B1:" end as one entry of 8.
			if( !generalAvailability )
			{
				StockEntry entry = new StockEntry( productNumber, werks, storageLocation, batch, unit );
				if( requested.ContainsKey( entry.ToString() ) )
				{
					value = value + (decimal)requested[entry.ToString()];
					requested.Remove(entry.ToString());
				}
				requested.Add( entry.ToString(), value );
			}
		}

		internal void CheckAvailability()
		{
			if( generalAvailability )
				return;
			StockEntry entry;

			foreach( string key in requested.Keys )
			{
				entry = new StockEntry( key );
				// Allows has stored the stock in entries before returning, so the lookup for the
				// exception finds a value. Requests are cleared only after every key passes; a
				// failed check leaves them in place.
				if( !Allows( entry, (decimal)requested[entry.ToString()] ) )
					throw new InsufficientStockException( entry.Product, (decimal)entries[entry.ToString()], (decimal)requested[entry.ToString()], entry.Batch );
			}
			ResetRequested();
		}

		/// <summary>
		/// Reset <code>this.requested<code>
		/// </summary>
		/// <param name="delivery">Delivery</param>
		/// <param name="picking">true if Transaction is Commission ( pick ) else (false)</param>
		internal void ResetRequested( Delivery delivery, bool picking  )
		{
			// Rebuilds the requests from a delivery, using QuantityActual when picking and
			// QuantityDelivered otherwise.
			if( !generalAvailability )
			{
				ResetRequested();
				foreach( DeliveryItem item in delivery.Items )
					AddRequested( item, picking ? item.QuantityActual : item.QuantityDelivered );
			}
		}
	}

	public class StockEntry
	{
		private string productNumber;
		private string plant;
		private string storageLocation;
		private string batch;
		private string unit;

		/// <summary>
		/// Parses the ToString form. Plant, storage location and product are required, while batch
		/// and unit default to empty; for example, "P1:L1:M1" gives an empty batch and unit.
		/// </summary>
		public StockEntry( string keyStr )
		{
			string[] key = keyStr.Split( ':' );
			plant = key[0];
			storageLocation = key[1];
			productNumber = key[2];
			if( key.Length > 3)
				batch = key[3];
			else
				batch = string.Empty;
			if( key.Length > 4)
				unit = key[4];
			else
				unit = string.Empty;
		}

		public StockEntry( string productNumber, string plant, string storageLocation, string batch, string unit )
		{
			this.batch = batch;
			this.plant = plant;
			this.storageLocation = storageLocation;
			this.productNumber = productNumber;
			this.unit = unit;
		}

		/// <summary>
		/// Joins the parts with colons, so an empty batch and unit give "P1:L1:M1::". A part that
		/// contains ':' would not parse back to the same entry through the string constructor.
		/// </summary>
		public override string ToString()
		{
			return plant+":"+storageLocation+":"+productNumber+":"+batch+":"+unit;
		}

		public override bool Equals(object obj)
		{
			// Two entries are equal when their key strings match, and any object is compared by
			// its ToString.
			return ToString().Equals(obj.ToString());
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		public string ProductNumber
		{
			get {return productNumber;}
		}

		public string Batch
		{
			get {return batch;}
		}

		public string Plant
		{
			get {return plant;}
		}

		public string StorageLocation
		{
			get {return storageLocation;}
		}

		public string Unit
		{
			get {return unit;}
		}

		/// <summary>
		/// Looked up from the session on each access.
		/// </summary>
		public Product Product
		{
			get {return BabelSession.Instance.GetProduct( productNumber );}
		}
	}
}
