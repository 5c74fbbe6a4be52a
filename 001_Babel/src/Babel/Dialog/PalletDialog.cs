using System;
using System.Collections.Generic;

using Vallalor.Babel.Resources;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Dialog
{
    /// <summary>
    /// Asks what to do with a container on a pallet: take the pallet, break it,
    /// take the container out or go palletising.
    /// </summary>
    public static class PalletDialog
    {
        #region Data

        /// <summary>
        /// Resource manager.
        /// </summary>
        static BabelResourceManager manager = BabelResourceManager.Instance;

        /// <summary>
        /// Used for logging.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger();

        #endregion

        /// <summary>
        /// Show the pallet dialog.
        /// </summary>
        /// <param name="buttons">the buttons to show, a combination of PalletDialogButtons</param>
        /// <returns>the choice; Cancel if the user cancelled</returns>
        public static PalletDialogResult Show(byte buttons)
        {
            List<PalletDialogResult> results = new List<PalletDialogResult>();
            List<string> texts = new List<string>();

            // buttons is a bit mask, and unknown bits are ignored. With zero, only the END button
            // is shown.
            if ((buttons & PalletDialogButtons.TakePallet) != 0)
            {
                // results and texts are appended in step, in the order of these checks, which is
                // also the top-to-bottom order of the buttons.
                results.Add(PalletDialogResult.TakePallet);
                texts.Add(manager.GetString("TAKE_PALLET"));
            }
            if ((buttons & PalletDialogButtons.BreakPallet) != 0)
            {
                results.Add(PalletDialogResult.BreakPallet);
                texts.Add(manager.GetString("BREAK_PALLET"));
            }
            if ((buttons & PalletDialogButtons.TakeContainerOut) != 0)
            {
                results.Add(PalletDialogResult.TakeContainerOut);
                texts.Add(manager.GetString("TAKE_CONTAINER_OUT"));
            }
            if ((buttons & PalletDialogButtons.Palletise) != 0)
            {
                results.Add(PalletDialogResult.GoPalletise);
                texts.Add(manager.GetString("PALLETIZING"));
            }
            // Cancel is always added and always last. So the list is never empty, and the escape
            // index results.Count - 1 points at it.
            results.Add(PalletDialogResult.Cancel);
            texts.Add(manager.GetString("END"));

            BabelDialog.DialogForm dialog = new BabelDialog.DialogForm(manager.GetString("PALLET"),
                manager.GetString("DIALOG_CONTAINER_PALLETISED"), texts, results.Count - 1);
            // ShowChoice never returns -1 here, because the escape index is a valid index.
            PalletDialogResult result = results[dialog.ShowChoice()];

            log.DebugFormat("PalletDialog (buttons: {0}, result: {1})", buttons, result.ToString());
            return result;
        }
    }
}
