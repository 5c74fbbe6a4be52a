using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action {

    /// <summary>
    /// Testing: choice of what is done with the tested containers (passed, scrapped,
    /// test date assigned) before the list of containers to test.
    /// </summary>
    public class TestSelectActionAction : AbstractAction {

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
        private TestSelectActionView view;

        /// <summary>
        /// Change view
        /// </summary>
        /// <param name="nextView">name of next view</param>
        public override void Navigate(string nextView) {
            view.Hide();
            Navigator.Call(nextView);
        }

        /// <summary>
        /// Initialize view
        /// </summary>
        /// <param name="view">view</param>
        public override void Perform(BabelView view) {
            // Entering this view releases whatever the session holds locked, so each testing run
            // starts with no locks.
            session.UnlockAll();

            this.view = view as TestSelectActionView;
            Navigator.ActionText = manager.GetString("SELECT_PROCEDURE");
            this.view.TestDateLabelText = manager.GetString("TESTDATE");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            // The same view instance is reused, so handlers are attached only on the first visit.
            if (this.view.OKButtonClicked == null) {
                this.view.OKButtonClicked += OKClicked;
                this.view.CancelButtonClicked += CancelClicked;
            }
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(this.CancelClicked);
            Navigator.EnterHandler = new Navigator.EnterActionHandler(OKClicked);
            this.view.Show();
            this.view.SetInputFocus();
        }

        /// <summary>
        /// Starts the testing with the chosen action and, unless the containers are scrapped, its date.
        /// </summary>
        protected void OKClicked() {
            string actionDate = view.ActionDate;
            // Action 'S' needs no date. The raw field text, possibly empty, is passed on
            // unconverted.
            if (view.SelectedAction != 'S') {
                if (actionDate.Equals(string.Empty)) {
                    BabelDialog.Show(manager.GetString("ERROR_EMPTY_NEXTIMPDATE"));
                    view.SetInputFocus();
                    return;
                }
                try {
                    // The converted value replaces the typed text. A format error shows the
                    // offending input and keeps the view open.
                    actionDate = StringUtil.ConvertDate(actionDate);
                } catch (WrongDateFormatException e) {
                    BabelDialog.Show(manager.GetString("WRONG_DATE_FORMAT") + ": " + e.Date);
                    view.SetInputFocus();
                    return;
                }
            }
            // A new Testing replaces any earlier one each time OK succeeds.
            session.Testing = new Testing(view.SelectedAction, actionDate);
            Navigate("testContainerListView");
        }
    }
}
