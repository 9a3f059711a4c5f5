using System.ComponentModel;

namespace Guna.UI2.WinForms.Suite
{
    /// <summary>
    /// The corners that BorderRadius rounds; all four at start.
    /// </summary>
    [TypeConverter(typeof(CustomizableEdgesConverter))]
    public class CustomizableEdges
    {
        [DefaultValue(true)]
        public bool TopLeft { get; set; } = true;

        [DefaultValue(true)]
        public bool TopRight { get; set; } = true;

        [DefaultValue(true)]
        public bool BottomLeft { get; set; } = true;

        [DefaultValue(true)]
        public bool BottomRight { get; set; } = true;
    }
}
