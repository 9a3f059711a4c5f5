using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Security.Permissions;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// Not a Control, so it has no window of its own; the badge is tied to whatever control is set
    /// in TargetControl.
    /// </summary>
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
        public Color FillColor { get; set; }

        [Browsable(true)]
        [DefaultValue(4)]
        [Description("The curve angle of the control on all angles.")]
        public int BorderRadius { get; set; }

        [Description("The control's border color.")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        public Color BorderColor { get; set; }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("The foreground color of this control, which is used to display text.")]
        public Color ForeColor { get; set; }

        /// <summary>
        /// The default is the string "0", not an empty string, so the designer leaves Text out of
        /// generated code only while it reads "0".
        /// </summary>
        [DefaultValue("0")]
        [Description("The control's text.")]
        public string Text { get; set; }

        [Browsable(true)]
        [Description("The border thickness. The higher the value, the thicker the border.")]
        [DefaultValue(1)]
        public int BorderThickness { get; set; }

        [DefaultValue(true)]
        public bool Visible { get; set; }

        [DefaultValue(typeof(Point), "0, 0")]
        public Point Location { get; set; }

        [DefaultValue(typeof(Size), "18, 18")]
        public Size Size { get; set; }

        [DefaultValue(typeof(Font), "Segoe UI, 8.23pt, style=Bold")]
        public Font Font { get; set; }

        [DefaultValue(typeof(Control), "")]
        [Description("The target control to apply curves to the edges")]
        [Browsable(true)]
        public Control TargetControl { get; set; }

        [DefaultValue(Enums.CustomContentAlignment.Custom)]
        public Enums.CustomContentAlignment Alignment { get; set; }

        [DefaultValue(typeof(Point), "0, 0")]
        public Point Offset { get; set; }
        /// <summary>
        /// Badge bounds in its own coordinates, one pixel smaller than Size so that a one-pixel
        /// outline drawn on it stays inside Size; the default 18x18 gives 17x17.
        /// </summary>
        Rectangle BadgeRectangle
        {
            get
            {
                // Clamped at zero so that a Size of 0 or less never yields a negative width or
                // height.
                float width = Math.Max(0, Size.Width - 1);
                float height = Math.Max(0, Size.Height - 1);
                var rect = new RectangleF(0, 0, width, height);
                rect.Offset(0.5f, 0.5f);
                return Rectangle.Round(rect);
            }
        }
        #endregion Properties
    }
}
