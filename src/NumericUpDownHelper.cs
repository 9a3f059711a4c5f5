using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// Paints the up and down buttons of a Guna2NumericUpDown's inner control. Windows and Mono
    /// both keep the buttons in a child of the NumericUpDown that is not its text box, but Mono's
    /// never raises Paint; so the helper lies over that child, paints the buttons and steps the
    /// value when pressed.
    /// </summary>
    internal class NumericUpDownHelper : Control
    {
        private readonly Guna2NumericUpDown owner;
        private readonly NumericUpDown numericUpDown;

        public NumericUpDownHelper(Guna2NumericUpDown owner, NumericUpDown numericUpDown)
        {
            this.owner = owner;
            this.numericUpDown = numericUpDown;
            SetStyle(ControlStyles.Selectable, false);
            Dock = DockStyle.Fill;
            numericUpDown.Controls.Cast<Control>().FirstOrDefault(c => !(c is TextBox))?.Controls.Add(this);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Y < Height / 2)
                numericUpDown.UpButton();
            else
                numericUpDown.DownButton();
            numericUpDown.Focus();
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Paint(e.Graphics, ClientRectangle);
            base.OnPaint(e);
        }

        /// <summary>
        /// The two buttons in UpDownButtonFillColor, each with its arrow in UpDownButtonForeColor,
        /// and a border line on their left when UpDownButtonBorderVisible.
        /// </summary>
        public new void Paint(Graphics g, Rectangle rect)
        {
            using (var fill = new SolidBrush(owner.UpDownButtonFillColor))
            using (var fore = new SolidBrush(owner.UpDownButtonForeColor))
            {
                g.FillRectangle(fill, rect);
                int x = rect.X + rect.Width / 2, half = rect.Height / 2, size = Math.Max(2, Math.Min(rect.Width, half) / 4);
                g.FillPolygon(fore, new[] { new Point(x - size, half / 2 + size / 2), new Point(x + size + 1, half / 2 + size / 2), new Point(x, half / 2 - size / 2 - 1) });
                g.FillPolygon(fore, new[] { new Point(x - size, half + half / 2 - size / 2), new Point(x + size + 1, half + half / 2 - size / 2), new Point(x, half + half / 2 + size / 2 + 1) });
                if (owner.UpDownButtonBorderVisible)
                    using (var pen = new Pen(owner.BorderColor))
                        g.DrawLine(pen, rect.X, rect.Y, rect.X, rect.Bottom);
            }
        }
    }
}
