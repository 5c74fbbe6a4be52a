using System.Collections.Generic;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    /// <summary>
    /// The containers of the sorting area that stay as they are; nothing is booked for them.
    /// </summary>
    public class ContainerList : IDeliverable
    {
        private List<IItem> items = new List<IItem>();
        private bool isPicked;
        private bool isLoaded;
        private string number = string.Empty;

        public bool IsPicked
        {
            get { return isPicked; }
            set { isPicked = value; }
        }

        public bool IsLoaded
        {
            get { return isLoaded; }
            set { isLoaded = value; }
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
    }
}
