/*
 * Creates new PurchaseOrderItems for one purchase order and appends them to its Items. Both public
 * overloads start from the protected CreatePurchaseOrderItem(). It sets the order number, the next
 * position number, an ordered quantity of zero and the insert flag "I", then copies storage
 * location and status from the order's first item. The container overload then fills product and
 * status from the container, and the other overload fills them from its arguments.
 */
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO.Util
{
    public class PurchaseOrderItemCreator
    {
        private PurchaseOrder purchaseOrder;
        private BabelSession session = BabelSession.Instance;

        public PurchaseOrderItemCreator(PurchaseOrder purchaseOrder)
        {
            this.purchaseOrder = purchaseOrder;
        }

        public PurchaseOrderItem CreatePurchaseOrderItem(IContainer container)
        {
            PurchaseOrderItem item = CreatePurchaseOrderItem();
            
            // Pallets and ice bins take the empty material with status "01"; all other containers
            // take the full material with "02". Either way the status copied from the first item
            // is overwritten.
            if ((container is Pallet) || (container is IceBin))
            {
                item.Product = session.GetProduct(container.MatNrEmpty);
                item.MatNr = container.MatNrEmpty;
                item.ContainerStatus = "01";
            } 
            else
            {
                item.Product = session.GetProduct(container.MatNrFull);
                item.MatNr = container.MatNrFull;
                item.ContainerStatus = "02";
            }
            
            item.AddPickedContainer(container);
            // In both branches the unit comes from the empty product's sales unit.
            item.Unit = container.EmptyProduct.SalesUnit;
            
            return item;
        }

        public PurchaseOrderItem CreatePurchaseOrderItem(Product product, int qty, string status)
        {
            PurchaseOrderItem item = CreatePurchaseOrderItem();
            item.MatNr = product.ProductNumber;
            item.Product = product;
            item.QuantityActual = qty;
            item.Unit = product.SalesUnit;
            item.ContainerStatus = status;
            return item;
        }

        protected PurchaseOrderItem CreatePurchaseOrderItem()
        {
            PurchaseOrderItem item = new PurchaseOrderItem(purchaseOrder);
            item.PoNumber = purchaseOrder.Number;
            // The position number is computed before this item is added to the order's Items.
            item.ItemNumber = PosNumberCreator.GetNextNumber(purchaseOrder);
            item.QuantityOrdered = 0;
            item.UpdateFlag = "I";
            // This runs before the Add, so the first item of an empty order leaves LagerOrt and
            // ContainerStatus unset instead of copying them from itself.
            if (purchaseOrder.Items.Count > 0)
            {
                item.LagerOrt = (purchaseOrder.Items[0] as PurchaseOrderItem).LagerOrt;
                item.ContainerStatus = (purchaseOrder.Items[0] as PurchaseOrderItem).ContainerStatus;
            }
            purchaseOrder.Items.Add(item);
            return item;
        }
    }
}
