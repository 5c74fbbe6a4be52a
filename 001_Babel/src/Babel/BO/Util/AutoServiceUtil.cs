using System;
using System.Collections.Generic;
using Vallalor.Babel.Session;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// Books the services that SAP configures to be added to deliveries automatically (auto services).
    /// </summary>
    public class AutoServiceUtil
    {
        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Single shared instance. Init clears the list before it is filled again.
        /// </summary>
        public static readonly AutoServiceUtil Instance = new AutoServiceUtil();

        private List<AutoService> autoServices = new List<AutoService>();

        private AutoServiceUtil()
        {
        }

        public List<AutoService> AutoServices
        {
            get { return autoServices; }
        }

        /// <summary>
        /// Forgets all auto services.
        /// </summary>
        public void Init()
        {
            autoServices.Clear();
        }

        public void AddAutoService(AutoService autoService)
        {
            autoServices.Add(autoService);
        }

        /// <summary>
        /// Books the auto services that apply to the delivery. An auto service applies when its company code,
        /// line mode and delivery type fit, and the delivery's items of the given type hold its control material
        /// (or containers of its container type) in its control status - or, without the present flag, hold none.
        /// The service is booked on the delivery's item of the service material; without such an item one is
        /// created if the add flag is set. With the item specific quantity flag the quantity counts per control unit.
        /// </summary>
        public void ProcessAutoService(Delivery delivery, DeliveryItemType deliveryItemType)
        {
            BabelSession session = BabelSession.Instance;

            foreach (AutoService autoService in autoServices)
            {
                if (!autoService.CompanyCode.Equals(delivery.BuKrs)
                    || !autoService.IsCorrectLineMode(session.BabelIsOnline)
                    || !autoService.IsCorrectDeliveryType(delivery.DeliveryType))
                {
                    continue;
                }

                // Sums the delivered quantity of the items that meet every criterion. An empty
                // criterion matches every item.
                decimal controlQuantity = 0;
                foreach (DeliveryItem item in delivery.GetDeliveryItems(deliveryItemType))
                {
                    if ((autoService.ControlMaterial.Equals(string.Empty) || autoService.ControlMaterial.Equals(item.MatNr))
                        && (autoService.ContainerType.Equals(string.Empty) || (item.Product != null && autoService.ContainerType.Equals(item.Product.ContainerType)))
                        && (autoService.MoveTypeControl.Equals(string.Empty) || autoService.MoveTypeControl.Equals(item.Status)))
                    {
                        controlQuantity += item.QuantityDelivered;
                    }
                }

                // With the present flag the service needs a control quantity above zero; without
                // it, the quantity must be zero.
                if (autoService.IsPresent != (controlQuantity > 0))
                {
                    continue;
                }

                // With an item-specific quantity, 2 per unit and a control quantity of 3 book 6.
                decimal quantity = autoService.IsItemSpecificQuantity ? autoService.Quantity * controlQuantity : autoService.Quantity;
                Product product = session.GetProduct(autoService.ServiceMaterial);
                // Services whose material is unknown, or whose quantity is not positive, are
                // skipped.
                if (product == null || quantity <= 0)
                {
                    continue;
                }

                ExtraService service = new ExtraService(product);
                service.Quantity = quantity;

                DeliveryItem serviceItem = null;
                // Books onto the first service item of the service material.
                foreach (DeliveryItem item in delivery.GetDeliveryItems(DeliveryItemType.Service))
                {
                    if (item.MatNr.Equals(product.ProductNumber))
                    {
                        serviceItem = item;
                        break;
                    }
                }

                log.DebugFormat("ProcessAutoService: service {0} quantity {1} for delivery {2}", product.ProductNumber, quantity, delivery.Number);
                if (serviceItem != null)
                {
                    serviceItem.AddDeliveredUntracked(service);
                }
                else if (autoService.IsAdded)
                {
                    // Without a move type action the new item is created in the empty status.
                    string status = autoService.MoveTypeAction.Equals(string.Empty) ? AContainer.Empty : autoService.MoveTypeAction;
                    new DeliveryItemCreator(delivery, DeliveryItemType.Service).CreateDeliveryItem(service, status);
                }
            }
        }
    }
}
