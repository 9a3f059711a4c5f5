namespace Guna.UI2.WinForms
{
    public class Guna2ControlFocusHandler
    {

    }
}
