/*
 * Parameterless exception type with no message or data beyond the base Exception.
 */
using System;

namespace Vallalor.Babel.Validating.Validators.Exceptions
{
    public class CrossBorderMovementRequiredException : Exception
    {

    public CrossBorderMovementRequiredException() : base()
    {
    }

    }
}
