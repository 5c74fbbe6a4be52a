/*
 * Holds a barcode and a claim label as settable strings; ClaimLabel reads and writes the
 * claimNumber field.
 */
using System;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Action {
	class ClaimData {

		private string barcode;
		private string claimNumber;

		#region public properties

		public string Barcode {
			set {
				this.barcode = value;
			}
			get {
				return this.barcode;
			}
		}

		public string ClaimLabel {
			set {
				this.claimNumber = value;
			}
			get {
				return this.claimNumber;
			}
		}

		#endregion
	}
}
