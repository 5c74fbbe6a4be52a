using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vallalor.Babel.Controls;
using Vallalor.Babel.CustomControls;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// View for deleting and assigning the messages of a container.
    /// </summary>
    public partial class MdmContainerMessagesView : BabelView
    {

        /// <summary>
        /// The delegate for the assign standard message button clicked event handler.
        /// </summary>
        public delegate void AssignStandardMessageButtonClickedEventHandler(); 
        /// <summary>
        /// The event handler to be invoked when the assign standard message button has been clicked.
        /// </summary>
        public AssignStandardMessageButtonClickedEventHandler AssignStandardMessageButtonClickedEvent;

        /// <summary>
        /// The delegate for the assign free text message button clicked event handler.
        /// </summary>
        public delegate void AssignFreeTextMessageButtonClickedEventHandler(); 
        /// <summary>
        /// The event handler to be invoked when the assign free text message button has been clicked.
        /// </summary>
        public AssignFreeTextMessageButtonClickedEventHandler AssignFreeTextMessageButtonClickedEvent;

        /// <summary>
        /// The delegate for the delete message button clicked event handler.
        /// </summary>
        public delegate void DeleteMessageButtonClickedEventHandler();
        /// <summary>
        /// The event handler to be invoked when the delete message button has been clicked.
        /// </summary>
        public DeleteMessageButtonClickedEventHandler DeleteMessageButtonClickedEvent;

        #region constructors

        #region public constructors

        /// <summary>
        /// Base constructor of the class.
        /// </summary>
        public MdmContainerMessagesView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // All three combo boxes share the same key handlers, so a change to them affects every
            // list in this view.
            assignedMessagesComboBox.KeyDown += comboBox_KeyDown;
            assignedMessagesComboBox.KeyPress += comboBox_KeyPress;

            standardMessagesComboBox.KeyDown += comboBox_KeyDown;
            standardMessagesComboBox.KeyPress += comboBox_KeyPress;

            messageTypeComboBox.KeyDown += comboBox_KeyDown;
            messageTypeComboBox.KeyPress += comboBox_KeyPress;
        }

        #endregion

        #endregion constructors

        #region properties

        #region public properties

        /// <summary>
        /// Sets the text of the delete message label.
        /// </summary>
        /// <value>the delete message label text</value>
        public string DeleteMessageLabelText
        {
            // Write-only, so the label text can be replaced but not read back.
            set { deleteMessageLabel.Text = value; }
        }

        /// <summary>
        /// Sets the text of the assign message label.
        /// </summary>
        /// <value>the assign message label text</value>
        public string AssignMessageLabelText
        {
            set { assignMessageLabel.Text = value; }
        }

        /// <summary>
        /// Sets the text of the message type label.
        /// </summary>
        /// <value>the messageType label text</value>
        public string MessageTypeLabelText
        {
            set { messageTypeLabel.Text = value; }
        }

        /// <summary>
        /// Sets the text of the expiry date label.
        /// </summary>
        /// <value>the expiry date label text</value>
        public string ExpiryDateLabelText
        {
            set { expiryDateLabel.Text = value; }
        }

        /// <summary>
        /// Sets the text of the delete message button.
        /// </summary>
        /// <value>the delete message button text</value>
        public string DeleteMessageButtonText
        {
            set { deleteMessageButton.Text = value; }
        }

        /// <summary>
        /// Sets the text of the assign standard message button.
        /// </summary>
        /// <value>the assign standard message button text</value>
        public string AssignStandardMessageButtonText
        {
            set
            {
                assignStandardMessageButton.Text = value;
            }
        }

        /// <summary>
        /// Sets the text of the assign free text message button.
        /// </summary>
        /// <value>the assign free text message button text</value>
        public string AssignFreeTextMessageButtonText
        {
            set
            {
                assignFreeTextMessageButton.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the delete message.
        /// </summary>
        /// <value>The delete message</value>
        public string DeleteMessage
        {
            get
            {
                string message = string.Empty;

                // Only a selected list item counts here. Text typed into the combo box that
                // matches no item gives an empty string, never null.
                if (assignedMessagesComboBox.SelectedItem != null)
                {
                    message = assignedMessagesComboBox.SelectedItem.ToString();
                }

                return message;
            }
            set
            {
                // A value that is not in the list is ignored and the previous selection stays, so
                // this setter cannot clear the selection. Matching uses string equality, so case
                // must agree. With duplicate entries the first match is selected.
                if (assignedMessagesComboBox.Items.Contains(value))
                {
                    assignedMessagesComboBox.SelectedItem = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the standard message.
        /// </summary>
        /// <value>The standard message.</value>
        public string StandardMessage
        {
            get
            {
                string message = string.Empty;

                if (standardMessagesComboBox.SelectedItem != null)
                {
                    message = standardMessagesComboBox.SelectedItem.ToString();
                }

                return message;
            }
            set
            {
                // Same rule as the delete message setter: unknown values leave the current
                // selection unchanged.
                if (standardMessagesComboBox.Items.Contains(value))
                {
                    standardMessagesComboBox.SelectedItem = value;
                }
            }
        }

        /// <summary>
        /// Gets the free text message.
        /// </summary>
        /// <value>The free text message.</value>
        public string FreeTextMessage
        {
            get
            {
                // Returned exactly as typed, untrimmed and possibly empty. The caller decides
                // whether it is acceptable.
                return freeTextMessageTextBox.Text;
            }
        }

        /// <summary>
        /// Gets or sets the expiry date.
        /// </summary>
        /// <value>The expiry date.</value>
        public string ExpiryDate
        {
            get
            {
                // This is raw text, not parsed as a date. Any format checking is up to the caller.
                return expiryDateTextBox.Text;
            }
            set
            {
                expiryDateTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the message.
        /// </summary>
        /// <value>The type of the message.</value>
        public string MessageType
        {
            get
            {
                string message = string.Empty;

                if (messageTypeComboBox.SelectedItem != null)
                {
                    message = messageTypeComboBox.SelectedItem.ToString();
                }

                return message;
            }
            set
            {
                // Unknown types are ignored, so a type must be added with AddMessageType before it
                // can be selected.
                if (messageTypeComboBox.Items.Contains(value))
                {
                    messageTypeComboBox.SelectedItem = value;
                }
            }
        }

        #endregion public properties

        #endregion properties

        #region methods

        #region internal methods

        #region focus

        /// <summary>
        /// Sets the input focus.
        /// </summary>
        internal void SetInputFocus()
        {
            // Records which control should receive focus instead of focusing it here.
            Control2Focus = freeTextMessageTextBox;
        }

        #endregion focus

        #endregion internal methods

        #region public methods

        /// <summary>
        /// Clears the assigned messages combo box.
        /// </summary>
        public void ClearAssignedMessagesComboBox()
        {
            assignedMessagesComboBox.Items.Clear();
            // Text is reset explicitly so no stale text stays visible after the list is emptied.
            assignedMessagesComboBox.Text = string.Empty;
        }

        /// <summary>
        /// Clears the standard messages combo box.
        /// </summary>
        public void ClearStandardMessagesComboBox()
        {
            standardMessagesComboBox.Items.Clear();
            standardMessagesComboBox.Text = string.Empty;
        }

        /// <summary>
        /// Clears the message type combo box.
        /// </summary>
        public void ClearMessageTypeComboBox()
        {
            messageTypeComboBox.Items.Clear();
            messageTypeComboBox.Text = string.Empty;
        }

        /// <summary>
        /// Adds an assigned message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void AddAssignedMessage(string message)
        {
            // There is no duplicate check, so adding the same message twice lists it twice.
            assignedMessagesComboBox.Items.Add(message);
        }

        /// <summary>
        /// Adds a standard messages.
        /// </summary>
        /// <param name="message">The message.</param>
        public void AddStandardMessage(string message)
        {
            standardMessagesComboBox.Items.Add(message);
        }

        /// <summary>
        /// Adds the type of the message.
        /// </summary>
        /// <param name="messageType">Type of the message.</param>
        public void AddMessageType(string messageType)
        {
            messageTypeComboBox.Items.Add(messageType);
        }

        #endregion public methods
        
        #region eventhandling

        /// <summary>
        /// Called when the assign standard message button has been clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void assignStandardMessageButton_Click(object sender, EventArgs e)
        {
            // This is a public delegate field, not an event. Assigning it with = replaces any
            // earlier subscriber, and with no subscriber the click does nothing.
            if (AssignStandardMessageButtonClickedEvent != null)
            {
                AssignStandardMessageButtonClickedEvent.Invoke();
            }
        }

        /// <summary>
        /// Called when the assign free text message button has been clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void assignFreeTextMessageButton_Click(object sender, EventArgs e)
        {
            // With no subscriber the click is silently ignored.
            if (AssignFreeTextMessageButtonClickedEvent != null)
            {
                AssignFreeTextMessageButtonClickedEvent.Invoke();
            }
        }

        /// <summary>
        /// Called when the delete message button has been clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void deleteMessageButton_Click(object sender, EventArgs e)
        {
            // With no subscriber the click is silently ignored. The selected message is not passed
            // along; the handler reads DeleteMessage itself.
            if (DeleteMessageButtonClickedEvent != null)
            {
                DeleteMessageButtonClickedEvent.Invoke();
            }
        }

        #endregion
        #endregion methods
    }
}
