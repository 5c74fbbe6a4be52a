/*
 * Defines three goods movements that derive from AGoodsMovement and fill in its hooks. Number
 * names the movement, AllowsContainer decides whether a container may join it, and PopulateNewItem
 * stamps plant, storage locations and type on each new GMItem. AllowsContainer returns the first
 * failed check as a gmAllowsError value, or none. UnknownProcessor and ClaimsP2PMovement read the
 * logged-in plant from the inherited session, so that session must be set before they are used.
 */
using System;

using Vallalor.Babel.SapWas;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO
{
  /**
   * Warenbewegung, die ohne Auftrag stattfindet.
   * Ungeplante Warenbewegungen können von beliebigen Plätzen auf einen beliebigen
   * Quellplatz stattfinden, dieser wird immer auf 0001 gesetzt. Planmäßige (sprich WB
   * die von einem Auftrag generiert wurde) Warenbewegungen können nur in die Klasse
   * AGoodsMovement vorgenommen werden.
   */
  public class UnknownProcessor : AGoodsMovement
  {
    public void AddUntracked(IUntracked untracked, string batchnunmber) {
    }

    #region AGoodsMovement Members
    /// <summary>
    /// Checks plant first, then storage location, so a container in another plant is reported as a
    /// plant error even if its location is also wrong.
    /// </summary>
    public override gmAllowsError AllowsContainer(IContainer container) {
      if (! container.Plant.Equals(session.Plant.Werks)) {
        return gmAllowsError.plant;
      }
      if (!container.StorageLoc.Equals(ABabelObjectConst.StorageLocationWarehouse)) {
        return gmAllowsError.storageLocation;
      }
      return gmAllowsError.none;
    }
    public bool IsPicked {
      get { return false; }
      set {  }
    }

    public bool IsLoaded {
      get { return false; }
      set {  }
    }

    public override string Number {
      get { return UnknownMovement; }
      set {  }
    }

    /// <summary>
    /// Source and destination plant are both the session plant, so the movement stays inside one
    /// plant.
    /// </summary>
    protected override void PopulateNewItem(GMItem item) {
      item.Plant = session.Plant.Werks;
      item.MovePlant = session.Plant.Werks;
      item.StorageLocation = "1";
      item.MoveStoreLoc = "1";
      item.MoveType = UnknownMovement;
    }
    #endregion
  }

  /**
   * Warenbewegung für Plant to Plant Transfer
   */
  class ClaimsP2PMovement : AGoodsMovement
  {
    /// <summary>
    /// Plant the claimed containers come from; the destination is always the session plant.
    /// </summary>
    string plantFrom;
    public ClaimsP2PMovement(string plantFrom) {
      this.plantFrom = plantFrom;
    }
    public string Plant {
      get { return plantFrom; }
    }
    /// <summary>
    /// Moves items from plantFrom to the session plant, warehouse to warehouse, and marks each one
    /// as claimed stock.
    /// </summary>
    protected override void PopulateNewItem(GMItem item) {
      item.Plant = plantFrom;
      item.MovePlant = session.Plant.Werks;
      item.StorageLocation = ABabelObjectConst.StorageLocationWarehouse;
      item.MoveStoreLoc = ABabelObjectConst.StorageLocationWarehouse;
      item.MoveType = P2PClaim;
      item.ContainerStatus = "02";
      item.StockType = ABabelObjectConst.StockTypeClaimed;
    }

    #region AGoodsMovement Members
    public override string Number {
      get { return P2P; }
      set { }
    }

    /// <summary>
    /// Checks in a fixed order: full status, source plant, warehouse location, claimed stock type.
    /// The first failure is returned.
    /// </summary>
    public override gmAllowsError AllowsContainer(IContainer container) {
      if (!container.IsFull) {
        return gmAllowsError.status;
      }
      if (!plantFrom.Equals(container.Plant)) {
        return gmAllowsError.plant;
      }
      if (!ABabelObjectConst.StorageLocationWarehouse.Equals(container.StorageLoc)) {
        return gmAllowsError.storageLocation;
      }
      // Claim gibt es nur wenn Stocktype = 4 ist
      if (!ABabelObjectConst.StockTypeClaimed.Equals(container.StockType)) {
        return gmAllowsError.stocktype;
      }
      return gmAllowsError.none;
    }

    #endregion
  }

  public class GiWithoutOrderMovement : AGoodsMovement
  {
    /// <summary>
    /// Plant written on every item; unlike ClaimsP2PMovement, this class sets no destination plant.
    /// </summary>
    string plant;
    public GiWithoutOrderMovement(string plant) {
      this.plant = plant;
    }

    public override string Number {
      get { return GiWithoutOrder; }
      set { }
    }

    public override gmAllowsError AllowsContainer(IContainer container) {
      // Container und Material sind bereits validiert
      return gmAllowsError.none;
    }
    /// <summary>
    /// Source and destination location are both the warehouse; MovePlant and MoveType are not set
    /// here.
    /// </summary>
    protected override void PopulateNewItem(GMItem item) {
      item.StorageLocation = ABabelObjectConst.StorageLocationWarehouse;
      item.MoveStoreLoc = ABabelObjectConst.StorageLocationWarehouse;
      item.Plant = plant;
    }
  }
}
