/*
 * Exposes the plain-row look of a Guna2DataGridView as an expandable property group. Height and
 * cell border style are forwarded to the grid. Colors, font and selection colors go to the cell
 * style passed in, which the theme style takes from the grid's DefaultCellStyle.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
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
        /// <summary>
        /// Writes RowTemplate.Height, which the grid uses for rows added afterwards.
        /// </summary>
        [Description("The Dheight")]
        public int Height { get { return dataGridView.RowTemplate.Height; } set { dataGridView.RowTemplate.Height = value; } }

        /// <summary>
        /// Forwards to the grid's CellBorderStyle, so it sets the lines drawn between cells across
        /// the whole grid.
        /// </summary>
        public DataGridViewCellBorderStyle BorderStyle { get { return dataGridView.CellBorderStyle; } set { dataGridView.CellBorderStyle = value; } }

        /// <summary>
        /// Selection colors live on the same cell style, so they are the ones drawn when a plain
        /// row is selected.
        /// </summary>
        [Description("The BackColor")]
        public Color BackColor { get { return cellStyle.BackColor; } set { cellStyle.BackColor = value; } }

        [Description("The ForeColor")]
        public Color ForeColor { get { return cellStyle.ForeColor; } set { cellStyle.ForeColor = value; } }

        [Description("The font style")]
        public Font Font { get { return cellStyle.Font; } set { cellStyle.Font = value; } }

        [Description("The Selection BackColor")]
        public Color SelectionBackColor { get { return cellStyle.SelectionBackColor; } set { cellStyle.SelectionBackColor = value; } }

        [Description("The selection ForeColor")]
        public Color SelectionForeColor { get { return cellStyle.SelectionForeColor; } set { cellStyle.SelectionForeColor = value; } }
        #endregion

        public Guna2DataGridViewRowsStyle(Guna2DataGridView dataGridView, DataGridViewCellStyle cellStyle)
        {
            this.dataGridView = dataGridView;
            this.cellStyle = cellStyle;
        }
    }
}
