/*
 * Images a button shows per state: plain, hovered, pressed and checked, as one expandable
 * property.
 */
using System.ComponentModel;
using System.Drawing;

namespace Guna.UI2.WinForms.Suite
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ButtonImages
    {
        public Image Image { get; set; }

        public Image HoveredImage { get; set; }

        public Image PressedImage { get; set; }

        public Image CheckedImage { get; set; }
    }
}
