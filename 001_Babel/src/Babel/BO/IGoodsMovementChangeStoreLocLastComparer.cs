using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Sorts the deliverables of a sorting area so that the storage location changes come last.
    /// </summary>
    public class IGoodsMovementChangeStoreLocLastComparer : IComparer<IDeliverable>
    {
        /// <summary>
        /// Compares two deliverables.
        /// </summary>
        /// <param name="x">First deliverable.</param>
        /// <param name="y">Second deliverable.</param>
        /// <returns>A value which tells the result of comparison.</returns>
        public int Compare(IDeliverable x, IDeliverable y)
        {
            bool xLast = x is ChangeStoreLocMovement;
            bool yLast = y is ChangeStoreLocMovement;

            if (xLast == yLast)
            {
                return 0;
            }
            return xLast ? 1 : -1;
        }
    }
}
