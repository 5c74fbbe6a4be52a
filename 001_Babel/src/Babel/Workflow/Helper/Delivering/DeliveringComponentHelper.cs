/*
 * Specializes the delivery helper for component deliveries, and for DeliverReturnsPo items when
 * the delivery is not a component. It decides whether a container goes to the transaction, and
 * that is always the case while offline. Extra-load containers are allowed only when every one has
 * container type '03' or '04'. Allowed ones are added after user confirmation and an availability
 * check; others are reported as not needed.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
    internal class DeliveringComponentHelper : ADeliveringDeliverHelper
    {
        BabelSession session = BabelSession.Instance;

        /// <summary>
        /// The item type is fixed once, here, from delivery.IsComponent.
        /// </summary>
        public DeliveringComponentHelper(Delivery delivery, IContainer container) : 
            base(delivery, container, ((delivery.IsComponent) ? DeliveryItemType.Component : DeliveryItemType.DeliverReturnsPo))
        {
            // all in base
        }

        public override bool IsForTransaction()
        {
            // While the session is offline the container is taken for the transaction without
            // checking its state.
            return (!session.BabelIsOnline ||
                    (CheckContainerState(DeliveryItemType)));
        }

        public override bool AllowsContainerAsExtraLoad()
        {
            // An empty extra-load list returns true.
            foreach (IContainer actC in containerItemMapping.ExtraLoad)
            {
                if (!(actC.ContainerType.Equals("03") ||
                    actC.ContainerType.Equals("04")))
                {
                    return false;
                }
            }
            return true;
        }

        public override void AddContainerAsExtraload()
        {
            if (AllowsContainerAsExtraLoad())
            {
                // Answering No leaves the mapping unchanged. The availability check is registered
                // before the base class adds the container.
                DialogResult dr = ShowNotNeededDialog(containerItemMapping.ExtraLoad);
                if (dr == DialogResult.No) return;

                //add check to be checked for the new container
                this.session.CheckAvailability(this.containerItemMapping);

                base.AddContainerAsExtraload();
            }
            else
            {
                ShowNotNeededInformation();
            }
        }

        /// <summary>
        /// Suppose the delivery is a component delivery, the ALLOW_PRODUCT_CHANGE_COMP parameter is
        /// set, the user may run master-data maintenance, and the only extra-load item is the
        /// scanned container. Then ContainerNotNeededException is thrown instead of showing the
        /// dialog, and the caller has to catch it. Every other case shows the not-needed
        /// information.
        /// </summary>
        public override DialogResult ShowNotNeededInformation()
        {
            // Material Change for components
            // With "ALLOW_PRODUCT_CHANGE_COMP"-WAS-Parameter it is possible to change the material
            // for component deliveries.
            if (
                // only for component delivery
                Delivery.IsComponent &&
                // WAS-Parameter set
                session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_COMP") &&
                // Access to material change tran
                session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance) &&
                // exactly one extra load item
                containerItemMapping.ExtraLoad.Count == 1 &&
                // and it is the scanned container
                Container.Equals(containerItemMapping.ExtraLoad[0])
            )
            {
                throw new ContainerNotNeededException();
            }
        
            return ShowNotNeededInformation(containerItemMapping.ExtraLoad);
        }
    }
}
