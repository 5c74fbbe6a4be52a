using System;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// Container status of a product, container or item: "01" empty, "02" full.
    /// </summary>
    public class Status
    {
        private string status;

        public Status(string status)
        {
            this.status = status;
        }

        public Status(Product product)
        {
            // Stores the same constants that IsFull compares against, so Product and container
            // states are normalised.
            this.status = product.IsFull ? AContainer.Full : AContainer.Empty;
        }

        public Status(IContainer container)
        {
            this.status = container.IsFull ? AContainer.Full : AContainer.Empty;
        }

        public Status(DeliveryItem item)
        {
            // Keeps the item's raw status string unchanged; IsFull is true only if it equals
            // AContainer.Full.
            this.status = item.Status;
        }

        public bool IsFull
        {
            get { return AContainer.Full.Equals(status); }
        }

        /// <summary>
        /// Whether the status is the given one.
        /// </summary>
        public bool Equals(string status)
        {
            // Throws if the status passed to the constructor was null.
            return this.status.Equals(status);
        }
    }
}
