using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// Expandable in the property grid like the other grid styles; it keeps the grid it belongs to
    /// alongside its own cell style.
    /// </summary>
    [Description("DataGridViewHeaderStyle")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Guna2DataGridViewHeaderStyle
    {
        #region Fields
        private Guna2DataGridView dataGridView;
        private DataGridViewCellStyle cellStyle;
        #endregion

        #region Properties
        [Description("The height size mode")]
        public DataGridViewColumnHeadersHeightSizeMode HeaightSizeMode { get; set; }

        [Description("The height")]
        public int Height { get; set; }

        [Description("The DataGridView HeaderBorderStyle ")]
        public DataGridViewHeaderBorderStyle BorderStyle { get; set; }

        [Description("The BackColor")]
        public Color BackColor { get; set; }

        [Description("The ForeColor")]
        public Color ForeColor { get; set; }

        [Description("The Font style")]
        public Font Font { get; set; }
        #endregion
    }
}
