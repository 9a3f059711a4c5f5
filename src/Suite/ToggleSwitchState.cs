/*
 * Fill and border colours of a toggle switch and of its inner part, grouped as one expandable
 * property.
 */
using System.ComponentModel;
using System.Drawing;

namespace Guna.UI2.WinForms.Suite
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ToggleSwitchState
    {
        public Color FillColor { get; set; }

        public Color BorderColor { get; set; }

        public Color InnerColor { get; set; }

        public Color InnerBorderColor { get; set; }
    }
}
