using System;
using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// What is to be unloaded from a truck after a tour: the unload items of the ticket's deliveries.
    /// </summary>
    public class UnloadCollection : IDeliverable
    {
        private List<IItem> items = new List<IItem>();
        private bool picked = false;
        private bool loaded = false;
        private string number = String.Empty;

        public bool IsPicked
        {
            get { return picked; }
            set { picked = value; }
        }

        public bool IsLoaded
        {
            get { return loaded; }
            set { loaded = value; }
        }

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        public List<IItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Adds a required untracked product to the item of its material; creates the item if there is none.
        /// </summary>
        public void AddRequiredUntracked(MassProduct untracked)
        {
            // Keeps one item per material number. The foreach cast requires every entry in items
            // to be an UnloadItem.
            foreach (UnloadItem item in items)
            {
                if (item.MatNr.Equals(untracked.ProductNumber))
                {
                    item.AddRequiredUntracked(untracked);
                    return;
                }
            }
            // The item number is the position after the last item, so the third item gets "3".
            UnloadItem newItem = new UnloadItem(untracked.Product, (items.Count + 1).ToString());
            newItem.AddRequiredUntracked(untracked);
            items.Add(newItem);
        }

        /// <summary>
        /// The barcodes of the required containers that are not unloaded yet.
        /// </summary>
        public List<string> GetRequiredBarcodes()
        {
            // The barcodes come in item order, each item's own barcodes together.
            List<string> barcodes = new List<string>();
            foreach (UnloadItem item in items)
            {
                barcodes.AddRange(item.GetRequiredBarcodes());
            }
            return barcodes;
        }
    }
}
