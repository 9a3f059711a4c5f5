namespace Guna.UI2.WinForms.Enums
{
    /// <summary>
    /// Auto-size measures the transformed text, so UpperCase can widen a control.
    /// </summary>
    public enum TextTransform
    {
        None,
        UpperCase,
        LowerCase
    }
}
