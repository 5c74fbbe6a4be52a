using System;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.Session
{	
	/// <summary>
	/// Wraps one SapWas BAPIRET2 and gives typed checks for its message class (Id) and message
	/// number (Number). Both constructors that take a message may rewrite its MESSAGE text.
	/// </summary>
	public class ReturnParam
	{
		private Vallalor.Babel.SapWas.BAPIRET2 ret;
		private BabelResourceManager manager = BabelResourceManager.Instance;
        
		// Konstanten für die Filterung nach der Art der Meldung
		private const string error = "E";
		private const string info = "I";
		private const string abort = "A";
		private const string warn = "W";
		private const string success = "S";

		// Konstanten für die Filterung nach Meldungsnummer der MessageId
		private const string sessionNotExists = "069";
		/// <summary>
		/// A message number only has meaning together with the Id. "001" here and objectNotFound
		/// below share the same value, so HasError tells them apart only by the messageId it is
		/// given.
		/// </summary>
		private const string sessionTimestampNotUpdatable = "001";
		private const string userAlreadyRunsASession = "002";
		private const string connectionNotPossible = "003";
		private const string sessionDataNotValid = "004";
		private const string userNotExists = "005";
		private const string userNotUpdatable = "006";
		private const string wrongPasswd = "007";

		private const string objectNotLoadable = "008";
		private const string objectNotRemovable = "009";
		private const string parameterNotExists = "010";
		private const string objectNotRestorable = "011";
		private const string containerNotFoundForId = "012";
		private const string containerNotFoundForBarcode = "013";
		private const string enterIdOrBarcode = "014";
		private const string invalidType = "015";
		private const string containerLockedBySession = "016";

		private const string legacyMappingBC = "030";
		private const string legacyMappingID = "058";
		private const string legacyMappingManufData = "071";
		private const string legacyMappingProduct = "080";
		private const string legacyMappingCustomer = "081";
		
		/// <summary>
		/// This value is only reformatted by the constructors when the Id is MessageR3. Under
		/// MessageWAS the same "001" is not reformatted.
		/// </summary>
		private const string objectNotFound = "001";

		// Konstanten für die Filterung nach MessageId
		public const string MessageWAS = "ZMCT_MESSAGE";
		public const string MessageR3 = "ZMCT";
		/// <summary>
		/// The readable text is built only for MessageWAS with number "016" or MessageR3 with
		/// number "001". Any other Id or Number, including null, leaves MESSAGE as received.
		/// </summary>
		public ReturnParam(Vallalor.Babel.SapWas.BAPIRET2 ret)
		{
			// Wenn die übergebene Meldung ein Locking oder ein nicht gefundenes Objekt meldet, müssen Args 1,2 und 3 so formatiert werden, dass eine
			// lesbare Meldung entsteht.
			string id = ret.ID;
			if (id != null)
			{
				switch (id)
				{
					case MessageWAS:
						string number = ret.NUMBER;
						if (number != null)
						{
							if (number == containerLockedBySession)
							{
							    FormatObjectLockedMessage(ret);
							}
						}
						break;
					case MessageR3:
						string s = ret.NUMBER;
						if (s != null)
						{
							if (s == objectNotFound)
							{
								FormatObjectNotFoundMessage(ret);
							}
						}
						break;
				}
			}
			// Assigned after formatting, so the stored record already holds the rewritten MESSAGE.
			this.ret = ret;
		}
        
		/// <summary>
		/// This constructor is used to create a
		/// correct ReturnParam from a BAPIRET2 of the origin SOAP service.
		/// </summary>
		/// <param name="ret"></param>
		public ReturnParam(Vallalor.Babel.SapWasOriginSOAP.BAPIRET2 ret)
		{
			// Copies every field into a SapWas BAPIRET2, so the rest of the class deals with only
			// one record type.
			this.ret = new Vallalor.Babel.SapWas.BAPIRET2();
			this.ret.FIELD				= ret.FIELD;
			this.ret.ID					= ret.ID;
			this.ret.LOG_MSG_NO			= ret.LOG_MSG_NO;
			this.ret.LOG_NO				= ret.LOG_NO;
			this.ret.MESSAGE			= ret.MESSAGE;
			this.ret.MESSAGE_V1			= ret.MESSAGE_V1;
			this.ret.MESSAGE_V2			= ret.MESSAGE_V2;
			this.ret.MESSAGE_V3			= ret.MESSAGE_V3;
			this.ret.MESSAGE_V4			= ret.MESSAGE_V4;
			this.ret.NUMBER				= ret.NUMBER;
			this.ret.PARAMETER			= ret.PARAMETER;
			this.ret.ROW				= ret.ROW;
			this.ret.SYSTEM				= ret.SYSTEM;
			this.ret.TYPE				= ret.TYPE;

			// Wenn die übergebene Meldung ein Locking oder ein nicht gefundenes Objekt meldet, müssen Args 1,2 und 3 so formatiert werden, dass eine
			// lesbare Meldung entsteht.
			string id = this.ret.ID;
			if (id != null)
			{
				switch (id)
				{
					case MessageWAS:
						string number = this.ret.NUMBER;
						if (number != null)
						{
							if (number == containerLockedBySession)
							{
								FormatObjectLockedMessage(this.ret);
							}
						}
						break;
					case MessageR3:
						string s = this.ret.NUMBER;
						if (s != null)
						{
							if (s==objectNotFound)
							{
								FormatObjectNotFoundMessage(this.ret);
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Leaves Id and Number unset. Set them through SetError before calling HasError.
		/// </summary>
		public ReturnParam()
		{
			ret = new Vallalor.Babel.SapWas.BAPIRET2();
		}

		#region methods
		/// <summary>
		/// Filters for a specific error type and the correlated message number.
		/// </summary>
		/// <param name="type">The error type to filter the error message for.</param>
		/// <param name="messageId">The messageId.</param>
		/// <returns><code>true</code> if the parameter matches the error code, <code>false</code> otherwise.</returns>
		public bool HasError(ErrorType type, string messageId)
		{
			// Id must be non-null or this throws NullReferenceException. Number must be non-null
			// for any matched case. An Id that differs from messageId returns false without
			// looking at the number.
			if (this.Id.Equals(messageId))
			{
				switch (type)
				{
					case ErrorType.ConnectionNotPossible:
						return this.Number.Equals(connectionNotPossible);

					case ErrorType.ContainerNotFoundForBarcode:
						return this.Number.Equals(containerNotFoundForBarcode);

					case ErrorType.ContainerNotFoundForId:
						return this.Number.Equals(containerNotFoundForId);

					case ErrorType.EnterIdOrBarcode:
						return this.Number.Equals(enterIdOrBarcode);

					case ErrorType.InvalidType:
						return this.Number.Equals(invalidType);

					case ErrorType.ObjectNotLoadable:
						return this.Number.Equals(objectNotLoadable);

					case ErrorType.ObjectNotRemovable:
						return this.Number.Equals(objectNotRemovable);

					case ErrorType.ObjectNotRestorable:
						return this.Number.Equals(objectNotRestorable);

					case ErrorType.ParameterNotExists:
						return this.Number.Equals(parameterNotExists);

					case ErrorType.SessionDataNotValid:
						return this.Number.Equals(sessionDataNotValid);

					case ErrorType.SessionNotExists:
						return this.Number.Equals(sessionNotExists);

					case ErrorType.SessionTimestampNotUpdatable:
						return this.Number.Equals(sessionTimestampNotUpdatable);

					case ErrorType.UserAlreadyRunsASession:
						return this.Number.Equals(userAlreadyRunsASession);

					case ErrorType.UserNotExists:
						return this.Number.Equals(userNotExists);

					case ErrorType.UserNotUpdatable:
						return this.Number.Equals(userNotUpdatable);

					case ErrorType.WrongPasswd:
						return this.Number.Equals(wrongPasswd);

					case ErrorType.ContainerLocked:
						return this.Number.Equals(containerLockedBySession);

					case ErrorType.LegacyMappingBC:
						return this.Number.Equals(legacyMappingBC);

					case ErrorType.LegacyMappingID:
						return this.Number.Equals(legacyMappingID);

					case ErrorType.LegacyMappingManufData:
						return this.Number.Equals(legacyMappingManufData);

					case ErrorType.LegacyMappingProduct:
						return this.Number.Equals(legacyMappingProduct);

					case ErrorType.LegacyMappingCustomer:
						return this.Number.Equals(legacyMappingCustomer);

					// Matches "001", the same as SessionTimestampNotUpdatable, so both types
					// answer true for the same record when the Id matches.
					case ErrorType.ObjectNotFound:
						return this.Number.Equals(objectNotFound);

					default:
						return false;
				}
			}
			return false;
		}
        
		/// <summary>
		/// Sets the error type and the correlated message number.
		/// </summary>
		/// <param name="error">The error type.</param>
		/// <param name="messageId">The messageId.</param>
		public void SetError(ErrorType error, string messageId)
		{
			// The Id is written before the switch. If the error type is rejected below, the Id has
			// already changed and the Number has not.
			this.ret.ID = messageId;
            
			switch (error)
			{
				case ErrorType.ConnectionNotPossible:
					this.Number = connectionNotPossible;
					break;

				case ErrorType.ContainerNotFoundForBarcode:
					this.Number = containerNotFoundForBarcode;
					break;

				case ErrorType.ContainerNotFoundForId:
					this.Number = containerNotFoundForId;
					break;

				case ErrorType.EnterIdOrBarcode:
					this.Number = enterIdOrBarcode;
					break;

				case ErrorType.InvalidType:
					this.Number = invalidType;
					break;

				case ErrorType.ObjectNotLoadable:
					this.Number = objectNotLoadable;
					break;

				case ErrorType.ObjectNotRemovable:
					this.Number = objectNotRemovable;
					break;

				case ErrorType.ObjectNotRestorable:
					this.Number = objectNotRestorable;
					break;

				case ErrorType.ParameterNotExists:
					this.Number = parameterNotExists;
					break;

				case ErrorType.SessionDataNotValid:
					this.Number = sessionDataNotValid;
					break;

				case ErrorType.SessionNotExists:
					this.Number = sessionNotExists;
					break;

				case ErrorType.SessionTimestampNotUpdatable:
				// Both types write "001" because both constants hold that value.
				case ErrorType.ObjectNotFound:
					this.Number = objectNotFound;
					break;

				case ErrorType.UserAlreadyRunsASession:
					this.Number = userAlreadyRunsASession;
					break;

				case ErrorType.UserNotExists:
					this.Number = userNotExists;
					break;

				case ErrorType.UserNotUpdatable:
					this.Number = userNotUpdatable;
					break;

				case ErrorType.WrongPasswd:
					this.Number = wrongPasswd;
					break;

				case ErrorType.ContainerLocked:
					this.Number = containerLockedBySession;
					break;

				// The LegacyMapping types are accepted by HasError but not here. Passing one of
				// them lands in this branch and throws.
				default:
					throw new ArgumentOutOfRangeException("error");
			}
		}

		private void FormatObjectLockedMessage(Vallalor.Babel.SapWas.BAPIRET2 ret)
		{
			// Format placeholders: {0} is the object type text looked up from MESSAGE_V2, {1} is
			// MESSAGE_V1, {2} is MESSAGE_V3. The resource string has to use these indices.
			ret.MESSAGE= String.Format(manager.GetString("ERROR_OBJECT_LOCKED"),GetObjectTypeString(ret.MESSAGE_V2),ret.MESSAGE_V1,ret.MESSAGE_V3);
		}

		private void FormatObjectNotFoundMessage(Vallalor.Babel.SapWas.BAPIRET2 ret)
		{
			// Same argument order as the locked message, so both resource strings share
			// placeholder positions.
			ret.MESSAGE= String.Format(manager.GetString("ERROR_OBJECT_NOT_FOUND"),GetObjectTypeString(ret.MESSAGE_V2),ret.MESSAGE_V1,ret.MESSAGE_V3);
		}

		private string GetObjectTypeString(string objectType)
		{
			// An unknown or null type code gives an empty string, so the formatted message still
			// builds and just has no object type word.
			string output = String.Empty;

			switch (objectType)
			{
				case "001":
					output = manager.GetString("CONTAINER");
					break;
				
				case "004":
					output = manager.GetString("OBJECT_DELIVERY");
					break;
					
				case "006":
					output = manager.GetString("OBJECT_DELIVERY_ITEM");
					break;

				case "013":
					output = manager.GetString("OBJECT_FILLSTATION");
					break;

				case "009":
					output = manager.GetString("OBJECT_INVENTORY");
					break;

				case "010":
					output = manager.GetString("OBJECT_INVENTORY_ITEM");
					break;

				case "011":
					output = manager.GetString("OBJECT_MAT_DOC");
					break;

				case "012":
					output = manager.GetString("OBJECT_MAT_DOC_ITEM");
					break;
					
				case "007":
					output = manager.GetString("OBJECT_PO");
					break;

				case "008":
					output = manager.GetString("OBJECT_PO_ITEM");
					break;

				case "014":
					output = manager.GetString("OBJECT_PROCESS_ORDER");
					break;

				case "002":
					output = manager.GetString("OBJECT_SD_ORDER");
					break;

				case "003":
					output = manager.GetString("OBJECT_SD_ORDER_ITEM");
					break;

				case "015":
					output = manager.GetString("OBJECT_SEP_PROCESS");
					break;
					
				case "005":
					output = manager.GetString("OBJECT_TRANSPORT");
					break;
				
			}

			return output;

		}
		
		#endregion

		#region member access

		#region read only
		
		/// <summary>
		/// Gets the Error type.
		/// </summary>
		public static string Error
		{
			get
			{
				return error;
			}
		}
		
		/// <summary>
		/// Gets the Info type.
		/// </summary>
		public static string Info
		{
			get
			{
				return info;
			}
		}

		/// <summary>
		/// Gets whether this is an info.
		/// </summary>
		public bool IsInfo
		{
			get
			{
				// Written as constant.Equals(Type), so a null Type returns false instead of
				// throwing.
				return Info.Equals(Type);
			}
		}

		/// <summary>
		/// Gets the Abort type.
		/// </summary>
		public static string Abort
		{
			get
			{
				return abort;
			}
		}
		
		/// <summary>
		/// Gets the Warn type.
		/// </summary>
		public static string Warn
		{
			get
			{
				return warn;
			}
		}

		/// <summary>
		/// Gets the Success type.
		/// </summary>
		public static string Success
		{
			get
			{
				return success;
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets the Type.
		/// </summary>
		public string Type
		{
			get
			{
				return this.ret.TYPE;
			}
			set
			{
				this.ret.TYPE = value;
			}
		}

		/// <summary>
		/// Gets the Id.
		/// </summary>
		public string Id
		{
			get
			{
				return this.ret.ID;
			}
		}

		/// <summary>
		/// Gets or sets the Number.
		/// </summary>
		public string Number
		{
			get
			{
				return this.ret.NUMBER;
			}
			set
			{
				this.ret.NUMBER = value;
			}
		}

		/// <summary>
		/// Gets or sets the Message.
		/// </summary>
		public string Message
		{
			get
			{
				return this.ret.MESSAGE;
			}
			set
			{
				this.ret.MESSAGE = value;
			}
		}

		/// <summary>
		/// Gets the LogNo.
		/// </summary>
		public string LogNo
		{
			get
			{
				return this.ret.LOG_NO;
			}
		}

		/// <summary>
		/// Gets the LogMessageNo.
		/// </summary>
		public string LogMessageNo
		{
			get
			{
                return this.ret.LOG_MSG_NO;
			}
		}

		/// <summary>
		/// Gets the MessageV1.
		/// </summary>
		public string MessageV1
		{
			get
			{
				return this.ret.MESSAGE_V1;
			}
		}

		/// <summary>
		/// Gets the MessageV2.
		/// </summary>
		public string MessageV2
		{
			get
			{
				return this.ret.MESSAGE_V2;
			}
		}

		/// <summary>
		/// Gets the MessageV3.
		/// </summary>
		public string MessageV3
		{
			get
			{
				return this.ret.MESSAGE_V3;
			}
		}

		/// <summary>
		/// Gets the MessageV4.
		/// </summary>
		public string MessageV4
		{
			get
			{
				return this.ret.MESSAGE_V4;
			}
		}

		/// <summary>
		/// Gets the Parameter.
		/// </summary>
		public string Parameter
		{
			get
			{
				return this.ret.PARAMETER;
			}
		}

		/// <summary>
		/// Gets the Field.
		/// </summary>
		public string Field
		{
			get
			{
				return this.ret.FIELD;
			}
		}

		/// <summary>
		/// Gets the Row.
		/// </summary>
		public int Row
		{
			get
			{
				return this.ret.ROW;
			}
		}

		/// <summary>
		/// Gets the System.
		/// </summary>
		public string System
		{
			get
			{
				return this.ret.SYSTEM;
			}
		}

		/// <summary>
		/// Gets whether this is an error.
		/// </summary>
		public bool IsError
		{
			get
			{
				// As with IsInfo, a null Type yields false. Only an exact "E" counts as an error,
				// and abort ("A") is not included.
				return Error.Equals(Type);
			}
		}


		#endregion
	}
}
