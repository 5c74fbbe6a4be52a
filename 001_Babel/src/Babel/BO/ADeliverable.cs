using System;
using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Base of the documents whose items are picked and delivered (deliveries, purchase orders).
    /// </summary>
    public abstract class ADeliverable : IDeliverable
    {
        /// <summary>
        /// Status of a document that is picked for a shipment.
        /// </summary>
        public const string StatusPicked4Shipment = "02";

        private List<IItem> items = new List<IItem>();
        private bool loaded = false;

        public abstract string Number
        {
            get;
            set;
        }

        public abstract bool IsPicked
        {
            get;
            set;
        }

        public virtual bool IsLoaded
        {
            get { return this.loaded; }
            set { this.loaded = value; }
        }

        /// <summary>
        /// The highest item number of the document.
        /// </summary>
        public abstract string MaxItemNumber
        {
            get;
        }

        public List<IItem> Items
        {
            get { return this.items; }
        }
    }
}
