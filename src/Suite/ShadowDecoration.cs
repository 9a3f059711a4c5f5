using System.ComponentModel;
using System.Drawing;

namespace Guna.UI2.WinForms.Suite
{
    /// <summary>
    /// A shadow drawn behind a control's shape, Depth pixels down and to the right.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ShadowDecoration
    {
        [DefaultValue(false)]
        public bool Enabled { get; set; }

        [DefaultValue(typeof(Color), "Black")]
        public Color Color { get; set; } = Color.Black;

        [DefaultValue(5)]
        public int Depth { get; set; } = 5;
    }
}
