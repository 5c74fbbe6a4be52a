/*
 * Checks PersistenceConnection against a real SQLite file in a temporary folder. Each test
 * instance creates the folder, starts persistence the way a program start does, and shuts it down
 * in Dispose. Restart shuts down and starts again, so what a test finds afterwards must have come
 * from the database, not from the cache or the session objects. Transactions are exercised
 * directly and through a WorkflowController whose command fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.BabelPersistence.Persistence;
using Xunit;

namespace Babel.Tests.Persistence
{
    /// <summary>
    /// The persistence as the program uses it: PersistenceConnection on the SQLite database that
    /// BabelPersistence creates in the program's folder (here a folder made by the test).
    /// </summary>
    [Collection("Logger")]
    public class PersistenceConnectionTests : IDisposable
    {
        /// <summary>
        /// A new folder name per test instance keeps the databases of different tests apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "babel-persistence-" + Guid.NewGuid().ToString("N"));

        public PersistenceConnectionTests()
        {
            // The database ends up as Data/babel.db under the folder made current for Initialise,
            // so the Data folder is created first.
            Directory.CreateDirectory(Path.Combine(folder, "Data"));
            Start();
        }

        public void Dispose()
        {
            // BabelSession is shared by every test; a start leaves it offline, so it is put back
            // online here.
            PersistenceConnection.Instance.ShutDown();
            BabelSession.Instance.BabelIsOnline = true;
        }

        /// <summary>
        /// Starts persistence as a new start of the program does: the cache empty, the database
        /// opened from the program's folder (Program.Main), its data loaded (GlLoginAction).
        /// </summary>
        private void Start()
        {
            // ClearCache is non-public and is picked by its empty parameter list; emptying the
            // cache makes the later reads go to the database.
            typeof(CacheManager).GetMethod("ClearCache", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(CacheManager.Instance, null);
            // Initialise takes the program's folder from the current directory, which is switched
            // only for that call and restored in finally even when it throws.
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                PersistenceConnection.Instance.Initialise();
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
            PersistenceConnection.Instance.StartUp();
        }

        private void Restart()
        {
            PersistenceConnection.Instance.ShutDown();
            Start();
        }

        [Fact]
        public void OfflineTicketUserAndProductMapperAreReadBackOnTheNextStart()
        {
            Plant plant = new Plant();
            plant.Werks = "P001";
            User user = new User();
            user.UserId = "DRIVER";
            user.CompanyCode = "0001";
            user.NameFirst = "Anna";
            user.NameLast = "Berg";
            user.Werks = "P001";
            user.VkOrg = user.VtWeg = user.SpArt = user.VkGrp = user.VkBur = user.EkOrg = user.EkGrp = string.Empty;
            user.Password = "secret";
            user.Plant = plant;
            // The session's own offline ticket is filled, since SaveOfflineTicket takes no
            // argument and saves that one.
            OfflineTicket ticket = BabelSession.Instance.ScannedOfflineTicket;
            ticket.User = user;
            ticket.Plant = plant;
            ProductMapper mapper = new ProductMapper("0001");
            mapper.ProductMappings.Add(new ProductMapping("0001", "FULL", "EMPTY"));

            // Saving is only allowed between StartTransaction and CommitTransaction; the test
            // below shows the exception otherwise.
            PersistenceConnection.Instance.StartTransaction();
            PersistenceConnection.Instance.SaveOfflineTicket();
            PersistenceConnection.Instance.UpdateProductMapper(mapper);
            PersistenceConnection.Instance.CommitTransaction();
            // Emptied before the restart so the values asserted afterwards can only have been read
            // back.
            ticket.User = null;
            ticket.Plant = null;
            ticket.Werks = string.Empty;
            Restart();

            Assert.True(File.Exists(Path.Combine(folder, "Data", "babel.db")));
            // The start that reads the saved ticket leaves the session offline, which Dispose
            // undoes.
            Assert.False(BabelSession.Instance.BabelIsOnline);
            Assert.Equal("P001", ticket.Plant.Werks);
            Assert.Equal("DRIVER", ticket.User.UserId);
            Assert.Equal("secret", ticket.User.Password);
            Assert.Contains(PersistenceConnection.Instance.GetProductMapper("0001").ProductMappings.Cast<ProductMapping>(), m => m.FullNumber == "FULL" && m.EmptyNumber == "EMPTY");
        }

        [Fact]
        public void SavingWithoutAStartedTransactionFails()
        {
            TransactionException ex = Assert.Throws<TransactionException>(() => PersistenceConnection.Instance.UpdateProductMapper(new ProductMapper("0001")));

            Assert.Equal("save objects only possible while running a transaction", ex.Message);
        }

        [Fact]
        public void RollbackLeavesNothingBehind()
        {
            PersistenceConnection.Instance.StartTransaction();
            PersistenceConnection.Instance.UpdateProductMapper(new ProductMapper("0001"));
            // After the rollback no transaction runs, and after a restart the mapper saved inside
            // it is gone.
            PersistenceConnection.Instance.RollbackTransaction();

            Assert.False(PersistenceConnection.Instance.TransactionIsRunning);
            Restart();
            Assert.Null(PersistenceConnection.Instance.GetProductMapper("0001"));
        }

        [Fact]
        public void AFailedCommandReachesItsCallerAndLeavesNoTransactionRunning()
        {
            // An empty delivery number makes the command fail; the exception must reach the caller
            // of Process, with no transaction left running and the wait cursor hidden.
            ICommand command = new SelectDelivery(new SelectDeliveryOperation(), string.Empty, true);
            WorkflowController controller = new WorkflowController(command);

            Assert.Throws<EmptyDeliveryNumberException>(() => controller.Process());
            Assert.False(PersistenceConnection.Instance.TransactionIsRunning);
            Assert.False(WaitCursor.IsShown);
        }
    }
}
