namespace Guna.UI2.WinForms.Enums
{
    /// <summary>
    /// None is pinned to 0, so a default-initialised value means no flip.
    /// </summary>
    public enum FlipOrientation
    {
        None = 0,
        Horizontal,
        Vertical
    }
}
