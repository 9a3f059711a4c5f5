/*
 * Component that attaches a resize handler to the form chosen in TargetForm. The setter releases
 * the previous handler, then builds a new one for the new form, or none when the new form is null.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Guna.UI2.WinForms
{
    [Description("A resize form control")]
    [ToolboxItem(true)]
    public class Guna2ResizeForm : Component
    {
        #region Fields
        private Form targetForm;
        private OldResizeHandler resizeHandler;
        private IContainer components;
        #endregion

        #region Properties
        [Description("The target form to apply resizing a borderless form.")]
        [DefaultValue(typeof(Form), "")]
        [Browsable(true)]
        public Form TargetForm
        {
            get { return targetForm; }
            set
            {
                // Release runs before the field changes, so the old handler is let go before a new
                // one exists; setting the same form again still releases and rebuilds.
                resizeHandler?.Release();
                targetForm = value;
                resizeHandler = value == null ? null : new OldResizeHandler(value);
            }
        }
        #endregion
    }
}
