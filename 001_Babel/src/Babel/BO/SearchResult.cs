/*
 * Read-only view over a ZMCT_S_SEARCH_RESULT record. Each property returns the matching record
 * field unchanged. Nothing is converted or validated, and no member can write back to the record.
 */
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// Summary description for SearchResult.
	/// </summary>
	public class SearchResult
	{
		/// <summary>
		/// Set once in the constructor and never reassigned, so every property reads from this
		/// record.
		/// </summary>
		private ZMCT_S_SEARCH_RESULT searchData;

		public SearchResult(ZMCT_S_SEARCH_RESULT searchData)
		{
			this.searchData = searchData;
		}

		/// <summary>
		/// No null check: with a null record, any property access throws.
		/// </summary>
		public string Barcode { get { return searchData.BARCODE; } }
		public string ContainerId { get { return searchData.CONTAINERID; }	}
		public string ContainerNumb { get { return searchData.CONTAINERNUMB; } }
		public string CustomerNumber { get { return searchData.CUSTOMERNUMBER; }	}
		public string Gewei { get { return searchData.GEWEI; } }
		public string ManufacturerId { get { return searchData.MANUFACTURERID; } }
		public string ManufCylNumber { get { return searchData.MANUFCYLNUMBER; } }
		public string MatNr { get { return searchData.MATNR; } }
		public decimal WaterCapa { get { return searchData.WATERCAPA; } }
		public string WaterVolUnit { get { return searchData.WATERVOLUNIT; } }
		public decimal Weight { get { return searchData.WEIGHT; } }
	}
}
