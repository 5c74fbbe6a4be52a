using System;

namespace Vallalor.Babel.OS
{
    /// <summary>
    /// Called by BabelForm,
    /// Creates a dummy to be used on pc,
    /// so we don't get exceptions
    /// </summary>
    class DummyKeyEventTrash : IKeyEventTrash
    {
        #region IKeyEventTrash Members

        /// <summary>
        /// Does nothing, so BlockMessages can call Process without checking what hardware is
        /// present.
        /// </summary>
        public void Process(IntPtr handle)
        {
            // Intentionally left blank
            // used for dummy creation
        }

        #endregion
    }
}
