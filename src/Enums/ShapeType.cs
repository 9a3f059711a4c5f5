namespace Guna.UI2.WinForms.Enums
{
    /// <summary>
    /// Polygon is 0, so an unset value reads as Polygon.
    /// </summary>
    public enum ShapeType
    {
        Polygon,
        Line,
        Rectangle
    }
}
