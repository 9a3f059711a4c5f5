/*
 * Border, custom border, two fill and text colours plus a font and image for a gradient button, as
 * one expandable property; every member is virtual and overridable.
 */
using System.ComponentModel;
using System.Drawing;

namespace Guna.UI2.WinForms.Suite
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GradientButtonState
    {
        public virtual Color BorderColor { get; set; }

        public virtual Color CustomBorderColor { get; set; }

        public virtual Color FillColor { get; set; }

        public virtual Color FillColor2 { get; set; }

        public virtual Color ForeColor { get; set; }

        public virtual Font Font { get; set; }

        public virtual Image Image { get; set; }
    }
}
