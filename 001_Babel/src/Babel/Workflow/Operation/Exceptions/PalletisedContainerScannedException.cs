/*
 * Exception that carries the user's answer to a pallet dialog, so a handler further up can act on
 * it. The delivery action reads Result and, for GoPalletise, starts palletisation of the scanned
 * container.
 */
using System;

using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class PalletisedContainerScannedException : Exception
    {
        #region Fields

        private PalletDialogResult result;

        #endregion

        /// <summary>
        /// Settable as well as set by each constructor, so a handler can change the answer before
        /// passing the exception on.
        /// </summary>
        public PalletDialogResult Result
        {
            get
            {
                return result;
            }
            set
            {
                this.result = value;
            }
        }

        public PalletisedContainerScannedException(PalletDialogResult result)
        {
            this.result = result;
        }

        /// <summary>
        /// Message and inner-exception overloads pass through to Exception and also keep the dialog
        /// result.
        /// </summary>
        public PalletisedContainerScannedException(PalletDialogResult result, string message) : base(message)
        {
            this.result = result;
        }

        public PalletisedContainerScannedException(PalletDialogResult result, string message, Exception inner)
            : base(message, inner)
        {
            this.result = result;
        }
    }
}
