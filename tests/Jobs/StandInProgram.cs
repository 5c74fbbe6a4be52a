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
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.Jobs
{
    /// <summary>
    /// What the job tests share: the program's own classes as Program.Main joins them (the database,
    /// the window, the Navigator with the navigation file, the login screen), against the SAP
    /// stand-in (stubs/SapWas, its data from SapWasData.txt) started on a free loopback port; and
    /// the user's hands: typing, Enter, the buttons, the dialogs closed and read.
    /// </summary>
    internal sealed class StandInProgram : IDisposable
    {
        /// <summary>
        /// The longest one step may talk to the stand-in before the stand-in is stopped.
        /// </summary>
        private const int stepTimeout = 60000;

        /// <summary>
        /// A private field reached by reflection; if it is renamed, addressBase is null and the
        /// constructor's SetValue throws.
        /// </summary>
        private static readonly FieldInfo addressBase = typeof(BabelConfig).GetField("addressBase", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly string testsBin = Vallalor.Utils.Path.GetDirectoryName(typeof(StandInProgram).Assembly.CodeBase);

        /// <summary>
        /// Field initialisers run before the constructor body, so these hold the values from before
        /// the override; Dispose puts them back.
        /// </summary>
        private readonly string configuredAddress = BabelConfig.Configuration.AddressBase;
        private readonly User sessionUser = BabelSession.Instance.User;
        /// <summary>
        /// A folder of its own per instance, so no two programs share a database.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "babel-job-" + Guid.NewGuid().ToString("N"));
        private readonly Process standIn;
        private readonly BabelForm form = new BabelForm();

        /// <summary>
        /// Starts the stand-in, points the program's setting at it and starts the program up to its login screen.
        /// </summary>
        public StandInProgram()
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
                // A constructor that throws leaves no object to dispose, so the process is killed
                // here.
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
                // Initialise is run with the new folder as current directory; the finally puts the
                // old one back even if it fails.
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
                // Attached before Show, because Show raises Load.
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
            // Restores the user captured at construction, whatever the test logged in with.
            BabelSession.Instance.User = sessionUser;
            // a job that loads or unloads leaves its ticket in the session
            BabelSession.Instance.ResetOfflineTicket();
            form.Dispose();
            // The database is shut down before its folder is deleted at the end.
            PersistenceConnection.Instance.ShutDown();
            addressBase.SetValue(BabelConfig.Configuration, configuredAddress);
            // The restored address only takes effect once the session takes it up again, as in the
            // constructor.
            BabelSession.Instance.LanguageChanged(Languages.Instance.ActualConnector);
            StopStandIn();
            standIn.WaitForExit(10000);
            standIn.Dispose();
            Directory.Delete(folder, true);
        }

        #region PROPERTIES
        /// <summary>
        /// The one view of the program's window the user sees.
        /// </summary>
        public BabelView ShownView
        {
            // Fails unless exactly one view is visible, so every use also checks that navigation
            // left one view.
            get { return (BabelView)Assert.Single(Shown(form).FindAll(c => c is BabelView)); }
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Fills the login screen's boxes and presses OK as the user would; closes the dialogs that
        /// come up and hands back their texts.
        /// </summary>
        public List<string> LogIn(string user, string password, string plant)
        {
            GlLoginView login = Assert.IsType<GlLoginView>(ShownView);
            login.Controls["usrTextBox"].Text = user;
            login.Controls["pwdTextBox"].Text = password;
            login.Controls["plantTextBox"].Text = plant;
            return Step(((Button)login.Controls["okButton"]).PerformClick);
        }

        /// <summary>
        /// Presses the main menu's entry of the transaction; hands back the texts of the dialogs.
        /// </summary>
        public List<string> Choose(Transactions entry)
        {
            // The main menu's buttons carry their transaction in Tag.
            BabelButton button = (BabelButton)Shown(Assert.IsType<GlSelectApplicationView>(ShownView)).Find(c => entry.Equals(c.Tag));
            Assert.NotNull(button);
            return Step(delegate { button.PerformClick(EventArgs.Empty); });
        }

        /// <summary>
        /// Presses the shown button with the given text; hands back the texts of the dialogs.
        /// </summary>
        public List<string> Press(string text)
        {
            BabelButton button = (BabelButton)Shown(ShownView).Find(c => c is BabelButton && c.Text.Equals(text));
            Assert.True(button != null, "no button " + text + " on " + ShownView.GetType().Name);
            return Step(delegate { button.PerformClick(EventArgs.Empty); });
        }

        /// <summary>
        /// Presses the shown button with the given text and answers each dialog that comes up with
        /// its button of the answer's text (a dialog without one is closed); hands back the dialogs' texts.
        /// </summary>
        public List<string> Answer(string answer, string buttonText)
        {
            return Answer(new string[] { answer }, buttonText);
        }

        /// <summary>
        /// Presses the shown button with the given text and answers the dialogs that come up in turn
        /// with the answers given, the last answer for all that follow; hands back the dialogs' texts.
        /// </summary>
        public List<string> Answer(string[] answers, string buttonText)
        {
            BabelButton button = (BabelButton)Shown(ShownView).Find(c => c is BabelButton && c.Text.Equals(buttonText));
            Assert.True(button != null, "no button " + buttonText + " on " + ShownView.GetType().Name);
            return Answer(answers, delegate { button.PerformClick(EventArgs.Empty); });
        }

        /// <summary>
        /// Runs one step of the user's and answers each dialog that comes up with its button of the
        /// answer's text (a dialog without one is closed); hands back the dialogs' texts.
        /// </summary>
        public List<string> Answer(string answer, System.Action step)
        {
            return Answer(new string[] { answer }, step);
        }

        /// <summary>
        /// The Windows Forms timer ticks on the UI thread; a modal dialog runs its own message
        /// loop, so ticks come while step is blocked in it.
        /// </summary>
        private List<string> Answer(string[] answers, System.Action step)
        {
            List<string> texts = new List<string>();
            int answered = 0;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    // Only modal forms are dialogs; the main window is not modal.
                    if (open.Modal)
                    {
                        List<Control> controls = Shown(open);
                        texts.AddRange(controls.ConvertAll(c => c.Text));
                        // answered counts the dialogs; the index stops at the last answer. With {
                        // "Yes", "No" } the first dialog gets Yes, every later one No.
                        string answer = answers[Math.Min(answered++, answers.Length - 1)];
                        BabelButton answerButton = (BabelButton)controls.Find(c => c is BabelButton && c.Text.Equals(answer));
                        if (answerButton != null)
                            answerButton.PerformClick(EventArgs.Empty);
                        else
                            open.Close();
                        // One dialog per tick: clicking or closing changes OpenForms, which the
                        // foreach must not go on enumerating.
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                step();
            }
            finally
            {
                // Stopped in the finally so it never answers a dialog of a later step.
                timer.Stop();
                timer.Dispose();
            }
            // Holds the text of every visible control of each dialog, button captions included.
            return texts;
        }

        /// <summary>
        /// Types the text into the view's input box (the barcode box of a scan screen) and presses
        /// Enter, as a scanner does; hands back the texts of the dialogs.
        /// </summary>
        public List<string> Scan(string text)
        {
            ShownView.Control2Focus.Text = text;
            return Enter();
        }

        /// <summary>
        /// Presses Enter; hands back the texts of the dialogs.
        /// </summary>
        public List<string> Enter()
        {
            return Step(delegate { Navigator.EnterHandler(); });
        }

        /// <summary>
        /// Runs one step of the user's, with the dialogs it shows closed by Escape and the stand-in
        /// stopped if the step hangs; hands back the dialogs' texts.
        /// </summary>
        public List<string> Step(System.Action step)
        {
            using (new System.Threading.Timer(delegate { StopStandIn(); }, null, stepTimeout, System.Threading.Timeout.Infinite))
            {
                return UITestSupport.CloseDialogs(step);
            }
        }

        /// <summary>
        /// The controls inside the given one that the user sees.
        /// </summary>
        public static List<Control> Shown(Control control)
        {
            List<Control> shown = new List<Control>();
            foreach (Control child in control.Controls)
            {
                // A hidden child hides its whole subtree, so nothing inside it is searched.
                if (child.Visible)
                {
                    shown.Add(child);
                    // Depth first, each control before its children, so Find returns the first in
                    // that order.
                    shown.AddRange(Shown(child));
                }
            }
            return shown;
        }
        #endregion

        #region PRIVATE METHODS
        private void StopStandIn()
        {
            try
            {
                // Kill throws InvalidOperationException for a process that has ended, so the
                // timeout, the constructor and Dispose may each call this.
                standIn.Kill();
            }
            catch (InvalidOperationException)
            {
                // it has already ended
            }
        }
        #endregion
    }
}
