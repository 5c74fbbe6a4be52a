/*
 * Process-wide singleton that forwards button clicks to one replaceable handler: the static
 * ButtonEventHandler property stores the target on the single instance, and
 * ButtonClickEventHandler, subscribed to controls, calls it when set.
 */
using System;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Navigation;
namespace Vallalor.Babel
{
    /// <summary>
    /// Eventhandler for Button click event
    /// delegates to MainFrame eventhandler
    /// </summary>
    public class BabelEventHandler
    {
        static BabelEventHandler _instance = new BabelEventHandler();
        ButtonEventHandler _buttonEventHandler;
        
        private BabelEventHandler()
        {
        }

        public static BabelEventHandler GetInstance()
        {
            return _instance;
        }

        public static ButtonEventHandler ButtonEventHandler
        {
            get
            {
                return _instance._buttonEventHandler;
            }
            set
            {
                _instance._buttonEventHandler = value;
            }
        }

        public void ButtonClickEventHandler(object sender, EventArgs e)
        {
            // The local copy keeps the null check and the call on the same delegate; with no
            // handler set, clicks are ignored.
            ButtonEventHandler _handler = _buttonEventHandler;
            if (_handler != null)
            {
                _handler(sender, e);
            }
        }
    }
}
