/*
 * Delivery view with save and cancel buttons that passes their clicks on to delegates the owner
 * sets, and lets the owner relabel both buttons. The constructor lays out the designer controls
 * before adding the barcode box from the base view.
 */
using System;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    public partial class DeliveryDeliverContainersView : DeliveryHandlerView
    {
        // Define the event handler delegate.
        public delegate void SaveButtonClickedEventHandler();
        public delegate void CancelButtonClickedEventHandler();

        /// <summary>
        /// Public delegate fields rather than events; while a field is null, the matching click
        /// does nothing.
        /// </summary>
        public SaveButtonClickedEventHandler SaveButtonClicked = null;
        public CancelButtonClickedEventHandler CancelButtonClicked = null;

        public DeliveryDeliverContainersView()
        {
            InitializeComponent();
            AddBarcodeBox();
        }

        public string SaveButtonText
        {
            set { saveButton.Text = value; }
        }

        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (SaveButtonClicked != null) SaveButtonClicked();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (CancelButtonClicked != null) CancelButtonClicked();
        }
    }
}
