/*
 * Panel that paints its own rounded, shadowed fill and border through GraphicsHelper.PaintControl
 * in place of the standard panel background. Most appearance setters store the value and call
 * Invalidate, so the next OnPaint redraws with it. CustomizableEdges and ShadowDecoration are
 * plain auto-properties whose objects the constructor creates. Paint handlers draw on top of the
 * shape, since base.OnPaint runs after it.
 */
using Guna.UI2.WinForms.Enums;
using Guna.UI2.WinForms.Interfaces;
using Guna.UI2.WinForms.Helpers;
using Guna.UI2.WinForms.Suite;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace Guna.UI2.WinForms
{
	[Description("An advanced panel control.")]
	[ToolboxBitmap(typeof(Panel))]
	[ToolboxItem(true)]
	public class Guna2Panel : Panel, IControl
	{
		private Padding _customBorderThickness;
		private int _borderRadius;
		private bool _useTransparentBackground;
		private int _cornerRadius;
		private bool _autoRoundedCorners;
		private CustomizableEdges _customizableEdges;
		private System.Drawing.Drawing2D.DashStyle _borderStyle;
		private ShadowDecoration _shadowDecoration;
		private Color _fillColor;
		private Color _borderColor;
		private int _borderThickness;
		private Color _customBorderColor;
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
		[Description("The css-like style of the border. You can customize the border to meet your design needs.")]
		[DefaultValue(System.Drawing.Drawing2D.DashStyle.Solid)]
		public System.Drawing.Drawing2D.DashStyle BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; Invalidate(); }
		}
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Shadow property of the control.")]
		public virtual ShadowDecoration ShadowDecoration
		{
			get;
			set;
		}
		[Description("The BackColor that will fill the control.")]
		[Browsable(true)]
		[DefaultValue(typeof(Color), "")]
		public virtual Color FillColor
		{
			get { return _fillColor; }
			set { _fillColor = value; Invalidate(); }
		}
		[Description("The control's border color.")]
		[Browsable(true)]
		[DefaultValue(typeof(Color), "")]
		public virtual Color BorderColor
		{
			get { return _borderColor; }
			set { _borderColor = value; Invalidate(); }
		}
		[Browsable(true)]
		[Description("The border thickness. The higher the value, the thicker the border.")]
		[DefaultValue(0)]
		public virtual int BorderThickness
		{
			get { return _borderThickness; }
			set { _borderThickness = value; Invalidate(); }
		}
		/// <summary>
		/// Passed to PaintControl with CustomBorderThickness as a second border whose width is set
		/// per side by the Padding, apart from BorderColor and BorderThickness.
		/// </summary>
		[Browsable(true)]
		[Description("Additional border color.")]
		[DefaultValue(typeof(Color), "")]
		public virtual Color CustomBorderColor
		{
			get { return _customBorderColor; }
			set { _customBorderColor = value; Invalidate(); }
		}
		[Browsable(true)]
		[DefaultValue(typeof(Padding), "0, 0, 0, 0")]
		[Description("The thickness of the border. The higher the value, the thicker the border.")]
		public virtual Padding CustomBorderThickness
		{
			get { return _customBorderThickness; }
			set { _customBorderThickness = value; Invalidate(); }
		}
		[Browsable(true)]
		[Description("The curve angle of the control on all angles.")]
		[DefaultValue(0)]
		public virtual int BorderRadius
		{
			get { return _borderRadius; }
			set { _borderRadius = value; Invalidate(); }
		}
		[Browsable(true)]
		[DefaultValue(false)]
		[Description("If true, the background will allow a transparent color.")]
		public virtual bool UseTransparentBackground
		{
			get { return _useTransparentBackground; }
			set { _useTransparentBackground = value; Invalidate(); }
		}
		public Guna2Panel()
		{
			// These styles hand the whole surface, background included, to OnPaint with double
			// buffering, redraw on every resize, and allow a transparent BackColor.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			// Created here because OnPaint passes both objects to PaintControl without a null
			// check; assigning new objects later does not repaint by itself.
			CustomizableEdges = new CustomizableEdges();
			ShadowDecoration = new ShadowDecoration();
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// The second fill colour is Color.Empty, so FillColor is the only fill given; the
			// object PaintControl returns is not needed here and is disposed immediately.
			GraphicsHelper.PaintControl(this, e.Graphics, UseTransparentBackground, BorderRadius, AutoRoundedCorners, CustomizableEdges, ShadowDecoration, FillColor, Color.Empty,
				LinearGradientMode.Horizontal, BorderColor, BorderThickness, BorderStyle, CustomBorderColor, CustomBorderThickness).Dispose();
			// Runs after the shape is drawn, so Paint event handlers draw over the fill and border
			// rather than under them.
			base.OnPaint(e);
		}
	}
}
