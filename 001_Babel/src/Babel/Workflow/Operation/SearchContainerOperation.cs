/*
 * Runs a container search on the shared session, choosing the search method by the session's
 * selected container type and storing the result in SearchResults. Only the cylinder search uses
 * manufCylNumber.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation {
	public class SearchContainerOperation {

		private BabelSession session = BabelSession.Instance;

		internal void Operate (string containerNumber, string manufCylNumber) {
			switch (this.session.SelectedContainerType) {
				case ContainerType.Bundle:
					this.session.SearchResults = this.session.SearchBundle (containerNumber);
					break;
				case ContainerType.Cylinder:
					this.session.SearchResults = this.session.SearchCylinder (containerNumber,
						manufCylNumber);
					break;
				case ContainerType.Generic:
					this.session.SearchResults = this.session.SearchGenericContainer (containerNumber);
					break;
				case ContainerType.IceBin:
					this.session.SearchResults = this.session.SearchIceBin (containerNumber);
					break;
				case ContainerType.Pallet:
					this.session.SearchResults = this.session.SearchPallet (containerNumber);
					break;
				// Other container types leave SearchResults unchanged.
				default:
					break;
			}
		}
	}
}
