namespace Vallalor.Babel.Validating.ErrorHandler
{
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Session;

	/// <summary>
	/// ValidationErrorHandler of the claims returned from another plant.
	/// </summary>
	public class SortingClaimsP2PValidationErrorHandler : SortingDefaultErrorHandler
	{
		/// <summary>
		/// Current session
		/// </summary>
		private BabelSession session = BabelSession.Instance;

		/// <summary>
		/// Handle a wrong plant.
		/// A container of the plant the claims come from is the one looked for: there isn't an exception
		/// and the container stays in its plant.
		/// </summary>
		protected override HandleValidationErrorException HandleWrongPlant(IContainer container, string message, string caption, System.Collections.Generic.List<string> messages)
		{
			if (this.session.ScannedDeliverable is ClaimsP2PMovement
				&& ((ClaimsP2PMovement)this.session.ScannedDeliverable).Plant.Equals(container.Plant))
			{
				return null;
			}
			return base.HandleWrongPlant(container, message, caption, messages);
		}
	}
}
