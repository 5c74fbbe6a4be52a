/*
 * Storage contract covering startup and shutdown, a start/commit/rollback bracket with a running
 * flag, and backup. It also covers offline-ticket and product-group saving, lookups by company
 * code, Oid or barcode, per-object updates, and bulk deletes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Process;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Persistence
{
    public interface IPersistenceConnector
    {
        /// <summary>
        /// Flag for a running transaction, paired with StartTransaction, CommitTransaction and
        /// RollbackTransaction.
        /// </summary>
        bool TransactionIsRunning { get; }

        void StartUp();
        void ShutDown();
        void StartTransaction();
        void CommitTransaction();
        void RollbackTransaction();
        void Backup();
        void DeleteBackup();

        void SaveOfflineTicket();
        void SaveProductGroup();

        LastSyncTimeStamp GetLastSyncTimeStamp(String companycode);
        ProductMapper GetProductMapper(string companycode);
        List<AvailableExtraService> GetServiceProducts(String companycode);
        Product GetProduct(String Oid);
        /// <summary>
        /// Returns a non-generic Hashtable, so keys and values come back as object and need casts.
        /// </summary>
        Hashtable GetProducts();
        OfflineContainer GetOfflineContainer(String barcode);
        /// <summary>
        /// Both lookups take a barcode, but GetOfflineContainer returns the concrete
        /// OfflineContainer while GetContainer returns the IContainer interface.
        /// </summary>
        IContainer GetContainer(String barcode);

        void UpdateLastSyncTimeStamp(LastSyncTimeStamp lsts);
        void UpdateProductMapping(ProductMapping mapping);
        void UpdateProductMapper(ProductMapper mapper);
        void UpdateProduct(Product product);
        void UpdateShipment(Shipment shipment);
        void UpdateDelivery(Delivery delivery);
        /// <summary>
        /// Accepts any IUndoObject, for example an IUntracked.
        /// </summary>
        void UpdateUndoObject(IUndoObject obj);

        void DeleteProductInformation();
        void DeleteOfflineTicket();
    }
}
