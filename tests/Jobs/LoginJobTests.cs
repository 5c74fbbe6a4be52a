using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Babel.Tests.UI;
using Vallalor.Babel.BO;
using Vallalor.Babel.Config;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// The login job through the program's own classes as Program.Main joins them, against the SAP
    /// stand-in (stubs/SapWas, its users from SapWasData.txt) started by the test on a free loopback port.
    /// </summary>
    [Collection("Logger")]
    public class LoginJobTests : IDisposable
    {
        /// <summary>
        /// The longest the login may talk to the stand-in before the test stops the stand-in.
        /// </summary>
        private const int loginTimeout = 60000;

        private static readonly FieldInfo addressBase = typeof(BabelConfig).GetField("addressBase", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly string testsBin = Vallalor.Utils.Path.GetDirectoryName(typeof(LoginJobTests).Assembly.CodeBase);

        private readonly string configuredAddress = BabelConfig.Configuration.AddressBase;
        private readonly User sessionUser = BabelSession.Instance.User;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "babel-login-" + Guid.NewGuid().ToString("N"));
        private readonly Process standIn;
        private readonly BabelForm form = new BabelForm();

        /// <summary>
        /// Starts the stand-in, points the program's setting at it and starts the program up to its login screen.
        /// </summary>
        public LoginJobTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(testsBin, "..", "..", "bin", "SapWas.exe") + "\" " + port);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            standIn = Process.Start(info);
            Task<string> listening = standIn.StandardOutput.ReadLineAsync();
            if (!listening.Wait(30000) || listening.Result == null)
            {
                StopStandIn();
                throw new InvalidOperationException("the SAP stand-in did not start on port " + port);
            }

            try
            {
                // BabelConfig reads addressBase once and offers no setter; the session takes it up as on a change of language
                addressBase.SetValue(BabelConfig.Configuration, "http://127.0.0.1:" + port + "/mct/");
                BabelSession.Instance.LanguageChanged(Languages.Instance.ActualConnector);

                // Program.Main: the database in the program's folder, the window, the navigation file, the login on Load
                Directory.CreateDirectory(Path.Combine(folder, "Data"));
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
                Navigator.Init(form, Path.Combine(testsBin, "Config", "navigation.xml"));
                form.Load += delegate { Navigator.Call("glLoginView"); };
                form.Show();
            }
            catch
            {
                StopStandIn();
                throw;
            }
        }

        public void Dispose()
        {
            // logs off at the stand-in
            UITestSupport.CloseDialogs(BabelSession.Instance.Close);
            BabelSession.Instance.User = sessionUser;
            form.Dispose();
            PersistenceConnection.Instance.ShutDown();
            addressBase.SetValue(BabelConfig.Configuration, configuredAddress);
            BabelSession.Instance.LanguageChanged(Languages.Instance.ActualConnector);
            StopStandIn();
            standIn.WaitForExit(10000);
            standIn.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LoginOpensTheMainMenuWithTheEntriesOfTheUsersCodes()
        {
            // typed in small letters: the login takes the user in capitals
            List<string> dialogs = LogIn("mueller", "geheim", "1000");

            Assert.Empty(dialogs);
            GlSelectApplicationView menu = Assert.IsType<GlSelectApplicationView>(ShownView);
            List<Transactions> entries = Shown(menu).FindAll(c => c.Tag is Transactions).ConvertAll(c => (Transactions)c.Tag);
            entries.Sort();
            // MUELLER's codes in SapWasData.txt; OFFLINEDELIVERY has no entry in the menu
            List<Transactions> codes = new List<Transactions> { Transactions.OnlineDelivery, Transactions.Picking, Transactions.LoadVehicle,
                Transactions.Filling, Transactions.MasterdataMaintenance, Transactions.StockTaking, Transactions.Sorting, Transactions.Testing, Transactions.ExitBabel };
            codes.Sort();
            Assert.Equal(codes, entries);
        }

        [Fact]
        public void AWrongPasswordShowsTheServersMessageAndKeepsTheLoginScreen()
        {
            List<string> dialogs = LogIn("MUELLER", "falsch", "1000");

            Assert.Contains(dialogs, text => text.Contains("Wrong password for user MUELLER"));
            Assert.IsType<GlLoginView>(ShownView);
            Assert.Null(BabelSession.Instance.User);
        }

        /// <summary>
        /// Fills the login screen's boxes and presses OK as the user would; closes the dialogs that
        /// come up and hands back their texts.
        /// </summary>
        private List<string> LogIn(string user, string password, string plant)
        {
            GlLoginView login = Assert.IsType<GlLoginView>(ShownView);
            login.Controls["usrTextBox"].Text = user;
            login.Controls["pwdTextBox"].Text = password;
            login.Controls["plantTextBox"].Text = plant;
            using (new System.Threading.Timer(delegate { StopStandIn(); }, null, loginTimeout, System.Threading.Timeout.Infinite))
            {
                return UITestSupport.CloseDialogs(((Button)login.Controls["okButton"]).PerformClick);
            }
        }

        /// <summary>
        /// The one view of the program's window the user sees.
        /// </summary>
        private BabelView ShownView
        {
            get { return (BabelView)Assert.Single(Shown(form).FindAll(c => c is BabelView)); }
        }

        private void StopStandIn()
        {
            try
            {
                standIn.Kill();
            }
            catch (InvalidOperationException)
            {
                // it has already ended
            }
        }

        /// <summary>
        /// The controls inside the given one that the user sees.
        /// </summary>
        private static List<Control> Shown(Control control)
        {
            List<Control> shown = new List<Control>();
            foreach (Control child in control.Controls)
            {
                if (child.Visible)
                {
                    shown.Add(child);
                    shown.AddRange(Shown(child));
                }
            }
            return shown;
        }
    }
}
