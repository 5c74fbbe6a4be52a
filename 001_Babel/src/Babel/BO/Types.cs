namespace Vallalor.Babel.BO
{
    public enum Analysis
    {
        NoAnalysis,
        IndividualAnalyses,
        FillingStationBatchAnalysis,
        R3BatchAnalysis
    }

    public enum ContainerListPositionType
    {
        GoodsMovement,
        Delivery,
        Unchanged,
        None
    }

    /// <summary>
    /// Cylinder is first, so an unset ContainerType is Cylinder, not None.
    /// </summary>
    public enum ContainerType
    {
        Cylinder,
        Bundle,
        IceBin,
        Pallet,
        Generic,
        Offline,
        None
    }

    public enum CustomerType
    {
        Principal,
        Recipient
    }

    /// <summary>
    /// The types of items of a delivery
    /// </summary>
    public enum DeliveryItemType
    {
        /// <summary>
        /// A return
        /// </summary>
        Return = 1,
        /// <summary>
        /// A claim
        /// </summary>
        Claim = 2,
        /// <summary>
        /// A service
        /// </summary>
        Service = 3,
        /// <summary>
        /// A component
        /// </summary>
        Component = 4,
        /// <summary>
        /// A stock
        /// </summary>
        Stock = 5,
        /// <summary>
        /// An outbound
        /// </summary>
        Outbound = 6,
        /// <summary>
        /// Values are explicit from 1 to 9; the default 0 names no member.
        /// </summary>
        AnyDeliver = 7,
        AnyReturn = 8,
        DeliverReturnsPo = 9
    }

}
