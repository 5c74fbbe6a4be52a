/*
 * Exception that carries a list of process orders, stored by reference and returned as the same
 * list instance through ProcessOrders.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{    
    public class MultipleProcessOrdersException : Exception
    {
        private List<ProcessOrder> orders;
        
        public MultipleProcessOrdersException(List<ProcessOrder> orders)
        {
            this.orders = orders;
        }

        public List<ProcessOrder> ProcessOrders
        {
            get { return this.orders; }
        }       
    }
}
