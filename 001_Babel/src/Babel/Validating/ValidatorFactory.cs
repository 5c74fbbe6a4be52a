namespace Vallalor.Babel.Validating
{
	using System;
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Validating.Validators;

	/// <summary>
	/// The validator factory is the access point to valid validators to a container.
	/// </summary>
	public class ValidatorFactory
	{

		/// <summary>
		/// The singleton instance of the ValidatorFactory.
		/// </summary>
		public static readonly ValidatorFactory Instance = new ValidatorFactory();
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ValidatorFactory"/> class. 
		/// Creates an <see cref="ValidatorFactory"/> instance
		/// </summary>
		private ValidatorFactory()
		{
		}

		/// <summary>
		/// Get the right validator to a spezific container.
		/// </summary>
		/// <param name="obj">
		/// The container to validate
		/// </param>
		/// <returns>
		/// The valid validator
		/// </returns>
		public IValidator GetValidator(IContainer obj)
		{
			// The type must match exactly, so subclasses of these types get no validator. A null
			// container throws NullReferenceException.
			Type type = obj.GetType();
			IValidator validator = null;

			if (type.Equals(typeof(Cylinder)))
			{
				// A new validator per call keeps each container binding separate.
				validator = new CylinderValidator();
			}
			else if (type.Equals(typeof(Pallet)))
			{
				validator = new PalletValidator();
			}
			else if (type.Equals(typeof(Bundle)))
			{
				validator = new BundleValidator();
			}
			else if (type.Equals(typeof(IceBin)))
			{
				validator = new IceBinValidator();
			}
			else if (type.Equals(typeof(GenericContainer)))
			{
				validator = new GenericContainerValidator();
			}
		
			if (validator != null)
			{
				validator.Container = obj;
			}

			// Null for any unmatched type; callers must check before use.
			return validator;
		}
	}
}
