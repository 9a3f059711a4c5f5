using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Guna.UI2.WinForms.Helpers;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// The gradient button with a rectangular shape.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Button))]
    [Description("An advanced button control that supports a gradient background.")]
    public class Guna2GradientButton : Guna2GradientCircleButton
    {
        public Guna2GradientButton()
        {
            // Replaces the base class's default size with a wide 180 x 45.
            Size = new Size(180, 45);
        }

        /// <summary>
        /// Radius 0 gives square corners, turning the base class's shape into a plain rectangle.
        /// </summary>
        protected override GraphicsPath CreateShape(RectangleF rect)
        {
            return GraphicsHelper.RoundedPath(rect, 0, null);
        }
    }
}
