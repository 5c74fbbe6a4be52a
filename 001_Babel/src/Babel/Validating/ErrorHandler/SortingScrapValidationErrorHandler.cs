/*
 * Changes wrong-stock-type handling in sorting when the scanned deliverable is a ScrapMovement and
 * the container's stock type is "1" or "2". If no item has picked containers yet, the session
 * deliverable is replaced by a new ScrapMovement with the same number and the container's stock
 * type, and null is returned. In every other case the default sorting handling applies.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    public class SortingScrapValidationErrorHandler : SortingDefaultErrorHandler
    {
        private BabelSession session = BabelSession.Instance;

        public SortingScrapValidationErrorHandler() : base()
        {
        }

        protected override HandleValidationErrorException HandleWrongStockType(IContainer container, string message, string caption, List<string> messages)
        {
            if (session.ScannedDeliverable is ScrapMovement && (container.StockType.Equals("1") || container.StockType.Equals("2")))
            {
                foreach( AItem item in session.ScannedDeliverable.Items)
                {
                    // Once any container has been picked, the stock type stays fixed and the
                    // default error handling applies.
                    if (item.PickedContainerCount > 0)
                    {
                        return base.HandleWrongStockType(container, message, caption, messages);
                    }
                }
                session.ScannedDeliverable = new ScrapMovement(((ScrapMovement)session.ScannedDeliverable).Number, container.StockType);       
                return null;
            }
            return base.HandleWrongStockType(container, message, caption, messages);
        }
    }
}
