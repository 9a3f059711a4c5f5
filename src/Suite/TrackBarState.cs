/*
 * Only a thumb colour, as one expandable property in the property grid.
 */
using System.ComponentModel;
using System.Drawing;

namespace Guna.UI2.WinForms.Suite
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TrackBarState
    {
        public Color ThumbColor { get; set; }
    }
}
