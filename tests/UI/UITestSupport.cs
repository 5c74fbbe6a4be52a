using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;

namespace Babel.Tests.UI
{
    /// <summary>
    /// What the tests of the UI layer share: the logged-in user, the Navigator on a test
    /// navigation file, and the closing of modal dialogs.
    /// </summary>
    internal static class UITestSupport
    {
        /// <summary>
        /// Logs a user with the given authorisations into the session (online, without SAP).
        /// </summary>
        public static void LogIn(params Transactions[] codes)
        {
            // A new user on every call, holding only the given codes, so no authorisation remains
            // from an earlier test.
            User user = new User();
            foreach (Transactions code in codes)
            {
                user.Credentials.Add(new TransactionCode(code));
            }
            BabelSession.Instance.User = user;
            BabelSession.Instance.BabelIsOnline = true;
            // The state the tests start from. A test that needs a container type sets it after
            // this call.
            BabelSession.Instance.SelectedContainerType = ContainerType.None;
        }

        /// <summary>
        /// Starts the Navigator on a BabelForm with the given views (name, view class, action class).
        /// </summary>
        public static BabelForm StartNavigator(string views)
        {
            BabelForm form = new BabelForm();
            // A uniquely named temporary file. Init has read it by the time it returns, so it is
            // deleted right after, also when Init throws.
            string file = Path.Combine(Path.GetTempPath(), "babel-ui-navigation-" + Guid.NewGuid().ToString("N") + ".xml");
            // The given views must include glLoginView, because it is the start view.
            File.WriteAllText(file, "<babel><navigation start=\"glLoginView\">" + views + "</navigation></babel>");
            try
            {
                Navigator.Init(form, file);
            }
            finally
            {
                File.Delete(file);
            }
            return form;
        }

        /// <summary>
        /// Runs an action that shows modal dialogs, closes each dialog as the user would by Escape,
        /// and hands back the texts the dialogs showed.
        /// </summary>
        public static List<string> CloseDialogs(System.Action show)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            // A Windows Forms timer ticks on the UI thread, also while a modal dialog runs its own
            // message loop.
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // The open forms are copied first, because closing a form changes
                // Application.OpenForms during the loop.
                List<Form> open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                {
                    open.Add(form);
                }
                foreach (Form form in open)
                {
                    // Only modal forms are closed, and the main form stays open.
                    if (form.Modal)
                    {
                        CollectTexts(form, texts);
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                show();
            }
            finally
            {
                // Stopped in finally so no tick closes a dialog of a later test.
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        private static void CollectTexts(Control control, List<string> texts)
        {
            foreach (Control child in control.Controls)
            {
                // Takes the text of every nested control, empty ones included.
                texts.Add(child.Text);
                CollectTexts(child, texts);
            }
        }
    }
}
