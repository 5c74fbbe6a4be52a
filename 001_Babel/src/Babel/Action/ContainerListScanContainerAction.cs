/*
 * Collects scanned containers into session.ContainerList and turns them into one container list
 * when the user completes. Each barcode, scanned or typed and confirmed, goes through two workflow
 * steps. ContainerScanned resolves it into session.ScannedContainer, then
 * ContainerListAddContainer appends that container, and InitData redraws the grid from the
 * session. Complete hands the list to session.CompleteContainerList; Cancel asks for confirmation
 * when the list is not empty.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.CustomControls.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action {
    public class ContainerListScanContainerAction : AContainerAction {
		
		private static readonly ILogger log = LogManager.GetLogger();

		BabelResourceManager manager = BabelResourceManager.Instance;
		BabelSession session = BabelSession.Instance;
		ContainerListScanContainerView view;

        /// <summary>
        /// Column layout passed to the grid on every redraw; filled once, under the same guard that
        /// attaches the view handlers.
        /// </summary>
        private List<ContainerListColumn> columns = new List<ContainerListColumn>();

		public override void Navigate( string nextView ) {
			view.Hide();
			SetScanner( false );
			Navigator.Call(nextView);
		}

		public override void Perform( BabelView view ) {
			Navigator.ActionText = manager.GetString( "CONTAINER_LIST" );
			session.SelectedContainerType = ContainerType.None;
			this.view = view as ContainerListScanContainerView;
			this.view.OkButtonText = manager.GetString( "OK" );
			this.view.CompleteButtonText = manager.GetString( "COMPLETE" );
			this.view.BarcodeLabelText = manager.GetString( "BARCODE" );

            // Handlers and the column are added only while no OK handler is registered, so a
            // reused view gets neither duplicate handlers nor a second container column.
            if (this.view.OkButtonClickedEvent == null) {
                this.view.OkButtonClickedEvent += new ContainerListScanContainerView.OkButtonClickedEventHandler(this.OkClicked);
                this.view.CompleteButtonClickedEvent += new ContainerListScanContainerView.CompleteButtonClickedEventHandler(this.CompleteClicked);
                this.columns.Add( new ContainerListColumn( ContainerListColumnType.Container, 0 ) );
			}

			Navigator.EnterHandler = new Navigator.EnterActionHandler( OkClicked );
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler( CancelClicked );

			this.view.SetInputFocus();
			SetScanner( true );

			InitData();
			this.view.Show();
		}

		/// <summary>
		/// Rebuilds the grid from scratch out of the session list, so the view shows exactly the
		/// session's positions. With three positions the header reads the SCANNEDCONTAINERS text
		/// followed by ": 3"; Complete is enabled only when at least one position exists.
		/// </summary>
		private void InitData() {
            view.ContainerList.Clear();
            view.ContainerList.Init(columns, HardwareType.Instance.LargeScreen);

            foreach (ContainerListPosition position in session.ContainerList) {
                view.ContainerList.AddContainer( position );
            }
			view.ContainerList.SetHeaderTitle( ContainerListColumnType.Container, manager.GetString( "SCANNEDCONTAINERS" ) + ": " + view.ContainerList.Items.Count.ToString() );       
            view.CompleteEnabled = session.ContainerList.Count > 0;
		}

		protected override void BarcodeScanned( string barcode ) {
			view.Barcode = barcode;
			OkClicked();
			// Während der Bearbeitung kommen weitere Scan-Events, deshalb muss der Scanner nach
			// der Bearbeitung erst wieder eingeschaltet werden
			SetScanner( true );
		}

		private void OkClicked() {
			try {
				ContainerScannedOperation containerScannedOperation = new ContainerScannedOperation();
				// Must run before the add step below, which reads session.ScannedContainer as set
				// by this workflow.
				ICommand containerScannedCommand = new ContainerScanned( containerScannedOperation, view.Barcode, ContainerType.None, "X", true );
				WorkflowController containerScannedWorkflowController = new WorkflowController( containerScannedCommand );
				containerScannedWorkflowController.Process( false );
                
				ContainerListAddContainerOperation addContainerToContainerListOperation = new ContainerListAddContainerOperation();
				ICommand addContainerToContainerListCommand = new ContainerListAddContainer( addContainerToContainerListOperation, session.ScannedContainer );
				WorkflowController controllerAddContainerToContainerList = new WorkflowController( addContainerToContainerListCommand );
				controllerAddContainerToContainerList.Process( false );
				InitData();
			}
            catch ( EmptyBarcodeException ) {
			}
			catch ( NoContainerFoundException ) {
                // An unknown barcode goes to the base class handler. Empty barcodes, legacy
                // mapping errors and connection errors are dropped silently, and any other
                // exception is logged. InitData runs only when both steps succeed.
                HandleNoContainerFound(view.Barcode);
			}
			catch (LegacyMappingException) {
            }
			catch ( WasConnectionErrorException ) {
			}
			catch ( Exception exception ) {
				log.Error("ContainerListScanContainerAction - OkClicked", exception );
			}
			// Reached after success and after every caught failure, so the input is reset and the
			// scanner turned back on in every case.
			view.Barcode = string.Empty;
			view.SetInputFocus();
			SetScanner( true );

		}

		public void CompleteClicked() {
			// An empty string means no list was created: the session list is kept and the user
			// stays on this screen. Otherwise the returned value is shown in the dialog before the
			// list is reset.
			string containerList = session.CompleteContainerList();
			if ( !containerList.Equals( string.Empty ) ) {
				BabelDialog.Show( string.Format( manager.GetString( "DIALOG_CONTAINER_LIST_CREATED" ), containerList ) );
				session.ContainerList = new List<ContainerListPosition>();
					// Navigate hides the view and turns the scanner off before calling the next
					// view.
					Navigate ( "glSelectApplicationView" );
			}
			else {
				view.Barcode = string.Empty;
				view.SetInputFocus();
				SetScanner( true );
			}
		}

		public override void CancelClicked() {
			// Only a non-empty list needs confirmation; answering No leaves the list and the
			// screen unchanged.
			if ( session.ContainerList.Count > 0 ) {
				DialogResult result = BabelDialog.Show( manager.GetString( "DIALOG_CANCEL_TRANSACTION" ), string.Empty, MessageBoxButtons.YesNo );
				switch ( result ) {
					case DialogResult.Yes: {
						session.ContainerList = new List<ContainerListPosition>();
						base.CancelClicked();
						break;
					}
				}
			}
			else {
				base.CancelClicked();
			}
		}
    }
}
