using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    public class Guna2HScrollBar : Control
    {
        public virtual Control BindingContainer { get; set; }
    }
}
