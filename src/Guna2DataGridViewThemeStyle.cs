/*
 * Groups the grid's theme settings into one designer-visible object with three nested style
 * groups. The constructor wraps the grid's DefaultCellStyle, ColumnHeadersDefaultCellStyle and
 * AlternatingRowsDefaultCellStyle, so each nested setter edits those live objects. BackColor,
 * GridColor and ReadOnly are forwarded to the grid directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    [Description("DataGridViewThemeStyle")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Guna2DataGridViewThemeStyle
    {
        #region Fields
        private Guna2DataGridView dataGridView;
        private Guna2DataGridViewRowsStyle rowsStyle;
        private Guna2DataGridViewHeaderStyle headerStyle;
        private Guna2DataGridViewAlternatingRowsStyle alternatingRowsStyle;
        #endregion

        #region Properties
        /// <summary>
        /// Content serialization makes the designer write out the nested properties rather than the
        /// object itself.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Guna2DataGridViewRowsStyle RowsStyle { get; set; }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Guna2DataGridViewHeaderStyle HeaderStyle { get; set; }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Guna2DataGridViewAlternatingRowsStyle AlternatingRowsStyle { get; set; }

        /// <summary>
        /// Maps to BackgroundColor, the area of the grid that cells do not cover.
        /// </summary>
        [Description("The BackColor")]
        public Color BackColor { get { return dataGridView.BackgroundColor; } set { dataGridView.BackgroundColor = value; } }

        [Description("The grid color")]
        public Color GridColor { get { return dataGridView.GridColor; } set { dataGridView.GridColor = value; } }

        [Description("The readonly property")]
        public bool ReadOnly { get { return dataGridView.ReadOnly; } set { dataGridView.ReadOnly = value; } }
        #endregion

        public Guna2DataGridViewThemeStyle(Guna2DataGridView dataGridView)
        {
            this.dataGridView = dataGridView;
            // The private fields and the public properties start out as the same objects; code
            // outside can replace the properties but not the fields.
            RowsStyle = rowsStyle = new Guna2DataGridViewRowsStyle(dataGridView, dataGridView.DefaultCellStyle);
            HeaderStyle = headerStyle = new Guna2DataGridViewHeaderStyle(dataGridView, dataGridView.ColumnHeadersDefaultCellStyle);
            // Alternating rows need only the cell style, because none of their properties act on
            // the grid itself.
            AlternatingRowsStyle = alternatingRowsStyle = new Guna2DataGridViewAlternatingRowsStyle(dataGridView.AlternatingRowsDefaultCellStyle);
        }
    }
}
