/*
 * Asks the session to store an RFID tag for a container and aborts the current action with
 * ActionAbortedException when the session returns false.
 */
using System;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Operation
{
    public class SetRfidTagOperation
    {
        public void Operate(String containerId, String rfidTag)
        {
            if (! BabelSession.Instance.SetRfidTag(containerId, rfidTag))
            {
                throw new ActionAbortedException();
            }
        }    
    }
}
