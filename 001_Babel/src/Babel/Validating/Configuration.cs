namespace Vallalor.Babel.Validating
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Xml;
	using Vallalor.Babel.Transaction;
	using Vallalor.Babel.Validating.ErrorHandler;
	using Vallalor.Babel.Validating.Validators;
	using Vallalor.Utils;
	using Vallalor.Utils.Logger;

	/// <summary>
	/// The Configuration class contains all validators to a specific scenario.
	/// </summary>
	public class Configuration
	{
		/// <summary>
		/// The validation file to load default configuration from.
		/// </summary>
		private const string fileName = "Validation.xml";

		/// <summary>
		/// Path to the validation file relatively to the application path
		/// </summary>
		private const string pathResource = "Config";

		/// <summary>
		/// The validation node in the xml file. 
		/// This node contains all validation definitions.
		/// </summary>
		private const string NodeValidation = "validation";
	
		/// <summary>
		/// The Configuration node in the xml file. 
		/// This node contains one Validation collection.
		/// </summary>
		private const string NodeConfiguration = "configuration";
		
		/// <summary>
		/// The handler node in the xml file.
		/// This node contains the Handler used by the corresponding configuration.
		/// </summary>
		private const string NodeHandler = "handler";

		/// <summary>
		/// The check node in the xml file.
		/// This node contains a single validation check and its position.
		/// </summary>
		private const string NodeCheck = "check";

		/// <summary>
		/// The collects node sits under a check and names one error collected by that check.
		/// </summary>
		private const string NodeCollects = "collects";

		/// <summary>
		/// The name attribute in the xml file.
		/// </summary>
		private const string AttName = "name";

		/// <summary>
		/// The class attribute in the xml file.
		/// </summary>
		private const string AttClass = "class";

		/// <summary>
		/// The reference attribute in the xml file.
		/// </summary>
		private const string AttReference = "reference";

		/// <summary>
		/// The transaction attribute in the xml file.
		/// </summary>
		private const string AttTransaction = "transaction";

		/// <summary>
		/// The position attribute in the xml file.
		/// </summary>
		private const string AttPosition = "position";


		/// <summary>
		/// These hold parse state across recursive ReadNodes calls: checks go to the latest
		/// configuration, and collects go to the list of the latest check.
		/// </summary>
		private static Configuration currentConf;
		private static List<ValidatingError> currentNode;

		/// <summary>
		/// The name of the Configuration. 
		/// It comes from the reference attribute.
		/// </summary>
		private string name;

		/// <summary>
		/// The transaction of the Configuration. 
		/// It comes from the transaction attribute.
		/// </summary>
		private string transaction;

		/// <summary>
		/// The array of errors from the xml file.
		/// </summary>
		private ValidatingError[] errors;

		/// <summary>
		/// Maps a check's error to the list of errors it collects.
		/// </summary>
		private Hashtable collectedErrors;
		
		/// <summary>
		/// Initializes a new instance of the Configuration class. 
		/// No default constructor used.
		/// </summary>
		/// <param name="name">
		/// The Name of the Configuration
		/// </param>
		/// <param name="transaction">
		/// The Transaction of the Configuration
		/// </param>
		/// <param name="checkCount">
		/// COunt of validations
		/// </param>
		private Configuration(string name, 
							  string transaction,
							  int checkCount)
		{
			this.name = name;
			this.transaction = transaction;
			// Sized by the configuration element's child node count, so check positions must lie
			// in 1..count; unused slots stay null.
			this.errors = new ValidatingError[checkCount];
			this.collectedErrors = new Hashtable();
		}

		/// <summary>
		/// Gets the key of a validation configuration.
		/// </summary>
		/// <returns>
		/// Key generated from name and transaction
		/// </returns>
		private string Key
		{
			get
			{
				return GenerateKey(this.name, this.transaction);
			}
		}

		/// <summary>
		/// Generates a key from name and transaction.
		/// </summary>
		/// <param name="name">
		/// The name of the configuration.
		/// </param>
		/// <param name="transaction">
		/// The transaction of the configuration.
		/// </param>
		/// <returns>
		/// gereated key
		/// </returns>
		private static string GenerateKey(string name, string transaction)
		{
			// For example, name "A" and transaction "B" give "A#B".
			return name + "#" + transaction;
		}

		/// <summary>
		/// Initializes the Configuration Manager.
		/// </summary>
		public static void Init()
		{
			// Resolves to Config/Validation.xml next to the executing assembly.
			string pathValidationFile = Vallalor.Utils.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) +
				System.IO.Path.DirectorySeparatorChar + pathResource + System.IO.Path.DirectorySeparatorChar + fileName;
            
			XmlDocument doc = new XmlDocument();
			doc.Load(pathValidationFile);

			// Matches only when the document element is named validation.
			XmlNodeList nodes = doc.SelectNodes("/" + NodeValidation);
			if (nodes.Count == 0) 
			{
				throw new Exception("no root node " + NodeValidation);
			}

			Configuration.ReadNodes(nodes);
		}

		private static void ReadNodes(XmlNodeList list)
		{
			// Unrecognised nodes, including the root, are descended into, so handler nodes are
			// registered wherever they appear.
			foreach(XmlNode node in list)
			{
				switch (node.Name)
				{
					case NodeHandler:		
						try
						{
							// A missing attribute, an unknown class or a repeated key throws; the
							// error is logged and that handler is skipped.
							handler.Add(GenerateKey(node.Attributes[AttReference].Value, node.Attributes[AttTransaction].Value), Activator.CreateInstance(Type.GetType(node.Attributes[AttClass].Value)));								
						} 
						catch (Exception ex) 
						{
							log.Error("Configuration - ReadNodes", ex);
						}
						break;			
			
					case NodeConfiguration:												
						// Not guarded: a missing attribute or a repeated reference and transaction
						// pair throws out of Init.
						currentConf = new Configuration(node.Attributes[AttReference].Value, node.Attributes[AttTransaction].Value, node.ChildNodes.Count);
						instances.Add(currentConf.Key, currentConf);																
						ReadNodes(node.ChildNodes);
						break;

					case NodeCheck:
						// A check before any configuration throws NullReferenceException because
						// currentConf is still null.
						currentConf.Add(node);
						ReadNodes(node.ChildNodes);
						break;

					case NodeCollects:
						// Appends to the list created by the enclosing check; a collects node
						// before any check throws because currentNode is null.
						currentNode.Add(GetValidatingError(node.Attributes[AttName].Value));
						break;

					default:			
						ReadNodes(node.ChildNodes);
						break;
				}
			}
		}

		private static ValidatingError GetValidatingError(string name) 
		{
			System.Reflection.FieldInfo fieldInfo = null;
			try 
			{
				// GetField returns null for an unknown name, which falls through to
				// UnexpectedError.
				fieldInfo = typeof(ValidatingError).GetField(name);
			} 
			catch(Exception ex) 
			{
				log.Error("Configuration - GetValidatingError", ex);
			}

			if (fieldInfo != null) 
			{
				return (ValidatingError)(fieldInfo.GetValue(null));
			}

			return ValidatingError.UnexpectedError;
		}

		private void Add(XmlNode node)
		{
			// The list is stored before the children are read, so the collects nodes read
			// afterwards still fill it through the same reference.
			currentNode = new List<ValidatingError>();
			// Positions are 1-based: position "1" goes to errors[0]. A non-numeric value throws
			// FormatException; 0 or more than the child count throws IndexOutOfRangeException.
			this.errors[Convert.ToInt16(node.Attributes[AttPosition].Value) - 1] = GetValidatingError(node.Attributes[AttName].Value);

			if (node.ChildNodes.Count > 0) 
			{
				// Two checks with the same name and children throw on the repeated key.
				this.collectedErrors.Add(GetValidatingError(node.Attributes[AttName].Value), currentNode);
			}
		}	

		/// <summary>
		/// This hashtable contains all Configurations.
		/// </summary>
		private static Hashtable instances = new Hashtable();

		/// <summary>
		/// This hashtable contains all Handlers.
		/// </summary>
		private static Hashtable handler = new Hashtable();

		/// <summary>
		/// Logger instance 
		/// </summary>
		private static readonly ILogger log = LogManager.GetLogger();

		/// <summary>
		/// Generates a key from the requesting reference and the transaction.
		/// </summary>
		/// <param name="reference">
		/// The requesting reference.
		/// </param>
		/// <param name="transaction">
		/// The transaction of the requesting reference.
		/// </param>
		/// <returns>
		/// generated key
		/// </returns>
		private static string GetKey(object reference, Transactions transaction)
		{
			// Type.ToString gives the namespace-qualified name, so a configuration's reference
			// attribute must match that full name.
			return reference.GetType().ToString() + "#" + transaction.ToString();
		}

		/// <summary>
		/// Gets a configuration.
		/// </summary>
		/// <param name="reference">
		/// The reference requesting the configuration.
		/// </param>
		/// <param name="transaction">
		/// The transaction of the requesting reference.
		/// </param>
		/// <returns>
		/// configuration for the specific reference and transaction
		/// </returns>
		public static Configuration GetInstance(object reference, Transactions transaction)
		{
			// Lookup order: exact type and transaction, then transaction alone, then the bare "#"
			// key; null if none exists.
			if (instances.ContainsKey(GetKey(reference, transaction)))
			{
				return (Configuration) instances[GetKey(reference, transaction)];
			}
			else if (instances.ContainsKey("#" + transaction.ToString()))
			{
				return (Configuration) instances["#" + transaction.ToString()];
			}
			else
			{
				return (Configuration) instances["#"];
			}
		}

		/// <summary>
		/// Gets a handler.
		/// </summary>
		/// <param name="reference">
		/// The reference requesting the handler.
		/// </param>
		/// <param name="transaction">
		/// The transaction of the requesting reference.
		/// </param>
		/// <returns>
		/// handler for the specific reference and transaction
		/// </returns>
		internal static IValidationErrorHandler GetHandler(object reference, Transactions transaction)
		{
			IValidationErrorHandler handler;
			if (Configuration.handler.ContainsKey(GetKey(reference, transaction)))
			{
				handler = (IValidationErrorHandler) Configuration.handler[GetKey(reference, transaction)];
			}
			else if (Configuration.handler.ContainsKey("#" + transaction.ToString()))
			{
				handler = (IValidationErrorHandler) Configuration.handler["#" + transaction.ToString()];
			}
			else
			{
				// If no "#" handler exists either, handler is null and the next line throws
				// NullReferenceException.
				handler = (IValidationErrorHandler) Configuration.handler["#"];
			}
			
			// Handler instances are shared per key, so each call overwrites their Configuration.
			handler.Configuration = Configuration.GetInstance(reference, transaction);

			return handler;
		}

		public bool Collects(ValidatingError error)
		{
			return this.collectedErrors.ContainsKey(error);
		}

		public ValidatingError[] GetCollected(ValidatingError error)
		{
			try 
			{
				// An error that is not collected yields a null list; ToArray then throws, which is
				// logged, and an empty array is returned.
				return ((List<ValidatingError>)this.collectedErrors[error]).ToArray();
			}
			catch (Exception ex) 
			{
				log.Error("Configuration - GetCollected", ex);
				return new ValidatingError[]{};
			}
		}
	
		/// <summary>
		/// Gets the array of errors from the xml file.
		/// </summary>
		/// <returns>
		/// ValidatingErrors contained in the error-Element
		/// </returns>
		public ValidatingError[] Errors
		{
			get
			{
				return this.errors;
			}
		}
	}
}
