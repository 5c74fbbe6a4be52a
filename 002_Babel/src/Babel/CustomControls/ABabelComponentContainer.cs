using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// Panel that lines up its visible children one after the other, in the order they were added,
    /// each with <see cref="Border"/> pixels around it, and takes the length they need.
    /// Hidden children leave no gap. <see cref="VBabelComponentContainer"/> stacks them from top to bottom,
    /// <see cref="HBabelComponentContainer"/> from left to right.
    /// </summary>
    public abstract class ABabelComponentContainer : Panel
    {
        #region Data

        /// <summary>
        /// Background color of new containers.
        /// </summary>
        private static Color backColor = Color.Empty;

        /// <summary>
        /// Stack the children vertically (else horizontally)?
        /// </summary>
        private readonly bool vertical;

        /// <summary>
        /// Space around each child.
        /// </summary>
        private int border = 0;

        /// <summary>
        /// Children keep their size across the stacking direction?
        /// </summary>
        private bool fixedSize = false;

        /// <summary>
        /// First child at the start (top or left)?
        /// </summary>
        private bool packStart = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a container.
        /// </summary>
        /// <param name="vertical">Stack the children vertically (else horizontally)</param>
        protected ABabelComponentContainer(bool vertical)
        {
            this.vertical = vertical;
            // Reads the shared color now, so SetBackColor changes only containers created later.
            BackColor = backColor;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Space in pixels around each child.
        /// </summary>
        public int Border
        {
            get { return border; }
            // Takes effect at the next layout, for example after Recompute; the same holds for
            // FixedSize and PackStart.
            set { border = value; }
        }

        /// <summary>
        /// If true, the children keep their size across the stacking direction;
        /// else they are stretched to the container less the border.
        /// </summary>
        public bool FixedSize
        {
            get { return fixedSize; }
            set { fixedSize = value; }
        }

        /// <summary>
        /// If true, the first child added comes first (top or left); else the order is reversed.
        /// </summary>
        public bool PackStart
        {
            get { return packStart; }
            set { packStart = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the background color of all containers created from now on.
        /// </summary>
        /// <param name="c">Color</param>
        public static void SetBackColor(Color c)
        {
            backColor = c;
        }

        /// <summary>
        /// Lines up the children again, e.g. after some were hidden or shown.
        /// </summary>
        public void Recompute()
        {
            PerformLayout();
        }

        /// <summary>
        /// Lines up the visible children and takes the length they need.
        /// While the container is hidden, its children count as hidden too, so it waits until it is shown.
        /// </summary>
        /// <param name="levent">Event data</param>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (!Visible)
            {
                return;
            }

            List<Control> children = new List<Control>();
            // Controls keeps the children in the order they were added, and that order sets the
            // stacking order.
            foreach (Control child in Controls)
            {
                if (child.Visible)
                {
                    children.Add(child);
                }
            }
            if (!packStart)
            {
                children.Reverse();
            }

            // Each child gets a border before and after it, so borders between children add up.
            // For example, border 2 with heights 20 and 30 gives 2+20+2+2+30+2 = 58.
            int position = 0;
            foreach (Control child in children)
            {
                position += border;
                if (vertical)
                {
                    // The stretched width is the client width less a border on each side, for
                    // example 240 - 2*2 = 236.
                    int width = fixedSize ? child.Width : ClientSize.Width - 2 * border;
                    child.SetBounds(border, position, width, child.Height);
                    position += child.Height;
                }
                else
                {
                    int height = fixedSize ? child.Height : ClientSize.Height - 2 * border;
                    child.SetBounds(position, border, child.Width, height);
                    position += child.Width;
                }
                position += border;
            }

            // With no visible children, position stays 0 and the container shrinks to zero length.
            if (vertical)
            {
                Height = position;
            }
            else
            {
                Width = position;
            }
        }

        /// <summary>
        /// Lines up the children when the container is shown.
        /// </summary>
        /// <param name="e">Event data</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                // Does the layout that OnLayout skipped while the container was hidden.
                PerformLayout();
            }
        }

        #endregion
    }
}
