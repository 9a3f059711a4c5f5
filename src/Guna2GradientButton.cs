namespace Guna.UI2.WinForms
{
    public class Guna2GradientButton : Guna2GradientCircleButton
    {
    }
}
