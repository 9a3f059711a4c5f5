using System.Windows.Forms.Design;

namespace Guna.UI2.Designer
{
    /// <summary>
    /// No members; all behaviour comes from ControlDesigner.
    /// </summary>
    public class GradientCircleButtonDesigner : ControlDesigner
    {
    }
}
