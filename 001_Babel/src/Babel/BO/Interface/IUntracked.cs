/*
 * Untracked-goods contract with quantity, batch, best-before and picking strings and a read-only
 * Product. It is cloneable and takes part in undo through IUndoObject.
 */
using System;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO
{
    public interface IUntracked : ICloneable, IUndoObject
    {
        decimal QuantityDelivered { get; set; }
        decimal Quantity { get; set; }
        String Description { get; }
        String ProductNumber { get; }
        String BatchNumber { get; set; }
        String BestBeforeDate { get; set; }
        String PickingNumber { get; set; }
        Product Product { get; }

        /// <summary>
        /// This redeclares ToString, which the public Object.ToString already satisfies in any
        /// implementing class.
        /// </summary>
        String ToString();
    }
}
