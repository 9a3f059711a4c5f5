/*
 * PictureBox that draws its own rounded, shadowed background, then the image clipped to that
 * shape, placed by SizeMode, turned by ImageRotate and mirrored by ImageFlip. OnPaint saves the
 * Graphics state in paintState, draws, then sets an empty clip before calling the base OnPaint, so
 * the stock image drawing there paints nothing. The constructor's Paint handler restores
 * paintState, which ties the two together. ImageLocation loads the image synchronously and shows
 * ErrorImage when loading throws.
 */
using Guna.UI2.Designer;
using Guna.UI2.WinForms.Enums;
using Guna.UI2.WinForms.Interfaces;
using Guna.UI2.WinForms.Suite;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Guna.UI2.WinForms.Helpers;
namespace Guna.UI2.WinForms
{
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
		/// <summary>
		/// Valid only between the Save in OnPaint and the Restore in the Paint handler; each paint
		/// overwrites it.
		/// </summary>
		private GraphicsState paintState;
		[Browsable(true)]
		[DefaultValue(false)]
		[Description("If true, the border on the control is rounded off automatically.")]
		public virtual bool AutoRoundedCorners
		{
			get { return _autoRoundedCorners; }
			set { _autoRoundedCorners = value; Invalidate(); }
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
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Set image rotation from 0 to 360.")]
		public virtual float ImageRotate
		{
			get { return _imageRotate; }
			set { _imageRotate = value; Invalidate(); }
		}
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Set the image orientation to flip the image.")]
		public virtual FlipOrientation ImageFlip
		{
			get { return _imageFlip; }
			set { _imageFlip = value; Invalidate(); }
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
			get { return _borderRadius; }
			set { _borderRadius = value; Invalidate(); }
		}
		[Browsable(true)]
		[Description("The BackColor that will fill the control.")]
		[DefaultValue(typeof(Color), "White")]
		public virtual Color FillColor
		{
			get { return _fillColor; }
			set { _fillColor = value; Invalidate(); }
		}
		[Description("If true, the background will allow a transparent color.")]
		[Browsable(true)]
		[DefaultValue(false)]
		public virtual bool UseTransparentBackground
		{
			get { return _useTransparentBackground; }
			set { _useTransparentBackground = value; Invalidate(); }
		}
		[RefreshProperties(RefreshProperties.All)]
		[Localizable(true)]
		[DefaultValue(null)]
		public string ImageLocation
		{
			get { return _imageLocation; }
			set
			{
				// Stored before loading, so the getter returns the requested location even when
				// loading fails.
				_imageLocation = value;
				// Null or empty is only handed to the base property; any other value is loaded at
				// once with Load.
				if (string.IsNullOrEmpty(value))
					base.ImageLocation = value;
				else
				{
					try
					{
						Load(value);
					}
					catch (Exception)
					{
						// Any exception from Load, such as a missing file or unreadable data,
						// leaves ErrorImage showing.
						Image = ErrorImage;
					}
				}
			}
		}
		public Guna2PictureBox()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			CustomizableEdges = new CustomizableEdges();
			ShadowDecoration = new ShadowDecoration();
			// Matches the DefaultValue attribute on FillColor, so the designer serialises only a
			// changed fill.
			FillColor = Color.White;
			// The first Paint handler: it gives the handlers the Graphics as OnPaint was given it.
			Paint += (s, e) => e.Graphics.Restore(paintState);
		}
		/// <summary>
		/// The shape and image, then the Paint event: PictureBox's own OnPaint, which raises it,
		/// draws its image under an empty clip.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Saved before PaintImage changes the clip and transform.
			paintState = e.Graphics.Save();
			PaintImage(e.Graphics);
			// Keeps the base from drawing the image again, unrotated and outside the rounded
			// shape, while it still raises Paint.
			e.Graphics.SetClip(Rectangle.Empty);
			base.OnPaint(e);
		}
		/// <summary>
		/// The image inside the rounded shape, placed as SizeMode says, turned and mirrored.
		/// </summary>
		private void PaintImage(Graphics g)
		{
			// The frame is drawn with zero border thickness and Empty border colours; the returned
			// path is kept to place and clip the image, and the using block disposes it.
			using (var path = GraphicsHelper.PaintControl(this, g, UseTransparentBackground, BorderRadius, AutoRoundedCorners, CustomizableEdges, ShadowDecoration, FillColor, Color.Empty,
				LinearGradientMode.Horizontal, Color.Empty, 0, DashStyle.Solid, Color.Empty, Padding.Empty))
			{
				// With no image, only the shape is drawn.
				if (Image == null)
					return;
				var shape = path.GetBounds();
				var size = Image.Size;
				// The default for the Normal and AutoSize modes: the image at its own size at the
				// shape's top-left corner.
				var rect = new RectangleF(shape.Location, size);
				if (SizeMode == PictureBoxSizeMode.StretchImage)
					rect = shape;
				else if (SizeMode == PictureBoxSizeMode.CenterImage)
					rect.Offset((shape.Width - size.Width) / 2, (shape.Height - size.Height) / 2);
				else if (SizeMode == PictureBoxSizeMode.Zoom)
				{
					// Example: a 200x100 shape and a 400x100 image give scale = Min(0.5, 1) = 0.5,
					// so the image is drawn 200x50, 25 pixels below the shape's top.
					float scale = Math.Min(shape.Width / size.Width, shape.Height / size.Height);
					rect = new RectangleF(shape.X + (shape.Width - size.Width * scale) / 2, shape.Y + (shape.Height - size.Height * scale) / 2, size.Width * scale, size.Height * scale);
				}
				// Clips to the rounded path so the image's corners outside the curve are not
				// drawn.
				g.SetClip(path);
				// Whatever transform RotateFlip sets on g applies to DrawImage and is cleared by
				// ResetTransform afterwards.
				GraphicsHelper.RotateFlip(g, rect, ImageRotate, ImageFlip);
				g.DrawImage(Image, rect);
				g.ResetTransform();
			}
		}
	}
}
