namespace Guna.UI2.WinForms.Enums
{
    /// <summary>
    /// Default is 0, so an unset value reads as Default.
    /// </summary>
    public enum ProgressIndicatorStyle
    {
        Default,
        Windows
    }
}
