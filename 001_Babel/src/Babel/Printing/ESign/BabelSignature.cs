/*
 * Records what is drawn with the pen as a list of strokes and repaints them. Mouse down starts a
 * new stroke and adds it to the list at once. Each move while the button is held appends a point
 * and repaints, and mouse up ends the stroke. Painting draws a border and then every stroke as
 * connected lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Vallalor.Babel.Printing.ESign
{
    /// <summary>
    /// The pad the customer signs on with the pen. AESign takes the signed delivery note from the screen.
    /// </summary>
    public class BabelSignature : Control
    {
        private List<List<Point>> strokes = new List<List<Point>>();
        /// <summary>
        /// Points go to the stroke currently being drawn. It is null between strokes, so moves
        /// without a pressed button add nothing.
        /// </summary>
        private List<Point> stroke = null;

        public BabelSignature()
        {
            BackColor = Color.White;
        }

        /// <summary>
        /// Clears the signature; handler of the clear button.
        /// </summary>
        public void Clear(object sender, EventArgs e)
        {
            strokes.Clear();
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            stroke = new List<Point>();
            stroke.Add(new Point(e.X, e.Y));
            // The stroke is added to the list before it has more points, so points appended on
            // later moves show up without adding it again.
            strokes.Add(stroke);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (stroke != null)
            {
                stroke.Add(new Point(e.X, e.Y));
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            stroke = null;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Pen pen = new Pen(Color.Black);

            e.Graphics.Clear(BackColor);
            e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            foreach (List<Point> line in strokes)
            {
                // A single tap leaves a stroke with one point, which is skipped because DrawLines
                // needs at least two points.
                if (line.Count > 1)
                {
                    e.Graphics.DrawLines(pen, line.ToArray());
                }
            }
            pen.Dispose();

            base.OnPaint(e);
        }
    }
}
