namespace Guna.UI2.WinForms
{
    public class ScrollBindingHelper
    {

    }
}
