/*
 * Exposes the column-header look of a Guna2DataGridView as an expandable property group. Size
 * mode, height and border style go to the grid's column-header properties, while colors and font
 * go to the header cell style passed in. Nothing is stored here, so reads always show the grid's
 * current state.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    [Description("DataGridViewHeaderStyle")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Guna2DataGridViewHeaderStyle
    {
        #region Fields
        private Guna2DataGridView dataGridView;
        private DataGridViewCellStyle cellStyle;
        #endregion

        #region Properties
        /// <summary>
        /// These three act on the grid itself, so they need the dataGridView reference rather than
        /// the cell style.
        /// </summary>
        [Description("The height size mode")]
        public DataGridViewColumnHeadersHeightSizeMode HeaightSizeMode { get { return dataGridView.ColumnHeadersHeightSizeMode; } set { dataGridView.ColumnHeadersHeightSizeMode = value; } }

        [Description("The height")]
        public int Height { get { return dataGridView.ColumnHeadersHeight; } set { dataGridView.ColumnHeadersHeight = value; } }

        [Description("The DataGridView HeaderBorderStyle ")]
        public DataGridViewHeaderBorderStyle BorderStyle { get { return dataGridView.ColumnHeadersBorderStyle; } set { dataGridView.ColumnHeadersBorderStyle = value; } }

        /// <summary>
        /// Colors and font act on the shared header cell style, so they apply to every column
        /// header that does not override them.
        /// </summary>
        [Description("The BackColor")]
        public Color BackColor { get { return cellStyle.BackColor; } set { cellStyle.BackColor = value; } }

        [Description("The ForeColor")]
        public Color ForeColor { get { return cellStyle.ForeColor; } set { cellStyle.ForeColor = value; } }

        [Description("The Font style")]
        public Font Font { get { return cellStyle.Font; } set { cellStyle.Font = value; } }
        #endregion

        public Guna2DataGridViewHeaderStyle(Guna2DataGridView dataGridView, DataGridViewCellStyle cellStyle)
        {
            this.dataGridView = dataGridView;
            this.cellStyle = cellStyle;
        }
    }
}
