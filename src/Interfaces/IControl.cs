namespace Guna.UI2.WinForms.Interfaces
{
    /// <summary>
    /// A marker interface with no members.
    /// </summary>
    public interface IControl
    {
    }
}
