/*
 * Lets the user attach messages to the container currently scanned in the session and remove them
 * again. Perform labels the view, routes Enter and Escape to CancelClicked, hooks the three
 * buttons and calls InitData. InitData picks the container by the session's selected container
 * type and fills the combo boxes with entries made of the message type, a dash and the text. The
 * assign and delete handlers each send a SetContainerMessage command through a WorkflowController,
 * mirror the change in the container's own Messages list and call InitData again to redraw.
 * GetMessageFromSelection turns a combo box entry back into a ContainerMessage.
 */
using System;
using System.Collections.Generic;

using Vallalor.Utils.Logger;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;

using Vallalor.Babel.Action;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation.Exceptions;


namespace Vallalor.Babel.Action
{
    /// <summary>
	/// Action, which assigns and deletes messages of a scanned container
	/// </summary>
	public class MdmContainerMessagesAction : AbstractAction
	{
		#region Constants
		/// <summary>
		/// Length of the part that InitData puts before every message text: one type letter plus
		/// space, dash and space, so Substring(4) on "W - Valve damaged" gives "Valve damaged".
		/// </summary>
		private const int selectionTypePrefix = 4;		// Prefix before Messageseltectiontext	
		#endregion Constants
		#region Fields
		private MdmContainerMessagesView view;
		/// <summary>
		/// Set by each InitData call from the session and read by all handlers; null means the
		/// selected type has no scanned container.
		/// </summary>
		private IContainer container;
		/// <summary>
		/// Standard messages offered by the session, kept so AssignStandardMessage can map the
		/// chosen entry back to an object.
		/// </summary>
		private List<ContainerMessage> availableMessages;		
        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
		#endregion Fields

		#region Methods (9) 

		// Public Methods (2) 

		/// <summary>
		/// Navigates to the next view
		/// </summary>
        /// <param name="nextView">Name of the next view</param>
		public override void Navigate(string nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }


        /// <summary>
        /// Performs the processing of the action
        /// </summary>
        /// <param name="view">Appropriate view</param>
		public override void Perform(BabelView view)
		{		
			this.view = view as MdmContainerMessagesView;

			// Enter and Escape both lead to CancelClicked on this view.
			Navigator.EnterHandler += new Navigator.EnterActionHandler(CancelClicked);
            Navigator.EscapeHandler += new Navigator.EscapeActionHandler(CancelClicked);

            // All three button handlers are added together, so checking one event is enough to
            // avoid subscribing them again when Perform is called on a view that was already used.
            if (this.view.AssignFreeTextMessageButtonClickedEvent == null)
            {
                this.view.AssignFreeTextMessageButtonClickedEvent += new MdmContainerMessagesView.AssignFreeTextMessageButtonClickedEventHandler(AssignFreeTextMessage);
                this.view.AssignStandardMessageButtonClickedEvent += new MdmContainerMessagesView.AssignStandardMessageButtonClickedEventHandler(AssignStandardMessage);
                this.view.DeleteMessageButtonClickedEvent += new MdmContainerMessagesView.DeleteMessageButtonClickedEventHandler(DeleteMessage);
            }

            this.view.AssignFreeTextMessageButtonText = manager.GetString("ASSIGN_FREE_TEXT_MESSAGE");
            this.view.AssignStandardMessageButtonText = manager.GetString("ASSIGN_STANDARD_MESSAGE");
            this.view.DeleteMessageButtonText = manager.GetString("DELETE");
            
            this.view.AssignMessageLabelText = manager.GetString("ASSIGN_MESSAGE");
            this.view.DeleteMessageLabelText = manager.GetString("DELETE_MESSAGE");
            this.view.ExpiryDateLabelText = manager.GetString("EXPIRY_DATE");
            this.view.MessageTypeLabelText = manager.GetString("MESSAGE_TYPE");
            
            
            InitData();
            
            // InitData has already stepped back in the navigation history in this case, so the
            // view is neither focused nor shown.
            if (container == null)
            {
                return;
            }

            this.view.SetInputFocus();
			this.view.Show();
		}


		// Private Methods (7) 

		
        private void InitData()
        {
            // The standard message chosen before this reload is saved here because the combo box
            // is cleared below and would otherwise lose the selection after an assign or delete.
            string storedStandardMessage = view.StandardMessage;

            container = null;

            // A container type outside these five cases leaves container null and triggers the
            // step back below.
            switch (session.SelectedContainerType)
            {
                case ContainerType.Bundle:
                    container = session.ScannedBundle;
                    break;

                case ContainerType.Cylinder:
                    container = session.ScannedCylinder;
                    break;

                case ContainerType.IceBin:
                    container = session.ScannedIceBin;
                    break;

                case ContainerType.Pallet:
                    container = session.ScannedPallet;
                    break;

                case ContainerType.Generic:
                    container = session.ScannedGenericContainer;
                    break;
            }
            	
            if (container == null)
            {
                Navigator.HistoryStepBack();
                return;
            }

	        view.ClearAssignedMessagesComboBox(); 
            view.ClearStandardMessagesComboBox();
            
            // The type list is filled only while no type is selected, so a type the user picked
            // survives reloads; on first use it offers I, W and E and preselects I.
            if (view.MessageType.Equals(string.Empty))
            {
                view.ClearMessageTypeComboBox();
                view.AddMessageType("I");
                view.AddMessageType("W");
                view.AddMessageType("E");
                view.MessageType = "I";                
            }

            availableMessages = session.GetContainerMessages();

            if (availableMessages != null)
            {
                foreach (ContainerMessage msg in availableMessages)
                {
                    view.AddStandardMessage(msg.MessageType + " - " + msg.MessageText);

                    // With no earlier selection, the first available message becomes the selected
                    // one; the StandardMessage check stops later entries from overwriting it.
                    if ((view.StandardMessage == string.Empty) && (storedStandardMessage.Equals(string.Empty))) 
                    {
                        view.StandardMessage = msg.MessageType + " - " + msg.MessageText;                   
                    }
                }
            }

            // An earlier selection wins over that default and restores what the user had chosen
            // before the reload.
            if (!storedStandardMessage.Equals(string.Empty))
            {
                view.StandardMessage = storedStandardMessage;                   
            }
            
            foreach (ContainerMessage message in container.Messages)
            {
                view.AddAssignedMessage(message.MessageType + " - " + message.MessageText);

                // In the same way, the first assigned message is preselected for deletion when
                // nothing is selected.
                if (view.DeleteMessage == string.Empty)
                {
                    view.DeleteMessage = message.MessageType + " - " + message.MessageText;
                }
            }           
        }

        private void AssignFreeTextMessage()
        {
            // If the expiry date is filled but can't be converted, an error has already been shown
            // and nothing is sent.
            if (ConvertExpirydate())
            {
                if (!view.FreeTextMessage.Equals(string.Empty))
                {
                    ContainerMessage msg = new ContainerMessage();
                    

                    // Message type and text are both required; if one is missing, an error is
                    // shown instead of sending the command.
                    if (view.MessageType.Equals(string.Empty) || view.FreeTextMessage.Equals(string.Empty))
                    {
                        BabelDialog.Show(manager.GetString("ERROR_MISSING_MESSAGE_TEXT_TYPE"));
                        return;
                    }
                                    
                    msg.ContainerId = container.ContainerId;
                    msg.MessageText = view.FreeTextMessage;
                    msg.MessageType = view.MessageType;
                    msg.ExpiryDate = view.ExpiryDate;

                    SetContainerMessageOperation operation = new SetContainerMessageOperation();
                    // The third argument is false on both assign paths and true in DeleteMessage.
                    SetContainerMessage command = new SetContainerMessage(operation, msg, false);
                    WorkflowController controller = new WorkflowController(command);
                    
                    // If Process aborts, the method returns before the container object or the
                    // view is touched, so both still show the old state.
                    try
                    {
                        controller.Process();
                    }
                    catch (ActionAbortedException)
                    {
                        // treated
                        return;
                    }
                    // The local container list is updated only after the command succeeds;
                    // InitData then rebuilds the combo boxes from it.
                    Add2ContainerObject(msg);	
                    InitData();
                }
            }
        }


        private void AssignStandardMessage()
        {
            if (ConvertExpirydate())
            {
                if (!view.StandardMessage.Equals(string.Empty))
                {
                    // Null when the chosen entry matches no available message, in which case
                    // nothing happens.
                    ContainerMessage msg = GetMessageFromSelection(view.StandardMessage, availableMessages);
                   
                    if (msg != null)
                    {
                        // This is the entry object from availableMessages itself, so the expiry
                        // date and container id stay set on that list entry, and the same object
                        // is then added to the container.
                        msg.ExpiryDate = view.ExpiryDate;
						
                        SetContainerMessageOperation operation = new SetContainerMessageOperation();
                        SetContainerMessage command = new SetContainerMessage(operation, msg, false);
                        WorkflowController controller = new WorkflowController(command);
                        
                        try
                        {
                            controller.Process();
                        }
                        catch (ActionAbortedException)
                        {
                            // treated
                            return;
                        }
                        
                        Add2ContainerObject(msg);	
                        InitData();
                    }
                }
            }
        }


        private void DeleteMessage()
        {
            if (!view.DeleteMessage.Equals(string.Empty))
            {
                // The entry is looked up among the container's own messages rather than the
                // available ones.
                ContainerMessage msg = GetMessageFromSelection(view.DeleteMessage, container.Messages);
                
                if (msg != null)
                {
                    SetContainerMessageOperation operation = new SetContainerMessageOperation();
                    SetContainerMessage command = new SetContainerMessage(operation, msg, true);
                    WorkflowController controller = new WorkflowController(command);
                    
                    try
                    {
                        controller.Process();
                    }
                    catch (ActionAbortedException)
                    {
                        // treated
                        return;
                    }
                    // Only the first message with a matching MessageNumber is removed. The break
                    // leaves the loop at once, which is required after Remove because a List
                    // enumerator throws once its list changes.
                    foreach (ContainerMessage message in container.Messages)
                    {
                        if (message.MessageNumber.Equals(msg.MessageNumber))
                        {
                            container.Messages.Remove(message);
                            break;
                        }
                    }
                    InitData();
                }										
            }        
        }


        private ContainerMessage GetMessageFromSelection(string selection, List<ContainerMessage> messages)
		{ 
			string selectionText = string.Empty;
			string messageType = string.Empty;
            ContainerMessage cntMessage = null;

            if (selection.StartsWith("E"))
            {
                messageType = "E";
            }
            else if (selection.StartsWith("I"))
            {
                messageType = "I";
            }
            else
            {
                messageType = "W";
            }

			// An entry shorter than four characters makes Substring throw
			// ArgumentOutOfRangeException; entries built by InitData are always longer.
			selectionText = selection.Substring(selectionTypePrefix);	
			
            foreach (ContainerMessage message in messages)
            {
                // Matching on both type and text keeps two messages with the same text but
                // different types apart; the first match wins and is stamped with the current
                // container's id.
                if (message.MessageType.Equals(messageType) && message.MessageText.Equals(selectionText))
                {
                    cntMessage = message;
                    cntMessage.ContainerId = container.ContainerId;
                    break;			
                }
            }
			return cntMessage;
        }


        /// <summary>
        /// converts an expirydate from string to the internal date format
        /// </summary>
        /// <returns>true, if the expirydate is empty or could be converted</returns>
        private bool ConvertExpirydate()
        {
            // An empty date counts as valid. A filled one is replaced in the view by its converted
            // form, so later reads of view.ExpiryDate get the internal format.
            if( !view.ExpiryDate.Equals( string.Empty ) )
            {
                try
                {
                    view.ExpiryDate = StringUtil.ConvertDate(view.ExpiryDate);
                }
                catch
                {
                    // Any exception from the conversion is reported as a wrong date format.
                    BabelDialog.Show(manager.GetString("WRONG_DATE_FORMAT"));
                    return false;
                }
            }
            return true;
        }

		/// <summary>
		/// add a message to the container object
		/// </summary>
		/// <param name="msg">containermessage to add</param>
		private void Add2ContainerObject(ContainerMessage msg)
		{
			ContainerMessage remmessage = null;

            // Replaces rather than duplicates: an existing entry with the same MessageNumber is
            // removed, then msg is appended at the end.
            foreach (ContainerMessage message in container.Messages)
            {
                // first check, if message alreadey assigned to container
                if (message.MessageNumber.Equals(msg.MessageNumber))
                {			
					remmessage = message;
                    break;
                }
            }
            // remove message from list
			if( remmessage != null)
			{
				container.Messages.Remove(remmessage);
			}
			container.Messages.Add(msg);
		}

		#endregion Methods 

        #region Properties

        private static readonly ILogger log = LogManager.GetLogger();

        #endregion Properties
	}
}
