/*
 * Gives one product-bound extra service a composite key and display values for the container list.
 * It is built either from a product or empty. The key joins three inherited values, and the
 * display text comes from the product and a localized resource string. Online and offline status
 * are passed straight through from the product. The key also names the object when it is added to
 * a running undo transaction.
 */
using System;
using System.Text;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO
{
    public class ExtraService : AUntracked, IService, IContainerItem
    {
        BabelResourceManager manager = BabelResourceManager.Instance;

        #region IContainerItem Members

        public ExtraService(Product product) : base(product, string.Empty)
        {
            
        }

        public ExtraService()
            : base()
        {

        }

        /// <summary>
        /// Joins the three inherited values with '#', so the values A, B and C give "A#B#C". The
        /// setter discards its value, so the key is recomputed from those fields on every read.
        /// </summary>
        public String Oid
        {
            get 
            {
                return BuKrs + "#" + ProductNumber + "#" + PickingNumber;
            }
            private set { }
        }

        public bool IsOnlineService
        {
            get { return Product.IsServiceOnline; }
        }

        public bool IsOfflineService
        {
            get { return Product.IsServiceOffline; }
        }

        /// <summary>
        /// Puts the runtime type name in front of Oid, so items of different types that share an
        /// Oid still get different identifiers.
        /// </summary>
        public override object GetIdentifier()
        {
            return this.GetType().ToString() + "#" + Oid;
        }

        public String DisplayedBarcode
        {
            get { return this.Product.ProductNumber; }
        }

        public String DisplayedContainerType
        {
            get { return manager.GetString("EXTRA_SERVICE"); }
        }

        public String DisplayedMaterialNumber
        {
            get { return this.Product.ProductNumber; }
        }

        public String DisplayedScannedType
        {
            get { return String.Empty; }
        }

        public String DisplayedMaterialDescr
        {
            get { return this.Product.GetProductDescription().Description; }
        }

        /// <summary>
        /// Adds the current object to a change list waiting to be serialized and persisted on disk.
        /// </summary>
        public override void Add2UndoTransaction()
        {
            // Outside a running undo transaction the call does nothing. Oid is the key for the
            // stored undo object.
            if (PersistenceConnection.Instance.UndoTransactionRunning)
            {
                PersistenceConnection.Instance.AddUndoObject(this, this.Oid);
            }
        }

        #endregion
    }
}
