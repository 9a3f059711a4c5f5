using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// Expandable in the property grid, so each row setting can be edited in place.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("DataGridViewRowsStyle")]
    public class Guna2DataGridViewRowsStyle
    {
        #region Fields
        private Guna2DataGridView dataGridView;
        private DataGridViewCellStyle cellStyle;
        private DataGridViewCellBorderStyle borderStyle;
        #endregion

        #region Properties
        [Description("The Dheight")]
        public int Height { get; set; }

        /// <summary>
        /// Uses DataGridViewCellBorderStyle, a different enum from the header style's
        /// DataGridViewHeaderBorderStyle, so values cannot be copied between them.
        /// </summary>
        public DataGridViewCellBorderStyle BorderStyle { get; set; }

        [Description("The BackColor")]
        public Color BackColor { get; set; }

        [Description("The ForeColor")]
        public Color ForeColor { get; set; }

        [Description("The font style")]
        public Font Font { get; set; }

        [Description("The Selection BackColor")]
        public Color SelectionBackColor { get; set; }

        [Description("The selection ForeColor")]
        public Color SelectionForeColor { get; set; }
        #endregion
    }
}
