/*
 * Holds the fixed codes that the business objects compare with, or write into, interface
 * structures: object and lock types, update flags, stock types, storage locations, limits for
 * vessel properties and more. The codes are strings, so comparisons are exact and leading zeros
 * count. The goods movements, for example, test a container's StorageLoc and StockType against
 * StorageLocationWarehouse and StockTypeClaimed. Every member is const, so its value is copied
 * into each calling assembly at compile time, and changing one means rebuilding the callers.
 */
namespace Vallalor.Babel.BO
{
  /**
   * Diese Klasse definiert Konstanten, die die Soft- und Hardwareschnittstellen benutzen.
   */
  public abstract class ABabelObjectConst
  {
    /// <summary>
    /// Object type codes are three-character, zero-padded strings; compare them as strings, not as
    /// numbers, because a value without the padding will not match.
    /// </summary>
    public const string ObjectTypeContainer = "001";
    public const string ObjectTypeSdOrder = "002";
    public const string ObjectTypeSdOrderItem = "003";
    public const string ObjectTypeDelivery = "004";
    public const string ObjectTypeDeliveryItem = "005";
    public const string ObjectTypeTour = "006";
    public const string ObjectTypePOrder = "007";
    public const string ObjectTypePOrderItem = "008";
    public const string ObjectTypeInventory = "009";
    public const string ObjectTypeInventoryItem = "010";
    public const string ObjectTypeMaterialDoc = "011";
    public const string ObjectTypeMaterialDocItem = "012";
    public const string ObjectTypeFillStation = "013";
    public const string ObjectTypeProcessOrder = "014";
    public const string ObjectTypeSepProcess = "015";
    public const string ObjectTypeTestDate = "019";
    /// <summary>
    /// Lock type codes use two characters, unlike the three-character object types above.
    /// </summary>
    public const string LockTypeCustomer = "01";
    public const string LockTypeVendor = "02";
    public const string LockTypeSto = "03";
    public const string LockTypeGm = "04";
    /// <summary>
    /// Update flags are single upper-case letters; string equality is case-sensitive, so lower-case
    /// input does not match.
    /// </summary>
    public const string UpdateFlagDelete = "D";
    public const string UpdateFlagInsert = "I";
    public const string UpdateFlagUpdate = "U";
    public const string UpdateFlagComplete = "C";
    // stocktype
    public const string StockTypeWarehouse = "1";
    public const string StockTypeQualityInspection = "2";
    public const string StockTypeBlocked = "3";
    public const string StockTypeClaimed = "4";
    public const string StockTypeConsignment = "5";
    // movement status
    public const string MovementStatusValid = "01";
    public const string MovementStatusInvalid = "02";
    public const string MovementStatusSolved = "03";
    // tracking type
    public const string TrackingTypeTracked = "01";
    public const string TrackingTypeUntracked = "02";
    public const string TrackingTypeOfflineService = "03";
    public const string TrackingTypeOnlineService = "04";
    // storage locations
    public const string StorageLocationWarehouse = "0001";
    public const string StorageLocationTesting = "0002";
    public const string StorageLocationAnalysis = "0003";
    // manufacturer
    public const string ManufacturerIdUnknown = "99";
    // partner function
    public const string customerPartnerFunctionWE = "WE";
    public const string customerPartnerFunctionAG = "AG";
    // document type
    public const string docTypeDelivery = "J";
    // unit of quantity
    public const string salesUnitPiece = "ST";
    public const string divisionDefault = "99";
    // period indicator
    public const string PeriodIndicatorDay = "";
    public const string PeriodIndicatorWeek = "1";
    public const string PeriodIndicatorMonth = "2";
    public const string PeriodIndicatorYear = "3";
    // matnr length
    public const int matnrLength = 9;
    // online offline
    public const string OnlineOffline = "0";
    public const string Online = "1";
    public const string Offline = "2";

    /// <summary>
    /// A protected constructor on an abstract class means no instance can be created directly, only
    /// through a subclass.
    /// </summary>
    protected ABabelObjectConst() {
    }

    #region max values
    // obere Grenzen für Gefäßeigenschaften
    public const decimal MaxWorkingPressure = 999.99m;
    public const decimal MaxTestPressure = 999.99m;
    public const decimal MaxWaterCapa = 9999999999.999m;
    public const decimal MaxWeight = 9999999999.999m;
    public const decimal MaxActualTare = 9999999999.999m;
    public const decimal MaxCompleteTare = 9999999999.999m;
    #endregion
  }
}
