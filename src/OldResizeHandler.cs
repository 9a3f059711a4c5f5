/*
 * Lets the user resize a borderless form by dragging its edges or corners. Mouse moves while no
 * drag runs pick the edges under the pointer and set the matching sizing cursor. A left press on
 * an edge starts a drag, and each later move rebuilds the bounds from the bounds and pointer saved
 * at the press, until the button is released. Release unhooks the three handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// Resizes a borderless form from its edges and corners: shows the sizing cursor near them
    /// and resizes while the left button is held, keeping the form's MinimumSize.
    /// </summary>
    internal class OldResizeHandler
    {
        /// <summary>
        /// Width in pixels of the band inside each client edge that counts as that edge.
        /// </summary>
        private const int Grip = 6;
        private readonly Form form;
        private AnchorStyles edges;
        private bool resizing;
        /// <summary>
        /// Pointer position at the press, in form.Left/Top coordinates, so drag deltas do not shift
        /// as the form itself moves.
        /// </summary>
        private Point start;
        private Rectangle startBounds;

        public OldResizeHandler(Form form)
        {
            this.form = form;
            form.MouseMove += OnMouseMove;
            form.MouseDown += OnMouseDown;
            form.MouseUp += OnMouseUp;
        }

        public void Release()
        {
            form.MouseMove -= OnMouseMove;
            form.MouseDown -= OnMouseDown;
            form.MouseUp -= OnMouseUp;
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            resizing = e.Button == MouseButtons.Left && edges != AnchorStyles.None;
            start = new Point(form.Left + e.X, form.Top + e.Y);
            startBounds = form.Bounds;
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            resizing = false;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!resizing)
            {
                edges = (e.X < Grip ? AnchorStyles.Left : e.X >= form.ClientSize.Width - Grip ? AnchorStyles.Right : AnchorStyles.None)
                    | (e.Y < Grip ? AnchorStyles.Top : e.Y >= form.ClientSize.Height - Grip ? AnchorStyles.Bottom : AnchorStyles.None);
                bool horizontal = (edges & (AnchorStyles.Left | AnchorStyles.Right)) != 0, vertical = (edges & (AnchorStyles.Top | AnchorStyles.Bottom)) != 0;
                bool falling = edges == (AnchorStyles.Left | AnchorStyles.Top) || edges == (AnchorStyles.Right | AnchorStyles.Bottom);
                form.Cursor = horizontal && vertical ? (falling ? Cursors.SizeNWSE : Cursors.SizeNESW) : horizontal ? Cursors.SizeWE : vertical ? Cursors.SizeNS : Cursors.Default;
                return;
            }
            // Deltas are measured against the press, which stays fixed, so each move is absolute
            // and no error builds up from move to move.
            int dx = form.Left + e.X - start.X, dy = form.Top + e.Y - start.Y;
            var min = form.MinimumSize;
            var b = startBounds;
            int left = b.Left, top = b.Top, width = b.Width, height = b.Height;
            if ((edges & AnchorStyles.Right) != 0) width = Math.Max(min.Width, b.Width + dx);
            if ((edges & AnchorStyles.Bottom) != 0) height = Math.Max(min.Height, b.Height + dy);
            // Left and Top shrink as the pointer moves right or down, and the far edge is held by
            // deriving the origin from it. From (100,100,300,200) with minimum 250x150, a drag of
            // 100 each way gives width max(250,200)=250 and left 400-250=150, and likewise for the
            // height, so the bounds become (150,150,250,150).
            if ((edges & AnchorStyles.Left) != 0) { width = Math.Max(min.Width, b.Width - dx); left = b.Right - width; }
            if ((edges & AnchorStyles.Top) != 0) { height = Math.Max(min.Height, b.Height - dy); top = b.Bottom - height; }
            form.Bounds = new Rectangle(left, top, width, height);
        }
    }
}
