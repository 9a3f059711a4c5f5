/*
 * Border, fill and text colours grouped as one expandable property in the property grid.
 */
using System.ComponentModel;
using System.Drawing;

namespace Guna.UI2.WinForms.Suite
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ComboBoxState
    {
        public Color BorderColor { get; set; }

        public Color FillColor { get; set; }

        public Color ForeColor { get; set; }
    }
}
