using System.Windows.Forms;

namespace Guna.UI2.WinForms.Suite
{
    public class ShadowForm : Form
    {

    }
}
