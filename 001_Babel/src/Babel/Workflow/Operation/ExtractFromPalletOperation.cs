using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// Summary description for ExtractFromPalletOperation.
	/// </summary>
	public class ExtractFromPalletOperation
	{
		private BabelSession session 
									= BabelSession.Instance;
		
		/// <summary>
		/// removes the cylinder from the pallet and updates or saves the pallet
		/// </summary>
		/// <param name="pallet"></param>
		/// <param name="cylinder"></param>
		/// <param name="updateMovement"></param>
		internal void Operate(Pallet pallet, Cylinder cylinder, bool updateMovement)
		{
			// The cylinder's link is cleared even when the pallet's list does not contain it.
			cylinder.Pallet = null;
			if (pallet.Cylinder.Contains(cylinder))
				pallet.Cylinder.Remove(cylinder);

			try
			{
				// updateMovement chooses between UpdateContainer and SaveContainer.
				if (updateMovement)
					session.UpdateContainer((IContainer)pallet);
				else
					session.SaveContainer(pallet);
			}
			catch(System.Exception ex)
			{
				// The error is shown and rethrown. The in-memory removal above is not undone.
				BabelDialog.Show(ex.Message);
				throw ex;
			}
		}
	}
}
