using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Base of the views where the user chooses the item a scanned container is taken for,
    /// when no item needs the container's product. The container gets the product of the item.
    /// </summary>
    public abstract class ASelectProductAction : AContainerAction
    {
        #region Fields

        protected BabelResourceManager manager = BabelResourceManager.Instance;

        protected BabelSession session = BabelSession.Instance;

        protected SelectProductView view;

        #endregion

        #region Abstract members

        /// <summary>
        /// The items to choose from.
        /// </summary>
        protected abstract object DataSource { get; }

        /// <summary>
        /// Property of an item shown in the list.
        /// </summary>
        protected abstract string DisplayMember { get; }

        /// <summary>
        /// Property of an item giving its material number.
        /// </summary>
        protected abstract string ValueMember { get; }

        /// <summary>
        /// The user chose an item.
        /// </summary>
        protected abstract void OkClicked();

        #endregion

        #region AbstractAction Members

        public override void Navigate(string nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as SelectProductView;
            SetScanner(false);

            Navigator.ActionText = manager.GetString("MODHEAD_CHOOSE_PRODUCT");
            this.view.ProductLabelText = manager.GetString("PRODUCT");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");

            // Handlers are attached only while OkButtonClicked is null, so a view shown again by a
            // later Perform does not get them twice and run OkClicked twice per click.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new SelectProductView.OkButtonClickedEventHandler(OkClicked);
                this.view.CancelButtonClicked += new SelectProductView.CancelButtonClickedEventHandler(CancelClicked);
            }
            // Enter and Escape are reassigned on every Perform so that they reach this action and
            // not the view shown before it.
            Navigator.EnterHandler = new Navigator.EnterActionHandler(OkClicked);
            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);

            this.view.DisplayMember = DisplayMember;
            this.view.ValueMember = ValueMember;
            this.view.DataSource = DataSource;
            this.view.Show();
            this.view.SetInputFocus();
        }

        #endregion

        /// <summary>
        /// Gives the container the product of the item chosen; a pallet taken as a whole
        /// gives it to all its cylinders. Online the change is saved in SAP.
        /// </summary>
        /// <param name="container">the scanned container</param>
        /// <param name="matNr">material number of the item chosen</param>
        /// <returns>false if SAP refused a change (the message is shown)</returns>
        protected bool UpdateContainers(IContainer container, string matNr)
        {
            List<IContainer> containers = new List<IContainer>();
            // A cylinder stands for its pallet. A container that is neither a cylinder nor a
            // pallet gives null, and only that container is updated.
            Pallet pallet = container is Cylinder ? (container as Cylinder).Pallet : container as Pallet;
            // Cylinders of the pallet are updated only in TakePallet mode. In any other mode only
            // the scanned container changes, even when it is itself a pallet.
            if (pallet != null && session.PalletProcessingMode == PalletDialogResult.TakePallet)
            {
                foreach (Cylinder cylinder in pallet.Cylinder)
                {
                    containers.Add(cylinder);
                }
            }
            else
            {
                containers.Add(container);
            }

            // The loop stops at the first update SAP refuses. Containers before it keep the new
            // product and those after it are not touched. Offline nothing is saved and the result
            // is always true.
            foreach (IContainer update in containers)
            {
                ProductUtil.Instance.FindProductMapping(matNr, update);
                if (session.BabelIsOnline && !session.UpdateContainer(update, true))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
