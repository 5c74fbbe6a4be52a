/*
 * Wraps a ZMCT_S_UNIT record behind read-only properties. Without an argument it builds a record
 * with empty strings and both numeric fields set to 1; otherwise it stores the passed record.
 */
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
	public class ProductUnit
	{
		private ZMCT_S_UNIT unit = new ZMCT_S_UNIT();
	
		public ProductUnit()
		{
			unit.MEINH = string.Empty;
			unit.MSEH3 = string.Empty;
			unit.UMREN = 1;
			unit.UMREZ = 1;
		}

		public ProductUnit(ZMCT_S_UNIT unit)
		{
			this.unit = unit;
		}

		public string Meinh
		{
			get{return unit.MEINH;}
		}

		public string Mseh3
		{
			get{return unit.MSEH3;}
		}

		public decimal Umrez
		{
			get{return unit.UMREZ;}
		}

		public decimal Umren
		{
			get{return unit.UMREN;}
		}
	}
}
