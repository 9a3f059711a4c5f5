/*
 * DataGridView subclass whose look is set through a ThemeStyle object and a Theme value. The
 * constructor builds the ThemeStyle over this grid, then assigns Theme, whose setter runs
 * ApplyTheme. ApplyTheme writes colors, fonts and sizes through the style object, which forwards
 * each one to the grid or to one of its cell styles.
 */
using Guna.UI2.WinForms.Enums;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Guna.UI2.WinForms
{
    [Description("An advanced themed DataGridView control.")]
    [ToolboxBitmap(typeof(DataGridView))]
    public class Guna2DataGridView : DataGridView
    {
        #region Fields
        private DataGridViewPresetThemes theme = DataGridViewPresetThemes.Default;
        private Guna2DataGridViewThemeStyle themeStyle;
        #endregion

        #region Properties
        [Browsable(false)]
        [Description("Gets a value that indicates whether the Component is currently in design mode.")]
        public bool IsDesignMode
        {
            get
            {
                return DesignMode;
            }
        }

        [DisplayName("Theme")]
        [Category("Guna Properties")]
        [DefaultValue(DataGridViewPresetThemes.Default)]
        public DataGridViewPresetThemes Theme
        {
            get { return theme; }
            set
            {
                theme = value;
                // Every assignment reapplies the theme values, even when the value is unchanged,
                // so earlier changes made through ThemeStyle are overwritten.
                ApplyTheme(value);
            }
        }

        [Category("Guna Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public Guna2DataGridViewThemeStyle ThemeStyle { get; set; }
        #endregion

        public Guna2DataGridView()
        {
            // The style object must exist before Theme is set below, because ApplyTheme writes
            // through the themeStyle field.
            ThemeStyle = themeStyle = new Guna2DataGridViewThemeStyle(this);
            // With header visual styles on, the grid draws headers in the system style and ignores
            // the header BackColor that the theme sets.
            EnableHeadersVisualStyles = false;
            // Assigns the field's own value to run the Theme setter, which applies the theme at
            // construction.
            Theme = theme;
        }

        /// <summary>
        /// Default: a plain light look, the header set apart from the rows and alternating rows a
        /// shade apart.
        /// </summary>
        private void ApplyTheme(DataGridViewPresetThemes preset)
        {
            // One Font instance is shared by rows and alternating rows; the header gets a bold
            // font built from it.
            var font = new Font("Segoe UI", 9F);
            themeStyle.BackColor = Color.White;
            themeStyle.GridColor = Color.FromArgb(231, 229, 255);
            themeStyle.HeaderStyle.BackColor = Color.FromArgb(100, 88, 255);
            themeStyle.HeaderStyle.ForeColor = Color.White;
            themeStyle.HeaderStyle.Font = new Font(font, FontStyle.Bold);
            themeStyle.HeaderStyle.BorderStyle = DataGridViewHeaderBorderStyle.None;
            // DisableResizing keeps users from dragging the header taller or shorter, so it stays
            // at the Height set next.
            themeStyle.HeaderStyle.HeaightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            themeStyle.HeaderStyle.Height = 24;
            themeStyle.RowsStyle.BackColor = Color.White;
            themeStyle.RowsStyle.ForeColor = Color.FromArgb(71, 69, 94);
            themeStyle.RowsStyle.Font = font;
            themeStyle.RowsStyle.SelectionBackColor = Color.FromArgb(231, 229, 255);
            themeStyle.RowsStyle.SelectionForeColor = Color.FromArgb(71, 69, 94);
            themeStyle.RowsStyle.BorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            themeStyle.RowsStyle.Height = 24;
            themeStyle.AlternatingRowsStyle.BackColor = Color.FromArgb(247, 248, 249);
            // Alternating rows copy the row text and selection colors, so they differ from plain
            // rows only in back color.
            themeStyle.AlternatingRowsStyle.ForeColor = themeStyle.RowsStyle.ForeColor;
            themeStyle.AlternatingRowsStyle.Font = font;
            themeStyle.AlternatingRowsStyle.SelectionBackColor = themeStyle.RowsStyle.SelectionBackColor;
            themeStyle.AlternatingRowsStyle.SelectionForeColor = themeStyle.RowsStyle.SelectionForeColor;
        }
    }
}
