/*
 * Orders delivery items for picking with extraload items (update flag "I") last and, among items
 * with the same flag, over-picked items last. It matches the extraload-last delivery ordering
 * except that the quantity tier compares QuantityActual, which picking sets from the picked
 * container count or raises by untracked quantities, instead of QuantityDelivered. Nulls sort
 * first.
 */
#region

using System.Collections.Generic;

#endregion

namespace Vallalor.Babel.BO
{

    public class ExtraloadLastPickingComparer : IComparer<DeliveryItem>
    {
        /// <summary>
        /// Compares two delivery items.
        /// </summary>
        /// <param name="x">First item.</param>
        /// <param name="y">Second item.</param>
        /// <returns>A value which tells the result of comparison.</returns>
        public int Compare(
            DeliveryItem x, DeliveryItem y)
        {

            // A null x sorts before any non-null y; two nulls are equal.
            if (x == null)
            {

                if (y == null)
                {
                    return 0;
                }
                else
                {

                    return -1;
                }

            }
            else
            {

                if (y == null)
                {

                    return 1;
                }
            }

            if (x.IsExtraLoad)
            {

                if (y.IsExtraLoad)
                {
                    return 0;

                }
                else
                {
                    return 1;

                }
            }
            else
            {

                if (y.IsExtraLoad)
                {
                    return -1;

                }
            }

            // Example: x picked 3 of 2 ordered and y picked 2 of 2 returns 1; picking exactly the
            // ordered amount is not over-picking.
            if (x.QuantityActual > x.QuantityOrdered)
            {

                if (y.QuantityActual > y.QuantityOrdered)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            else
            {

                if (y.QuantityActual > y.QuantityOrdered)
                {
                    return -1;
                }
            }

            return 0;
        }
    }
}
