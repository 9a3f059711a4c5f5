using System;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// Follows whether focus is in a control (or its children) and tells the owner when it moves.
    /// </summary>
    internal class Guna2ControlFocusHandler
    {
        public Guna2ControlFocusHandler(Control control, Action<bool> changed)
        {
            control.Enter += (s, e) => changed(Focused = true);
            control.Leave += (s, e) => changed(Focused = false);
        }

        public bool Focused { get; private set; }
    }
}
