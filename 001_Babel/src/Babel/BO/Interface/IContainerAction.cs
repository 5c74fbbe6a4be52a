/*
 * Callback accepted by IHelper.ProcessPallet; ErrorsHandled returns a bool for a container's error
 * table.
 */
using System;
using System.Collections;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.BO
{
    public interface IContainerAction
    {
        bool ErrorsHandled(Object reference, Hashtable errors, Transactions transaction, IContainer container);
    }
}
