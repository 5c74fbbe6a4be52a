/*
 * Picks a newly created delivery online, using the P2P pick for stock deliveries and the normal
 * pick otherwise.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    public class FinishNewDeliveryPickOperation
    {
        #region Fields
        BabelSession session = BabelSession.Instance;
        #endregion Fields


        #region Methods
        
        /// <summary>
        /// Pick new generated delivery
        /// </summary>
        /// <param name="delivery">Delivery to pick</param>
        public void Operate(Delivery delivery)
        {
            bool success = false;

            // The new number is set only around the pick call and reset before the result is
            // checked, so it is also reset on failure, before ActionAbortedException is thrown.
            delivery.SetNewNumber();

            if (delivery.IsStock || delivery.IsStockCC)
            {
                success = session.PickOnlineDelivery4P2P(delivery);
            }
            else
            {
                success = session.PickOnlineDelivery(delivery);
            }

            delivery.ResetNewNumber();

            if (!success)
            {
                throw new ActionAbortedException();
            }
        }

        #endregion Methods
    }
}
