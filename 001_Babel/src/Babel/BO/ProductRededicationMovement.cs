/*
 * A goods movement that rededicates a container to another product within the session plant.
 * PopulateNewItem writes the target material, defaults an empty storage location to "0001" and
 * keeps source and target locations equal. It sets stock type "1" and status "02" for a full
 * product or "01" for an empty one. AllowsContainer checks, in order, gas code compatibility,
 * storage location, stock type, full/empty status and container type, and returns the first
 * failure.
 */
using System;
using Vallalor.Babel.Resources;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.BO
{
    internal class ProductRededicationMovement : AGoodsMovement
    {
        private Product product;

        public ProductRededicationMovement(Product product)
        {
            this.product = product;
        }

        public string MatNr
        {
            get { return product.ProductNumber; }
        }

        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = session.Plant.Werks;
            item.MoveMatNr = product.ProductNumber;
            item.MovePlant = session.Plant.Werks;
            // StorageLocation must not be null at this point; an empty one falls back to "0001".
            if (item.StorageLocation.Equals(string.Empty))
            {
                item.StorageLocation = "0001";
            }
            item.MoveStoreLoc = item.StorageLocation;
            item.StockType = "1";
            item.MoveType = ProductRededication;
            item.ContainerStatus = product.IsFull ? "02" : "01";
        }		

        public override string Number
        {
            get { return ProductRededication; }
            // Assigned values are discarded; Number is always ProductRededication.
            set { }
        }

        public override gmAllowsError AllowsContainer(IContainer container)
        {
            // Compatibility is checked only when the user's FILLING_USE_GASCODES parameter is
            // active and the target product is full.
            if (session.User.ParameterActive("FILLING_USE_GASCODES")
                && product.IsFull
                && !container.FullProduct.ProductIsCompatibleRededication(product.ProductNumber, false))
            {
                return gmAllowsError.incompatibleProduct;
            }

            if (!"0001".Equals(container.StorageLoc) && !"0002".Equals(container.StorageLoc))
            {
                return gmAllowsError.storageLocation;
            } 
            if (!"1".Equals(container.StockType))
            {
                return gmAllowsError.stocktype;
            }
            // For example, a full container and an empty target product of container type "01"
            // fails here with status. With type "03" the check is skipped, and the container type
            // check decides.
            if (!container.IsFull.Equals(product.IsFull) 
                && !product.ContainerType.Equals("03") && !product.ContainerType.Equals("05"))
                // Nitrogen cryo-containers can change status (full to empty) when going 
                // from 0001 to 0002 store location
            {
                return gmAllowsError.status;
            } 
            if (!container.ContainerType.Equals(product.ContainerType))
            {
                return gmAllowsError.containertype;
            } 
            return gmAllowsError.none;
        }
    }
}
