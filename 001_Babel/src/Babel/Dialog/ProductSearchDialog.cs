/*
 * Lets the user pick one product from a list and returns its product number. Find first runs a
 * CreateProductTableOperation through a WorkflowController to fill the operation's product table,
 * then binds that table, sorted by description, to the list box and shows the form modally. The OK
 * and cancel handlers write the shared selectedProduct field and close the form. Enter, Escape and
 * End are routed to those buttons by KeyPressed. Find reads the field once the modal loop returns,
 * so an empty string means no product was chosen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Dialog
{
    /// <summary>
    /// Lets the user pick a product from the stored products of a container type.
    /// </summary>
    public class ProductSearchDialog : Form
    {
        #region Data

        /// <summary>
        /// Resource manager.
        /// </summary>
        static BabelResourceManager manager = BabelResourceManager.Instance;

        /// <summary>
        /// Background colour of the hardware.
        /// </summary>
        static Color backColor = SystemColors.Control;

        /// <summary>
        /// Windows state in which window should be opened
        /// </summary>
        static FormWindowState windowState = FormWindowState.Maximized;

        /// <summary>
        /// Product number chosen, empty if none.
        /// </summary>
        private string selectedProduct = string.Empty;

        /// <summary>
        /// Used for logging.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger();

        #endregion

        #region Window Designer Code

        private PictureBox pictureBox1;
        private Label dummyLabel;
        private Label titleLabel;
        private Label labelActionDummy;
        private Label productLabel;
        private ListBox productListBox;
        private BabelButton okButton;
        private BabelButton cancelButton;

        /// <summary>
        /// Layout like MultipleChoiceDialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.dummyLabel = new Label();
            this.titleLabel = new Label();
            this.labelActionDummy = new Label();
            this.productLabel = new Label();
            this.productListBox = new ListBox();
            this.okButton = new BabelButton();
            this.cancelButton = new BabelButton();
            this.SuspendLayout();

            this.pictureBox1.Location = new Point(210, 0);
            this.pictureBox1.Size = new Size(26, 26);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;

            this.dummyLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.dummyLabel.ForeColor = Color.White;
            this.dummyLabel.Location = new Point(3, 0);
            this.dummyLabel.Size = new Size(201, 20);

            this.titleLabel.BackColor = SystemColors.Highlight;
            this.titleLabel.ForeColor = SystemColors.HighlightText;
            this.titleLabel.Location = new Point(4, 27);
            this.titleLabel.Size = new Size(236, 18);

            this.labelActionDummy.BackColor = SystemColors.Highlight;
            this.labelActionDummy.Location = new Point(0, 27);
            this.labelActionDummy.Size = new Size(4, 18);

            this.productLabel.Location = new Point(7, 50);
            this.productLabel.Size = new Size(229, 18);

            this.productListBox.Location = new Point(7, 70);
            this.productListBox.Size = new Size(229, 180);
            this.productListBox.TabIndex = 1;

            this.okButton.Location = new Point(6, 256);
            this.okButton.Size = new Size(230, 30);
            this.okButton.TabIndex = 2;
            this.okButton.Click += new EventHandler(this.okButton_Click);

            this.cancelButton.Location = new Point(6, 287);
            this.cancelButton.Size = new Size(230, 30);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.productListBox);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.labelActionDummy);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dummyLabel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = new Point(0, 0);
            this.Name = "ProductSearchDialog";
            this.WindowState = windowState;
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Constructor of the form.
        /// </summary>
        private ProductSearchDialog()
        {
            // KeyPreview lets the form see keys before the focused list box does, so Enter, Escape
            // and End reach KeyPressed even while the list has focus.
            this.InitializeComponent();
            this.BackColor = backColor;
            pictureBox1.Image = Vallalor.Babel.Navigation.Navigator.Form.GetLogoImage();

            this.KeyDown += new KeyEventHandler(KeyPressed);
            this.KeyPreview = true;
        }

        /// <summary>
        /// Set the background colour of the dialog (the one of the hardware).
        /// </summary>
        /// <param name="color">background colour</param>
        public static void SetBackColor(Color color)
        {
            // The colour is static and only read by the constructor, so it applies to dialogs
            // created after this call, not to one already open.
            backColor = color;
        }

        /// <summary>
        /// Let the user choose a product.
        /// </summary>
        /// <param name="containerType">container type of the products ("01" cylinder ... "05" generic)</param>
        /// <param name="customerOwned">customer owned products only, else own products only</param>
        /// <param name="full">full products, else empty ones</param>
        /// <param name="tracked">include tracked products</param>
        /// <param name="untracked">include untracked products</param>
        /// <returns>the product number chosen, empty if the user cancelled</returns>
        public static string Find(string containerType, bool customerOwned, bool full, bool tracked, bool untracked)
        {
            // The operation must be processed before the dialog is built, because
            // operation.ProductTable is only read further down.
            CreateProductTableOperation operation = new CreateProductTableOperation(containerType, customerOwned, full, tracked, untracked);
            WorkflowController controller = new WorkflowController(new CreateProductTable(operation));
            controller.Process(false);

            ProductSearchDialog dialog = new ProductSearchDialog();
            dialog.titleLabel.Text = manager.GetString("MODHEAD_CHOOSE_PRODUCT");
            dialog.productLabel.Text = manager.GetString("PRODUCT");
            dialog.okButton.Text = manager.GetString("OK");
            dialog.cancelButton.Text = manager.GetString("END");

            // Sorting the default view orders the list alphabetically by description, while
            // ValueMember makes SelectedValue return the ProductNumber column of the chosen row.
            DataView products = operation.ProductTable.DefaultView;
            products.Sort = "Description";
            dialog.productListBox.DisplayMember = "Description";
            dialog.productListBox.ValueMember = "ProductNumber";
            dialog.productListBox.DataSource = products;

            // The wait cursor's state is remembered so it is hidden only while the dialog is up,
            // and shown again afterwards only if it was visible before.
            bool waitCursorShown = Vallalor.Babel.Controls.WaitCursor.IsShown;
            if (waitCursorShown)
            {
                Vallalor.Babel.Controls.WaitCursor.Hide();
            }

            // Focusing the list box lets the user move through the products with the arrow keys
            // straight away.
            dialog.ActiveControl = dialog.productListBox;
            dialog.ShowDialog();
            if (waitCursorShown)
            {
                Vallalor.Babel.Controls.WaitCursor.Show();
            }
            // If the user cancelled or no product was chosen, the choice logs as an empty string.
            log.DebugFormat("ProductSearchDialog (container type: {0}, products: {1}, choice: {2})",
                containerType, products.Count.ToString(), dialog.selectedProduct);
            // selectedProduct is a plain string field, so it can still be read after Dispose.
            dialog.Dispose();
            return dialog.selectedProduct;
        }

        /// <summary>
        /// Handles Ok button clicks.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // When there is no selection, for example with an empty product table, OK does nothing
            // and the dialog stays open.
            if (productListBox.SelectedValue != null)
            {
                selectedProduct = productListBox.SelectedValue.ToString();
                this.Close();
            }
        }

        /// <summary>
        /// Handles cancel button clicks.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Cancel clears any earlier value, so Find returns an empty string.
            selectedProduct = string.Empty;
            this.Close();
        }

        /// <summary>
        /// Handles all key strokes.
        /// </summary>
        private void KeyPressed(object sender, KeyEventArgs e)
        {
            // Marking the key as handled stops the focused control from processing it as well, so
            // Escape and End act as cancel and Enter acts as OK.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                case Keys.End:
                    e.Handled = true;
                    cancelButton.PerformClick(new EventArgs());
                    return;
                case Keys.Enter:
                    e.Handled = true;
                    okButton.PerformClick(new EventArgs());
                    return;
                default:
                    break;
            }
        }
    }
}
