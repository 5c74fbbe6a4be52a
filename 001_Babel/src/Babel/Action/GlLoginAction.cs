/*
 * Runs the login screen. Each Perform applies the logo and colours and runs the updater when
 * online. It then resets the session user and starts a background thread that starts up the
 * persistence connection. StartLogin either aborts that thread (online with product reload ticked)
 * or waits for it to finish. It then runs the LoginOk workflow with the entered user, password and
 * plant and routes to password change or application selection. The wait4Persistence flag is
 * shared by the UI thread and the startup thread, so the thread fills in the offline user name
 * only while no login has begun.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BO;
using Vallalor.Babel.Config;
using Vallalor.Babel.Update;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Workflow.Helper.PO;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating;
using Vallalor.Babel.OS;

namespace Vallalor.Babel.Action
{
	public class GlLoginAction : AbstractAction
	{
		private GlLoginView view;
		
		// text strings
		private BabelResourceManager manager = BabelResourceManager.Instance;

		// holds info about connection state
		private BabelSession session = BabelSession.Instance;
		/// <summary>
		/// Reset to true at the start of every attempt and set to false by the failure cases.
		/// </summary>
		private bool success = true;
		private static readonly ILogger log = LogManager.GetLogger();
		/// <summary>
		/// Captured when login starts; user name and plant are upper-cased, the password is kept as
		/// typed.
		/// </summary>
		private string username;
		private string passwd;
		private string plant;
		
		// if DB is initializing and we press login
		private bool wait4Persistence = false;
		/// <summary>
		/// A new thread is created on every Perform; StartLogin either joins it or aborts it before
		/// logging in.
		/// </summary>
		private System.Threading.Thread startUpThread;
	    private PoLoginOk poLoginOk;
	    /// <summary>
	    /// Lets the background colours be applied only on the first Perform of this instance.
	    /// </summary>
	    private bool firstCall = true;

		#region AbstractAction Members

		public override void Navigate(string nextView)
		{
			view.Hide();
			Navigator.Call(nextView);
		}

		#endregion

		#region ActionController Member

		public override void Perform(BabelView view)
		{
			Navigator.Form.UpdateLogo(BabelConfig.Configuration.LogoIndex);
			Navigator.Form.InitWireless();

			if (firstCall)
			{
				BarcodeControl.SetBackColor(HardwareType.Instance.BackgroundColor);
				HBabelComponentContainer.SetBackColor(HardwareType.Instance.BackgroundColor);
				VBabelComponentContainer.SetBackColor(HardwareType.Instance.BackgroundColor);
				BabelLabel.SetBackColor(HardwareType.Instance.BackgroundColor);
				Dialog.ProductSearchDialog.SetBackColor(HardwareType.Instance.BackgroundColor);
				firstCall = false;
			}

			if (session.BabelIsOnline)
			{
				bool restart = false;

				log.InfoFormat("running updater - actual version: {0}", BabelConfig.Configuration.Version);
				// update system
				try
				{
					// Power management is switched off during the update and back on afterwards
					// whatever the result; failures of either call are ignored.
					PowerManagement.Off();
				}
				catch {}
				// When RunUpdate returns true the application exits through
				// GlSelectApplicationAction.ExitClicked, and the rest of Perform is skipped.
				restart = Updater.RunUpdate();
				log.InfoFormat("update finished with {0}", restart);
				try
				{
					PowerManagement.On();
				}
				catch {}

				if (restart)
				{
					Vallalor.Utils.Messages.Status.Instance.Dispose();
					GlSelectApplicationAction.ExitClicked();
					return;
				}
				else
				{
					Vallalor.Utils.Messages.Status.Instance.Message = BabelResourceManager.Instance.GetString("UPDATER_CLEANUP");
					Updater.CleanUp();
					Vallalor.Utils.Messages.Status.Instance.Dispose();
					// Maximised only on devices that are not configured as a PC.
					if (!BabelConfig.Configuration.IsBabelPc)
						((Form)Navigator.Form).WindowState = FormWindowState.Maximized;
				}
			}
			else
			{
				Vallalor.Utils.Messages.Status.Instance.Dispose();
			}

			this.view = view as GlLoginView;

			// The title shows whether a development or test system is in use; any other connection
			// type gets the plain title.
			if (BabelConfig.Configuration.ConnectionType.Equals(BabelConfig.Develop))
			{
				Navigator.ActionText = manager.GetString("USERLOGIN") + " "
					+ manager.GetString("DEVELOPMENT_SYSTEM");
			}
			else if (BabelConfig.Configuration.ConnectionType.Equals(BabelConfig.Testing))
			{
				Navigator.ActionText = manager.GetString("USERLOGIN") + " "
					+ manager.GetString("TEST_SYSTEM");
			}
			else
			{
				Navigator.ActionText = manager.GetString("USERLOGIN");
			}
			Navigator.FormTitle = string.Empty;  

			this.view.UserLabelText = manager.GetString("USERNAME");
			this.view.PasswdLabelText = manager.GetString("PASSWORD");
			this.view.PlantLabelText = manager.GetString("PLANT");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.ReloadProductsLabelText = manager.GetString("RELOAD_PRODUCTS");

			// The view is reused, so the login handler is attached only while none is set.
			if (this.view.LoginStartedEvent == null)
			{
				this.view.LoginStartedEvent += new GlLoginView.LoginStartedEventHandler(this.StartLogin);
			}

			// Plant entry and product reload are shown only when online.
			if (session.BabelIsOnline)
			{
				this.view.PlantVisible = true;
				this.view.ReloadProductsVisible = true;
			}
			else
			{
				this.view.PlantVisible = false;
				this.view.ReloadProductsVisible = false;
			}

			this.view.ReloadProductsCheckboxChecked = false;

			Navigator.EnterHandler = new Navigator.EnterActionHandler(this.EnterClicked);
			this.view.SetInputFocus();
			this.view.EnabledLogin = true;
			// Clears any previous user so nobody stays logged in while the login screen is shown.
			session.User = null;
			session.InitInfoDialog();
			
			this.view.Show();
			Navigator.CollectGarbage();

			// start persistence even if offline
			startUpThread = new Thread(new ThreadStart(Startup));
			// Persistence startup runs while the user types; StartLogin synchronises with it.
			startUpThread.Start();

		}

		#endregion

		#region Events

		protected void EnterClicked()
		{
			// Enter with an empty user or password only refocuses the view; the view's login event
			// calls StartLogin without this check.
			if (view.User.Equals(string.Empty) || view.Passwd.Equals(string.Empty))
			{
				view.SetInputFocus();
			}
			else 
			{
				StartLogin();
			}
		}
		
		protected void StartLogin()
		{
			// if click on login startup may be aborted
			wait4Persistence = true;

			username = view.User.ToUpper();
			passwd = view.Passwd;
			plant = view.Plant.ToUpper();
			view.EnabledLogin = false;
			// Enter is disabled until the attempt ends, so a second login cannot start while one
			// is running; it is restored after the fields are cleared.
			Navigator.EnterHandler = null;

			// dont want to click before login is finished
			if (startUpThread != null)
			{
				// Online with product reload ticked, the startup thread is aborted and power is
				// switched back on here, because the aborted thread may not reach its own power-on
				// call. In all other cases the UI thread waits for startup to finish behind a wait
				// cursor.
				if (session.BabelIsOnline && view.ReloadProductsCheckboxChecked)
				{
					startUpThread.Abort();
					log.Debug("GlLoginAction: database startup aborted");
					// set power to on
					try
					{
						PowerManagement.On();
					}
						// wince4 only definition of function
					catch {}
				}
				else
				{
					WaitCursor.Show();
					startUpThread.Join();
					WaitCursor.Hide();
				}
			}
			wait4Persistence = false;
			
			success = true;

			// check password and userdata
			try
			{
			    // Kept in a field because its ChangePasswd value is read after the workflow, to
			    // choose the next screen.
			    poLoginOk = new PoLoginOk(username, passwd, plant, false, false, view.ReloadProductsCheckboxChecked);

                LoginOkOperation loginOperation = new LoginOkOperation();
                LoginOk loginCmd = new LoginOk(loginOperation, poLoginOk);
				WorkflowController controller = new WorkflowController(loginCmd);
				controller.Process();
			} 
			catch (WrongUsernamePasswdException )
			{
				// Wrong credentials, an invalid plant (which also closes the session) and a failed
				// product update all mark the attempt as failed without a dialog here.
				success = false;
				log.InfoFormat("insert wrong user {0} or passwd", username);
			}
			catch (InvalidUserPlantException)
			{
				success = false;
				session.Close();
			}
			catch (ProductUpdateFailedException)
			{
				success = false;
			}
			catch(InvalidVersionException)
			{
				// An invalid version reopens the login view and returns before the fields are
				// cleared.
				Navigate("glLoginView");
				return;
			}
		    catch (Exception)
			{
				// Any other exception shows the generic error dialog.
				Dialog.BabelDialog.Show(manager.GetString("ERROR_UNEXPECTED"), string.Empty, Dialog.MessageBoxButtons.OK);
				success = false;
			}

			// The entered values are cleared after every attempt that reaches this point, whether
			// it succeeded or failed.
			view.User = string.Empty;
			view.Passwd = string.Empty;
			view.Plant = string.Empty;
			
			view.EnabledLogin = true;
			view.SetInputFocus();
			Navigator.EnterHandler = new Navigator.EnterActionHandler(this.EnterClicked);

			if (success)
			{
                session.InitInfoDialog();
				if (poLoginOk.ChangePasswd)
				{
					Navigate("glChangePasswdView");
				}
				else 
				{
					Navigate("glSelectApplicationView");
				}
			}
			else if (!session.BabelIsOnline && session.ScannedOfflineTicket.User != null)
			{
                this.view.User = session.ScannedOfflineTicket.User.UserId;
				view.SetInputFocus();
			}
		}

		#endregion
		
		#region startup
		void Startup()
		{
			try
			{
				PowerManagement.Off();
			}
			// wince4
			catch {}

			// Runs on the startup thread; StartLogin may abort it here or join it.
			PersistenceConnection.Instance.StartUp();
			// The offline user name is filled in only while no login is pending, so it never
			// overwrites a login in progress.
			if (!session.BabelIsOnline && !wait4Persistence)
			{
				view.User = session.ScannedOfflineTicket.User.UserId;
				log.Debug("GlLoginView: Username entered by persistence startup");
			}
			log.Debug("Startup finished");
			try
			{
				PowerManagement.On();
			}
			
			// wince4 only definition
			catch {}
		}
		#endregion
	}
}
