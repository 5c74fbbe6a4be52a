/*
 * Exception without message or data, named for a delivery number that already exists.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions {
	public class DeliveryNumberAlreadyExistsException : Exception {
		public DeliveryNumberAlreadyExistsException() { }
	}
}
