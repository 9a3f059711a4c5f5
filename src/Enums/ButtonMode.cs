namespace Guna.UI2.WinForms.Enums
{
    /// <summary>
    /// ToggleButton flips Checked on each click; RadioButton checks one among sibling buttons.
    /// </summary>
    public enum ButtonMode
    {
        DefaultButton,
        ToggleButton,
        RadioButton
    }
}
