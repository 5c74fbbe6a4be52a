/*
 * Exception with no message or data; only its type carries meaning.
 */
namespace Vallalor.Babel.Exceptions {
	
	public class ContainerNotNeededException : System.Exception {
		public ContainerNotNeededException(){}
	}
	
}
