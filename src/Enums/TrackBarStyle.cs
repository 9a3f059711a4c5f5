namespace Guna.UI2.WinForms.Enums
{
    /// <summary>
    /// A single member, Default, which is also the value 0.
    /// </summary>
    public enum TrackBarStyle
    {
        Default
    }
}
