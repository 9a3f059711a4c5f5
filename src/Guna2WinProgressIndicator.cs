/*
 * A Guna2ProgressIndicator preset to the Windows style with circles scaled by 1.5. The constructor
 * sets both values to match their DefaultValue attributes, and Style is hidden from the property
 * grid.
 */
using Guna.UI2.WinForms.Enums;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
	[ToolboxBitmap(typeof(ProgressBar))]
	[Description("A Windows ProgressIndicator Control.")]
	public class Guna2WinProgressIndicator : Guna2ProgressIndicator
	{
		[DefaultValue(ProgressIndicatorStyle.Windows)]
		[Description("The progress style of the ProressIndicator control.")]
		[Browsable(false)]
		public override ProgressIndicatorStyle Style { get; set; }

		[Description("Gets or sets the scale for the circles.")]
		[Category("Appearance")]
		[DefaultValue(1.5f)]
		public override float CircleSize { get; set; }

		public Guna2WinProgressIndicator()
		{
			Style = ProgressIndicatorStyle.Windows;
			CircleSize = 1.5f;
		}
	}
}
