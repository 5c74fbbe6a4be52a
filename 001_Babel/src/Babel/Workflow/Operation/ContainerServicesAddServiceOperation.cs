/*
 * Adds a service to a container's service list, treating a second service with the same product
 * number as a duplicate that the user must confirm.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// Summary description for ContainerServicesAddServiceOperation.
	/// </summary>
	public class ContainerServicesAddServiceOperation
	{
		private BabelResourceManager manager = BabelResourceManager.Instance;

		public void Operate(ContainerServices containerServices, IService service)
		{
			IService existService = null;							

			//Check it the service already exist;
			foreach (IService caService in containerServices.Services)
			{
				// Services are matched by product number alone, and only the first match is kept.
				if (caService.Product.ProductNumber.Equals(service.Product.ProductNumber))
				{
					existService = caService;
					break;
				}
			}

			if (existService != null)
			{
				DialogResult res = BabelDialog.Show(string.Format(manager.GetString("SERVICE_ALREADY_SCANNED"), service.Product.ProductNumber), string.Empty,	Vallalor.Babel.Dialog.MessageBoxButtons.YesNo);

				// Any answer other than Yes leaves the list exactly as it was.
				if (res != DialogResult.Yes)
				{
					return;
				}
                containerServices.Services.Remove(existService);
			}

			if (existService == null)
			{
				containerServices.Services.Add(service);
			}
		}
	}
}
