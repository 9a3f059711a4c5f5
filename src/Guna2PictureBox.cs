using Guna.UI2.Designer;
using Guna.UI2.WinForms.Enums;
using Guna.UI2.WinForms.Interfaces;
using Guna.UI2.WinForms.Suite;
using System.ComponentModel;
using System.Drawing;
using System.IO;
namespace Guna.UI2.WinForms
{
	/// <summary>
	/// A PictureBox subclass that adds rounded corners, image rotation and flipping, shadow and a
	/// fill colour.
	/// </summary>
	[Designer(typeof(PictureBoxDesigner))]
	[ToolboxBitmap(typeof(System.Windows.Forms.PictureBox))]
	[Description("A picturebox control.")]
	[ToolboxItem(true)]
	public class Guna2PictureBox : System.Windows.Forms.PictureBox, IControl
	{
		private int _cornerRadius;
		private bool _autoRoundedCorners;
		private CustomizableEdges _customizableEdges;
		private float _imageRotate;
		private FlipOrientation _imageFlip;
		private ShadowDecoration _shadowDecoration;
		private int _borderRadius;
		private Color _fillColor;
		private bool _useTransparentBackground;
		private string _imageLocation;
		private StreamReader _imageReader;
		private Stream _imageStream;
		[Browsable(true)]
		[DefaultValue(false)]
		[Description("If true, the border on the control is rounded off automatically.")]
		public virtual bool AutoRoundedCorners
		{
			get;
			set;
		}
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(CustomizableEdgesConverter))]
		[Description("Style the control's border sides.")]
		public virtual CustomizableEdges CustomizableEdges
		{
			get;
			set;
		}
		/// <summary>
		/// The value is a float, so fractional angles such as 22.5 can be set. The described range
		/// is 0 to 360.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Set image rotation from 0 to 360.")]
		public virtual float ImageRotate
		{
			get;
			set;
		}
		/// <summary>
		/// The default is the FlipOrientation member whose value is 0.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Set the image orientation to flip the image.")]
		public virtual FlipOrientation ImageFlip
		{
			get;
			set;
		}
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Shadow property of the control.")]
		public virtual ShadowDecoration ShadowDecoration
		{
			get;
			set;
		}
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("The curve angle of the control on all angles.")]
		public virtual int BorderRadius
		{
			get;
			set;
		}
		[Browsable(true)]
		[Description("The BackColor that will fill the control.")]
		[DefaultValue(typeof(Color), "White")]
		public virtual Color FillColor
		{
			get;
			set;
		}
		[Description("If true, the background will allow a transparent color.")]
		[Browsable(true)]
		[DefaultValue(false)]
		public virtual bool UseTransparentBackground
		{
			get;
			set;
		}
		/// <summary>
		/// This hides PictureBox.ImageLocation, which is not virtual, so code holding a plain
		/// PictureBox reaches the base property. With a null default the designer writes nothing
		/// until a location is set, and Localizable lets each culture store its own value.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Localizable(true)]
		[DefaultValue(null)]
		public string ImageLocation
		{
			get;
			set;
		}
	}
}
