/*
 * Handles ordinary deliveries (item type AnyDeliver). It decides whether a scanned container fits
 * the delivery and, when containers match no open item, loads them as extra load. Online, the
 * inherited container-state check decides; offline, any picking number is enough.
 */
using Vallalor.Babel.BO;
using System;
using Vallalor.Babel.Session;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
	/// <summary>
	/// Bildet eine Kapsel für Container und Deliveries, bietet Methoden zum Liefern, Umsetzen, Rücknehmen, etc...
	/// </summary>
	public class DeliveringDeliverHelper : ADeliveringDeliverHelper
	{
		#region fields 

		private BabelSession session = BabelSession.Instance;

		#endregion

		#region constructors

		public DeliveringDeliverHelper(Delivery delivery, IContainer container)
             : base(delivery, container, DeliveryItemType.AnyDeliver) { }
		#endregion

		#region BO specific

		#region Belegabhängig online

		public override bool IsForTransaction()
		{
			if (session.BabelIsOnline)
			{
				return CheckContainerState(DeliveryItemType.AnyDeliver);
			}
			// Offline, an empty picking number means the container has no order assignment and is
			// rejected.
			return !this.container.PickingNumber.Equals(string.Empty);
		}

		#endregion
	
		#region Neue Ladelogik online

		public override void AddContainerAsExtraload()
		{
			if (AllowsContainerAsExtraLoad())
			{
				// New deliveries skip the confirmation. Otherwise any result other than No goes on
				// to loading.
				DialogResult res = Deliverable is Delivery && (Deliverable as Delivery).IsNew ?
					DialogResult.Yes : ShowNotNeededDialog(containerItemMapping.ExtraLoad);
					switch (res)
					{
						case DialogResult.No: return;
						case DialogResult.Yes:
							break;
					}
				// containerItemMapping comes from ContainerNeeded, which must already have run
				// before this check and the base call.
				session.CheckAvailability(containerItemMapping);
				base.AddContainerAsExtraload();
			}
			else
			{
				ShowNotNeededInformation(containerItemMapping.ExtraLoad);
			}
		}

		#endregion

		#endregion

	}
}
