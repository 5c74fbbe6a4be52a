/*
 * Transaction codes passed to IValidator.Validate and IContainerAction.ErrorsHandled. The values
 * are implicit, running from MasterdataMaintenance at 0 to None at 41.
 */
using System;

namespace Vallalor.Babel.Transaction
{
    /// <summary>
    /// Transaction-Enum
    /// </summary>
		public enum Transactions
		{
        /// <summary>
        /// As the first member, MasterdataMaintenance is 0 and is the default of an unassigned
        /// Transactions value, not None. Inserting a member shifts the number of every member after
        /// it.
        /// </summary>
        MasterdataMaintenance,
        Filling,
        Palletisation,
        Testing,
        Analysis,
        ExtraLoad,
        OnlineDelivery,
        OnlineDeliveryCreate,
        OnlineDeliveryReturn,
        OnlineDeliveryClaim,
        OnlineDeliveryCostCenter,
        OnlineDeliveryProductionOrder,
        OnlineDeliveryCreateStock,
        OnlineDeliveryCreateFreeOfCharge,
        OfflineDelivery,
        OfflineDeliveryReturn,
        OfflineDeliveryClaim,
        Picking,
        LoadVehicle,
        Unloading,
        TollManufacturing,
        Sorting,
        SortingArea,
        SortingAreaEmpties,
        StockTaking,
        ContainerServices,
        ProductRededication,
        ExitBabel,
        CrossBorderMovement,
        RemoveOfflineLock,
        Calibration,
        ContainerList,
        ScrapGas,
        ReprintBatchLabel,
        ShipmentDeliveryOnline,
        LoginToOtherPlant,
        AlertExpiredTestDate,
        GroupFilling,
        ClaimLabel,
        ReduceContent,
        CompletePicking,
        None
		}
}
