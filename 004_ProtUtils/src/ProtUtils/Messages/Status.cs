using System.Drawing;
using System.Windows.Forms;

namespace Vallalor.Utils.Messages
{
    /// <summary>
    /// Small window showing the state of a long running job (e.g. searching or installing an update).
    /// It also works without a message loop: every new message is painted at once.
    /// </summary>
    public class Status : Form
    {
        private static Status instance;
        private Label messageLabel;

        private Status()
        {
            this.messageLabel = new Label();
            this.messageLabel.Dock = DockStyle.Fill;
            this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(220, 60);
        }

        /// <summary>
        /// Gets the status window; a new one after the last one has been disposed.
        /// </summary>
        public static Status Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new Status();
                }
                return instance;
            }
        }

        /// <summary>
        /// Shows the window with the given message.
        /// </summary>
        /// <param name="message">The message to show.</param>
        public void Show(string message)
        {
            this.Show();
            this.Message = message;
        }

        /// <summary>
        /// Sets the message shown and paints it at once.
        /// </summary>
        public string Message
        {
            set
            {
                this.messageLabel.Text = value;
                this.messageLabel.Refresh();
            }
        }
    }
}
