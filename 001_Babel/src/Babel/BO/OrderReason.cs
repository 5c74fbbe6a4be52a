/*
 * Wraps an order reason record and exposes its AUGRU, BEZEI and SPRAS fields as properties, with
 * BEZEI also returned by ToString.
 */
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
	public class OrderReason
	{
		private ZMCT_S_ORDER_REASON reason;

		/// <summary>
		/// Starts at -1; the private setter is not called anywhere in this class.
		/// </summary>
		private long oid = -1;

		public OrderReason( ZMCT_S_ORDER_REASON reason)
		{
			this.reason = reason;
		}

		protected OrderReason()
		{
			reason = new ZMCT_S_ORDER_REASON();
		}

		public long Oid
		{
			get {return oid;}
			private set {this.oid = value;}
		}

		public string Augru
		{
			get {return reason.AUGRU;}
			protected set {reason.AUGRU = value;}
		}

		public string Bezei
		{
			get {return reason.BEZEI;}
			protected set {reason.BEZEI = value;}
		}

		public string Spras
		{
			get {return reason.SPRAS;}
			protected set {reason.SPRAS = value;}
		}

		public override string ToString()
		{
			return Bezei;
		}
	}
}
