namespace Vallalor.Babel.Validating.ErrorHandler
{
	/// <summary>
	/// ValidationErrorHandler of the sorting scenarios; they handle the errors as the default handler
	/// unless a scenario's handler says otherwise.
	/// </summary>
	public class SortingDefaultErrorHandler : DefaultValidationErrorHandler
	{
	}
}
