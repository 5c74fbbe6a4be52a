/*
 * Connects the program's business objects to a local SQLite database file and keeps the tables in
 * step with the objects held by the shared CacheManager. The constructor opens the file and
 * creates every table when it is empty. StartUp reads the tables back into the cache, and when the
 * session is offline it also rebuilds the offline ticket object graph: plants, user, deliveries,
 * items, containers and untracked goods, linked to one another. The Save and Update methods go the
 * other way: they choose insert, update or delete for each object and hand the SQL text to the
 * AsyncManager through Add2Transaction. One connection and one reused command are shared by all of
 * this, guarded by SyncRoot, and BackupDB keeps a three-generation copy of the database file
 * beside it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Collections;
using Vallalor.Utils.Logger;
using Vallalor.Utils;
using Msc=Vallalor.Babel.SapWas;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Session;
using Vallalor.Babel.Persistence;
using Vallalor.BabelPersistence.Persistence.Crypt;
using Path = System.IO.Path;

namespace Vallalor.BabelPersistence.Persistence
{
	/// <summary>
	/// The Database Persistence Connector
	/// </summary>
	internal class Database: IPersistenceConnector
	{
		/// <summary>
		/// Lock object for the shared connection and command. Methods that set command.CommandText,
		/// run a statement, touch the backup files or open or commit a transaction take this lock,
		/// so two threads cannot swap the statement text under each other.
		/// </summary>
		private object SyncRoot = new object();
		/// <summary>
		/// The single connection opened in the constructor and kept open until Close. Every command
		/// and transaction in this class runs on it.
		/// </summary>
		private DbConnection connection;
		/// <summary>
		/// One command object reused for every statement. Its CommandText is overwritten each time,
		/// so a statement must be set and executed inside the same lock.
		/// </summary>
		private DbCommand command;
		/// <summary>
		/// Non-null only between StartDBTransaction and CommitDBTransaction. Commit clears it in a
		/// finally block, so a later start can succeed even after a failed commit.
		/// </summary>
		private DbTransaction transaction;
		/// <summary>
		/// Holds the most recent reader returned by PerformLoadCommand. StartDBTransaction checks
		/// it and closes it if it is still open. Because the constructor runs CheckOfflineTicket,
		/// this field is set from construction on.
		/// </summary>
		private DbDataReader reader;

		/// <summary>
		/// Created at the end of the constructor with a reference to this connector. The public
		/// transaction methods, backup requests and every queued Add2Transaction statement go
		/// through it.
		/// </summary>
		private AsyncManager asyncManager;
		/// <summary>
		/// Encrypts the user password before it is written to the User table and decrypts it when
		/// LoadUser reads it back, so the column never holds the plain value.
		/// </summary>
		private StringCrypto crypto = new StringCrypto();
		
		private static readonly ILogger log = LogManager.GetLogger();

		/// <summary>
		/// Counts the schema objects in the file. A result of zero means a fresh, empty database
		/// that still needs its tables.
		/// </summary>
		private const string dbIsEmptyStatement = "select count(*) from sqlite_master;";

		/// <summary>
		/// Shared singleton cache of business objects, kept per type and key. The Update methods
		/// read the bool result of Add as "already cached": true leads to an SQL update, false to
		/// an insert.
		/// </summary>
		private CacheManager cacheManager = CacheManager.Instance;

		/// <summary>
		/// Set by a successful DeleteBackup and consumed by the next BackupDB call, which clears it
		/// and returns without copying. A backup that runs straight after a deletion therefore does
		/// not bring the backup files back.
		/// </summary>
		private bool backupDeleted = false;

		public bool TransactionIsRunning
		{
			// Reports the AsyncManager's transaction state. It does not look at the transaction
			// field used by StartDBTransaction.
			get { return asyncManager.TransactionIsRunning; }
		}

		/// <summary>
		/// Creates the Connection and creates the tables if the database is empty
		/// </summary>
        public Database()
        {
            // Picks the connection string by platform: on Windows CE the absolute device path,
            // elsewhere a path relative to the process working directory. GetDbFileName later
            // parses the Data Source part back out of whichever string was chosen.
            connection = new System.Data.SQLite.SQLiteConnection(Environment.OSVersion.Platform.Equals(PlatformID.WinCE) ? connectionWinCE : connectionWin32);

			connection.Open();

			command = connection.CreateCommand();
			command.CommandText = dbIsEmptyStatement;
			// SQLite returns count(*) as a 64-bit integer, so the boxed result must be unboxed as
			// long; a cast to int would throw.
			long res = (long) command.ExecuteScalar();
            // Tables are created only when the file holds no schema objects at all. A database
            // that already has any table is used as it is, and no table or column is added to it.
            if (res == 0)
			{
				CreateTables();
			}

			// Created only after the schema exists, because the manager receives this connector
			// and may run statements against it.
			asyncManager = new AsyncManager(this);
			// The session counts as online exactly when no OfflineTicket row exists. StartUp reads
			// this flag to decide whether the offline ticket data has to be loaded.
			BabelSession.Instance.BabelIsOnline = !CheckOfflineTicket();
		}

		public void StartTransaction()
		{
			// Delegates to the AsyncManager. This is separate from StartDBTransaction, which opens
			// a transaction directly on the connection.
			asyncManager.StartTransaction();
		}

		public void CommitTransaction()
		{
			asyncManager.CommitTransaction();
		}

		public void RollbackTransaction()
		{
			asyncManager.RollbackTransaction();
		}

		/// <summary>
		/// Starts an async backup task
		/// </summary>
		public void Backup()
		{
			// Only queues a request with the AsyncManager; the actual rotation and file copy is
			// done in BackupDB.
			asyncManager.AddBackupRequest();
		}

		public void ShutDown()
		{
			// Only when the async processor is active does it get shut down and waited for.
			// Idle.WaitOne blocks the caller until the processor signals idle. The connection
			// itself stays open; Close does that.
			if ( AsyncDataProcessor.IsActive )
			{
				AsyncDataProcessor.Shutdown();
				AsyncDataProcessor.Idle.WaitOne();
			}
		}

		/// <summary>
		/// Runs one SQL statement without reading results, under SyncRoot so it cannot clash with a
		/// load or another statement on the shared command.
		/// </summary>
		public void PerformAsyncCommand(string sql)
		{
			lock( SyncRoot )
			{
				command.CommandText = sql;
				log.PersistenceFormat("Database: Performing Async command: {0}",sql);
				command.ExecuteNonQuery();
			}			
		}

		/// <summary>
		/// Connection string used on Windows CE: an absolute device path to the database file.
		/// </summary>
		private const string connectionWinCE = "Data Source=\\Application\\Babel II\\Data\\babel.db;New=False;Compress=True;";
		
		/// <summary>
		/// Connection string used on every other platform: a path relative to the process working
		/// directory.
		/// </summary>
		private const String connectionWin32 = "Data Source=Data/babel.db;New=False;Compress=True;";

		/// <summary>
		/// Creates the whole schema in a single multi-statement execution. The loader methods read
		/// columns by position, so adding, removing or reordering a column here also requires
		/// changing the matching Load method's ordinals and the column lists in the Save and Update
		/// methods.
		/// </summary>
		private void CreateTables()
		{		
			lock( SyncRoot )
			{                
                // Tables with an INTEGER PRIMARY KEY AUTOINCREMENT Oid (Parameter, ProductGroup,
                // TransactionCode, OrderReason, CustomerContact, ProductListConfig, AutoService)
                // put that Oid at column 0. Their loaders skip it and their inserts leave it out,
                // so SQLite assigns it and records the counter in sqlite_sequence.
                command.CommandText = 
@"CREATE TABLE OfflineTicket
(
     OfflineTicketNumber VARCHAR(1),
     Werks               VARCHAR(10),
     PRIMARY KEY(OfflineTicketNumber)
);

CREATE TABLE Plant
(    
     Werks       VARCHAR(4),
     CompanyCode VARCHAR(4),
     Name1       VARCHAR(30),
     Ort01       VARCHAR(25),
	 Pstlz       VARCHAR(10),
     Stras       VARCHAR(30),
     VkOrg       VARCHAR(4),
     TelNo       VARCHAR(30),
     PRIMARY KEY(Werks)
);

CREATE TABLE StorageLocation
(
     Oid         VARCHAR(9),
     Werks       VARCHAR(4),
     Number      VARCHAR(4),
     Description VARCHAR(16),
     PRIMARY KEY(Oid)
);

CREATE TABLE Shipment
(
    Number        VARCHAR(10),
    CompanyCode   VARCHAR(4),
    Distance      REAL,
    DistanceUnit  VARCHAR(3),
    Duration      INT(11),
    EndDate       VARCHAR(10),
    EndPlant      VARCHAR(4),
    EndTime       VARCHAR(6),
    PlanningPoint VARCHAR(4),
    RestPeriod    INT(11),
    StartDate     VARCHAR(10),
    StartMileage  REAL,
    StartTime     VARCHAR(6),
    UpdateFlag    VARCHAR(1),
    Vehicle       VARCHAR(4),
    Status        VARCHAR(2),
    PRIMARY KEY(Number)
);

CREATE TABLE Delivery
(
    Number                  VARCHAR(10),
    BuKrs                   VARCHAR(4),
    DeliveryDate            VARCHAR(10),
    ShipmentNumber          VARCHAR(10),
    OfflineTicketNumber     VARCHAR(10),
    DeliveryType            VARCHAR(2),
    ShipToParty             VARCHAR(10),
    SoldToParty             VARCHAR(10),
    Spart                   VARCHAR(2),
    Status                  VARCHAR(2),
    UpdateFlag              VARCHAR(1),
    VkBur                   VARCHAR(4),
    VkOrg                   VARCHAR(4),
    VStel                   VARCHAR(4),
    VtWeg                   VARCHAR(2),
    EkGrp                   VARCHAR(3),
    ParentNumber            VARCHAR(10),
    OrderNumber             VARCHAR(10),
    OrderReason             VARCHAR(3),
    IsOpen                  BOOLEAN,
    SapMaxItemNumber        VARCHAR(6),
    CustomerOrderNumber     VARCHAR(35),
    CustomerOrderDate       VARCHAR(8),
    Sto2Step                VARCHAR(1),
    DePalletSto             VARCHAR(1),

    PRIMARY KEY(Number)
);

CREATE TABLE DeliveryItem
(
    Oid                     VARCHAR(17),
    DeliveryNumber          VARCHAR(10),
    ItemNumber              VARCHAR(6),
    BuKrs                   VARCHAR(4),
    Charge                  VARCHAR(10),
    ItemType                VARCHAR(4),
    LgOrt                   VARCHAR(4),
    MatNr                   VARCHAR(18),
    ContainerStatus         VARCHAR(2),
    QuantityActual          REAL,
    QuantityOrdered         REAL,
    QuantityDelivered       REAL,
    UePos                   VARCHAR(6),
    Unit                    VARCHAR(3),
    UpdateFlag              VARCHAR(1),
    VgBel                   VARCHAR(10),
    VgPos                   VARCHAR(6),
    Werks                   VARCHAR(4),
    Tracked                 VARCHAR(2),
    VgBelAcc                VARCHAR(10),
    VgPosAcc                VARCHAR(6),
    ReceivingPlant          VARCHAR(4),
    ReceivingStorLoc        VARCHAR(4),
    ContainerType           VARCHAR(2),

    PRIMARY KEY(Oid)
);

CREATE TABLE User
(
    UserId                  VARCHAR(30),
    CompanyCode             VARCHAR(4),
    NameFirst               VARCHAR(30),
    NameLast                VARCHAR(30),
    Werks                   VARCHAR(4),
    VkOrg                   VARCHAR(30),
    VtWeg                   VARCHAR(30),
    SpArt                   VARCHAR(30),
    VkGrp                   VARCHAR(30),
    VkBur                   VARCHAR(30),
    EkOrg                   VARCHAR(30),
    EkGrp                   VARCHAR(30),
    Password                VARCHAR(44),

    PRIMARY KEY(UserId)
);

CREATE TABLE ContainerIdCreator
(
    OfflineTicketNumber     VARCHAR(1),
    LastCreatedContainerId  VARCHAR(16),

    PRIMARY KEY(OfflineTicketNumber)
);

CREATE TABLE  Parameter
(
    Oid                     INTEGER PRIMARY KEY AUTOINCREMENT,
    ParameterName           VARCHAR(30),
    Companycode             VARCHAR(4),
    ParameterValue          VARCHAR(255)
);


CREATE TABLE GenericContainer
(
    Barcode                 VARCHAR(30),
    ContainerId             VARCHAR(10),
    ContainerNumb           VARCHAR(30),
    MatNrEmpty              VARCHAR(18),
    MatNrFull               VARCHAR(18),
    CompanyCode             VARCHAR(30),
    ContainerType           VARCHAR(2),
    CustomerNumber          VARCHAR(10),
    Status                  VARCHAR(2),
    Plant                   VARCHAR(10),
    StorageLoc              VARCHAR(4),
    StockType               VARCHAR(10),
    LockUser                VARCHAR(12),
    LockType                VARCHAR(2),
    LockNumber              VARCHAR(10),
    AufNr                   VARCHAR(10),
    PosNr                   VARCHAR(6),
    LastMovementNr          VARCHAR(2),
    PickingNumber           VARCHAR(17),
    DeliveryNumber          VARCHAR(17),
    HasUnknownProduct       VARCHAR(2),
	PRIMARY KEY(Barcode)
);

CREATE TABLE Pallet
(
    Barcode                 VARCHAR(30),
    ContainerId             VARCHAR(10),
    ContainerNumb           VARCHAR(30),
    MatNrEmpty              VARCHAR(18),
    MatNrFull               VARCHAR(18),
    CompanyCode             VARCHAR(30),
    ContainerType           VARCHAR(2),
    CustomerNumber          VARCHAR(10),
    Status                  VARCHAR(2),
    Plant                   VARCHAR(10),
    StorageLoc              VARCHAR(4),
    StockType               VARCHAR(10),
    LockUser                VARCHAR(12),
    LockType                VARCHAR(2),
    LockNumber              VARCHAR(10),
    AufNr                   VARCHAR(10),
    PosNr                   VARCHAR(6),
    LastMovementNr          VARCHAR(2),
    PickingNumber           VARCHAR(17),
    DeliveryNumber          VARCHAR(17),
    HasUnknownProduct       VARCHAR(2),
    MaxCylQty               VARCHAR(2),
	PRIMARY KEY(Barcode)
);

CREATE TABLE Bundle
(
    Barcode                 VARCHAR(30),
    ContainerId             VARCHAR(10),
    ContainerNumb           VARCHAR(30),
    MatNrEmpty              VARCHAR(18),
    MatNrFull               VARCHAR(18),
    CompanyCode             VARCHAR(30),
    ContainerType           VARCHAR(2),
    CustomerNumber          VARCHAR(10),
    Status                  VARCHAR(2),
    Plant                   VARCHAR(10),
    StorageLoc              VARCHAR(4),
    StockType               VARCHAR(10),
    LockUser                VARCHAR(12),
    LockType                VARCHAR(2),
    LockNumber              VARCHAR(10),
    AufNr                   VARCHAR(10),
    PosNr                   VARCHAR(6),
    LastMovementNr          VARCHAR(2),
    PickingNumber           VARCHAR(17),
    DeliveryNumber          VARCHAR(17),
    HasUnknownProduct       VARCHAR(2),
    BatchNumber             VARCHAR(10),
    BestBeforeDate          VARCHAR(10),
    ClaimLabel              VARCHAR(10),
	PRIMARY KEY(Barcode)
);

CREATE TABLE IceBin
(
    Barcode                 VARCHAR(30),
    ContainerId             VARCHAR(10),
    ContainerNumb           VARCHAR(30),
    MatNrEmpty              VARCHAR(18),
    MatNrFull               VARCHAR(18),
    CompanyCode             VARCHAR(30),
    ContainerType           VARCHAR(2),
    CustomerNumber          VARCHAR(10),
    Status                  VARCHAR(2),
    Plant                   VARCHAR(10),
    StorageLoc              VARCHAR(4),
    StockType               VARCHAR(10),
    LockUser                VARCHAR(12),
    LockType                VARCHAR(2),
    LockNumber              VARCHAR(10),
    AufNr                   VARCHAR(10),
    PosNr                   VARCHAR(6),
    LastMovementNr          VARCHAR(2),
    PickingNumber           VARCHAR(17),
    DeliveryNumber          VARCHAR(17),
    HasUnknownProduct       VARCHAR(2),
    ContentMatNr            VARCHAR(18),
    ActualAmount            REAL,
    AmountUnit              VARCHAR(3),
    ClaimLabel              VARCHAR(10),
	PRIMARY KEY(Barcode)
);

CREATE TABLE Cylinder
(
    Barcode                 VARCHAR(30),
    ContainerId             VARCHAR(10),
    ContainerNumb           VARCHAR(30),
    MatNrEmpty              VARCHAR(18),
    MatNrFull               VARCHAR(18),
    CompanyCode             VARCHAR(30),
    ContainerType           VARCHAR(2),
    CustomerNumber          VARCHAR(10),
    Status                  VARCHAR(2),
    Plant                   VARCHAR(10),
    StorageLoc              VARCHAR(4),
    StockType               VARCHAR(10),
    LockUser                VARCHAR(12),
    LockType                VARCHAR(2),
    LockNumber              VARCHAR(10),
    AufNr                   VARCHAR(10),
    PosNr                   VARCHAR(6),
    LastMovementNr          VARCHAR(2),
    PickingNumber           VARCHAR(17),
    DeliveryNumber          VARCHAR(17),
    HasUnknownProduct       VARCHAR(2),
    BatchNumber             VARCHAR(10),
    ClaimLabel              VARCHAR(10),
    ValveSerNumber          VARCHAR(10),
    BundleBarcode           VARCHAR(30),
    PalletBarcode           VARCHAR(30),
	PRIMARY KEY(Barcode)
);

CREATE TABLE OfflineContainer
(
    Barcode                 VARCHAR(30),
    BuKrs                   VARCHAR(4),
    BatchNumber             VARCHAR(10),
    LockNumber              VARCHAR(10),
    LockType                VARCHAR(2),
    MatNrEmpty              VARCHAR(18),
    MatNrFull               VARCHAR(18),
    Plant                   VARCHAR(4),
    StorageLoc              VARCHAR(4),
    Status                  VARCHAR(2),
    ContainerNumb           VARCHAR(30),

	PRIMARY KEY(Barcode)
);


CREATE TABLE Product
(
    Oid                     VARCHAR(23),
    ProductNumber           VARCHAR(18),
    BuKrs                   VARCHAR(4),
    ProductType             VARCHAR(4),
    SalesUnit               VARCHAR(3),
    Spart                   VARCHAR(2),
    BestBefore              INT(16),
    CustomerOwned           VARCHAR(1),
    ContainerType           VARCHAR(2),
    Tracked                 VARCHAR(2),
    Batch                   VARCHAR(1),
    AnalysisType            VARCHAR(2),
    Configurable            VARCHAR(1),
    Volum                   REAL,
    VolEh                   VARCHAR(3),
    MhdRz                   REAL,
    Iprkz                   VARCHAR(1),
    BrGew                   REAL,
    TestPressure            REAL,
    ProductGroup            VARCHAR(4),

    PRIMARY KEY(Oid)
);

CREATE TABLE ProductDescription
(
    Oid                     VARCHAR(21),
    ProductNumber           VARCHAR(18),
    Language                VARCHAR(2),
    Description             VARCHAR(40),

    PRIMARY KEY(Oid)
);

CREATE TABLE ProductGroup
(
    Oid                     INTEGER PRIMARY KEY AUTOINCREMENT,
    GasCode                 VARCHAR(4),
    Language                VARCHAR(2),
    Description				VARCHAR(40)
);

CREATE TABLE MassProduct
(
    Oid                     VARCHAR(45),
    ProductNumber           VARCHAR(18),
    BatchNumber             VARCHAR(10),
    BuKrs                   VARCHAR(4),
    PickingNumber           VARCHAR(17),
    Quantity                REAL,
    QuantityDelivered       REAL,

    PRIMARY KEY(Oid)
);

CREATE TABLE ExtraService
(
    Oid                     VARCHAR(34),
    ProductNumber           VARCHAR(18),
    BuKrs                   VARCHAR(4),
    PickingNumber           VARCHAR(17),
    Quantity                REAL,
    QuantityDelivered       REAL,

	PRIMARY KEY(Oid)
);


CREATE TABLE ProductMapper
(
    BuKrs				VARCHAR(4),

	PRIMARY KEY(BuKrs)
);

CREATE TABLE ProductMapping
(
    Oid				VARCHAR(23),
	BuKrs			Varchar(4),
    FullNumber		VARCHAR(18),
    EmptyNumber		VARCHAR(18),

	PRIMARY KEY(Oid)
);

CREATE TABLE TransactionCode
(
     Oid				INTEGER PRIMARY KEY AUTOINCREMENT,
     TransactionId		INT(0)
);

CREATE TABLE LastSyncTimeStamp
(
     BuKrs			VARCHAR(4),
     TimeStamp		VARCHAR(18),
	 PRIMARY KEY(BuKrs)
);

CREATE TABLE OrderReason
(
     Oid                    INTEGER PRIMARY KEY AUTOINCREMENT,
     Augru					VARCHAR(3),
     Spras					VARCHAR(2),
     Bezei					VARCHAR(40)
);

CREATE TABLE Customer
(
     KunNr                 VARCHAR(10),
     AufSd                 VARCHAR(2),
     CasSd                 VARCHAR(2),
     FakSd                 VARCHAR(2),
     LiefSd                VARCHAR(2),
     Sperr                 VARCHAR(1),

	PRIMARY KEY(KunNr)
);

CREATE TABLE CustomerContact
(
     Oid				INTEGER PRIMARY KEY AUTOINCREMENT,
     KunNr              VARCHAR(10),
     KunNr2             VARCHAR(10),
     ParVw              VARCHAR(2),
     Name1              VARCHAR(35),
     Name2              VARCHAR(35),
     Ort01              VARCHAR(35),
     ParZa              VARCHAR(3),
     Pstlz              VARCHAR(10),
     Regio              VARCHAR(3),
     Spart              VARCHAR(2),
     Stras              VARCHAR(35),
     Telf1              VARCHAR(16),
     VkOrg              VARCHAR(4),
     VtWeg              VARCHAR(2)
);

CREATE TABLE ProductListConfig
(
    Oid					INTEGER PRIMARY KEY AUTOINCREMENT,
    CompanyCode			VARCHAR(4),
    MaterialDescription	VARCHAR(1),
    QuantityActual		INT(0),
    QuantityOrdered		INT(0),
    QuantityUnit		INT(0),
    Volume				INT(0),
    VolumeUnit			INT(0),
    Status				INT(0),
    StorageLocation		INT(0),
    StockType			INT(0),
    ItemType			INT(0),
    ItemInfo			VARCHAR(1),
    TransactionCode		VARCHAR(50),
    SortingType			VARCHAR(2),
    Extraload			VARCHAR(2),
    BoldText			VARCHAR(1)
);

CREATE TABLE AutoService
(
    Oid					INTEGER PRIMARY KEY AUTOINCREMENT,
    CompanyCode			VARCHAR(4),
    MatnrService		VARCHAR(18),
    MoveTypeAction		VARCHAR(2),
    ContainerType		VARCHAR(2),
    MatnrControl		VARCHAR(18),
    MoveTypeControl		VARCHAR(2),
    PresentFlag			VARCHAR(1),
    ItemFlag			VARCHAR(1),
    OfflineFlag			VARCHAR(1),
    DeliveryType		VARCHAR(2),
    Priority			VARCHAR(5),
    Quantity			REAL,
    Unit				VARCHAR(3),
    AddFlag				VARCHAR(1),
    ItemQtyFlag			VARCHAR(1)
);";

                // Executes all the CREATE TABLE statements of the script above on the shared
                // command while SyncRoot is held.
                command.ExecuteNonQuery();
            }
        }
		
		/// <summary>
		/// Splits the connection string on ';' and returns the text after "Data Source=". For
		/// example "Data Source=Data/babel.db;New=False;Compress=True;" gives "Data/babel.db". If
		/// no part starts with that prefix, the whole ConnectionString value is returned unchanged.
		/// </summary>
		private string GetDbFileName()
		{
			string dbFileName = connection.ConnectionString;
			string[] parts = dbFileName.Split(new char[] {';'});
			foreach(string token in parts)
			{
				// The comparison is case-sensitive, so only the exact "Data Source=" spelling used
				// in the two connection strings is recognised.
				if(token.StartsWith(connectionStartString))
				{
					dbFileName = token.Substring(connectionStartString.Length);
				}
			}
			return dbFileName;
		}

		/// <summary>
		/// Removes the three backup generations (.oldest, .old, .new) and leaves the Backup
		/// directory itself in place. If the directory does not exist the method returns early
		/// without setting backupDeleted. Any I/O error is logged at debug level and swallowed, and
		/// backupDeleted then stays false.
		/// </summary>
		public void DeleteBackup()
		{
			log.Debug("Database: delete DB backup");
			lock(SyncRoot)
			{
				string dbFileName = GetDbFileName();
				if(!dbFileName.Equals(String.Empty))
				{
					try
					{
						FileInfo file = new FileInfo(dbFileName);
						DirectoryInfo parentDir = file.Directory;
						// The backup folder is a "Backup" subdirectory next to the database file.
						// For Data/babel.db the files are Data/Backup/babel.db.new, .old and
						// .oldest.
						DirectoryInfo backupDir = new DirectoryInfo(parentDir.FullName + Path.DirectorySeparatorChar + backupDirectory);
						String backupFileName = backupDir.FullName + Path.DirectorySeparatorChar + file.Name;
						if(!backupDir.Exists)
						{
							return;
						}

						FileInfo backupFile;
						backupFile = new FileInfo(backupFileName + "." + oldestFileExt);
						if(backupFile.Exists)
						{
							backupFile.Delete();
						}

						backupFile = new FileInfo(backupFileName + "." + oldFileExt);
						if(backupFile.Exists)
						{
							backupFile.Delete();
						}
						
						backupFile = new FileInfo(backupFileName + "." + newFileExt);
						if(backupFile.Exists)
						{
							backupFile.Delete();
						}

						// Set only after all three deletions succeed, so the next BackupDB call
						// skips exactly one copy.
						backupDeleted = true;
					}
					catch(Exception e)
					{
						log.DebugFormat("Database: delete DB backup failed: {0}", e.Message);
					}
				}
			}
		}

		/// <summary>
		/// Rotates three backup generations under SyncRoot: it deletes .oldest, renames .old to
		/// .oldest and .new to .old, and then copies the live file to .new. The order matters,
		/// because each move needs its target name free. For example, with .new and .old present,
		/// .old becomes .oldest, .new becomes .old, and a fresh copy becomes .new. Errors are
		/// logged and swallowed, leaving whatever rotation state was reached.
		/// </summary>
		public void BackupDB()
		{
			lock(SyncRoot)
			{
				// A backup requested right after DeleteBackup is skipped once, and the flag is
				// cleared, so the following request copies again.
				if(backupDeleted)
				{
					backupDeleted = false;
					return;
				}

				string dbFileName = GetDbFileName();
				if(!dbFileName.Equals(String.Empty))
				{
					try
					{
						FileInfo file = new FileInfo(dbFileName);
						DirectoryInfo parentDir = file.Directory;
						DirectoryInfo backupDir = new DirectoryInfo(parentDir.FullName + Path.DirectorySeparatorChar + backupDirectory);
						String backupFileName = backupDir.FullName + Path.DirectorySeparatorChar + file.Name;
						if(!backupDir.Exists)
						{
							// Created on the first backup; DeleteBackup, by contrast, returns
							// early when the folder is missing.
							backupDir.Create();
						}

						FileInfo backupFile;
						backupFile = new FileInfo(backupFileName + "." + oldestFileExt);
						if(backupFile.Exists)
						{
							backupFile.Delete();
						}
						
						backupFile = new FileInfo(backupFileName + "." + oldFileExt);
						if(backupFile.Exists)
						{
							backupFile.MoveTo(backupFileName + "." + oldestFileExt);
						}
						
						backupFile = new FileInfo(backupFileName + "." + newFileExt);
						if(backupFile.Exists)
						{
							backupFile.MoveTo(backupFileName + "." + oldFileExt);
						}

						// Copies the open database file while SyncRoot is held, so no statement
						// issued by the locking methods of this class can change it during the
						// copy. The target cannot exist at this point, because any earlier .new
						// was just renamed.
						file.CopyTo(backupFileName + "." + newFileExt);
					}
					catch(Exception e)
					{
						log.DebugFormat("Database: DB backup failed: {0}", e.Message);
					}
				}
			}
		}


		/// <summary>
		/// Closes the Database connection
		/// </summary>
		public void Close()
		{
			lock( SyncRoot )
			{
				// Closes the shared connection under the lock. Nothing in this class reopens it
				// afterwards.
				connection.Close();
			}
		}

		/// <summary>
		/// Starts a database transaction 
		/// </summary>
		public void StartDBTransaction()
		{
			// Only one direct database transaction may be open at a time; a second start throws
			// before any other work is done.
			if ( transaction != null )
			{
				throw new TransactionException("Another transaction is running");
			}

			// A reader left open by the last load is closed and disposed before the transaction
			// begins, and the event is logged.
			if(!reader.IsClosed)
			{
				reader.Close();
				reader.Dispose();

				log.Debug("Database: Reader is still active on StartDBTransaction");
			}

			lock( SyncRoot )
			{
				transaction = connection.BeginTransaction();
			}
		}

		/// <summary>
		/// Commits a database transaction
		/// </summary>
		public void CommitDBTransaction()
		{
			// A commit without a prior StartDBTransaction throws before touching the connection.
			if ( transaction == null )
			{
				throw new TransactionException("No transaction is running. Please first StartTransaction");
			}
			try
			{
				lock( SyncRoot )
				{
					transaction.Commit();
				}
			}
			catch( Exception ex )
			{
				// Any provider exception from Commit is wrapped in TransactionException. The
				// finally block below still clears the field, so the failed transaction is not
				// reused.
				throw new TransactionException(ex);
			}
			finally
			{
				transaction = null;
			}
		}

		/// <summary>
		/// Removes the table's row from sqlite_sequence, so the next AUTOINCREMENT Oid in that
		/// table starts again from the lowest unused value. The table is found through type.Name,
		/// so the type name must equal the table name; for example, typeof(Parameter) targets
		/// 'Parameter'.
		/// </summary>
		public void ResetAutoIncrement(Type type)
		{
			log.PersistenceFormat("Database: ResetAutoIncrement: {0}",type.ToString());
            lock( SyncRoot )
			{
				command.CommandText = "delete from sqlite_sequence where name = '" + type.Name + "'";
				command.ExecuteNonQuery();
			}

		}

		public LastSyncTimeStamp GetLastSyncTimeStamp(string companycode)
		{
			// Plain cache lookup keyed by company code; nothing is read from the database here, so
			// the result reflects what StartUp or the Update methods put into the cache.
			return (LastSyncTimeStamp) cacheManager.Get(typeof(LastSyncTimeStamp), companycode);
		}

		public ProductMapper GetProductMapper(string companycode)
		{
			// Cache lookup by company code. LoadProduct fills the mapper's ProductMappings list as
			// it loads.
			return (ProductMapper) cacheManager.Get(typeof(ProductMapper), companycode);
		}

		/// <summary>
		/// Builds a new list on every call from the cached products: a product is kept when it is
		/// flagged as an online or offline service and its BuKrs equals companycode exactly
		/// (ordinal, case-sensitive). With no products cached, the result is an empty list, not
		/// null.
		/// </summary>
		public System.Collections.Generic.List<AvailableExtraService> GetServiceProducts(string companycode)
		{
			log.Debug("Database: Start GetServiceProducts");
			System.Collections.Generic.List<AvailableExtraService> serviceProducts = new System.Collections.Generic.List<AvailableExtraService>();

			// The single-argument Get returns the whole Hashtable of cached products for the type;
			// the null check covers the case where none were cached.
			Hashtable products = cacheManager.Get(typeof(Product));
			if(products != null)
			{
				foreach (Product product in products.Values)
				{
					if(product.IsServiceOnline || product.IsServiceOffline)
					{ 
						if(product.BuKrs.Equals(companycode))
						{
							serviceProducts.Add(new AvailableExtraService(product));
						}
					}
				}
			}
			log.Debug("Database: End GetServiceProducts");

			return serviceProducts;
		}

		public Product GetProduct(string Oid)
		{
			// Looks up by the product's Oid, which is the key LoadProduct and UpdateProduct use
			// for the cache.
			return (Product) cacheManager.Get(typeof(Product), Oid);
		}

		public Hashtable GetProducts()
		{
			// Returns the cache's own Hashtable of products rather than a copy made here, so
			// callers see later cache changes through it.
			return cacheManager.Get(typeof(Product));
		}

		public OfflineContainer GetOfflineContainer(string barcode)
		{
			return (OfflineContainer) cacheManager.Get(typeof(OfflineContainer), barcode);
		}

		/// <summary>
		/// Searches the container caches in a fixed order (Cylinder, Pallet, Bundle, IceBin, then
		/// GenericContainer) and returns the first hit. If the same barcode sits in two caches, the
		/// earlier type wins. When no cache holds the barcode, the final cast of null returns null.
		/// </summary>
		public IContainer GetContainer(string barcode)
		{
			object cont;
            cont = cacheManager.Get(typeof(Cylinder), barcode);
			if(cont != null)
			{
				return (IContainer) cont;
			}

			cont = cacheManager.Get(typeof(Pallet), barcode);
			if(cont != null)
			{
				return (IContainer) cont;
			}

            cont = cacheManager.Get(typeof(Bundle), barcode);
			if(cont != null)
			{
				return (IContainer) cont;
			}

            cont = cacheManager.Get(typeof(IceBin), barcode);
			if(cont != null)
			{
				return (IContainer) cont;
			}

            cont = cacheManager.Get(typeof(GenericContainer), barcode);
			return (IContainer) cont;
		}

		/// <summary>
		/// Guards StartUp so that the database is read into the cache only once per connector
		/// instance.
		/// </summary>
		private bool loadedToCache = false;

		/// <summary>
		/// Loads the timestamps and products first, because the offline loaders link delivery
		/// items, containers and untracked goods to cached Product objects. The offline ticket
		/// graph is read only when the constructor found an OfflineTicket row, which made the
		/// session offline.
		/// </summary>
		public void StartUp()
		{
			if(!loadedToCache)
			{
				LoadLastSyncTimeStamp();
				LoadProduct();

				if(!BabelSession.Instance.BabelIsOnline)
				{
					LoadOfflineTicket();
				}

				loadedToCache = true;
			}
		}
		
		/// <returns>True if an OfflineTicket was found</returns>
		private bool CheckOfflineTicket()
		{
			DbDataReader rdr = PerformLoadCommand("select * from offlineticket");
			OfflineTicket offlineTicket = null;
			if(rdr != null)
			{
				while(rdr.Read())
				{
					offlineTicket = new OfflineTicket();
					break;
				}
				rdr.Close();
				rdr.Dispose();
			}
			return (offlineTicket != null);
		}

		/// <summary>
		/// Sets the statement and opens a reader on the shared command under SyncRoot, keeping that
		/// reader in the reader field as well. The lock is released before the caller reads rows,
		/// so each caller is responsible for closing the reader it gets.
		/// </summary>
		private DbDataReader PerformLoadCommand(string sql)
		{
            DbDataReader result;

            lock (SyncRoot)
			{
				command.CommandText = sql;
				log.PersistenceFormat("Database: Perform load command: {0}",sql);
				command.ExecuteNonQuery();
				reader = command.ExecuteReader();
				result = reader;
			}

			return result;
		}

		/// <summary>
		/// Rebuilds the product data in a fixed order: groups, then mappers, then mappings attached
		/// to their mapper, then products, then descriptions attached to products. The local
		/// products table maps each mapper's BuKrs to a Hashtable keyed by ProductNumber, and
		/// exists only so that descriptions can find their products by number.
		/// </summary>
		private void LoadProduct()
		{
			log.Debug("Database: Start loading products");

			Hashtable products = new Hashtable();

			//ProductGroup
			DbDataReader productGroupRdr = PerformLoadCommand("select * from productGroup");
			if(productGroupRdr != null)
			{
				while(productGroupRdr.Read())
				{
				    Msc.ZMCT_S_PRODUCT_GROUP prdGp = new Msc.ZMCT_S_PRODUCT_GROUP();
					// Column 0 is the AUTOINCREMENT Oid, so reading starts at index 1 in the
					// schema's order: GasCode, Language, Description.
					prdGp.ZZ_PRODU = productGroupRdr[1].ToString();
					prdGp.LANGUAGE = productGroupRdr[2].ToString();
					prdGp.DESCRIPTION = productGroupRdr[3].ToString();

					ProductGroupUtil.Instance.AddProductGroup(prdGp);
				}
				productGroupRdr.Close();
			}

			//ProductMapper
			DbDataReader productMapperRdr = PerformLoadCommand("select * from productMapper");
			if(productMapperRdr != null)
			{
				while(productMapperRdr.Read())
				{
					// Each mapper row yields a cached mapper and an empty per-company product
					// table. Hashtable.Add throws on a duplicate key, which the BuKrs primary key
					// rules out.
					ProductMapper mapper = new ProductMapper(productMapperRdr[0].ToString());
					cacheManager.Add(mapper, mapper.BuKrs);
					products.Add(mapper.BuKrs, new Hashtable());
				}
				productMapperRdr.Close();
			}
	
			//ProductMapping
			DbDataReader productMappingRdr = PerformLoadCommand("select * from productMapping");
			if(productMappingRdr != null)
			{
				while(productMappingRdr.Read())
				{
					// Column 0 (Oid) is not read; the mapping is rebuilt from BuKrs, FullNumber
					// and EmptyNumber and cached under its own Oid property.
					Babel.BO.Util.ProductMapping mapping = new Babel.BO.Util.ProductMapping(productMappingRdr[1].ToString(), productMappingRdr[2].ToString(), productMappingRdr[3].ToString());
					cacheManager.Add(mapping, mapping.Oid);

					object mapper = cacheManager.Get(typeof(ProductMapper), mapping.BuKrs);
					// The mapping is attached only when a mapper for its BuKrs is already cached.
					// Mappings whose company has no mapper stay in the cache but belong to no
					// mapper.
					if(mapper != null)
					{
						(mapper as ProductMapper).ProductMappings.Add(mapping);
					}
				}
				productMappingRdr.Close();
			}

			//Product
			DbDataReader productRdr = PerformLoadCommand("select * from product");
			if(productRdr != null)
			{
				while(productRdr.Read())
				{
					// Column 0 (Oid) is skipped; the Product is rebuilt from an Msc structure
					// filled in schema order, and its Oid property then serves as the cache key.
					Msc.ZMCT_S_PRODUCT msc = new Msc.ZMCT_S_PRODUCT();
					msc.PRODUCTNUMBER = productRdr[1].ToString();
					msc.BUKRS = productRdr[2].ToString();
					msc.PRODUCTTYPE = productRdr[3].ToString();
					msc.SALESUNIT = productRdr[4].ToString();
					msc.SPART = productRdr[5].ToString();
					// Numeric columns go through typed getters: BestBefore as a 32-bit integer,
					// and Volum, MhdRz, BrGew and TestPressure as decimals. The remaining columns
					// are taken as text.
					msc.BESTBEFORE = productRdr.GetInt32(6);
					msc.CUSTOMEROWNED = productRdr[7].ToString();
					msc.CONTAINERTYPE = productRdr[8].ToString();
					msc.TRACKED = productRdr[9].ToString();
					msc.BATCH = productRdr[10].ToString();
					msc.ANALYSISTYPE = productRdr[11].ToString();
					msc.CONFIGURABLE = productRdr[12].ToString();
					msc.VOLUM = productRdr.GetDecimal(13);
					msc.VOLEH = productRdr[14].ToString();
					msc.MHDRZ = productRdr.GetDecimal(15);
					msc.IPRKZ = productRdr[16].ToString();
					msc.BRGEW = productRdr.GetDecimal(17);
					msc.ZZ_PRESS = productRdr.GetDecimal(18);
					msc.ZZ_PRODU = productRdr[19].ToString();
					Product product = new Product(msc);
					cacheManager.Add(product, product.Oid);

					// Each product's BuKrs must have a ProductMapper row loaded above. Otherwise
					// prods is null and the Add call fails. A repeated ProductNumber within one
					// BuKrs also throws, since Hashtable.Add refuses duplicate keys.
					Hashtable prods = products[product.BuKrs] as Hashtable;
					prods.Add(product.ProductNumber, product);
				}
				productRdr.Close();
			}

			//ProductDescription
			DbDataReader productDescriptionRdr = PerformLoadCommand("select * from productDescription");
			if(productDescriptionRdr != null)
			{
				while(productDescriptionRdr.Read())
				{
					Msc.ZMCT_S_PRODUCTDESCRIPTION msc = new Msc.ZMCT_S_PRODUCTDESCRIPTION();
					msc.PRODUCTNUMBER = productDescriptionRdr[1].ToString();
					msc.LANGUAGE = productDescriptionRdr[2].ToString();
					msc.DESCRIPTION = productDescriptionRdr[3].ToString();
					ProductDescription description = new ProductDescription(msc);
					cacheManager.Add(description, description.Oid);

					// A description is matched by ProductNumber against every company's product
					// table. If two companies carry the same number, both products receive the
					// same description object.
					foreach (object productList in products.Values)
					{
						object o = (productList as Hashtable)[description.ProductNumber];
						if(o != null)
						{
							(o as Product).ProductDescriptions.Add(description);
						}
					}
				}
				productDescriptionRdr.Close();
			}
			log.Debug("Database: End loading products");
		}

		private void LoadLastSyncTimeStamp()
		{
			// Columns are read by position, BuKrs then TimeStamp, and each row is cached under its
			// BuKrs, which UpdateLastSyncTimeStamp later uses to choose update or insert.
			DbDataReader lastSyncTimeStampRdr = PerformLoadCommand("select * from LastSyncTimeStamp");
			if(lastSyncTimeStampRdr != null)
			{
				while(lastSyncTimeStampRdr.Read())
				{
					LastSyncTimeStamp lsts = new LastSyncTimeStamp();
					lsts.BuKrs = lastSyncTimeStampRdr[0].ToString();
					lsts.TimeStamp = lastSyncTimeStampRdr[1].ToString();
					cacheManager.Add(lsts, lsts.BuKrs);
				}
				lastSyncTimeStampRdr.Close();
				lastSyncTimeStampRdr.Dispose();
			}
		}

		/// <summary>
		/// Loads the data for the current OfflineTicket
		/// </summary>
		private void LoadOfflineTicket()
		{
			// Relies on the session already holding a ScannedOfflineTicket object; this method
			// fills it in rather than creating one.
			OfflineTicket ticket = BabelSession.Instance.ScannedOfflineTicket;
			User user;
			//start with static data

			LoadPlant();
			LoadStorageLocation();
			user = LoadUser();
			LoadParameter(user);
			LoadProductListConfig(user);
			LoadTransactionCode(user);
			LoadCustomer();
			LoadCustomerContact();
			LoadOfflineContainer();

			//load the offlineticket
			DbDataReader ticketRdr = PerformLoadCommand("select * from offlineticket");
			// Only the first OfflineTicket row is used. Its Werks selects the cached plant, and
			// the user loaded above is attached to the ticket.
			if(ticketRdr != null)
			{
				while(ticketRdr.Read())
				{
					ticket.Werks = ticketRdr[1].ToString();
					ticket.User = user;
					ticket.Plant = (Plant) cacheManager.Get(typeof(Plant), ticket.Werks);
					break;
				}
				ticketRdr.Close();
			}
			
			//more dynamic data
			LoadContainerIdCreator();
			LoadShipment();
			LoadDelivery();
			LoadDeliveryItem();

			LoadContainerIdCreator();
			LoadPallet();
			LoadBundle();
			LoadCylinder();
			LoadIceBin();
			LoadGenericContainer();
			LoadMassProduct();
			LoadExtraService();

			LoadOrderReason();

			LoadAutoService();
		}

		/// <summary>
		/// Reads only the first row and makes it the ticket's ContainerIdCreator. The Update
		/// methods for containers later ask this creator whether a container id was created
		/// locally.
		/// </summary>
		private void LoadContainerIdCreator()
		{
			DbDataReader rdr = PerformLoadCommand("select * from ContainerIdCreator");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					ContainerIdCreator idCreator = new ContainerIdCreator(rdr[0].ToString());
					idCreator.LastCreatedContainerId = rdr[1].ToString();
					cacheManager.Add(idCreator, idCreator.OfflineTicketNumber);
					BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator = idCreator;
					break;
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Every plant row is cached under Werks. DEPALLET_STO has no column in the Plant table, so
		/// it is set to an empty string before the Plant is built.
		/// </summary>
		private void LoadPlant()
		{
			DbDataReader rdr = PerformLoadCommand("select * from Plant");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Msc.ZMCT_S_PLANTDATA msc = new Msc.ZMCT_S_PLANTDATA();
					msc.WERKS = rdr[0].ToString();
					msc.COMPANYCODE = rdr[1].ToString();
					msc.NAME1 = rdr[2].ToString();
					msc.ORT01 = rdr[3].ToString();
					msc.PSTLZ = rdr[4].ToString();
					msc.STRAS = rdr[5].ToString();
					msc.VKORG = rdr[6].ToString();
					msc.TEL_NUMBER = rdr[7].ToString();
					msc.DEPALLET_STO = String.Empty;
					Plant plant = new Plant(msc);
					cacheManager.Add(plant, plant.Werks);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Column 0 (Oid) is skipped. Each storage location is attached to the cached plant with
		/// the same Werks, so that plant must already have been loaded by LoadPlant.
		/// </summary>
		private void LoadStorageLocation()
		{
			DbDataReader rdr = PerformLoadCommand("select * from StorageLocation");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Msc.ZMCT_S_STORAGE_LOCATION msc = new Msc.ZMCT_S_STORAGE_LOCATION();
					msc.WERKS = rdr[1].ToString();
					msc.LGORT = rdr[2].ToString();
					msc.LGOBE = rdr[3].ToString();
					StorageLocation stLoc = new StorageLocation(msc);
					Plant wrkPlant = (Plant) cacheManager.Get(typeof(Plant), stLoc.Werks);
					wrkPlant.StorageLocations.Add(stLoc);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Only the first Shipment row is read; it becomes the offline ticket's single shipment and
		/// is cached under its Number.
		/// </summary>
		private void LoadShipment()
		{
			DbDataReader rdr = PerformLoadCommand("select * from Shipment");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Shipment shipment = new Shipment();
					shipment.Number = rdr[0].ToString();
					shipment.CompanyCode = rdr[1].ToString();
					// Distance, RestPeriod and StartMileage are read as decimals and Duration as a
					// 32-bit integer, matching the numeric columns at those positions.
					shipment.Distance = rdr.GetDecimal(2);
					shipment.DistanceUnit = rdr[3].ToString();
					shipment.Duration = rdr.GetInt32(4);
					shipment.EndDate = rdr[5].ToString();
					shipment.EndPlant = rdr[6].ToString();
					shipment.EndTime = rdr[7].ToString();
					shipment.PlanningPoint = rdr[8].ToString();
					shipment.RestPeriod = rdr.GetDecimal(9);
					shipment.StartDate = rdr[10].ToString();
					shipment.StartMileage = rdr.GetDecimal(11);
					shipment.StartTime = rdr[12].ToString();
					shipment.UpdateFlag = rdr[13].ToString();
					shipment.Vehicle = rdr[14].ToString();
					shipment.Status = rdr[15].ToString();
					cacheManager.Add(shipment, shipment.Number);
					BabelSession.Instance.ScannedOfflineTicket.Shipment = shipment;
					break;
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Builds each delivery from its columns in schema order, caches it under Number and links
		/// it into the object graph: onto the ticket, onto the shipment, under its parent delivery
		/// as a claim, and to its customers.
		/// </summary>
		private void LoadDelivery()
		{
			DbDataReader rdr = PerformLoadCommand("select * from Delivery");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Delivery delivery = new Delivery();
					delivery.Number = rdr[0].ToString();
					delivery.BuKrs = rdr[1].ToString();
					delivery.DeliveryDate = rdr[2].ToString();
					delivery.ShipmentNumber = rdr[3].ToString();
					delivery.OfflineTicketNumber = rdr[4].ToString();
					delivery.DeliveryType = rdr[5].ToString();
					delivery.ShipToParty = rdr[6].ToString();
					delivery.SoldToParty = rdr[7].ToString();
					delivery.Spart = rdr[8].ToString();
					delivery.Status = rdr[9].ToString();
					delivery.UpdateFlag = rdr[10].ToString();
					delivery.VkBur = rdr[11].ToString();
					delivery.VkOrg = rdr[12].ToString();
					delivery.VStel = rdr[13].ToString();
					delivery.VtWeg = rdr[14].ToString();
					delivery.EkGrp = rdr[15].ToString();
					delivery.ParentNumber = rdr[16].ToString();
					delivery.OrderNumber = rdr[17].ToString();
					delivery.OrderReason = rdr[18].ToString();
					// IsOpen is stored as 1 or 0 by the bool overload of GetQuotedString and read
					// back here as a bool.
					delivery.IsOpen = rdr.GetBoolean(19);
					delivery.SapMaxItemNumber = rdr[20].ToString();
					delivery.CustomerOrderNumber = rdr[21].ToString();
					delivery.CustomerOrderDate = rdr[22].ToString();
					delivery.Sto2Step = rdr[23].ToString();
					delivery.DePalletSto = rdr[24].ToString();

					cacheManager.Add(delivery, delivery.Number);

					// Only deliveries that carry an offline ticket number are listed on the ticket
					// itself.
					if(!delivery.OfflineTicketNumber.Equals(String.Empty))
					{
						BabelSession.Instance.ScannedOfflineTicket.Deliveries.Add(delivery);
					}

					// A delivery that names a shipment is added to the ticket's shipment, which
					// LoadShipment must already have set.
					if(!delivery.ShipmentNumber.Equals(String.Empty))
					{
						BabelSession.Instance.ScannedOfflineTicket.Shipment.Deliveries.Add(delivery);
					}

					// A child delivery is added to its parent's Claims. The parent is looked up in
					// the cache, so it must have been read in an earlier row of this same loop.
					if(!delivery.ParentNumber.Equals(String.Empty))
					{
						Delivery parent = (Delivery) cacheManager.Get(typeof(Delivery), delivery.ParentNumber);
						parent.Claims.Add(delivery);
					}

					// If the ShipToParty customer is not cached and SoldToParty is not empty, the
					// sold-to customer is used for both. For example, ShipToParty "" with
					// SoldToParty "100" gives customer 100 for ShipToCustomer and SoldToCustomer.
					delivery.ShipToCustomer = (Customer) cacheManager.Get(typeof(Customer), delivery.ShipToParty);
					if(delivery.ShipToCustomer == null && !delivery.SoldToParty.Equals(String.Empty))
					{
						delivery.ShipToCustomer = (Customer) cacheManager.Get(typeof(Customer), delivery.SoldToParty);
					}

					delivery.SoldToCustomer = (Customer) cacheManager.Get(typeof(Customer), delivery.SoldToParty);
				}

				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Column 0 (Oid) is not read; the item is cached under its own Oid property. Each item is
		/// added to the Items list of the cached delivery with the same DeliveryNumber, which
		/// LoadDelivery must have loaded, and is then linked to its cached Product through
		/// ProductOid.
		/// </summary>
		private void LoadDeliveryItem()
		{
			DbDataReader rdr = PerformLoadCommand("select * from DeliveryItem");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					DeliveryItem item = new DeliveryItem();
					item.DeliveryNumber = rdr[1].ToString();
					item.ItemNumber = rdr[2].ToString();
					item.BuKrs = rdr[3].ToString();
					item.Charge = rdr[4].ToString();
					item.ItemType = rdr[5].ToString();
					item.LgOrt = rdr[6].ToString();
					item.MatNr = rdr[7].ToString();
					// The ContainerStatus column fills the item's Status property;
					// UpdateDeliveryItem writes Status back into the same column.
					item.Status = rdr[8].ToString();
					item.QuantityActual = rdr.GetDecimal(9);
					item.QuantityOrdered = rdr.GetDecimal(10);
					item.QuantityDelivered = rdr.GetDecimal(11);
					item.UePos = rdr[12].ToString();
					item.Unit = rdr[13].ToString();
					item.UpdateFlag = rdr[14].ToString();
					item.VgBel = rdr[15].ToString();
					item.VgPos = rdr[16].ToString();
					item.Werks = rdr[17].ToString();
					item.Tracked = rdr[18].ToString();
					item.VgBelAcc = rdr[19].ToString();
					item.VgPosAcc = rdr[20].ToString();
					item.ReceivingPlant = rdr[21].ToString();
					item.ReceivingStorLoc = rdr[22].ToString();
					item.ContainerType = rdr[23].ToString();

					cacheManager.Add(item, item.Oid);
					
					((Delivery) cacheManager.Get(typeof(Delivery), item.DeliveryNumber)).Items.Add(item);
					item.Product = (Product) cacheManager.Get(typeof(Product), item.ProductOid);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Reads only the first User row and returns null when the table is empty. The stored
		/// password is decrypted, and the user's Plant and ProductMapper come from the cache by
		/// Werks and CompanyCode, so plants and product mappers must be loaded before this runs.
		/// </summary>
		private User LoadUser()
		{
			DbDataReader rdr = PerformLoadCommand("select * from User");
			User user = null;
			if(rdr != null)
			{
				while(rdr.Read())
				{
                    user = new User();
					user.UserId = rdr[0].ToString();
					user.CompanyCode = rdr[1].ToString();
					user.NameFirst = rdr[2].ToString();
					user.NameLast = rdr[3].ToString();
					user.Werks = rdr[4].ToString();
					user.VkOrg = rdr[5].ToString();
					user.VtWeg = rdr[6].ToString();
					user.SpArt = rdr[7].ToString();
					user.VkGrp = rdr[8].ToString();
					user.VkBur = rdr[9].ToString();
					user.EkOrg = rdr[10].ToString();
					user.EkGrp = rdr[11].ToString();
					user.Password = crypto.Decrypt(rdr[12].ToString());
					user.Plant = (Plant) cacheManager.Get(typeof(Plant), user.Werks);
					user.ProductMapper = (ProductMapper) cacheManager.Get(typeof(ProductMapper), user.CompanyCode);
					break;
				}
				rdr.Close();
				rdr.Dispose();
			}
			return user;
		}

		/// <summary>
		/// Column 0 is the AUTOINCREMENT Oid and is skipped. Every parameter row is attached to the
		/// given user; none is cached.
		/// </summary>
		private void LoadParameter(User user)
		{
			DbDataReader rdr = PerformLoadCommand("select * from Parameter");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Parameter parameter = new Parameter();
					parameter.ParameterName = rdr[1].ToString();
					parameter.Companycode = rdr[2].ToString();
					parameter.ParameterValue = rdr[3].ToString();
					user.AddParameter(parameter);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Column 0 (Oid) is skipped. The INT(0) columns are read with GetInt32 and the rest as
		/// text, then each config is added to the user's list.
		/// </summary>
		private void LoadProductListConfig(User user)
		{
			DbDataReader rdr = PerformLoadCommand("select * from ProductListConfig");
			if(rdr != null)
			{
				while(rdr.Read())
				{
                    Msc.ZMCT_LIST_CONFIG msc = new Msc.ZMCT_LIST_CONFIG();
					msc.COMPANYCODE = rdr[1].ToString();
					msc.MATERIAL_DESC = rdr[2].ToString();
					msc.QUANTITY_ACTUAL = rdr.GetInt32(3);
					msc.QUANTITY_ORDERED = rdr.GetInt32(4);
					msc.QUANTITY_UNIT = rdr.GetInt32(5);
					msc.VOLUME = rdr.GetInt32(6);
					msc.VOLUME_UNIT = rdr.GetInt32(7);
					msc.STATUS = rdr.GetInt32(8);
					msc.STORAGELOC = rdr.GetInt32(9);
					msc.STOCKTYPE = rdr.GetInt32(10);
					msc.ITEMTYPE = rdr.GetInt32(11);
					msc.ITEM_INFO = rdr[12].ToString();
					msc.TCODE = rdr[13].ToString();
					msc.SORTINGTYPE = rdr[14].ToString();
					msc.EXTRALOAD = rdr[15].ToString();
					msc.BOLD_TEXT = rdr[16].ToString();
					ProductListConfig plc = new ProductListConfig(msc);
					user.ProductListConfigs.Add(plc);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// The Oid is read as a 64-bit integer, the size SQLite uses for an INTEGER PRIMARY KEY,
		/// while TransactionId is read as a 32-bit value. Each code is added to the user's
		/// Credentials.
		/// </summary>
		private void LoadTransactionCode(User user)
		{
			DbDataReader rdr = PerformLoadCommand("select * from TransactionCode");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Babel.Transaction.TransactionCode tCode = new Babel.Transaction.TransactionCode();
					tCode.Oid = rdr.GetInt64(0);
					tCode.TransactionId = rdr.GetInt32(1);
					user.Credentials.Add(tCode);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Column 0 (Oid) is skipped. Order reasons go into the session's list rather than the
		/// cache, and SaveOfflineTicket writes that list back.
		/// </summary>
		private void LoadOrderReason()
		{
			DbDataReader rdr = PerformLoadCommand("select * from OrderReason");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Msc.ZMCT_S_ORDER_REASON msc = new Msc.ZMCT_S_ORDER_REASON();
					msc.AUGRU = rdr[1].ToString();
					msc.SPRAS = rdr[2].ToString();
					msc.BEZEI = rdr[3].ToString();
					OrderReason or = new OrderReason(msc);
					BabelSession.Instance.OrderReasons.Add(or);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Column 0 (Oid) is skipped. Each row is registered with AutoServiceUtil, whose
		/// AutoServices list SaveOfflineTicket writes back.
		/// </summary>
		private void LoadAutoService()
		{
			DbDataReader rdr = PerformLoadCommand("select * from AutoService");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Msc.ZMCT_AUTOSERVICE msc = new Msc.ZMCT_AUTOSERVICE();
					msc.COMPANYCODE = rdr[1].ToString();
					msc.MATNR_SERVICE = rdr[2].ToString();
					msc.MOVETYPE_ACTION = rdr[3].ToString();
					msc.CONTAINERTYPE = rdr[4].ToString();
					msc.MATNR_CONTROL = rdr[5].ToString();
					msc.MOVETYPE_CONTROL = rdr[6].ToString();
					msc.PRESENT_FLAG = rdr[7].ToString();
					msc.ITEM_FLAG = rdr[8].ToString();
					msc.OFFLINE_FLAG = rdr[9].ToString();
					msc.DELIVERY_TYPE = rdr[10].ToString();
					msc.PRIORITY = rdr[11].ToString();
					msc.QUANTITY = rdr.GetDecimal(12);
					msc.UNIT = rdr[13].ToString();
					msc.ADD_FLAG = rdr[14].ToString();
					msc.ITEM_QTY_FLAG = rdr[15].ToString();
					AutoService or = new AutoService(msc);
					AutoServiceUtil.Instance.AddAutoService(or);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Every customer is cached under KunNr. LoadCustomerContact, LoadOfflineContainer and
		/// LoadDelivery look customers up by that key.
		/// </summary>
		private void LoadCustomer()
		{
			DbDataReader rdr = PerformLoadCommand("select * from Customer");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Msc.ZMCT_S_CUSTOMERDATA msc = new Msc.ZMCT_S_CUSTOMERDATA();
					msc.KUNNR = rdr[0].ToString();
					msc.AUFSD = rdr[1].ToString();
					msc.CASSD = rdr[2].ToString();
					msc.FAKSD = rdr[3].ToString();
					msc.LIFSD = rdr[4].ToString();
					msc.SPERR = rdr[5].ToString();
					Customer customer = new Customer(msc);
					cacheManager.Add(customer, customer.KunNr);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Column 0 (Oid) is skipped. The customer named by KUNNR must already be cached, since the
		/// contact is added straight to its Contacts list.
		/// </summary>
		private void LoadCustomerContact()
		{
			DbDataReader rdr = PerformLoadCommand("select * from CustomerContact");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Msc.ZMCT_S_CUSTOMER_CONTACT msc = new Msc.ZMCT_S_CUSTOMER_CONTACT();
					msc.KUNNR = rdr[1].ToString();
					msc.KUNN2 = rdr[2].ToString();
					msc.PARVW = rdr[3].ToString();
					msc.NAME1 = rdr[4].ToString();
					msc.NAME2 = rdr[5].ToString();
					msc.ORT01 = rdr[6].ToString();
					msc.PARZA = rdr[7].ToString();
					msc.PSTLZ = rdr[8].ToString();
					msc.REGIO = rdr[9].ToString();
					msc.SPART = rdr[10].ToString();
					msc.STRAS = rdr[11].ToString();
					msc.TELF1 = rdr[12].ToString();
					msc.VKORG = rdr[13].ToString();
					msc.VTWEG = rdr[14].ToString();
					// Builds the contact from the Msc structure; the next statement adds it to the
					// customer found through KUNNR.
					CustomerContact custContact = new CustomerContact(msc);
					((Customer) cacheManager.Get(typeof(Customer), msc.KUNNR)).Contacts.Add(custContact);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Each offline container is attached to the customer whose KunNr equals its LockNumber, if
		/// such a customer is cached. It is linked to its full and empty products through the
		/// derived Oid properties, and is cached under its Barcode.
		/// </summary>
		private void LoadOfflineContainer()
		{
			DbDataReader rdr = PerformLoadCommand("select * from OfflineContainer");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					OfflineContainer offCont = new OfflineContainer();
					offCont.Barcode = rdr[0].ToString();
					offCont.BuKrs = rdr[1].ToString();
					offCont.BatchNumber = rdr[2].ToString();
					offCont.LockNumber = rdr[3].ToString();
					offCont.LockType = rdr[4].ToString();
					offCont.MatNrEmpty = rdr[5].ToString();
					offCont.MatNrFull = rdr[6].ToString();
					offCont.Plant = rdr[7].ToString();
					offCont.StorageLoc = rdr[8].ToString();
					offCont.Status = rdr[9].ToString();
					offCont.ContainerNumb = rdr[10].ToString();

					Customer cust = (Customer) cacheManager.Get(typeof(Customer), offCont.LockNumber);
					if(cust != null)
					{
						cust.OfflineContainer.Add(offCont);
					}

					offCont.MatFull = (Product) cacheManager.Get(typeof(Product), offCont.MatNrFullOid);
					offCont.MatEmpty = (Product) cacheManager.Get(typeof(Product), offCont.MatNrEmptyOid);

					cacheManager.Add(offCont, offCont.Barcode);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// The first 21 columns are shared by all container tables and are read by LoadIContainer;
		/// the pallet-specific MaxCylQty follows at position 21.
		/// </summary>
		private void LoadPallet()
		{
			DbDataReader rdr = PerformLoadCommand("select * from Pallet");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Pallet cont = new Pallet();
					LoadIContainer(cont, rdr);
					cont.MaxCylinderQuantity = rdr[21].ToString();
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Bundle-specific columns BatchNumber, BestBeforeDate and ClaimLabel follow the 21 shared
		/// ones.
		/// </summary>
		private void LoadBundle()
		{
			DbDataReader rdr = PerformLoadCommand("select * from Bundle");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Bundle cont = new Bundle();
					LoadIContainer(cont, rdr);
					cont.BatchNumber = rdr[21].ToString();
					cont.BestBeforeDate = rdr[22].ToString();
					cont.ClaimLabel = rdr[23].ToString();
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Cylinders load after pallets and bundles so that they can be placed inside them. If both
		/// barcodes are set, only the pallet receives the cylinder. In either case the referenced
		/// pallet or bundle must be in the cache.
		/// </summary>
		private void LoadCylinder()
		{
			DbDataReader rdr = PerformLoadCommand("select * from Cylinder");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					Cylinder cont = new Cylinder();
					LoadIContainer(cont, rdr);
					cont.BatchNumber = rdr[21].ToString();
					cont.ClaimLabel = rdr[22].ToString();
					cont.ValveSerNumber = rdr[23].ToString();
					cont.BundleBarcode = rdr[24].ToString();
					cont.PalletBarcode = rdr[25].ToString();

					if(!cont.PalletBarcode.Equals(String.Empty))
					{
						Pallet pallet = (Pallet) cacheManager.Get(typeof(Pallet), cont.PalletBarcode);
						pallet.Cylinder.Add(cont);
					}
					else if(!cont.BundleBarcode.Equals(String.Empty))
					{
						Bundle bundle = (Bundle) cacheManager.Get(typeof(Bundle), cont.BundleBarcode);
						bundle.Cylinder.Add(cont);
					}
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// IceBin-specific columns follow the shared ones. The content product is looked up through
		/// ContentMatNrOid, so products must be loaded first.
		/// </summary>
		private void LoadIceBin()
		{
			DbDataReader rdr = PerformLoadCommand("select * from IceBin");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					IceBin cont = new IceBin();
					LoadIContainer(cont, rdr);
					cont.ContentMatNr = rdr[21].ToString();
					cont.ActualAmount = rdr.GetDecimal(22);
					cont.AmountUnit = rdr[23].ToString();
					cont.ClaimLabel = rdr[24].ToString();
					cont.ContentProduct = (Product) cacheManager.Get(typeof(Product), cont.ContentMatNrOid);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// A generic container has only the 21 shared columns, all read by LoadIContainer.
		/// </summary>
		private void LoadGenericContainer()
		{
			DbDataReader rdr = PerformLoadCommand("select * from GenericContainer");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					GenericContainer cont = new GenericContainer();
					LoadIContainer(cont, rdr);
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Fills the 21 shared fields from ordinals 0–20, in the same order as the column list in
		/// the container inserts and CommonContainerSaveString. It then links the products, caches
		/// the container under its Barcode and attaches it to whatever picked or delivered it.
		/// </summary>
		private void LoadIContainer(IContainer cont, DbDataReader rdr)
		{
			cont.Barcode = rdr[0].ToString();
			cont.ContainerId = rdr[1].ToString();
			cont.ContainerNumb = rdr[2].ToString();
			cont.MatNrEmpty = rdr[3].ToString();
			cont.MatNrFull = rdr[4].ToString();
			cont.CompanyCode = rdr[5].ToString();
			cont.ContainerType = rdr[6].ToString();
			cont.CustomerNumber = rdr[7].ToString();
			cont.Status = rdr[8].ToString();
			cont.Plant = rdr[9].ToString();
			cont.StorageLoc = rdr[10].ToString();
			cont.StockType = rdr[11].ToString();
			cont.LockUser = rdr[12].ToString();
			cont.LockType = rdr[13].ToString();
			cont.LockNumber = rdr[14].ToString();
			cont.AufNr = rdr[15].ToString();
			cont.PosNr = rdr[16].ToString();
			cont.LastMovementNr = rdr[17].ToString();
			cont.PickingNumber = rdr[18].ToString();
			cont.DeliveryNumber = rdr[19].ToString();
			cont.HasUnknownProduct = rdr[20].ToString();

			// Product links use the Oid properties derived by the container, so the Product cache
			// must already be filled by LoadProduct.
			cont.FullProduct = (Product) cacheManager.Get(typeof(Product), cont.MatNrFullOid);
			cont.EmptyProduct = (Product) cacheManager.Get(typeof(Product), cont.MatNrEmptyOid);

			cacheManager.Add(cont, cont.Barcode);

			// PickingNumber holds either the shipment Number or a delivery item Oid; SaveShipment
			// and SaveDeliveryItem stamp these values. A match with the ticket's shipment number
			// puts the container on the shipment; any other value must be the Oid of a cached
			// delivery item.
			if(!cont.PickingNumber.Equals(String.Empty)) 
			{
				if(BabelSession.Instance.ScannedOfflineTicket.Shipment != null && cont.PickingNumber.Equals(BabelSession.Instance.ScannedOfflineTicket.Shipment.Number))
				{
					BabelSession.Instance.ScannedOfflineTicket.Shipment.PickedContainer.Add(cont);
				}
				else
				{
					((DeliveryItem) cacheManager.Get(typeof(DeliveryItem), cont.PickingNumber)).PickedContainer.Add(cont);
				}
			}

			// DeliveryNumber here also holds a delivery item Oid: the container is added to that
			// cached item's DeliveredContainer list.
			if(!cont.DeliveryNumber.Equals(String.Empty))
			{
				((DeliveryItem) cacheManager.Get(typeof(DeliveryItem), cont.DeliveryNumber)).DeliveredContainer.Add(cont);
			}
		}

		/// <summary>
		/// Column 0 (Oid) is skipped and the item is cached under its own Oid. The routing by
		/// PickingNumber mirrors LoadIContainer, except that a number matching no cached delivery
		/// item is simply left unattached here.
		/// </summary>
		private void LoadMassProduct()
		{
			DbDataReader rdr = PerformLoadCommand("select * from MassProduct");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					MassProduct mp = new MassProduct();
					mp.ProductNumber = rdr[1].ToString();
					mp.BatchNumber = rdr[2].ToString();
					mp.BuKrs = rdr[3].ToString();
					mp.PickingNumber = rdr[4].ToString();
					mp.Quantity = rdr.GetDecimal(5);
					mp.QuantityDelivered = rdr.GetDecimal(6);

					cacheManager.Add(mp, mp.Oid);
					mp.Product = (Product) cacheManager.Get(typeof(Product), mp.MatnrOid);

					if(!mp.PickingNumber.Equals(String.Empty))
					{
						if(BabelSession.Instance.ScannedOfflineTicket.Shipment != null && mp.PickingNumber.Equals(BabelSession.Instance.ScannedOfflineTicket.Shipment.Number))
						{
							BabelSession.Instance.ScannedOfflineTicket.Shipment.PickedUntracked.Add(mp);
						}
						else
						{
							DeliveryItem item = (DeliveryItem) cacheManager.Get(typeof(DeliveryItem), mp.PickingNumber);
							if(item != null)
							{
								item.Untracked.Add(mp);
							}
						}
					}
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Same layout and routing as LoadMassProduct, with one less column since there is no
		/// BatchNumber.
		/// </summary>
		private void LoadExtraService()
		{
			DbDataReader rdr = PerformLoadCommand("select * from ExtraService");
			if(rdr != null)
			{
				while(rdr.Read())
				{
					ExtraService es = new ExtraService();
					es.ProductNumber = rdr[1].ToString();
					es.BuKrs = rdr[2].ToString();
					es.PickingNumber = rdr[3].ToString();
					es.Quantity = rdr.GetDecimal(4);
					es.QuantityDelivered = rdr.GetDecimal(5);

					cacheManager.Add(es, es.Oid);
					es.Product = (Product) cacheManager.Get(typeof(Product), es.MatnrOid);

					if(!es.PickingNumber.Equals(String.Empty))
					{
						if(BabelSession.Instance.ScannedOfflineTicket.Shipment != null && es.PickingNumber.Equals(BabelSession.Instance.ScannedOfflineTicket.Shipment.Number))
						{
							BabelSession.Instance.ScannedOfflineTicket.Shipment.PickedUntracked.Add(es);
						}
						else
						{
							DeliveryItem item = (DeliveryItem) cacheManager.Get(typeof(DeliveryItem), es.PickingNumber);
							if(item != null)
							{
								item.Untracked.Add(es);
							}
						}
					}
				}
				rdr.Close();
				rdr.Dispose();
			}
		}

		/// <summary>
		/// Queues the offline ticket row first, then the whole graph reachable from it: deliveries
		/// with their items, containers and customers, the shipment, the user with its plant, the
		/// container id counter, and every order reason and auto service. A delivery listed both on
		/// the ticket and on the shipment is passed to UpdateDelivery twice; the first call caches
		/// it and issues the insert, and the second call finds it cached and issues an update.
		/// </summary>
		public void SaveOfflineTicket()
		{
			OfflineTicket offlineTicket = BabelSession.Instance.ScannedOfflineTicket;
            asyncManager.Add2Transaction("Insert into OfflineTicket(OfflineTicketNumber,Werks) values(" + GetQuotedString(offlineTicket.OfflineTicketNumber) + "," + GetQuotedString(offlineTicket.Werks) + ")");
			
			foreach (Delivery delivery in offlineTicket.Deliveries)
			{
				SaveDelivery(delivery);
			}

			if(offlineTicket.HasShipment)
			{
				SaveShipment(offlineTicket.Shipment);
			}
			
			SaveUser(offlineTicket.User);
			// SaveUser has normally already cached the user's plant. If it is the same Werks,
			// SavePlant finds it cached and writes nothing again.
			SavePlant(offlineTicket.Plant);
			UpdateContainerIdCreator(offlineTicket.ContainerIdCreator);

			foreach (OrderReason or in BabelSession.Instance.OrderReasons)
			{
				// Order reasons and auto services are inserted on every call, with no cache check,
				// and their AUTOINCREMENT Oid is assigned by SQLite.
				SaveOrderReason(or);
			}
			
			foreach (AutoService autoService in AutoServiceUtil.Instance.AutoServices)
			{
				SaveAutoService(autoService);
			}
		}

		/// <summary>
		/// All ProductGroups of ProductGroupUtil get saved to the database
		/// </summary>
		public void SaveProductGroup()
		{
			// Writes one row per description of each group in ProductGroupUtil, mapping ZZ_PRODU
			// to GasCode. Nothing is cached, so each call inserts again.
			foreach (ProductGroup group in ProductGroupUtil.Instance.GroupList)
			{
				foreach (Msc.ZMCT_S_PRODUCT_GROUP desc in group.Descriptions)
				{
                    asyncManager.Add2Transaction("Insert into ProductGroup(GasCode,Language,Description) values(" + GetQuotedString(desc.ZZ_PRODU) + "," + GetQuotedString(desc.LANGUAGE) + "," + GetQuotedString(desc.DESCRIPTION) + ")");
				}
			}
		}

		/// <summary>
		/// Insert-only: a plant that is already cached is neither rewritten nor are its storage
		/// locations. On first caching, the plant row and then each storage location are queued.
		/// </summary>
		private void SavePlant(Plant plant)
		{
			bool cached = cacheManager.Add(plant, plant.Werks);
			if(!cached)
			{
				asyncManager.Add2Transaction("Insert into Plant(Werks,CompanyCode,Name1,Ort01,Pstlz,Stras,VkOrg,TelNo) values(" + GetQuotedString(plant.Werks) + "," + GetQuotedString(plant.CompanyCode) + "," + GetQuotedString(plant.Name1) + "," + GetQuotedString(plant.Ort01) + "," + GetQuotedString(plant.Pstlz) + "," + GetQuotedString(plant.Stras) + "," + GetQuotedString(plant.VkOrg) + "," + GetQuotedString(plant.TelephoneNumber) + ")");
				foreach (StorageLocation stLoc in plant.StorageLocations)
				{
					SaveStorageLoaction(stLoc);
				}
			}
		}

		private void SaveStorageLoaction(StorageLocation stLoc)
		{
			bool cached = cacheManager.Add(stLoc, stLoc.Oid);
			if(!cached)
			{
                asyncManager.Add2Transaction("Insert into StorageLocation(Oid,Werks,Number,Description) values(" + GetQuotedString(stLoc.Oid) + "," + GetQuotedString(stLoc.Werks) + "," + GetQuotedString(stLoc.Number) + "," + GetQuotedString(stLoc.Description) + ")");
			}
		}

		/// <summary>
		/// Insert-only as well. On first caching it queues the user row with the password
		/// encrypted, then its parameters, its plant, list configs and transaction codes, in that
		/// order.
		/// </summary>
		private void SaveUser(User user)
		{
			bool cached = cacheManager.Add(user, user.UserId);
			if(!cached)
			{
                asyncManager.Add2Transaction("Insert into User(UserId,CompanyCode,NameFirst,NameLast,Werks,VkOrg,VtWeg,SpArt,VkGrp,VkBur,EkOrg,EkGrp,Password) values(" + GetQuotedString(user.UserId) + "," + GetQuotedString(user.CompanyCode) + "," + GetQuotedString(user.NameFirst) + "," + GetQuotedString(user.NameLast) + "," + GetQuotedString(user.Werks) + "," + GetQuotedString(user.VkOrg) + "," + GetQuotedString(user.VtWeg) + "," + GetQuotedString(user.SpArt) + "," + GetQuotedString(user.VkGrp) + "," + GetQuotedString(user.VkBur) + "," + GetQuotedString(user.EkOrg) + "," + GetQuotedString(user.EkGrp) + "," + GetQuotedString(crypto.Encrypt(user.Password)) + ")");

				foreach (Babel.BO.Parameter param in user.Parameter)
				{
					SaveParameter(param);
				}
				
				SavePlant(user.Plant);

				foreach (ProductListConfig plc in user.ProductListConfigs)
				{
					SaveProductListConfig(plc);
				}

				foreach (Babel.Transaction.TransactionCode tCode in user.Credentials.TransactionCodes)
				{
					SaveTransactionCode(tCode);
				}
			}
		}

		private void SaveParameter(Babel.BO.Parameter param)
		{
            asyncManager.Add2Transaction("Insert into Parameter(ParameterName,Companycode,ParameterValue) values(" + GetQuotedString(param.ParameterName) + "," + GetQuotedString(param.Companycode) + "," + GetQuotedString(param.ParameterValue) + ")");
		}

		private void SaveOfflineContainer(OfflineContainer oc)
		{
			bool cached = cacheManager.Add(oc, oc.Barcode);
			if(!cached)
			{
                asyncManager.Add2Transaction("Insert into OfflineContainer(Barcode,BuKrs,BatchNumber,LockNumber,LockType,MatNrEmpty,MatNrFull,Plant,StorageLoc,Status,ContainerNumb) values(" + GetQuotedString(oc.Barcode) + "," + GetQuotedString(oc.BuKrs) + "," + GetQuotedString(oc.BatchNumber) + "," + GetQuotedString(oc.LockNumber) + "," + GetQuotedString(oc.LockType) + "," + GetQuotedString(oc.MatNrEmpty) + "," + GetQuotedString(oc.MatNrFull) + "," + GetQuotedString(oc.Plant) + "," + GetQuotedString(oc.StorageLoc) + "," + GetQuotedString(oc.Status) + "," + GetQuotedString(oc.ContainerNumb) + ")");
			}
		}

		private void SaveTransactionCode(Babel.Transaction.TransactionCode tCode)
		{
			// TransactionId goes through the int overload, so it is written as a quoted string;
			// SQLite's INT affinity on the column stores text that looks numeric as an integer.
			asyncManager.Add2Transaction("Insert into TransactionCode(TransactionId) values(" + GetQuotedString(tCode.TransactionId) + ")");
		}

		private void SaveOrderReason(OrderReason or)
		{
            asyncManager.Add2Transaction("Insert into OrderReason(Augru,Spras,Bezei) values(" + GetQuotedString(or.Augru) + "," + GetQuotedString(or.Spras) + "," + GetQuotedString(or.Bezei) + ")");
		}

		private void SaveAutoService(AutoService service)
		{
			// Inserts one AutoService row per call, with the values in the same order as the
			// column list. Quantity goes through the decimal overload so that the decimal mark is
			// always a dot.
			asyncManager.Add2Transaction(String.Concat(
				"Insert into AutoService(CompanyCode,MatnrService,MoveTypeAction,ContainerType,MatnrControl,MoveTypeControl,PresentFlag,ItemFlag,OfflineFlag,DeliveryType,Priority,Quantity,Unit,AddFlag,ItemQtyFlag) values(", 
				GetQuotedString(service.CompanyCode),
				",", 
				GetQuotedString(service.ServiceMaterial),
				",", 
				GetQuotedString(service.MoveTypeAction),
				",", 
				GetQuotedString(service.ContainerType),
				",", 
				GetQuotedString(service.ControlMaterial),
				",", 
				GetQuotedString(service.MoveTypeControl),
				",", 
				GetQuotedString(service.PresentFlag),
				",", 
				GetQuotedString(service.ItemFlag),
				",", 
				GetQuotedString(service.OfflineFlag),
				",", 
				GetQuotedString(service.DeliveryType),
				",", 
				GetQuotedString(service.Priority),
				",", 
				GetQuotedString(service.Quantity),
				",", 
				GetQuotedString(service.Unit),
				",", 
				GetQuotedString(service.AddFlag),
				",", 
				GetQuotedString(service.ItemQtyFlag),
				")"));
		}

		/// <summary>
		/// The customer row and its contacts are inserted only the first time the customer is
		/// cached. Its offline containers are checked on every call, each going through its own
		/// cache check in SaveOfflineContainer.
		/// </summary>
		private void SaveCustomer(Customer cust)
		{
			bool cached = cacheManager.Add(cust, cust.KunNr);
			if(!cached)
			{
                asyncManager.Add2Transaction("Insert into Customer(KunNr,AufSd,CasSd,FakSd,LiefSd,Sperr) values(" + GetQuotedString(cust.KunNr) + "," + GetQuotedString(cust.AufSd) + "," + GetQuotedString(cust.CasSd) + "," + GetQuotedString(cust.FakSd) + "," + GetQuotedString(cust.LiefSd) + "," + GetQuotedString(cust.Sperr) + ")");
			
				foreach (CustomerContact custCont in cust.Contacts)
				{
					SaveCustomerContact(custCont);
				}
			}

			foreach (OfflineContainer oc in cust.OfflineContainer)
			{
				SaveOfflineContainer(oc);
			}
		}

		private void SaveCustomerContact(CustomerContact custCont)
		{
			// Fourteen quoted values are joined with commas in column-list order. The Oid is left
			// to SQLite's AUTOINCREMENT.
			asyncManager.Add2Transaction(String.Concat(
				"Insert into CustomerContact(KunNr,KunNr2,ParVw,Name1,Name2,Ort01,ParZa,Pstlz,Regio,Spart,Stras,Telf1,VkOrg,VtWeg) values (",
				GetQuotedString(custCont.KunNr),
				",",
				GetQuotedString(custCont.KunNr2),
				",",
				GetQuotedString(custCont.ParVw),
				",",
				GetQuotedString(custCont.Name1),
				",",
				GetQuotedString(custCont.Name2),
				",",
				GetQuotedString(custCont.Ort01),
				",",
				GetQuotedString(custCont.ParZa),
				",",
				GetQuotedString(custCont.Pstlz),
				",",
				GetQuotedString(custCont.Regio),
				",",
				GetQuotedString(custCont.Spart),
				",",
				GetQuotedString(custCont.Stras),
				",",
				GetQuotedString(custCont.Telf1),
				",",
				GetQuotedString(custCont.VkOrg),
				",",
				GetQuotedString(custCont.VtWeg),
				")"));
		}

		private void SaveProductListConfig(ProductListConfig plc)
		{
			// Sixteen quoted values in column-list order; the int-valued settings are quoted and
			// rely on column affinity for storage.
			asyncManager.Add2Transaction(String.Concat(
				"Insert into ProductListConfig(CompanyCode,MaterialDescription,QuantityActual,QuantityOrdered,QuantityUnit,Volume,VolumeUnit,Status,StorageLocation,StockType,ItemType,ItemInfo,TransactionCode,SortingType,Extraload,BoldText) values(",
				GetQuotedString(plc.CompanyCode),
				",",
				GetQuotedString(plc.MaterialDescription),
				",",
				GetQuotedString(plc.QuantityActual),
				",",
				GetQuotedString(plc.QuantityOrdered),
				",",
				GetQuotedString(plc.QuantityUnit),
				",",
				GetQuotedString(plc.Volume),
				",",
				GetQuotedString(plc.VolumeUnit),
				",",
				GetQuotedString(plc.Status),
				",",
				GetQuotedString(plc.StorageLocation),
				",",
				GetQuotedString(plc.StockType),
				",",
				GetQuotedString(plc.ItemType),
				",",
				GetQuotedString(plc.ItemInfo),
				",",
				GetQuotedString(plc.TransactionCode),
				",",
				GetQuotedString(plc.SortingType),
				",",
				GetQuotedString(plc.ExtraloadType),
				",",
				GetQuotedString(plc.BoldText),
				")"));
		}

		/// <summary>
		/// Writes the delivery itself first, then each item together with its picked goods, then
		/// the customers. ShipToCustomer must be set, while SoldToCustomer is skipped when null.
		/// </summary>
		private void SaveDelivery(Delivery del)
		{
			UpdateDelivery(del);
			foreach (DeliveryItem item in del.Items)
			{
				SaveDeliveryItem(item);
			}
			
			SaveCustomer(del.ShipToCustomer);
			if(del.SoldToCustomer != null)
			{
				SaveCustomer(del.SoldToCustomer);
			}
		}

		/// <summary>
		/// Before saving, every picked container and untracked good is stamped with the shipment
		/// Number as its PickingNumber. The load side compares PickingNumber with the shipment
		/// number to hang them back on the shipment.
		/// </summary>
		private void SaveShipment(Shipment shipment)
		{
			UpdateShipment(shipment);
			foreach(Delivery delivery in shipment.Deliveries)
			{
				SaveDelivery(delivery);
			}

			foreach (IContainer cont in shipment.PickedContainer)
			{
				cont.PickingNumber = shipment.Number;
				SaveContainer(cont);
			}

			foreach (IUntracked untr in shipment.PickedUntracked)
			{
				untr.PickingNumber = shipment.Number;
				SaveUntracked(untr);
			}
		}

		/// <summary>
		/// Picked goods are stamped with the item's Oid as PickingNumber, which LoadIContainer,
		/// LoadMassProduct and LoadExtraService use to find the item again.
		/// </summary>
		private void SaveDeliveryItem(DeliveryItem item)
		{
			UpdateDeliveryItem(item);
			foreach(IContainer cont in item.PickedContainer)
			{
				cont.PickingNumber = item.Oid;
				SaveContainer(cont);
			}

			foreach (IUntracked untr in item.Untracked)
			{
				untr.PickingNumber = item.Oid;
				SaveUntracked(untr);
			}
		}

		private void SaveContainer(IContainer cont)
		{
			// Dispatches on the container's own type tag. A tag outside these five cases writes
			// nothing.
			switch(cont.TypeOfContainer)
			{
				case ContainerType.Cylinder:
					UpdateCylinder(cont as Cylinder);
					break;
				case ContainerType.Bundle:
					UpdateBundle(cont as Bundle);
					break;
				case ContainerType.Pallet:
					UpdatePallet(cont as Pallet);
					break;
				case ContainerType.IceBin:
					UpdateIceBin(cont as IceBin);
					break;
				case ContainerType.Generic:
					UpdateGenericContainer(cont as GenericContainer);
					break;
			}
		}

		private void SaveUntracked(IUntracked untr)
		{
			// Only MassProduct and ExtraService are handled; any other IUntracked implementation
			// is ignored.
			if(untr is MassProduct)
			{
				UpdateMassProduct(untr as MassProduct);
			}
			else if(untr is ExtraService)
			{
				UpdateExtraService(untr as ExtraService);
			}
		}

		/// <summary>
		/// Updates or Inserts the LastSyncTimeStamp
		/// </summary>
		public void UpdateLastSyncTimeStamp(LastSyncTimeStamp lsts)
		{
			// The result of Add decides the statement: a BuKrs already in the cache gets an update
			// of its TimeStamp, a new one gets an insert.
			bool update = cacheManager.Add(lsts, lsts.BuKrs);
			if( update )
			{
                asyncManager.Add2Transaction("update LastSyncTimeStamp set TimeStamp=" + GetQuotedString(lsts.TimeStamp) + " where BuKrs=" + GetQuotedString(lsts.BuKrs));
			}
			else
			{
				asyncManager.Add2Transaction("insert into LastSyncTimeStamp(BuKrs, TimeStamp) values(" + GetQuotedString(lsts.BuKrs) + "," + GetQuotedString(lsts.TimeStamp) + ")");
			}
		}

		/// <summary>
		/// Updates or Inserts the ProductMapping
		/// </summary>
		public void UpdateProductMapping(Babel.BO.Util.ProductMapping mapping)
		{
			// Upsert by Oid, following the same cache rule as the other Update methods.
			bool update = cacheManager.Add(mapping, mapping.Oid);
			if( update )
			{
				asyncManager.Add2Transaction("update ProductMapping set BuKrs=" + GetQuotedString(mapping.BuKrs) + ", FullNumber=" + GetQuotedString(mapping.FullNumber) + ", EmptyNumber=" + GetQuotedString(mapping.EmptyNumber) + " where Oid=" + GetQuotedString(mapping.Oid));
			}
			else
			{
				asyncManager.Add2Transaction("insert into ProductMapping(Oid, BuKrs, FullNumber, EmptyNumber) values(" + GetQuotedString(mapping.Oid) + "," + GetQuotedString(mapping.BuKrs) + "," + GetQuotedString(mapping.FullNumber) + "," + GetQuotedString(mapping.EmptyNumber) + ")");
			}
		}

        public void UpdateProductMapper(Babel.BO.Util.ProductMapper mapper)
        {
            // A mapper can only be written once. If its BuKrs is already cached, a
            // TransactionException is thrown before anything is queued. Otherwise the mapper row
            // is inserted and each of its mappings goes through the upsert above.
            bool update = cacheManager.Add(mapper, mapper.BuKrs);
            if (update)
            {
                throw new TransactionException("Existing product mapper saved");
            }
            asyncManager.Add2Transaction("insert into ProductMapper(BuKrs) values(" + GetQuotedString(mapper.BuKrs) + ")");
            foreach (Babel.BO.Util.ProductMapping mapping in mapper.ProductMappings)
            {
                UpdateProductMapping(mapping);
            }
        }
		
		public void UpdateProduct(Product product)
		{
			// Descriptions are upserted one by one by their Oid before the product itself.
			foreach (ProductDescription desc in product.ProductDescriptions)
			{
				bool update = cacheManager.Add(desc, desc.Oid);
				if( update )
				{
					asyncManager.Add2Transaction("update ProductDescription set ProductNumber=" + GetQuotedString(desc.ProductNumber) + ", Language=" + GetQuotedString(desc.Language) + ", Description=" + GetQuotedString(desc.Description) + " where Oid=" + GetQuotedString(desc.Oid));
				}
				else
				{
					asyncManager.Add2Transaction("insert into ProductDescription(Oid, ProductNumber, Language, Description) values(" + GetQuotedString(desc.Oid) + "," + GetQuotedString(desc.ProductNumber) + "," + GetQuotedString(desc.Language) + "," + GetQuotedString(desc.Description) + ")");
				}
			}

			{
				// The block scope allows a second local named update. The product row is then
				// upserted by Oid with all nineteen data columns, decimals written with a dot.
				bool update = cacheManager.Add(product, product.Oid);
				if( update )
				{
					asyncManager.Add2Transaction("update Product set ProductNumber=" + GetQuotedString(product.ProductNumber) + ", BuKrs=" + GetQuotedString(product.BuKrs) + ", ProductType=" + GetQuotedString(product.ProductType) + ", SalesUnit=" + GetQuotedString(product.SalesUnit) + ", Spart=" + GetQuotedString(product.Spart) + ", BestBefore=" + GetQuotedString(product.BestBefore) + ", CustomerOwned=" + GetQuotedString(product.CustomerOwned) + ", ContainerType=" + GetQuotedString(product.ContainerType) + ", Tracked=" + GetQuotedString(product.Tracked) + ", Batch=" + GetQuotedString(product.Batch) + ", AnalysisType=" + GetQuotedString(product.AnalysisType) + ", Configurable=" + GetQuotedString(product.Configurable) + ", Volum=" + GetQuotedString(product.Volum) + ", VolEh=" + GetQuotedString(product.VolEh)+ ", MhdRz=" + GetQuotedString(product.MhdRz) + ", Iprkz=" + GetQuotedString(product.Iprkz) + ", BrGew=" + GetQuotedString(product.BrGew) + ", TestPressure=" + GetQuotedString(product.TestPressure) + ", ProductGroup=" + GetQuotedString(product.ProductGroup) + " where Oid=" + GetQuotedString(product.Oid));
				}
				else
				{
					asyncManager.Add2Transaction("insert into Product(Oid, ProductNumber, BuKrs, ProductType, SalesUnit, Spart, BestBefore, CustomerOwned, ContainerType, Tracked, Batch, AnalysisType, Configurable, Volum, VolEh, MhdRz, Iprkz, BrGew, TestPressure, ProductGroup) values(" + GetQuotedString(product.Oid) + "," + GetQuotedString(product.ProductNumber) + "," + GetQuotedString(product.BuKrs) + "," + GetQuotedString(product.ProductType) + "," + GetQuotedString(product.SalesUnit) + "," + GetQuotedString(product.Spart) + "," + GetQuotedString(product.BestBefore) + "," + GetQuotedString(product.CustomerOwned) + "," + GetQuotedString(product.ContainerType) + "," + GetQuotedString(product.Tracked) + "," + GetQuotedString(product.Batch) + "," + GetQuotedString(product.AnalysisType) + "," + GetQuotedString(product.Configurable) + "," + GetQuotedString(product.Volum) + "," + GetQuotedString(product.VolEh) + "," + GetQuotedString(product.MhdRz) + "," + GetQuotedString(product.Iprkz) + "," + GetQuotedString(product.BrGew) + "," + GetQuotedString(product.TestPressure) + "," + GetQuotedString(product.ProductGroup) + ")");
				}
			}
		}

		public void UpdateDelivery(Delivery delivery)
		{
			// A delivery flagged "I" that has no items is never stored. It is removed from the
			// cache, and a DELETE is queued only if it had been cached. For example, a flag "I"
			// delivery with zero items that was saved earlier is deleted, while one never saved
			// produces no SQL at all.
			if(delivery.UpdateFlag.Equals("I") && delivery.Items.Count == 0)
			{
				bool success = cacheManager.Remove(typeof(Delivery), delivery.Number);
				if( success )
				{
					asyncManager.Add2Transaction("Delete from Delivery where Number=" + GetQuotedString(delivery.Number));
				}
				return;
			}

			// Any other delivery is upserted by Number with every column, IsOpen written as 1 or
			// 0.
			bool update = cacheManager.Add(delivery, delivery.Number);
			if( update )
			{
				asyncManager.Add2Transaction("update Delivery set BuKrs=" + GetQuotedString(delivery.BuKrs) + ",DeliveryDate=" + GetQuotedString(delivery.DeliveryDate) + ",ShipmentNumber=" + GetQuotedString(delivery.ShipmentNumber) + ",OfflineTicketNumber=" + GetQuotedString(delivery.OfflineTicketNumber) + ",DeliveryType=" + GetQuotedString(delivery.DeliveryType) + ",ShipToParty=" + GetQuotedString(delivery.ShipToParty) + ",SoldToParty=" + GetQuotedString(delivery.SoldToParty) + ",Spart=" + GetQuotedString(delivery.Spart) + ",Status=" + GetQuotedString(delivery.Status) + ",UpdateFlag=" + GetQuotedString(delivery.UpdateFlag) + ",VkBur=" + GetQuotedString(delivery.VkBur) + ",VkOrg=" + GetQuotedString(delivery.VkOrg) + ",VStel=" + GetQuotedString(delivery.VStel) + ",VtWeg=" + GetQuotedString(delivery.VtWeg) + ",EkGrp=" + GetQuotedString(delivery.EkGrp) + ",ParentNumber=" + GetQuotedString(delivery.ParentNumber) + ",OrderNumber=" + GetQuotedString(delivery.OrderNumber) + ",OrderReason=" + GetQuotedString(delivery.OrderReason) + ",IsOpen=" + GetQuotedString(delivery.IsOpen) + ",SapMaxItemNumber=" + GetQuotedString(delivery.SapMaxItemNumber) + ",CustomerOrderNumber=" + GetQuotedString(delivery.CustomerOrderNumber) + ",CustomerOrderDate=" + GetQuotedString(delivery.CustomerOrderDate) + ",Sto2Step=" + GetQuotedString(delivery.Sto2Step) + ",DePalletSto=" + GetQuotedString(delivery.DePalletSto) + " where Number=" + GetQuotedString(delivery.Number));
			}
			else
			{
				asyncManager.Add2Transaction("insert into Delivery(Number,BuKrs,DeliveryDate,ShipmentNumber,OfflineTicketNumber,DeliveryType,ShipToParty,SoldToParty,Spart,Status,UpdateFlag,VkBur,VkOrg,VStel,VtWeg,EkGrp,ParentNumber,OrderNumber,OrderReason,IsOpen,SapMaxItemNumber,CustomerOrderNumber,CustomerOrderDate,Sto2Step,DePalletSto) values(" + GetQuotedString(delivery.Number) + "," + GetQuotedString(delivery.BuKrs) + "," + GetQuotedString(delivery.DeliveryDate) + "," + GetQuotedString(delivery.ShipmentNumber) + "," + GetQuotedString(delivery.OfflineTicketNumber) + "," + GetQuotedString(delivery.DeliveryType) + "," + GetQuotedString(delivery.ShipToParty) + "," + GetQuotedString(delivery.SoldToParty) + "," + GetQuotedString(delivery.Spart) + "," + GetQuotedString(delivery.Status) + "," + GetQuotedString(delivery.UpdateFlag) + "," + GetQuotedString(delivery.VkBur) + "," + GetQuotedString(delivery.VkOrg) + "," + GetQuotedString(delivery.VStel) + "," + GetQuotedString(delivery.VtWeg) + "," + GetQuotedString(delivery.EkGrp) + "," + GetQuotedString(delivery.ParentNumber) + "," + GetQuotedString(delivery.OrderNumber) + "," + GetQuotedString(delivery.OrderReason) + "," + GetQuotedString(delivery.IsOpen) + "," + GetQuotedString(delivery.SapMaxItemNumber) + "," + GetQuotedString(delivery.CustomerOrderNumber) + "," + GetQuotedString(delivery.CustomerOrderDate) + "," + GetQuotedString(delivery.Sto2Step) + "," + GetQuotedString(delivery.DePalletSto) + ")");
			}
		}

		public void UpdateShipment(Shipment shipment)
		{
			// Upsert of the shipment by Number, with all fifteen data columns.
			bool update = cacheManager.Add(shipment, shipment.Number);
			if( update )
			{
				asyncManager.Add2Transaction("update Shipment set CompanyCode=" + GetQuotedString(shipment.CompanyCode) + ",Distance=" + GetQuotedString(shipment.Distance) + ",DistanceUnit=" + GetQuotedString(shipment.DistanceUnit) + ",Duration=" + GetQuotedString(shipment.Duration) + ",EndDate=" + GetQuotedString(shipment.EndDate) + ",EndPlant=" + GetQuotedString(shipment.EndPlant) + ",EndTime=" + GetQuotedString(shipment.EndTime) + ",PlanningPoint=" + GetQuotedString(shipment.PlanningPoint) + ",RestPeriod=" + GetQuotedString(shipment.RestPeriod) + ",StartDate=" + GetQuotedString(shipment.StartDate) + ",StartMileage=" + GetQuotedString(shipment.StartMileage) + ",StartTime=" + GetQuotedString(shipment.StartTime) + ",UpdateFlag=" + GetQuotedString(shipment.UpdateFlag) + ",Vehicle=" + GetQuotedString(shipment.Vehicle) + ",Status=" + GetQuotedString(shipment.Status) + " where Number=" + GetQuotedString(shipment.Number));
			}
			else
			{
				asyncManager.Add2Transaction("insert into Shipment(Number,CompanyCode,Distance,DistanceUnit,Duration,EndDate,EndPlant,EndTime,PlanningPoint,RestPeriod,StartDate,StartMileage,StartTime,UpdateFlag,Vehicle,Status) values(" + GetQuotedString(shipment.Number) + "," + GetQuotedString(shipment.CompanyCode) + "," + GetQuotedString(shipment.Distance) + "," + GetQuotedString(shipment.DistanceUnit) + "," + GetQuotedString(shipment.Duration) + "," + GetQuotedString(shipment.EndDate) + "," + GetQuotedString(shipment.EndPlant) + "," + GetQuotedString(shipment.EndTime) + "," + GetQuotedString(shipment.PlanningPoint) + "," + GetQuotedString(shipment.RestPeriod) + "," + GetQuotedString(shipment.StartDate) + "," + GetQuotedString(shipment.StartMileage) + "," + GetQuotedString(shipment.StartTime) + "," + GetQuotedString(shipment.UpdateFlag) + "," + GetQuotedString(shipment.Vehicle) + "," + GetQuotedString(shipment.Status) + ")");
			}
		}

		private void UpdateCylinder(Cylinder cyl)
		{
			// A cylinder with no DeliveryNumber whose ContainerId was issued by this ticket's
			// ContainerIdCreator is removed instead of saved. A DELETE is queued only if it had
			// been cached. The other container Update methods apply the same rule.
			if(cyl.DeliveryNumber.Equals(String.Empty) && BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator.IsCreatedContainerID(cyl.ContainerId))
			{
				bool success = cacheManager.Remove(typeof(Cylinder), cyl.Barcode);
				if( success )
				{
					asyncManager.Add2Transaction("Delete from Cylinder where Barcode=" + GetQuotedString(cyl.Barcode));
				}
				return;
			}

			// Otherwise the shared container fields plus the five cylinder-specific ones are
			// updated or inserted by Barcode.
			bool update = cacheManager.Add(cyl, cyl.Barcode);
			if( update )
			{
                asyncManager.Add2Transaction("Update Cylinder" + CommonContainerUpdateString(cyl) + ",BatchNumber=" + GetQuotedString(cyl.BatchNumber) + ",ClaimLabel=" + GetQuotedString(cyl.ClaimLabel) + ",ValveSerNumber=" + GetQuotedString(cyl.ValveSerNumber) + ",BundleBarcode=" + GetQuotedString(cyl.BundleBarcode) + ",PalletBarcode=" + GetQuotedString(cyl.PalletBarcode) + " where Barcode=" + GetQuotedString(cyl.Barcode));
			}
			else
			{
                asyncManager.Add2Transaction("Insert into Cylinder(Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct,BatchNumber,ClaimLabel,ValveSerNumber,BundleBarcode,PalletBarcode) values(" + CommonContainerSaveString(cyl) + "," + GetQuotedString(cyl.BatchNumber) + "," + GetQuotedString(cyl.ClaimLabel) + "," + GetQuotedString(cyl.ValveSerNumber) + "," + GetQuotedString(cyl.BundleBarcode) + "," + GetQuotedString(cyl.PalletBarcode) + ")");
			}
		}

        private void UpdatePallet(Pallet pal)
        {
            // Same delete rule as UpdateCylinder; otherwise the shared fields plus MaxCylQty are
            // upserted by Barcode.
            if (pal.DeliveryNumber.Equals(String.Empty) && BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator.IsCreatedContainerID(pal.ContainerId))
            {
                bool success = cacheManager.Remove(typeof(Pallet), pal.Barcode);
                if (success)
                {
                    asyncManager.Add2Transaction("Delete from Pallet where Barcode=" + GetQuotedString(pal.Barcode));
                }
                return;
            }

            bool update = cacheManager.Add(pal, pal.Barcode);
            if (update)
            {
                asyncManager.Add2Transaction("Update Pallet" + CommonContainerUpdateString(pal) + ",MaxCylQty=" + GetQuotedString(pal.MaxCylinderQuantity) + " where Barcode=" + GetQuotedString(pal.Barcode));
            }
            else
            {
                asyncManager.Add2Transaction("Insert into Pallet(Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct,MaxCylQty) values(" + CommonContainerSaveString(pal) + "," + GetQuotedString(pal.MaxCylinderQuantity) + ")");
            }
        }

        private void UpdateBundle(Bundle bun)
        {
            // Same delete rule; otherwise the shared fields plus BatchNumber, BestBeforeDate and
            // ClaimLabel are upserted.
            if (bun.DeliveryNumber.Equals(String.Empty) && BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator.IsCreatedContainerID(bun.ContainerId))
            {
                bool success = cacheManager.Remove(typeof(Bundle), bun.Barcode);
                if (success)
                {
                    asyncManager.Add2Transaction("Delete from Bundle where Barcode=" + GetQuotedString(bun.Barcode));
                }
                return;
            }

            bool update = cacheManager.Add(bun, bun.Barcode);
            if (update)
            {
                asyncManager.Add2Transaction("Update Bundle" + CommonContainerUpdateString(bun) + ",BatchNumber=" + GetQuotedString(bun.BatchNumber) + ",BestBeforeDate=" + GetQuotedString(bun.BestBeforeDate) + ",ClaimLabel=" + GetQuotedString(bun.ClaimLabel) + " where Barcode=" + GetQuotedString(bun.Barcode));
            }
            else
            {
                asyncManager.Add2Transaction("Insert into Bundle(Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct,BatchNumber,BestBeforeDate,ClaimLabel) values(" + CommonContainerSaveString(bun) + "," + GetQuotedString(bun.BatchNumber) + "," + GetQuotedString(bun.BestBeforeDate) + "," + GetQuotedString(bun.ClaimLabel) + ")");
            }
        }

        private void UpdateIceBin(IceBin ice)
        {
            // Same delete rule; otherwise the shared fields plus the content fields are upserted,
            // ActualAmount through the decimal overload.
            if (ice.DeliveryNumber.Equals(String.Empty) && BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator.IsCreatedContainerID(ice.ContainerId))
            {
                bool success = cacheManager.Remove(typeof(IceBin), ice.Barcode);
                if (success)
                {
                    asyncManager.Add2Transaction("Delete from IceBin where Barcode=" + GetQuotedString(ice.Barcode));
                }
                return;
            }

            bool update = cacheManager.Add(ice, ice.Barcode);
            if (update)
            {
                asyncManager.Add2Transaction("Update IceBin" + CommonContainerUpdateString(ice) + ",ContentMatNr=" + GetQuotedString(ice.ContentMatNr) + ",ActualAmount=" + GetQuotedString(ice.ActualAmount) + ",AmountUnit=" + GetQuotedString(ice.AmountUnit) + ",ClaimLabel=" + GetQuotedString(ice.ClaimLabel) + " where Barcode=" + GetQuotedString(ice.Barcode));
            }
            else
            {
                asyncManager.Add2Transaction("Insert into IceBin(Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct,ContentMatNr,ActualAmount,AmountUnit,ClaimLabel) values(" + CommonContainerSaveString(ice) + "," + GetQuotedString(ice.ContentMatNr) + "," + GetQuotedString(ice.ActualAmount) + "," + GetQuotedString(ice.AmountUnit) + "," + GetQuotedString(ice.ClaimLabel) + ")");
            }
        }

        private void UpdateGenericContainer(GenericContainer gen)
        {
            // Same delete rule; otherwise only the 21 shared fields are upserted.
            if (gen.DeliveryNumber.Equals(String.Empty) && BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator.IsCreatedContainerID(gen.ContainerId))
            {
                bool success = cacheManager.Remove(typeof(GenericContainer), gen.Barcode);
                if (success)
                {
                    asyncManager.Add2Transaction("Delete from GenericContainer where Barcode=" + GetQuotedString(gen.Barcode));
                }
                return;
            }

            bool update = cacheManager.Add(gen, gen.Barcode);
            if (update)
            {
                asyncManager.Add2Transaction("Update GenericContainer" + CommonContainerUpdateString(gen) + " where Barcode=" + GetQuotedString(gen.Barcode));
            }
            else
            {
                asyncManager.Add2Transaction("Insert into GenericContainer(Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct) values(" + CommonContainerSaveString(gen) + ")");
            }
        }

		private void UpdateDeliveryItem(DeliveryItem item)
		{
			// An item whose actual, ordered and delivered quantities are all zero is removed from
			// the cache, and deleted from the table if it had been cached. Any nonzero quantity
			// keeps it; for example 0, 0, 1 is updated or inserted.
			if(item.QuantityActual == 0 && item.QuantityOrdered == 0 && item.QuantityDelivered == 0)
			{
				bool success = cacheManager.Remove(typeof(DeliveryItem), item.Oid);
				if( success )
				{
					asyncManager.Add2Transaction("Delete from Deliveryitem where Oid=" + GetQuotedString(item.Oid));
				}
				return;
			}

			bool update = cacheManager.Add(item, item.Oid);
			if( update )
			{
                // Status is written into the ContainerStatus column, the same column
                // LoadDeliveryItem reads back into Status.
                asyncManager.Add2Transaction("Update DeliveryItem set DeliveryNumber=" + GetQuotedString(item.DeliveryNumber) + ",ItemNumber=" + GetQuotedString(item.ItemNumber) + ",BuKrs=" + GetQuotedString(item.BuKrs) + ",Charge=" + GetQuotedString(item.Charge) + ",ItemType=" + GetQuotedString(item.ItemType) + ",LgOrt=" + GetQuotedString(item.LgOrt) + ",MatNr=" + GetQuotedString(item.MatNr) + ",ContainerStatus=" + GetQuotedString(item.Status) + ",QuantityActual=" + GetQuotedString(item.QuantityActual) + ",QuantityOrdered=" + GetQuotedString(item.QuantityOrdered) + ",QuantityDelivered=" + GetQuotedString(item.QuantityDelivered) + ",UePos=" + GetQuotedString(item.UePos) + ",Unit=" + GetQuotedString(item.Unit) + ",UpdateFlag=" + GetQuotedString(item.UpdateFlag) + ",VgBel=" + GetQuotedString(item.VgBel) + ",VgPos=" + GetQuotedString(item.VgPos) + ",Werks=" + GetQuotedString(item.Werks) + ",Tracked=" + GetQuotedString(item.Tracked) + ",VgBelAcc=" + GetQuotedString(item.VgBelAcc) + ",VgPosAcc=" + GetQuotedString(item.VgPosAcc) + ",ReceivingPlant=" + GetQuotedString(item.ReceivingPlant) + ",ReceivingStorLoc=" + GetQuotedString(item.ReceivingStorLoc) + ",ContainerType=" + GetQuotedString(item.ContainerType) + " where Oid=" + GetQuotedString(item.Oid));
			}
			else
			{
                asyncManager.Add2Transaction("Insert into DeliveryItem(Oid,DeliveryNumber,ItemNumber,BuKrs,Charge,ItemType,LgOrt,MatNr,ContainerStatus,QuantityActual,QuantityOrdered,QuantityDelivered,UePos,Unit,UpdateFlag,VgBel,VgPos,Werks,Tracked,VgBelAcc,VgPosAcc,ReceivingPlant,ReceivingStorLoc,ContainerType) values(" + GetQuotedString(item.Oid) + "," + GetQuotedString(item.DeliveryNumber) + "," + GetQuotedString(item.ItemNumber) + "," + GetQuotedString(item.BuKrs) + "," + GetQuotedString(item.Charge) + "," + GetQuotedString(item.ItemType) + "," + GetQuotedString(item.LgOrt) + "," + GetQuotedString(item.MatNr) + "," + GetQuotedString(item.Status) + "," + GetQuotedString(item.QuantityActual) + "," + GetQuotedString(item.QuantityOrdered) + "," + GetQuotedString(item.QuantityDelivered) + "," + GetQuotedString(item.UePos) + "," + GetQuotedString(item.Unit) + "," + GetQuotedString(item.UpdateFlag) + "," + GetQuotedString(item.VgBel) + "," + GetQuotedString(item.VgPos) + "," + GetQuotedString(item.Werks) + "," + GetQuotedString(item.Tracked) + "," + GetQuotedString(item.VgBelAcc) + "," + GetQuotedString(item.VgPosAcc) + "," + GetQuotedString(item.ReceivingPlant) + "," + GetQuotedString(item.ReceivingStorLoc) + "," + GetQuotedString(item.ContainerType) + ")");
			}
		}

		private void UpdateContainerIdCreator(ContainerIdCreator idCreator)
		{
			// The counter row is keyed by offline ticket number; an update keeps the last created
			// container id current.
			bool update = cacheManager.Add(idCreator, idCreator.OfflineTicketNumber);
			if(update)
			{
				asyncManager.Add2Transaction("Update ContainerIdCreator set LastCreatedContainerId=" + GetQuotedString(idCreator.LastCreatedContainerId) + " where OfflineTicketNumber=" + GetQuotedString(idCreator.OfflineTicketNumber));
			}
			else
			{
				asyncManager.Add2Transaction("Insert into ContainerIdCreator(OfflineTicketNumber,LastCreatedContainerId) values(" + GetQuotedString(idCreator.OfflineTicketNumber) + "," + GetQuotedString(idCreator.LastCreatedContainerId) + ")");
			}
		}

		private void UpdateMassProduct(MassProduct mp)
		{
			// Deleted when both Quantity and QuantityDelivered are zero; otherwise upserted by
			// Oid.
			if(mp.Quantity == 0 && mp.QuantityDelivered == 0)
			{
				bool success = cacheManager.Remove(typeof(MassProduct), mp.Oid);
				if( success )
				{
					asyncManager.Add2Transaction("Delete from MassProduct where Oid=" + GetQuotedString(mp.Oid));
				}
				return;
			}

			bool update = cacheManager.Add(mp, mp.Oid);
			if(update)
			{
				asyncManager.Add2Transaction("Update MassProduct set ProductNumber=" + GetQuotedString(mp.ProductNumber) + ",BatchNumber=" + GetQuotedString(mp.BatchNumber) + ",BuKrs=" + GetQuotedString(mp.BuKrs) + ",PickingNumber=" + GetQuotedString(mp.PickingNumber) + ",Quantity=" + GetQuotedString(mp.Quantity) + ",QuantityDelivered=" + GetQuotedString(mp.QuantityDelivered) + " where Oid=" + GetQuotedString(mp.Oid));
			}
			else
			{
                asyncManager.Add2Transaction("Insert into MassProduct(Oid,ProductNumber,BatchNumber,BuKrs,PickingNumber,Quantity,QuantityDelivered) values(" + GetQuotedString(mp.Oid) + "," + GetQuotedString(mp.ProductNumber) + "," + GetQuotedString(mp.BatchNumber) + "," + GetQuotedString(mp.BuKrs) + "," + GetQuotedString(mp.PickingNumber) + "," + GetQuotedString(mp.Quantity) + "," + GetQuotedString(mp.QuantityDelivered) + ")");
			}
		}

		private void UpdateExtraService(ExtraService es)
		{
			// Only QuantityDelivered is tested here. For example, Quantity 2 with
			// QuantityDelivered 0 is still removed and deleted.
			if(es.QuantityDelivered == 0)
			{
				bool success = cacheManager.Remove(typeof(ExtraService), es.Oid);
				if( success )
				{
					asyncManager.Add2Transaction("Delete from ExtraService where Oid=" + GetQuotedString(es.Oid));
				}
				return;
			}

			bool update = cacheManager.Add(es, es.Oid);
			if(update)
			{
				asyncManager.Add2Transaction("Update ExtraService set ProductNumber=" + GetQuotedString(es.ProductNumber) + ",BuKrs=" + GetQuotedString(es.BuKrs) + ",PickingNumber=" + GetQuotedString(es.PickingNumber) + ",Quantity=" + GetQuotedString(es.Quantity) + ",QuantityDelivered=" + GetQuotedString(es.QuantityDelivered) + " where Oid=" + GetQuotedString(es.Oid));
			}
			else
			{
                asyncManager.Add2Transaction("Insert into ExtraService(Oid,ProductNumber,BuKrs,PickingNumber,Quantity,QuantityDelivered) values(" + GetQuotedString(es.Oid) + "," + GetQuotedString(es.ProductNumber) + "," + GetQuotedString(es.BuKrs) + "," + GetQuotedString(es.PickingNumber) + "," + GetQuotedString(es.Quantity) + "," + GetQuotedString(es.QuantityDelivered) + ")");
			}
		}

		/// <summary>
		/// Sends an undo object to the Update method of its runtime type, testing the types in the
		/// order shown. An object of any other type writes nothing.
		/// </summary>
		public void UpdateUndoObject(IUndoObject obj)
		{
			if(obj is Cylinder)
			{
				UpdateCylinder(obj as Cylinder);
			}
			else if(obj is Pallet)
			{
                UpdatePallet(obj as Pallet);
			}
			else if(obj is Bundle)
			{
                UpdateBundle(obj as Bundle);
			}
			else if(obj is IceBin)
			{
                UpdateIceBin(obj as IceBin);
			}
			else if(obj is GenericContainer)
			{
                UpdateGenericContainer(obj as GenericContainer);
			}
			else if(obj is DeliveryItem)
			{
				UpdateDeliveryItem(obj as DeliveryItem);
			}
			else if(obj is Delivery)
			{
				UpdateDelivery(obj as Delivery);
			}
			else if(obj is ContainerIdCreator)
			{
				UpdateContainerIdCreator(obj as ContainerIdCreator);
			}
			else if(obj is MassProduct)
			{
				UpdateMassProduct(obj as MassProduct);
			}
			else if(obj is ExtraService)
			{
				UpdateExtraService(obj as ExtraService);
			}
		}

		/// <summary>
		/// Clears the product-related caches and queues deletes for those tables and ProductGroup.
		/// The sqlite_sequence entry for ProductGroup is also removed, so new group Oids start
		/// over.
		/// </summary>
		public void DeleteProductInformation()
		{
			cacheManager.ClearCache(typeof(Product));
			cacheManager.ClearCache(typeof(ProductDescription));
            cacheManager.ClearCache(typeof(ProductMapper));
            cacheManager.ClearCache(typeof(Babel.BO.Util.ProductMapping));
			cacheManager.ClearCache(typeof(LastSyncTimeStamp));

			asyncManager.Add2Transaction("delete from Product");
			asyncManager.Add2Transaction("delete from ProductDescription");
			asyncManager.Add2Transaction("delete from ProductMapper");
			asyncManager.Add2Transaction("delete from ProductMapping");
			asyncManager.Add2Transaction("delete from LastSyncTimeStamp");
			asyncManager.Add2Transaction("delete from ProductGroup");
			asyncManager.Add2Transaction("delete from sqlite_sequence where name = \"ProductGroup\"");
		}

		/// <summary>
		/// Clears every cache and table that belongs to the offline ticket. Product tables are left
		/// in place, and the last statement resets every AUTOINCREMENT counter except
		/// ProductGroup's.
		/// </summary>
		public void DeleteOfflineTicket()
		{
			cacheManager.ClearCache(typeof(OfflineTicket));
            cacheManager.ClearCache(typeof(Plant));
			cacheManager.ClearCache(typeof(StorageLocation));
			cacheManager.ClearCache(typeof(Shipment));
			cacheManager.ClearCache(typeof(Delivery));
			cacheManager.ClearCache(typeof(DeliveryItem));
			cacheManager.ClearCache(typeof(User));
			cacheManager.ClearCache(typeof(ContainerIdCreator));
			cacheManager.ClearCache(typeof(Parameter));
			cacheManager.ClearCache(typeof(GenericContainer));
			cacheManager.ClearCache(typeof(Pallet));
			cacheManager.ClearCache(typeof(Bundle));
			cacheManager.ClearCache(typeof(IceBin));
			cacheManager.ClearCache(typeof(Cylinder));
			cacheManager.ClearCache(typeof(OfflineContainer));
			cacheManager.ClearCache(typeof(MassProduct));
			cacheManager.ClearCache(typeof(ExtraService));
			cacheManager.ClearCache(typeof(Babel.Transaction.TransactionCode));
			cacheManager.ClearCache(typeof(OrderReason));
			cacheManager.ClearCache(typeof(Customer));
			cacheManager.ClearCache(typeof(CustomerContact));
			cacheManager.ClearCache(typeof(ProductListConfig));
			cacheManager.ClearCache(typeof(AutoService));

			asyncManager.Add2Transaction("delete from OfflineTicket");
			asyncManager.Add2Transaction("delete from Plant");
			asyncManager.Add2Transaction("delete from StorageLocation");
			asyncManager.Add2Transaction("delete from Shipment");
			asyncManager.Add2Transaction("delete from Delivery");
			asyncManager.Add2Transaction("delete from DeliveryItem");
			asyncManager.Add2Transaction("delete from User");
			asyncManager.Add2Transaction("delete from ContainerIdCreator");
			asyncManager.Add2Transaction("delete from Parameter");
			asyncManager.Add2Transaction("delete from GenericContainer");
			asyncManager.Add2Transaction("delete from Pallet");
			asyncManager.Add2Transaction("delete from Bundle");
			asyncManager.Add2Transaction("delete from IceBin");
			asyncManager.Add2Transaction("delete from Cylinder");
			asyncManager.Add2Transaction("delete from OfflineContainer");
			asyncManager.Add2Transaction("delete from MassProduct");
			asyncManager.Add2Transaction("delete from ExtraService");
			asyncManager.Add2Transaction("delete from TransactionCode");
			asyncManager.Add2Transaction("delete from OrderReason");
			asyncManager.Add2Transaction("delete from Customer");
			asyncManager.Add2Transaction("delete from CustomerContact");
			asyncManager.Add2Transaction("delete from ProductListConfig");
			asyncManager.Add2Transaction("delete from AutoService");
			asyncManager.Add2Transaction("delete from sqlite_sequence where name != \"ProductGroup\"");
		}

		/// <summary>
		/// Wraps the value in single quotes and doubles any embedded quote, the SQL string-literal
		/// escape; for example it's becomes 'it''s'. A null value makes the Replace call throw.
		/// </summary>
		private string GetQuotedString(string val)
		{
			return Quote + val.Replace(Quote, DoubleQuote) + Quote;
		}

		private string GetQuotedString(decimal val)
		{
			// decimal.ToString uses the current culture, so a comma decimal mark is replaced by a
			// dot. For example 12.5 formatted as "12,5" is written '12.5'.
			return GetQuotedString(val.ToString().Replace(Separator,"."));
		}

		private string GetQuotedString(bool val)
		{
			// Booleans are stored as quoted '1' or '0', which LoadDelivery reads back with
			// GetBoolean.
			if(val)
				return GetQuotedString(True);
			else 
				return GetQuotedString(False);
		}

		private string GetQuotedString(int val)
		{
			// Integers are quoted like strings; the column's INT affinity turns the numeric text
			// back into an integer.
			return GetQuotedString(val.ToString());
		}

		/// <summary>
		/// Quote and DoubleQuote implement the escape in GetQuotedString; Separator is the decimal
		/// mark replaced by a dot in the decimal overload.
		/// </summary>
		private const string Quote = "'";
		private const string DoubleQuote = "''";
		private const string Separator = ",";
		private const string Terminator = ")";
		private const string True = "1";
		private const string False = "0";

		/// <summary>
		/// Suffixes of the three backup generations, from newest to oldest, appended to the
		/// database file name inside the Backup folder.
		/// </summary>
		private const string newFileExt = "new";
		private const string oldFileExt = "old";
		private const string oldestFileExt = "oldest";
		/// <summary>
		/// Prefix that GetDbFileName looks for; it must match the spelling used in both connection
		/// strings.
		/// </summary>
		private const string connectionStartString = "Data Source=";
		private const string backupDirectory = "Backup";

		private const string commonContainerFieldList = "Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct";

		/// <summary>
		/// Produces the 21 shared container values in the same order as the column lists in the
		/// container inserts and the ordinals read by LoadIContainer, so all three must change
		/// together.
		/// </summary>
		private string CommonContainerSaveString(IContainer cont)
		{
			return GetQuotedString(cont.Barcode) + "," + GetQuotedString(cont.ContainerId) + "," + GetQuotedString(cont.ContainerNumb) + "," + GetQuotedString(cont.MatNrEmpty) + "," + GetQuotedString(cont.MatNrFull) + "," + GetQuotedString(cont.CompanyCode) + "," + GetQuotedString(cont.ContainerType) + "," + GetQuotedString(cont.CustomerNumber) + "," + GetQuotedString(cont.Status) + "," + GetQuotedString(cont.Plant) + "," + GetQuotedString(cont.StorageLoc) + "," + GetQuotedString(cont.StockType) + "," + GetQuotedString(cont.LockUser) + "," + GetQuotedString(cont.LockType) + "," + GetQuotedString(cont.LockNumber) + "," + GetQuotedString(cont.AufNr) + "," + GetQuotedString(cont.PosNr) + "," + GetQuotedString(cont.LastMovementNr) + "," + GetQuotedString(cont.PickingNumber) + "," + GetQuotedString(cont.DeliveryNumber) + "," + GetQuotedString(cont.HasUnknownProduct);
		}

		private string CommonContainerUpdateString(IContainer cont)
		{
			// Begins with " set " so that it can follow the table name directly. Barcode is left
			// out because it is the key in the WHERE clause that each caller appends.
			return " set ContainerId=" + GetQuotedString(cont.ContainerId) + ",ContainerNumb=" + GetQuotedString(cont.ContainerNumb) + ",MatNrEmpty=" + GetQuotedString(cont.MatNrEmpty) + ",MatNrFull=" + GetQuotedString(cont.MatNrFull) + ",CompanyCode=" + GetQuotedString(cont.CompanyCode) + ",ContainerType=" + GetQuotedString(cont.ContainerType) + ",CustomerNumber=" + GetQuotedString(cont.CustomerNumber) + ",Status=" + GetQuotedString(cont.Status) + ",Plant=" + GetQuotedString(cont.Plant) + ",StorageLoc=" + GetQuotedString(cont.StorageLoc) + ",StockType=" + GetQuotedString(cont.StockType) + ",LockUser=" + GetQuotedString(cont.LockUser) + ",LockType=" + GetQuotedString(cont.LockType) + ",LockNumber=" + GetQuotedString(cont.LockNumber) + ",AufNr=" + GetQuotedString(cont.AufNr) + ",PosNr=" + GetQuotedString(cont.PosNr) + ",LastMovementNr=" + GetQuotedString(cont.LastMovementNr) + ",PickingNumber=" + GetQuotedString(cont.PickingNumber) + ",DeliveryNumber=" + GetQuotedString(cont.DeliveryNumber) + ",HasUnknownProduct=" + GetQuotedString(cont.HasUnknownProduct);
		}
	}
}
