namespace Guna.UI2.WinForms.Enums
{
    /// <summary>
    /// A single preset, Default, which is also the value 0.
    /// </summary>
    public enum DataGridViewPresetThemes
    {
        Default
    }
}
