/*
 * Command that keeps a purchase order, a pallet and its cylinders so that Execute can later hand
 * them, unchanged and in this order, to the toll palletisation completing operation.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    internal class CompleteTollPalletisation : ICommand
    {
        private CompleteTollPalletisationOperation operation;
        private PurchaseOrder purchaseOrder;
        private Pallet pallet;
        private List<Cylinder> cylinders;

        public CompleteTollPalletisation(CompleteTollPalletisationOperation operation, PurchaseOrder purchaseOrder,
            Pallet pallet, List<Cylinder> cylinders)
        {
            this.operation = operation;
            this.purchaseOrder = purchaseOrder;
            this.pallet = pallet;
            // The caller's list reference is kept, so any change made to that list before Execute
            // is what the operation receives.
            this.cylinders = cylinders;
        }

        public void Execute()
        {
            operation.Operate(purchaseOrder, pallet, cylinders);
        }
    }
}
