/*
 * Draws a small rounded badge with text, such as a count, on top of another control. It has no
 * window of its own: the TargetControl setter ties OnTargetPaint to the target, and every property
 * setter calls Refresh to invalidate the target so its next paint redraws the badge. On each
 * paint, the badge box is built from Size and placed by Alignment and Offset, or by Location. It
 * is then filled and outlined through GraphicsHelper, and the text is centered inside it.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Drawing.Drawing2D;
using Guna.UI2.WinForms.Helpers;

namespace Guna.UI2.WinForms
{
    public class Guna2NotificationPaint : Component
    {
        #region Fields
        private IContainer components;
        private Color fillColor;
        private int borderRadius;
        private Color borderColor;
        private Color foreColor;
        private string text;
        private int borderThickness;
        private bool visible;
        private Point location;
        private Size size;
        private Font font;
        private Control targetControl;
        private Enums.CustomContentAlignment alignment;
        private Point offset;
        #endregion Fields

        #region Properties
        [DefaultValue(typeof(Color), "255, 128, 0")]
        [Browsable(true)]
        [Description("The BackColor that will fill the control.")]
        public Color FillColor { get { return fillColor; } set { fillColor = value; Refresh(); } }

        [Browsable(true)]
        [DefaultValue(4)]
        [Description("The curve angle of the control on all angles.")]
        public int BorderRadius { get { return borderRadius; } set { borderRadius = value; Refresh(); } }

        [Description("The control's border color.")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Refresh(); } }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("The foreground color of this control, which is used to display text.")]
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Refresh(); } }

        [DefaultValue("0")]
        [Description("The control's text.")]
        public string Text { get { return text; } set { text = value; Refresh(); } }

        [Browsable(true)]
        [Description("The border thickness. The higher the value, the thicker the border.")]
        [DefaultValue(1)]
        public int BorderThickness { get { return borderThickness; } set { borderThickness = value; Refresh(); } }

        [DefaultValue(true)]
        public bool Visible { get { return visible; } set { visible = value; Refresh(); } }

        [DefaultValue(typeof(Point), "0, 0")]
        public Point Location { get { return location; } set { location = value; Refresh(); } }

        [DefaultValue(typeof(Size), "18, 18")]
        public Size Size { get { return size; } set { size = value; Refresh(); } }

        [DefaultValue(typeof(Font), "Segoe UI, 8.25pt, style=Bold")]
        public Font Font { get { return font; } set { font = value; Refresh(); } }

        [DefaultValue(typeof(Control), "")]
        [Description("The target control to apply curves to the edges")]
        [Browsable(true)]
        public Control TargetControl
        {
            get { return targetControl; }
            // GraphicsHelper.Retarget receives the old target, the new one and OnTargetPaint, and
            // its result becomes the stored target.
            set { targetControl = GraphicsHelper.Retarget(targetControl, value, OnTargetPaint); }
        }

        [DefaultValue(Enums.CustomContentAlignment.Custom)]
        public Enums.CustomContentAlignment Alignment { get { return alignment; } set { alignment = value; Refresh(); } }

        [DefaultValue(typeof(Point), "0, 0")]
        public Point Offset { get { return offset; } set { offset = value; Refresh(); } }
        Rectangle BadgeRectangle
        {
            get
            {
                // One pixel is taken off each side length so the outline fits inside Size; the
                // default 18x18 gives a 17 by 17 box. Math.Max stops a zero size from giving a
                // negative width.
                float width = Math.Max(0, Size.Width - 1);
                float height = Math.Max(0, Size.Height - 1);
                var rect = new RectangleF(0, 0, width, height);
                // The half-pixel shift moves the shape onto pixel centers before rounding back to
                // whole numbers.
                rect.Offset(0.5f, 0.5f);
                return Rectangle.Round(rect);
            }
        }
        #endregion Properties

        public Guna2NotificationPaint()
        {
            // These starting values match the DefaultValue attributes above, so the designer
            // writes only the properties that change.
            fillColor = Color.FromArgb(255, 128, 0);
            borderRadius = 4;
            borderColor = foreColor = Color.White;
            text = "0";
            borderThickness = 1;
            visible = true;
            size = new Size(18, 18);
            font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
        }

        private void Refresh()
        {
            // Does nothing before a target is set, since the badge is drawn only inside the
            // target's paint.
            targetControl?.Invalidate();
        }

        /// <summary>
        /// Where the badge stands on the target: Alignment's place moved by Offset, or Location
        /// when Custom.
        /// </summary>
        private Point BadgeLocation
        {
            get
            {
                // Custom, or no target to measure, uses Location as given and ignores Offset.
                if (alignment == Enums.CustomContentAlignment.Custom || targetControl == null)
                    return location;
                // The enum's numeric value minus one is read as a place in a three-by-three grid:
                // place % 3 is the column and place / 3 is the row.
                int place = (int)alignment - 1;
                var free = targetControl.ClientSize - size;
                // Each column or row picks none, half or all of the free space. Example: a 100x60
                // target and an 18x18 badge leave 82x42 free; place 4 gives (41, 21) and place 8
                // gives (82, 42), plus Offset.
                return new Point(free.Width * (place % 3) / 2 + offset.X, free.Height * (place / 3) / 2 + offset.Y);
            }
        }

        private void OnTargetPaint(object sender, PaintEventArgs e)
        {
            // A hidden badge keeps its tie to the target; it only skips drawing.
            if (!visible)
                return;
            var rect = BadgeRectangle;
            // Moves the badge box, which starts at 0,0, into target coordinates.
            rect.Offset(BadgeLocation);
            using (var path = GraphicsHelper.RoundedPath(rect, borderRadius, null))
            using (var brush = new SolidBrush(foreColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                // Fill and a solid border of borderThickness are both drawn along the rounded
                // path, so BorderRadius shapes both of them.
                GraphicsHelper.PaintShape(e.Graphics, path, null, fillColor, Color.Empty, LinearGradientMode.Horizontal, borderColor, borderThickness, DashStyle.Solid, Color.Empty, Padding.Empty);
                // The text is centered both ways inside the badge rectangle.
                e.Graphics.DrawString(text, font, brush, rect, format);
            }
        }
    }
}
