using System;
using System.Collections.Generic;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Putting cylinders on a pallet: the pallet and its cylinders summed up per product and status.
    /// </summary>
    public class Palletisation
    {
        private Pallet pallet;
        private List<PalletisationItem> palletisationItems = new List<PalletisationItem>();

        public Palletisation(Pallet pallet)
        {
            this.pallet = pallet;
            // Cylinders already on the pallet are summed up without the duplicate and maximum
            // checks.
            foreach (Cylinder cylinder in pallet.Cylinder)
            {
                GetItem(cylinder).AddPickedContainer(cylinder);
            }
        }

        public Pallet Pallet
        {
            get { return pallet; }
        }

        public List<PalletisationItem> PalletisationItems
        {
            get { return palletisationItems; }
        }

        /// <summary>
        /// Puts the cylinder on the pallet.
        /// </summary>
        /// <exception cref="ContainerAlreadyPickedException">The cylinder is already on the pallet.</exception>
        /// <exception cref="PalletIsFullException">The pallet holds its maximum number of cylinders.</exception>
        public void AddCylinder(Cylinder cylinder)
        {
            // Contains uses the equality of Cylinder.
            if (pallet.Cylinder.Contains(cylinder))
            {
                throw new ContainerAlreadyPickedException();
            }

            int maxCylinderQuantity;
            // MaxCylinderQuantity is text; an unreadable, zero or negative value means no limit.
            // With "12" the 13th cylinder is refused.
            if (Int32.TryParse(pallet.MaxCylinderQuantity, out maxCylinderQuantity)
                && maxCylinderQuantity > 0 && pallet.Cylinder.Count >= maxCylinderQuantity)
            {
                throw new PalletIsFullException();
            }

            // The pallet list and the summary item are updated together so they stay in step.
            pallet.Cylinder.Add(cylinder);
            GetItem(cylinder).AddPickedContainer(cylinder);
        }

        /// <summary>
        /// Takes the cylinder off the pallet.
        /// </summary>
        public void RemoveCylinder(Cylinder cylinder)
        {
            // The item is found by the cylinder's current product and status.
            pallet.Cylinder.Remove(cylinder);
            GetItem(cylinder).RemovePickedContainer(cylinder);
        }

        /// <summary>
        /// Takes all cylinders off the pallet.
        /// </summary>
        public void BreakPallet()
        {
            // Both lists are cleared so no item still counts cylinders that left the pallet.
            pallet.Cylinder.Clear();
            palletisationItems.Clear();
        }

        private PalletisationItem GetItem(Cylinder cylinder)
        {
            // The product depends on the status, so full and empty cylinders of one type go to
            // different items.
            Product product = cylinder.IsFull ? cylinder.FullProduct : cylinder.EmptyProduct;
            if (product == null)
            {
                // a cylinder of products the app does not know (BabelSession.InitProducts cleared them)
                product = Product.getUnknownProduct(cylinder.ContainerType);
            }
            foreach (PalletisationItem item in palletisationItems)
            {
                // One item per product number and status.
                if (item.Productnumber.Equals(product.ProductNumber) && item.Status.Equals(cylinder.Status))
                {
                    return item;
                }
            }
            PalletisationItem newItem = new PalletisationItem(product, cylinder.Status);
            palletisationItems.Add(newItem);
            return newItem;
        }
    }
}
