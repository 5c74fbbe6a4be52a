/*
 * An exception type with no message or data beyond the Exception defaults.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions {
	public class PasswordNotMatchingException : Exception {
		public PasswordNotMatchingException () {
		}
	}
}
