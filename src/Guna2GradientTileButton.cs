/*
 * A gradient button that sets Tile to true on construction and hides Tile from the designer's
 * property grid.
 */
using System.ComponentModel;

namespace Guna.UI2.WinForms
{
    public class Guna2GradientTileButton : Guna2GradientButton
    {
        [DefaultValue(true)]
        [Description("If true, tiles will be applied.")]
        [Browsable(false)]
        public override bool Tile
        {
            get;
            set;
        }

        public Guna2GradientTileButton()
        {
            Tile = true;
        }
    }
}
