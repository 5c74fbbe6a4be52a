/*
 * Read-only wrapper over an untracked filling record: each property returns one field of the
 * record unchanged, and FillUntrack returns the record itself. The filling, analysis and approval
 * dates, times and users are given as the strings stored in the record.
 */
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
	public class UntrackedFillingInfo
	{
		private ZMCT_FILLUNTRACK filluntrack;

		/// <summary>
		/// Starts from a newly created record rather than null, so the properties can be read at
		/// once.
		/// </summary>
		public UntrackedFillingInfo()
		{
			filluntrack = new ZMCT_FILLUNTRACK();
		}

		public UntrackedFillingInfo(ZMCT_FILLUNTRACK filluntrack)
		{
			this.filluntrack = filluntrack;
		}

		public ZMCT_FILLUNTRACK FillUntrack
		{
			get { return filluntrack; }
		}

		public string InternalBatch
		{
			get { return filluntrack.INTERNALBATCH;}
		}

		public string CompanyCode
		{
			get { return filluntrack.COMPANYCODE;}
		}

		public string MaterialNumber
		{
			get { return filluntrack.MATNR;}
		}

		public string FillStation
		{
			get { return filluntrack.FILLSTATION;}
		}

		/// <summary>
		/// Quantity is the only numeric field, and Unit gives its unit.
		/// </summary>
		public decimal Quantity
		{
			get { return filluntrack.QUANTITY;}
		}

		public string Unit
		{
			get { return filluntrack.UNIT;}
		}

		public string Batchnumber
		{
			get { return filluntrack.BATCHNUMBER;}
		}

		public string FillDate
		{
			get{ return filluntrack.FILLDATE; }
		}
		public string FillTime
		{
			get{ return filluntrack.FILLTIME; }
		}
		public string FillUser
		{
			get{ return filluntrack.FILLUSER; }
		}

		public string AnalysisDate
		{
			get{ return filluntrack.ANALYSISDATE; }
		}
		public string AnalysisTime
		{
			get{ return filluntrack.ANALYSISTIME; }
		}
		public string AnalysisUser
		{
			get{ return filluntrack.ANALYSISUSER; }
		}

		public string ApprovalDate
		{
			get{ return filluntrack.APPROVALDATE; }
		}
		public string ApprovalTime
		{
			get{ return filluntrack.APPROVALTIME; }
		}
		public string ApprovalUser
		{
			get{ return filluntrack.APPROVALUSER; }
		}
	}
}
