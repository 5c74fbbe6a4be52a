/*
 * Concrete untracked item for mass products. It can be built from a product alone, from a product
 * and batch, or from a delivery item that also supplies the picked and delivered quantities and a
 * picking number. Its Oid adds the picking number to the base key, and it serves both as the
 * identifier suffix and as the key under which the item joins a running undo transaction.
 */
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using System;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// Description for MassProduct.
	/// </summary>
	public class MassProduct : AUntracked, ICloneable
	{
		#region Constructors
		public MassProduct(Product product, String batchNumber) : base(product, batchNumber)
		{
		}
		
		public MassProduct(Product product) : base(product, String.Empty) {}

        public MassProduct(Product product, ZMCT_S_DELIVERYITEM_MASSPROD diMassProd)
            : base(product, diMassProd.BATCHNUMBER)
        {
            this.Quantity = diMassProd.QUANTITY_PICKED;
            this.QuantityDelivered = diMassProd.QUANTITY_DELIVERED;
            // The picking number joins delivery and item number, for example "800" and "10" give
            // "800#10".
            this.PickingNumber = diMassProd.DELIVERY_NUMBER + "#" + diMassProd.ITEM_NUMBER;
        }

        public MassProduct() {}
		#endregion
		
		#region Properties
        public String Oid
		{
			// If PickingNumber is null, string concatenation gives an empty last segment after the
			// final "#".
			get {return BuKrs + "#" + ProductNumber + "#" + BatchNumber + "#" + PickingNumber;}
			private set {}
		}
		#endregion
		

        public override object Clone()
        {
            // The copy is built from the product, so ProductNumber and BuKrs are taken from the
            // product again rather than copied. Values set directly on this instance that differ
            // from the product are not carried over.
            MassProduct pContainer = new MassProduct(Product);
            pContainer.PickingNumber = this.PickingNumber;
            pContainer.BatchNumber = this.BatchNumber;
            pContainer.BestBeforeDate = this.BestBeforeDate;
            pContainer.Quantity = this.Quantity;
            pContainer.QuantityDelivered = this.QuantityDelivered;
            return pContainer;
        }

		public override object GetIdentifier()
		{
            // Unlike the base identifier, this one includes the picking number, so the same
            // product and batch in different pickings are told apart.
            return this.GetType().ToString() + "#" + Oid;
		}

        #region IUndoObject Members

        public override void Add2UndoTransaction()
        {
            if (PersistenceConnection.Instance.UndoTransactionRunning)
            {
                PersistenceConnection.Instance.AddUndoObject(this, this.Oid);
            }
        }

        #endregion
	}
}
