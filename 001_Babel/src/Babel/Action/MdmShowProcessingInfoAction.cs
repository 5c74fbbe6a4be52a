/*
 * Shows the creation, change and stock location data of the container currently held by the
 * session, together with a description of its last movement. Perform turns the scanner off, fills
 * every label from the resource manager and wires the close button once. It then calls InitData to
 * copy the container fields into the view, and only after that shows the view. The container is
 * the session's scanned container, or the bundle arrangement when nothing was scanned. If neither
 * exists, an error dialog appears and navigation steps back. Enter and the close button both step
 * back in history; Escape goes to the inherited CancelClicked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Action
{
    public class MdmShowProcessingInfoAction : AbstractAction
    {
        private static readonly ILogger log = LogManager.GetLogger();

        private MdmShowProcessingInfoView view;

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;

        public override void Navigate(string nextView)
		{
			// Hides this screen before the navigator switches to nextView.
			view.Hide();
			Navigator.Call(nextView);
		}

        public override void Perform(BabelView view)
		{
			this.view = view as MdmShowProcessingInfoView;
            // The scanner is switched off because this screen only displays data and has no
            // barcode handling.
            ScannerFactory.GetScanner().Enable(false);
            Navigator.ActionText = manager.GetString("MODHEAD_WORKDATA");
            this.view.InitialWorkDataLabelText = manager.GetString("INITAL_WORKDATA");
            this.view.FromLabelText = manager.GetString("BY") + ":";
            this.view.DateLabelText = manager.GetString("DATE") + ":";
            this.view.MovementDataLabelText = manager.GetString("MOVEMENT_DATA") + ":";
            this.view.LastMvtLabelText = manager.GetString("LAST_MVT_TYPE") + ":";
            this.view.PlantLabelText = manager.GetString("PLANT") + ":";
            this.view.StorageLocationLabelText = manager.GetString("STORAGE_LOCATION") + ":";
            this.view.StocktypeLabelText = manager.GetString("STOCK_TYPE") + ":";
            this.view.ChangeDataLabelText = manager.GetString("WORKDATA");
            this.view.CloseButtonText = manager.GetString("EXIT");
            // The handler is attached only while the event has no subscriber, so performing the
            // same view again does not make CloseClicked run twice per click.
            if (this.view.CloseButtonClicked == null)
            {
                this.view.CloseButtonClicked += new MdmShowProcessingInfoView.CloseButtonClickedEventHandler(CloseClicked);
            }
            // Must run after this.view is assigned, since InitData writes straight into the view's
            // fields.
            InitData();
            Navigator.EnterHandler = new Navigator.EnterActionHandler(CloseClicked);
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
            this.view.Show();
        }

        private void InitData()
        {
            IContainer container = session.ScannedContainer;
            // The bundle arrangement is a fallback, used only when no container was scanned.
            if (container == null && session.BundleArrangement != null)
            {
                container = session.BundleArrangement;
            }
            // With no container at all there is nothing to show, so the user sees a generic error
            // and is sent back.
            if (container == null)
            {
                BabelDialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                log.Error("unexpected error: Show processing info action - container is null");
                Navigator.HistoryStepBack();
                return;
            }
            view.ErNam = container.ErNam;
            view.ErDat = container.ErDat;
            view.AeNam = container.AeNam;
            view.AeDat = container.AeDat;
            view.Plant = container.Plant;
            view.Storagelocation = container.StorageLoc;
            view.Stocktype = container.StockType;
            // The movement lookup needs both the container id and the last movement number; if
            // either is empty, the last movement label is cleared instead.
            if (!container.ContainerId.Equals(string.Empty) && !container.LastMovementNr.Equals(string.Empty))
            {
                try
                {
                    List<ContainerMovement> list = session.GetMovements(container.ContainerId, container.LastMovementNr);
                    // Only the first returned movement is used. An empty list leaves the label
                    // blank rather than failing.
                    view.LastMvtValueLabelText = list.Count > 0 ? list[0].MovementTypeDescription : string.Empty;
                }
                catch (WasConnectionErrorException)
                {
                    // On a connection error the screen is left by stepping back, and input focus
                    // is not set.
                    Navigator.HistoryStepBack();
                    return;
                }
            }
            else
            {
                view.LastMvtValueLabelText = string.Empty;
            }
            view.SetInputFocus();
        }

        /// <summary>
        /// Called when enter or the close button is being pressed.
        /// </summary>
        protected void CloseClicked()
        {
            Navigator.HistoryStepBack();
        }	
    }
}
