using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    public class NumericUpDownControl : NumericUpDown
    {

    }
}
