/*
 * Adds nothing to ExpandableObjectConverter, so CustomizableEdges expands in the property grid.
 */
using System.ComponentModel;

namespace Guna.UI2.WinForms.Suite
{
    public class CustomizableEdgesConverter : ExpandableObjectConverter
    {
    }
}
