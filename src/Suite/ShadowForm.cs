using System.Windows.Forms;

namespace Guna.UI2.WinForms.Suite
{
    /// <summary>
    /// The borderless form that stands behind a Guna2ShadowForm's target: it never takes focus
    /// nor shows in the taskbar.
    /// </summary>
    public class ShadowForm : Form
    {
        public ShadowForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        protected override bool ShowWithoutActivation => true;

        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;
                createParams.ExStyle |= 0x08000000 | 0x80; // WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW
                return createParams;
            }
        }
    }
}
