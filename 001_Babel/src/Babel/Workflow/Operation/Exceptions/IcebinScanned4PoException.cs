using System;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    /// <summary>
    /// Thrown when an icebin was scanned for a purchase order: its content has to be entered as untracked product.
    /// </summary>
    public class IcebinScanned4PoException : Exception
    {
        private IceBin icebin;
        private IUntracked untracked;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="icebin">The scanned icebin.</param>
        /// <param name="untracked">The content of the icebin.</param>
        public IcebinScanned4PoException(IceBin icebin, MassProduct untracked)
        {
            this.icebin = icebin;
            this.untracked = untracked;
        }

        public IceBin Icebin
        {
            get { return this.icebin; }
        }

        public IUntracked Untracked
        {
            get { return this.untracked; }
        }
    }
}
