/*
 * Wraps a sales document type code and turns it into a localized label. ToString maps each known
 * code to a resource string from the shared resource manager. Unknown codes fall back to
 * Object.ToString, which returns the class's full type name.
 */
using System;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.BO {
	public class SalesDocumentType {
		public SalesDocumentType(string type) {
			this.type = type;
		}

		public string Type {
			get { return type; }
		}

		public override string ToString() {
			// A null code throws on this first Equals call.
			if (type.Equals("01"))
				return manager.GetString("DELIVERYTYPE_DELIVER");
			else if (type.Equals("02"))
				return manager.GetString("DELIVERYTYPE_CLAIM");
			else if (type.Equals("06"))
				return manager.GetString("DELIVERYTYPE_CASH_SALES");
			else if (type.Equals("66"))
				return manager.GetString("DELIVERYTYPE_CASH_SALES_EC");
			else if (type.Equals("11"))
				return manager.GetString("DELIVERYTYPE_RETURN_EMPTIES");
			else if (type.Equals("09"))
				return manager.GetString("DELIVERYTYPE_BLANK_VOUCHER");
			else if (type.Equals("13"))
				return manager.GetString("DELIVERYTYPE_FREE_OF_CHARGE");
			else
				return base.ToString();
		}

		private string type;
		private BabelResourceManager manager = BabelResourceManager.Instance;
	}
}
