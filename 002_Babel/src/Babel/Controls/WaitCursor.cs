using System;

namespace Vallalor.Babel.Controls
{
    /// <summary>
    /// WaitCursor implements a hourglass to show waiting time for the user
    /// </summary>
    public class WaitCursor
    {
        /// <summary>
        /// Indicates if the WaitCursor is shown or not
        /// </summary>
        private static bool isShown = false;

        /// <summary>
        /// Singleton
        /// </summary>
        private static WaitCursor instance = new WaitCursor();

        /// <summary>
        /// Private constructor to implement singleton
        /// </summary>
        private WaitCursor()
        {

        }

        /// <summary>
        /// Show the WaitCursor
        /// </summary>
        public static void Show()
        {
            ShowWaitCursor(true);
        }

        /// <summary>
        /// Private method to implement the Show and Hide method logic
        /// </summary>
        /// <param name="show"></param>
        private static void ShowWaitCursor(bool show)
        {
            // State is recorded before the handler runs, so a handler reading IsShown sees the new
            // value.
            isShown = show;

            if (null != instance.HandleDisplayRequest)
            {
                // The sender carries the boxed bool, true to show and false to hide. EventArgs is
                // always null.
                instance.HandleDisplayRequest((object) show, null);
            }
        }

        /// <summary>
        /// Event handler used do display the WaitCursor
        /// </summary>
        public event EventHandler HandleDisplayRequest;

        /// <summary>
        /// Hides the WaitCursor
        /// </summary>
        public static void Hide()
        {
            ShowWaitCursor(false);
        }

        /// <summary>
        /// Returns, if the WaitCursor is shown
        /// </summary>
        public static bool IsShown
        {
            get
            {
                return isShown;
            }
        }

        public static void SetHandler(EventHandler handler)
        {
            // Clears earlier subscribers so at most this one handler receives display requests.
            instance.HandleDisplayRequest = null;
            instance.HandleDisplayRequest += handler;
        }
    }
}
