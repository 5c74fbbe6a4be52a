namespace Vallalor.Babel.Validating.ErrorHandler
{
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Session;

	/// <summary>
	/// ValidationErrorHandler of storage location to storage location scenario.
	/// </summary>
	public class SortingSt2StValidationErrorHandler : SortingDefaultErrorHandler
	{
		/// <summary>
		/// Current session
		/// </summary>
		private BabelSession session = BabelSession.Instance;
	
		/// <summary>
		/// Handle a wrong storage location.
		/// If the from storage location and current storage location of container equals 
		/// there isn't an exception
		/// </summary>
		/// <param name="container">
		/// The container to validate.
		/// </param>
		/// <param name="message">
		/// Message to display.
		/// </param>
		/// <param name="caption">
		/// Title of the displayed message.
		/// </param>
		/// <param name="messages">
		/// The messages to display.
		/// </param>
		/// <returns>
		/// HandleValidationErrorException if the from storage location and 
		/// current storage location not equals  
		/// </returns>
		protected override HandleValidationErrorException HandleWrongStorageLocation(IContainer container, string message, string caption, System.Collections.Generic.List<string> messages)
		{
			// A storage location move whose From location equals the container's current location
			// returns null, so no exception is raised. Any other case uses the base handling. A
			// null From throws NullReferenceException.
			if (this.session.ScannedDeliverable is ChangeStoreLocMovement
				&& ((ChangeStoreLocMovement)this.session.ScannedDeliverable).From.Equals(container.StorageLoc)) 
			{
				return null;
			}
			return base.HandleWrongStorageLocation(container, message, caption, messages);
		}
	}
}
