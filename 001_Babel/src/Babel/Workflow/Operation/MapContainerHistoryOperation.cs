using Vallalor.Babel.Navigation;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// Maps single package with temporary barcode to a new containerhistory entry
	/// </summary>
	public class MapContainerHistoryOperation
	{
		/// <summary>
		/// Runs the command
		/// </summary>
        /// <param name="containerid">Containerid</param>
        /// <param name="tempBarcode">temporarily barcode</param>
        public void Operate(string containerid, string tempBarcode)
        {
            // A false result from the session becomes ActionAbortedException so the workflow
            // stops; success returns nothing.
            if( !BabelSession.Instance.MapContainerHistory( containerid, tempBarcode ) )
            {			
                throw new Exceptions.ActionAbortedException();
		    }
        }
	}
}
