using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// The NumericUpDown inside Guna2NumericUpDown, without a border of its own.
    /// </summary>
    public class NumericUpDownControl : NumericUpDown
    {
        public NumericUpDownControl()
        {
            BorderStyle = BorderStyle.None;
        }
    }
}
