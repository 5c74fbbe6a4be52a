/*
 * Holds the result codes and the goods-movement contract, which extends IDeliverable with adders
 * for containers, ice bins and untracked goods.
 */
using System;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// none is 0, so it is the default value of an unassigned gmAllowsError.
    /// </summary>
    public enum gmAllowsError
    {
        none = 0,
        plant = 1,
        status = 2,
        storageLocation = 3,
        stocktype = 4,
        containertype = 5,
        notFillable = 6,
        incompatibleProduct = 7
    }

    public interface IGoodsMovement : IDeliverable
    {
        void Add(IContainer container);
        void AddIcebin(IceBin icebin);
        void AddUntracked(IUntracked untracked, String batchnumber);
        gmAllowsError AllowsContainer(IContainer container);
        String PostingDate { get; set; }
    }
}
