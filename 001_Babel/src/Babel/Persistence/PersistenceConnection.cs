/*
 * Routes every persistence request through one shared instance to a connector object that
 * Initialise creates by reflection from a separately loaded assembly, and nearly every other
 * method passes its call and arguments to that connector unchanged. Initialise must therefore run
 * before any other member is used. Alongside the connector's transactions it keeps an undo
 * transaction in memory. StartUndoTransaction opens a table, AddUndoObject records objects and
 * snapshots their data, and CommitUndoTransaction or RollbackUndoTransaction walks the recorded
 * objects before ResetUndo clears everything.
 */
using System;
using System.Collections;
using System.Reflection;
using Vallalor.Utils.Logger;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using System.Collections.Generic;

namespace Vallalor.Babel.Persistence
{
  public class PersistenceConnection
  {
    /// <summary>
    /// Private so that Instance is the only object, and all callers share its connector and undo
    /// state.
    /// </summary>
    private PersistenceConnection()
    {
    }


    #region Properties

    public static readonly PersistenceConnection Instance = new PersistenceConnection();

    private static readonly ILogger log = LogManager.GetLogger();

    private IPersistenceConnector connector;

    /// <summary>
    /// Maps each undo object's runtime type to a table keyed by the caller's identifier. Null means
    /// no undo transaction is open, which UndoTransactionRunning and AddUndoObject both test.
    /// </summary>
    private Hashtable undoHash = null;
    /// <summary>
    /// Set while a rollback replays undo data, so that AddUndoObject ignores objects registered
    /// during PerformUndo instead of changing the tables being enumerated.
    /// </summary>
    private bool undoInProgress = false;
    /// <summary>
    /// Holds objects pushed out of undoHash by a newer object under the same identifier, so that a
    /// rollback can still restore them.
    /// </summary>
    private List<IUndoObject> undoList = new List<IUndoObject>();

    public bool TransactionIsRunning
    {
      get
      {
        return this.connector.TransactionIsRunning;
      }
    }

    public bool UndoTransactionRunning
    {
      get
      {
        return this.undoHash != null;
      }
    }
    #endregion

    #region Methods

    public void Initialise()
    {
      // Loads the assembly by name and instantiates the type by its full name. The cast throws if
      // the created object does not implement IPersistenceConnector.
      Assembly ass = Assembly.Load("BabelPersistence");
      object o = ass.CreateInstance("Vallalor.BabelPersistence.Persistence.Database");
      this.connector = (IPersistenceConnector)o;
    }

    public void StartUp()
    {
      this.connector.StartUp();
    }

    public void ShutDown()
    {
      this.connector.ShutDown();
    }

    public void StartTransaction()
    {
      this.connector.StartTransaction();
    }

    public void CommitTransaction()
    {
      this.connector.CommitTransaction();
    }

    public void RollbackTransaction()
    {
      this.connector.RollbackTransaction();
    }

    public void Backup()
    {
      this.connector.Backup();
    }

    public void DeleteBackup()
    {
      this.connector.DeleteBackup();
    }

    #region Saving Methods

    public void SaveOfflineTicket()
    {
      this.connector.SaveOfflineTicket();
    }

    public void SaveProductGroup()
    {
      this.connector.SaveProductGroup();
    }

    #endregion

    #region Getting Objects

    public LastSyncTimeStamp GetLastSyncTimeStamp(string companycode)
    {
      return connector.GetLastSyncTimeStamp(companycode);
    }

    public ProductMapper GetProductMapper(string companycode)
    {
      return connector.GetProductMapper(companycode);
    }

    public List<AvailableExtraService> GetServiceProducts(string companycode)
    {
      return connector.GetServiceProducts(companycode);
    }

    public Product GetProduct(string Oid)
    {
      return connector.GetProduct(Oid);
    }

    public Hashtable GetProducts()
    {
      return connector.GetProducts();
    }

    public OfflineContainer GetOfflineContainer(string barcode)
    {
      return connector.GetOfflineContainer(barcode);
    }
    public IContainer GetContainer(string barcode)
    {
      return connector.GetContainer(barcode);
    }
    #endregion

    #region Updating Objects

    public void UpdateLastSyncTimeStamp(LastSyncTimeStamp lsts)
    {
      connector.UpdateLastSyncTimeStamp(lsts);
    }


    public void UpdateProductMapping(ProductMapping mapping)
    {
      connector.UpdateProductMapping(mapping);
    }

    public void UpdateProductMapper(ProductMapper mapper)
    {
      connector.UpdateProductMapper(mapper);
    }

    public void UpdateProduct(Product product)
    {
      connector.UpdateProduct(product);
    }

    public void UpdateShipment(Shipment shipment)
    {
      connector.UpdateShipment(shipment);
    }

    public void UpdateDelivery(Delivery delivery)
    {
      connector.UpdateDelivery(delivery);
    }

    #endregion

    #region Deleting Maintanance Methods

    public void DeleteProductInformation()
    {
      connector.DeleteProductInformation();
    }

    public void DeleteOfflineTicket()
    {
      connector.DeleteOfflineTicket();
    }

    #endregion

    #region Undo-Methods

    public void StartUndoTransaction()
    {
      // Calling this again while an undo transaction is open keeps the existing table, so objects
      // recorded earlier are not lost.
      if (this.undoHash != null)
      {
        return;
      }
      this.undoHash = new Hashtable();
    }

    /// <summary>
    /// must be called AFTER the transaction has been committed!!
    /// </summary>
    public void CommitUndoTransaction()
    {
      // Requires an open undo transaction. Objects are written through the connector only while
      // the session is offline, but every snapshot is dropped and the tables are cleared either
      // way.
      foreach (Hashtable subUndoHash in undoHash.Values)
        foreach (IUndoObject obj in subUndoHash.Values)
        {
          if (!BabelSession.Instance.BabelIsOnline)
            this.connector.UpdateUndoObject(obj);
          obj.DeleteUndoData();
        }
      ResetUndo();
    }

    public void RollbackUndoTransaction()
    {
      // Table entries are restored first, then the displaced objects in undoList. The flag blocks
      // re-registration while PerformUndo runs.
      undoInProgress = true;
      foreach (Hashtable subUndoHash in undoHash.Values)
        foreach (IUndoObject obj in subUndoHash.Values)
        {
          obj.PerformUndo();
          obj.DeleteUndoData();
        }

      foreach (IUndoObject obj in undoList)
      {
        obj.PerformUndo();
        obj.DeleteUndoData();
      }
      ResetUndo();
      undoInProgress = false;
    }

    public void AddUndoObject(IUndoObject obj, object identifier)
    {
      Hashtable subHash = null;
      // Nothing is recorded outside an undo transaction or during a rollback.
      if (this.undoHash == null || undoInProgress)
      {
        return;
      }

      Type t = obj.GetType();

      lock (this.undoHash.SyncRoot)
      {
        // Example: if the same identifier is registered twice with equal UndoIdentifier values,
        // the second call returns early, so a rollback restores the snapshot from the first call.
        // With a different UndoIdentifier, the older object moves to undoList and the new one
        // takes its slot.
        subHash = this.undoHash[t] as Hashtable;
        if (subHash == null)
        {
          subHash = new Hashtable();
          this.undoHash.Add(t, subHash);
        }
        else if (subHash.Contains(identifier))
        {
          if ((subHash[identifier] as IUndoObject).UndoIdentifier.Equals(obj.UndoIdentifier))
            return;
          else
          {
            undoList.Add(subHash[identifier] as IUndoObject);
            subHash.Remove(identifier);
          }
        }

        subHash.Add(identifier, obj);
        // The snapshot is taken after the object is stored, still under the same lock.
        obj.CloneUndoData();
      }
    }

    public void ResetUndo()
    {
      // Ends the undo transaction by dropping both collections, and commit and rollback also call
      // it.
      this.undoHash = null;
      undoList = new List<IUndoObject>();
    }

    #endregion

    #endregion
  }
}
