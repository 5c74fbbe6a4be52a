/*
 * Holds a ContainerNumb and ManufCylNumber pair, set once by the constructor and read-only
 * afterwards. Neither value is checked, so either may be null or empty.
 */
namespace Vallalor.Babel.BO {
	/// <summary>
	/// Summary description for SearchCriterium.
	/// </summary>
	public class SearchCriterium {
		public SearchCriterium(string containerNumb, string manufCylNumber) {
			this.containerNumb = containerNumb;
			this.manufCylNumber = manufCylNumber;
		}

		public string ContainerNumb {
			get { return containerNumb; }
		}

		public string ManufCylNumber {
			get { return manufCylNumber; }
		}

		private string containerNumb;
		private string manufCylNumber;
	}
}
