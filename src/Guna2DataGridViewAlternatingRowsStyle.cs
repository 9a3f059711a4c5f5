/*
 * Exposes the alternating-row look of a grid as an expandable property group. It holds the
 * DataGridViewCellStyle it was given and reads and writes each property straight on it, so it
 * stores no values of its own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("DataGridViewAlternatingRowsStyle")]
    public class Guna2DataGridViewAlternatingRowsStyle
    {
        #region Fields
        /// <summary>
        /// This is the grid's own style object, so every change made here shows on the grid.
        /// </summary>
        private DataGridViewCellStyle cellStyle;
        #endregion

        #region Properties
        [Description("The BackColor")]
        public Color BackColor { get { return cellStyle.BackColor; } set { cellStyle.BackColor = value; } }

        [Description("The ForeColor")]
        public Color ForeColor { get { return cellStyle.ForeColor; } set { cellStyle.ForeColor = value; } }

        [Description("The font style")]
        public Font Font { get { return cellStyle.Font; } set { cellStyle.Font = value; } }

        [Description("The Selection BackColor")]
        public Color SelectionBackColor { get { return cellStyle.SelectionBackColor; } set { cellStyle.SelectionBackColor = value; } }

        [Description("The Selection ForeColor")]
        public Color SelectionForeColor { get { return cellStyle.SelectionForeColor; } set { cellStyle.SelectionForeColor = value; } }
        #endregion

        public Guna2DataGridViewAlternatingRowsStyle(DataGridViewCellStyle cellStyle)
        {
            // A null here makes every property throw NullReferenceException on first use.
            this.cellStyle = cellStyle;
        }
    }
}
