/*
 * Shows the password change screen after login, fills its labels from the resource manager, and
 * wires both the OK button and the Enter key to OkClicked and the Escape key to CancelClicked.
 * OkClicked builds a ChangePasswd command from the session user's id and the two entered passwords
 * and runs it through a WorkflowController. On success, control moves on to the application
 * selection view. Any of the four caught password exceptions keeps the user on this screen.
 */
using System;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;

using Vallalor.Babel.Action;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Action, which changes the password of the user
	/// </summary>
	public class GlChangePasswdAction : AbstractAction
	{
		#region Fields (3) 
        private BabelSession session = BabelSession.Instance;
        BabelResourceManager manager = BabelResourceManager.Instance;
        /// <summary>
        /// Set by Perform and read by Navigate and OkClicked, so Perform must run before either of
        /// them.
        /// </summary>
        private GlChangePasswdView view;
		#endregion Fields 

        #region Methods (3)

        // Public Methods (2) 

        /// <summary>
        /// Navigates to the next view
        /// </summary>
        /// <param name="nextView">Name of the next view</param>
        public override void Navigate(string nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }


        /// <summary>
        /// Performs the processing of the action
        /// </summary>
        /// <param name="view">Appropriate view</param>
        public override void Perform(BabelView view)
        {
            // The cast gives null if a different view type is passed, and every member access that
            // follows would then throw.
            this.view = view as GlChangePasswdView;

            // ActionText in Topheader
            Navigator.ActionText = manager.GetString("USERLOGIN");
            
            // set TextFelder
            this.view.Message1LabelText = manager.GetString("CHANGEPASSWD_INITIAL_PASSWD");
            this.view.Message2LabelText = manager.GetString("CHANGEPASSWD_CHANGE_PASSWD");
            this.view.PasswdLabelText = manager.GetString("CHANGEPASSWD_NEW_PASSWD");
            this.view.ReenterPasswdLabelText = manager.GetString("CHANGEPASSWD_REENTER_PASSWD");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.Show();

            // Subscribing only while the event is empty keeps a repeated Perform on the same view
            // from adding OkClicked twice, which would run the password change twice per click.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new GlChangePasswdView.OkButtonClickedEventHandler(OkClicked);
            }

            // Enter runs the same handler as the OK button.
            Navigator.EnterHandler += new Navigator.EnterActionHandler(OkClicked);
            Navigator.EscapeHandler += new Navigator.EscapeActionHandler(CancelClicked);

            this.view.SetInputFocus();
        }



        // Protected Methods (1) 
        
        /// <summary>
        /// Performs action of the ok-button
        /// </summary>
        protected void OkClicked()
        {
            try
            {
                ChangePasswdOperation operation = new ChangePasswdOperation();
                ChangePasswd command = new ChangePasswd(
                    operation, 
                    session.User.UserId,
                    view.NewPasswd, 
                    view.ReenteredPasswd);
                WorkflowController controller = new WorkflowController(command);
                // The command already holds both passwords, so the inputs are cleared before
                // Process runs; whether the change succeeds or throws, the boxes are empty when
                // the user sees the view again.
                view.NewPasswd = string.Empty;
                view.ReenteredPasswd = string.Empty;
                controller.Process();
            }
            catch ( PasswordNotMatchingException )
            {
                // Each of these four failures returns without navigating, which leaves the user on
                // this view to try again; any other exception propagates to the caller.
                return;
            }
            catch ( EmptyPasswdException )
            {
                return;
            }
            catch ( InitialPasswdException )
            {
                return;
            }
            catch ( BadPasswordException )
            {
                return;
            }
            Navigate("glSelectApplicationView");
        }

        #endregion Methods
	}
}
