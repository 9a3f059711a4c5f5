namespace Guna.UI2.WinForms.Enums
{
    /// <summary>
    /// Nine fixed positions in a 3 x 3 grid, with Custom first as 0.
    /// </summary>
    public enum CustomContentAlignment
    {
        Custom,
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
