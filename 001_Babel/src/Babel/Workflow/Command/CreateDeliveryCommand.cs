/*
 * Stores the inputs for one delivery creation and hands them to the shared operation only when
 * Execute runs. Each constructor fills one of three input sets: the full header values, a
 * Costcenter or a ProductionOrder. Fields that the chosen constructor does not set keep their
 * defaults. Execute picks the matching Operate overload from whichever object field is set.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Command
{
    public class CreateDelivery : ICommand
    {
        private CreateDeliveryOperation operation;
        
        private string customerNo;
        private string plant;
        private string salesOrganisation;
        private string distributionChannel;
        private string division;
        private string salesGroup;
        private string deliveryType;
        private string customerPoNumber;
        private string customerPoDate;
        private bool isSoldToCustomer;

        private bool isFreeOfCharge;
        private Vallalor.Babel.BO.Costcenter costcenter;
        private ProductionOrder productionOrder;

        #region Constructor: CreateDelivery

        /// <summary>
        /// Captures the header values for a customer delivery. Operate reads customerNo as a
        /// sold-to number when isSoldToCustomer is true and as a ship-to number otherwise.
        /// </summary>
        public CreateDelivery(CreateDeliveryOperation operation, bool isSoldToCustomer, string customerNo, string plant, 
                                                       string salesOrganisation, string distributionChannel, string division, 
                                                       string deliveryType, string salesGroup, string customerPoNumber, 
                                                       string customerPoDate, bool isFreeOfCharge)
        {
            this.operation = operation;
            this.customerNo = customerNo;
            this.plant = plant;
            this.salesOrganisation = salesOrganisation;
            this.distributionChannel = distributionChannel;
            this.division = division;
            this.salesGroup = salesGroup;
            this.deliveryType = deliveryType;
            this.isSoldToCustomer = isSoldToCustomer;

            this.customerPoNumber = customerPoNumber;
            this.customerPoDate = customerPoDate;

            this.isFreeOfCharge = isFreeOfCharge;
        } // Constructor
        #endregion

        #region Constructor: CreateDeliveryFromMainMenu (Costcenter costcenter)

        /// <summary>
        /// Leaves every string field null and both flags false; Execute uses only the Costcenter
        /// from this instance.
        /// </summary>
        public CreateDelivery(CreateDeliveryOperation operation, Costcenter costcenter)
        {
            this.operation = operation;
            this.costcenter = costcenter;
        } // Constructor
        #endregion

        #region Constructor: CreateDeliveryFromMainMenu (ProductionOrder productionOrder)
        /// <summary>
        /// As with the Costcenter constructor, only the ProductionOrder is read later.
        /// </summary>
        public CreateDelivery(CreateDeliveryOperation operation, ProductionOrder productionOrder)
        {
            this.operation = operation;
            this.productionOrder = productionOrder;
        } // Constructor
        #endregion

        #region Execute
        public void Execute()
        {
            // Costcenter is tested first, so it wins if both objects are set. When neither is set,
            // the header-value overload runs with whatever the first constructor stored.
            if (costcenter != null)
            {
                operation.Operate(costcenter);
            }
            else if (productionOrder != null)
            {
                operation.Operate(productionOrder);
            }
            else
            {
                operation.Operate(isSoldToCustomer, customerNo, plant, salesOrganisation, distributionChannel, division, deliveryType, 
                        salesGroup, customerPoNumber, customerPoDate, isFreeOfCharge);
            }
        } // void Execute ()
        #endregion
    } // class CreateDelivery
} // namespace Vallalor.Babel.Workflow.Command
