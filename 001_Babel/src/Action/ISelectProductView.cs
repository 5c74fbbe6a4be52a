using System;
using Vallalor.Babel.Action;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// What ASelectProductAction needs of its view (PickSelectProductView, DeliverySelectProductView):
    /// a list of products to choose from, and OK and cancel buttons.
    /// </summary>
    public interface ISelectProductView
    {
        /// <summary>
        /// Fills the list of products.
        /// </summary>
        /// <param name="dataSource">the items to choose from</param>
        /// <param name="displayMember">property of an item shown in the list</param>
        /// <param name="valueMember">property of an item giving its material number</param>
        void SetProducts(object dataSource, string displayMember, string valueMember);

        /// <summary>
        /// Material number of the item chosen, empty if none.
        /// </summary>
        string SelectedMatNr { get; }

        string ProductLabelText { set; }

        string OkButtonText { set; }

        string CancelButtonText { set; }

        ViewActionHandler OkButtonClicked { get; set; }

        ViewActionHandler CancelButtonClicked { get; set; }

        void SetInputFocus();

        void Show();

        void Hide();
    }
}
