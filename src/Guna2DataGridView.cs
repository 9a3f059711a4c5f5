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
        /// <summary>
        /// Public view of the protected DesignMode, hidden from the property grid. It reads false
        /// until the control is sited, including inside the constructor.
        /// </summary>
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
        public DataGridViewPresetThemes Theme { get; set; }

        /// <summary>
        /// Content serialization makes the designer write out the style object's members instead of
        /// assigning a new object.
        /// </summary>
        [Category("Guna Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public Guna2DataGridViewThemeStyle ThemeStyle { get; set; }
        #endregion
    }
}
