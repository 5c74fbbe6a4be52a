/*
 * Session error codes with explicit numbers 1 to 23, so reordering members keeps their values.
 */
namespace Vallalor.Babel.Session
{
    /// <summary>
    /// Errors for session handling
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// Numbering starts at 1, so an unassigned ErrorType holds 0, which matches no member.
        /// </summary>
        SessionTimestampNotUpdatable = 1,
        UserAlreadyRunsASession = 2,
        ConnectionNotPossible = 3,
        SessionDataNotValid = 4,
        UserNotExists = 5,
        UserNotUpdatable = 6,
        WrongPasswd = 7,
        ObjectNotLoadable = 8,
        ObjectNotRemovable = 9,
        ParameterNotExists = 10,
        ObjectNotRestorable = 11,
        ContainerNotFoundForId = 12,
        ContainerNotFoundForBarcode = 13,
        EnterIdOrBarcode = 14,
        InvalidType = 15,
        ContainerLocked = 16,
        LegacyMappingBC = 17,
        LegacyMappingID = 18,
        SessionNotExists = 19,
        LegacyMappingManufData = 20,
        LegacyMappingProduct = 21,
        LegacyMappingCustomer = 22,
        ObjectNotFound = 23,
    }
}
