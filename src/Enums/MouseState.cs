namespace Guna.UI2.WinForms.Enums
{
    /// <summary>
    /// None is 0, so an unset value means no pointer contact.
    /// </summary>
    public enum MouseState
    {
        None,
        Hover,
        Down
    }
}
