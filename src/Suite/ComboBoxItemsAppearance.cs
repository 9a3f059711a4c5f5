/*
 * Colours for a combo box's list items, with separate back and fore colours for the selected item,
 * shown expandable.
 */
using System.ComponentModel;
using System.Drawing;

namespace Guna.UI2.WinForms.Suite
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ComboBoxItemsAppearance
    {
        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public Color SelectedBackColor { get; set; }

        public Color SelectedForeColor { get; set; }
    }
}
