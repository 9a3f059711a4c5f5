using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// ExpandableObjectConverter lets the property grid open this style and edit its colors and
    /// font one by one.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("DataGridViewAlternatingRowsStyle")]
    public class Guna2DataGridViewAlternatingRowsStyle
    {
        #region Fields
        private DataGridViewCellStyle cellStyle;
        #endregion

        #region Properties
        [Description("The BackColor")]
        public Color BackColor { get; set; }

        [Description("The ForeColor")]
        public Color ForeColor { get; set; }

        [Description("The font style")]
        public Font Font { get; set; }

        [Description("The Selection BackColor")]
        public Color SelectionBackColor { get; set; }

        [Description("The Selection ForeColor")]
        public Color SelectionForeColor { get; set; }
        #endregion
    }
}
