using System;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// A hardware product (e.g. a valve) that SAP knows: added to containers as a service in the
    /// container services, and booked as an untracked product when sorting hardware.
    /// </summary>
    public class Hardware : ExtraService
    {
        /// <summary>
        /// Adds nothing to ExtraService; the type only marks the product as hardware.
        /// </summary>
        public Hardware(Product product) : base(product)
        {
        }
    }
}
