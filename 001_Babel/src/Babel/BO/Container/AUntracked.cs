/*
 * Base class for items tracked only by product, batch and quantities rather than by a container
 * record. Setting Product copies its number and company code into separate fields. Those two
 * fields feed MatnrOid and the identifier, and because they can also be set directly they may
 * drift away from the product. Undo covers only QuantityDelivered, and registering with a
 * transaction is left to subclasses through the abstract Add2UndoTransaction.
 */
using System;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using Vallalor.Babel.Navigation;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// Basic functionality for untracked containers
	/// </summary>
	/// <remarks>
	/// Intended for usage in AUntrackedGoodissue whereas containers
	/// are not really satisfactory. As there mass products haven't a stocktype
	/// nor a lot of things more. Nevertheless they are used for scanning and
	/// are supposed to be a part of the standard Container workflow
	/// </remarks>
	public abstract class AUntracked : APersistentObject, IUntracked, ICloneable, IUndoObject
	{
		private String batchNumber = String.Empty;
		private String bestBeforeDate = String.Empty;
		
		private Product product;
		private decimal quantity;
		private decimal quantityDelivered;
		private String pickingNumber;
		private String productNumber;
		private String buKrs;
		private Object undoIdentifier = new Object();
		private decimal undoQuantityDelivered;
		
		#region Constructor

		/// <summary>
		/// Goes through the setters, so a null product leaves an empty product number and company
		/// code.
		/// </summary>
		public AUntracked(Product product, String batchNumber)
		{
			this.Product = product;
			this.BatchNumber = batchNumber;
		}
		protected AUntracked() {}
		#endregion
		
		#region Properties
		public Product Product
		{
			get { return product; }
			set 
			{
				product = value;
				if (product != null)
				{
					this.ProductNumber = product.ProductNumber;
					this.buKrs = product.BuKrs;
				}
				else
				{
					this.ProductNumber = String.Empty;
					this.buKrs = String.Empty;
				}
			}
		}
		
		public String BuKrs
		{
			get { return buKrs; }
			set { buKrs = value; }
		}
		
		public String ProductNumber
		{
			get { return productNumber; }
			set { productNumber = value; }
		}
		
		public decimal Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}
		
		public decimal QuantityDelivered
		{
			get { return quantityDelivered; }
			set { quantityDelivered = value; }
		}
		
		public String Description
		{
			get { return this.ToString();}
		}
		
		public String PickingNumber
		{
			get 
			{
				return pickingNumber;
			}
			set
			{
				pickingNumber = value;
			}
		}
		
		public String BatchNumber
		{
			get 
			{
				return batchNumber;
			}
			set 
			{
				batchNumber = value;
			}
		}
		
		public String BestBeforeDate
		{
			get 
			{
				return bestBeforeDate;
			}
			set 
			{
				bestBeforeDate = value;
			}
		}
		
		/// <summary>
		/// Joins company code and product number, for example "1000" and "ABC" give "1000#ABC"; the
		/// private setter discards any value.
		/// </summary>
		public String MatnrOid
		{
			get { return BuKrs + "#" + ProductNumber; }
			private set {}
		}

		#endregion
		
		#region APersistentObject Members

		/// <summary>
		/// Built from the type name, company code, product number and batch. Quantities and the
		/// picking number are not included, so two items with the same product and batch get the
		/// same identifier.
		/// </summary>
		public override Object GetIdentifier()
		{

			return GetType().ToString() + "#" + this.BuKrs + "#" + this.ProductNumber + "#" + this.BatchNumber;
		}
		#endregion

        #region ToString
        /// <summary>
        /// Uses the product description in the navigator's current two-letter language. Without a
        /// description it falls back to the product number; without a product, to the stored number
        /// or an empty string.
        /// </summary>
        public override string ToString()
        {
            if (this.product == null)
            {
                return this.ProductNumber ?? String.Empty;
            }
            ProductDescription pd = this.product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
            if (pd != null)
            {
                return pd.Description;
            }
            return this.product.ProductNumber;
        }
		#endregion

        #region ICloneable Members
        /// <summary>
        /// The base version always throws; subclasses that support copying override it.
        /// </summary>
        public virtual object Clone()
        {
            throw new Exception("Method not implemented");
        }
        #endregion

		#region IUndoObject Members

		public abstract void Add2UndoTransaction();

		public virtual void CloneUndoData()
		{
			undoQuantityDelivered = QuantityDelivered;
		}

		public virtual void DeleteUndoData()
		{
			// Resets the snapshot to zero, so PerformUndo after this sets QuantityDelivered to
			// zero.
			undoQuantityDelivered = 0;
		}

		public virtual void PerformUndo()
		{
			QuantityDelivered = undoQuantityDelivered;
		}

		public int UndoIdentifier
		{
			get { return undoIdentifier.GetHashCode(); }
		}
		#endregion
	}
}
