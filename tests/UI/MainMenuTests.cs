/*
 * Checks that running the application-selection action on its view leaves visible menu entries for
 * exactly the user's authorised transactions that have a menu entry. The test logs in a user with
 * four codes and starts the Navigator. It then hosts a fresh view on a shown form, runs the action
 * on it, and walks the control tree to collect the Transactions tags of the visible controls.
 * ExtraLoad is granted but must not appear.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Vallalor.Babel.Action;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests.UI
{
    /// <summary>
    /// The main menu offers the jobs the user's SAP authorisations allow, and nothing else.
    /// </summary>
    [Collection("Logger")]
    public class MainMenuTests
    {
        [Fact]
        public void TheMenuShowsExactlyTheEntriesOfTheUsersCodes()
        {
            UITestSupport.LogIn(Transactions.Filling, Transactions.Picking, Transactions.ExitBabel, Transactions.ExtraLoad);
            BabelForm babelForm = UITestSupport.StartNavigator(
                "<view name=\"glLoginView\" class=\"Vallalor.Babel.View.GlSelectApplicationView\" action=\"Vallalor.Babel.Action.GlSelectApplicationAction\"/>");
            GlSelectApplicationView view = new GlSelectApplicationView();
            Form host = new Form();
            host.Controls.Add(view);
            // The host form must be shown because a control's Visible reads false while its parent
            // is not shown. Without this, every entry would be skipped as hidden.
            host.Show();
            try
            {
                new GlSelectApplicationAction().Perform(view);

                List<Transactions> shown = new List<Transactions>();
                CollectShownEntries(view, shown);
                // Both lists are sorted so that the order of entries on screen does not matter. An
                // entry shown twice would still fail the comparison.
                shown.Sort();
                List<Transactions> allowed = new List<Transactions> { Transactions.Filling, Transactions.Picking, Transactions.ExitBabel };
                allowed.Sort();
                Assert.Equal(allowed, shown);
            }
            finally
            {
                host.Dispose();
                babelForm.Dispose();
            }
        }

        private static void CollectShownEntries(Control control, List<Transactions> shown)
        {
            foreach (Control child in control.Controls)
            {
                // Only visible controls tagged with a Transactions value count. The recursion
                // still visits every child, so entries nested inside panels are found.
                if (child.Tag is Transactions && child.Visible)
                {
                    shown.Add((Transactions)child.Tag);
                }
                CollectShownEntries(child, shown);
            }
        }
    }
}
