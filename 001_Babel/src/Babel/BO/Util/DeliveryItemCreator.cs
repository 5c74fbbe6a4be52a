using System;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// Creates a delivery item for a container or an untracked product the delivery has no item for (extra load).
    /// When picking (Outbound) the container is added as picked, otherwise as delivered.
    /// </summary>
    public class DeliveryItemCreator
    {
        private Delivery delivery;
        private DeliveryItemType deliveryItemType;

        public DeliveryItemCreator(Delivery delivery, DeliveryItemType deliveryItemType)
        {
            this.delivery = delivery;
            this.deliveryItemType = deliveryItemType;
        }

        /// <summary>
        /// Creates the item for the container's product in the given status and adds the container to it.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="status">Container status of the item ("01" empty, "02" full).</param>
        public DeliveryItem CreateDeliveryItem(IContainer container, string status)
        {
            // Only the full status picks the full product. Any other status uses the empty
            // product.
            Product product = AContainer.Full.Equals(status) ? container.FullProduct : container.EmptyProduct;
            // The item is already in delivery.Items before the container is added to it.
            DeliveryItem item = CreateDeliveryItem(product, status);
            item.LgOrt = container.StorageLoc;
            if (deliveryItemType == DeliveryItemType.Outbound)
            {
                item.AddPickedContainer(container);
            }
            else
            {
                item.AddDeliveredContainer(container);
            }
            return item;
        }

        /// <summary>
        /// Creates the item for the untracked product and adds its quantity to it.
        /// </summary>
        /// <param name="untracked">The untracked product.</param>
        /// <param name="status">Container status of the item ("01" empty, "02" full).</param>
        public DeliveryItem CreateDeliveryItem(IUntracked untracked, string status)
        {
            DeliveryItem item = CreateDeliveryItem(untracked.Product, status);
            // Untracked products are always booked on the warehouse storage location.
            item.LgOrt = ABabelObjectConst.StorageLocationWarehouse;
            if (deliveryItemType == DeliveryItemType.Outbound)
            {
                item.AddPickedUntracked(untracked);
            }
            else
            {
                item.AddDeliveredUntracked(untracked);
            }
            return item;
        }

        /// <summary>
        /// The position number is taken before the item is added to delivery.Items.
        /// </summary>
        private DeliveryItem CreateDeliveryItem(Product product, string status)
        {
            DeliveryItem item = new DeliveryItem();
            item.DeliveryNumber = delivery.Number;
            item.ItemNumber = PosNumberCreator.GetNextNumber(delivery);
            item.BuKrs = product.BuKrs;
            item.MatNr = product.ProductNumber;
            item.Tracked = product.Tracked;
            item.Product = product;
            item.Status = status;
            item.ItemType = DeliveryItem.MapItemType2String(deliveryItemType, status, delivery.DeliveryType, product.IsConfigurable, delivery.IsFreeOfCharge);
            item.Unit = delivery.GetItemUnit(product);
            // a delivery on a cost centre or production order has no shipping point: the session's plant issues it
            item.Werks = string.IsNullOrEmpty(delivery.VStel) ? BabelSession.Instance.Plant.Werks : delivery.VStel;
            // Ordered 0 because the delivery did not request this item. Update flag "I" is set as
            // for created purchase order items.
            item.QuantityOrdered = 0;
            item.UpdateFlag = "I";
            delivery.Items.Add(item);
            return item;
        }
    }
}
