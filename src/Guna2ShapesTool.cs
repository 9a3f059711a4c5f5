using Guna.UI2.WinForms.Enums;
using Guna.UI2.WinForms.Helpers;
using Guna.UI2.WinForms.Suite;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
	public class Guna2ShapesTool : Component
	{
		private IContainer components;

		private Control targetControl;

		private Color fillColor = Color.FromArgb(170, 170, 251);

		private DashStyle borderStyle = DashStyle.Solid;

		private Color borderColor = Color.FromArgb(93, 93, 166);

		private int borderThickness = 2;

		private int lineThickness = 5;

		private float rotate = 0f;

		private FlipOrientation flip = FlipOrientation.None;

		private int roundedRadius = 20;

		private CustomizableEdges roundedEdges;

		private Orientation lineOrientation = Orientation.Horizontal;

		private int polygonSides = 5;

		private int polygonSkip = 0;

		private LineCap lineStartCap = LineCap.Flat;

		private LineCap lineEndCap = LineCap.Flat;

		private Point location = Point.Empty;

		private Size size = Size.Empty;

		private DashStyle lineStyle = DashStyle.Solid;

		private ShapeType shape = ShapeType.Polygon;

		public Control TargetControl { get; set; }

		/// <summary>
		/// Inset is twice the border plus the line thickness, with 3 as the floor. With defaults of
		/// 2 and 5 it is 2*2+5 = 9.
		/// </summary>
		private int LineInset => Math.Max(borderThickness * 2 + LineThickness, 3);

		/// <summary>
		/// Max(PolygonSides, 1) keeps the inset growing even for zero or negative sides. With
		/// defaults of 2, 5 and 5 it is 2*2 + 5*5*4 = 104.
		/// </summary>
		private int PolygonInset => Math.Max(borderThickness * 2 + Math.Max(PolygonSides, 1) * LineThickness * 4, 3);

		[Browsable(true)]
		[DefaultValue(typeof(Color), "170, 170, 251")]
		[Description("The BackColor that will fill the control.")]
		public virtual Color FillColor { get; set; }

		[DefaultValue(DashStyle.Solid)]
		[Description("The css-like style of the border. You can customize the border to meet your design needs.")]
		[Browsable(true)]
		public virtual DashStyle BorderStyle { get; set; }

		[Browsable(true)]
		[DefaultValue(typeof(Color), "93, 93, 166")]
		[Description("The control's border color.")]
		public virtual Color BorderColor { get; set; }

		[Description("The border thickness. The higher the value, the thicker the border.")]
		[Browsable(true)]
		[DefaultValue(2)]
		public virtual int BorderThickness { get; set; }

		[Browsable(true)]
		[DefaultValue(5)]
		public virtual int LineThickness { get; set; }

		[Browsable(true)]
		[DefaultValue(0)]
		public virtual float Rotate { get; set; }

		[Browsable(true)]
		[DefaultValue(FlipOrientation.None)]
		public virtual FlipOrientation Flip { get; set; }

		[Browsable(true)]
		[DefaultValue(20)]
		public virtual int RoundedRadius { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(CustomizableEdgesConverter))]
		[Browsable(true)]
		public virtual CustomizableEdges RoundedEdges { get; set; }

		[DefaultValue(Orientation.Horizontal)]
		public Orientation LineOrientation { get; set; }

		[DefaultValue(5)]
		public int PolygonSides { get; set; }

		/// <summary>
		/// Unlike PolygonSides, PolygonSkip has no DefaultValue, so the designer always serializes
		/// it.
		/// </summary>
		public int PolygonSkip { get; set; }

		[DefaultValue(LineCap.Flat)]
		[Browsable(true)]
		public virtual LineCap LineStartCap { get; set; }

		[Browsable(true)]
		[DefaultValue(LineCap.Flat)]
		public virtual LineCap LineEndCap { get; set; }

		public Point Location { get; set; }

		public Size Size { get; set; }

		[Browsable(true)]
		[DefaultValue(DashStyle.Solid)]
		public virtual DashStyle LineStyle { get; set; }

		[DefaultValue(ShapeType.Polygon)]
		public ShapeType Shape { get; set; }

		/// <summary>
		/// Half the inset becomes the offset and the full inset is removed from the size. For
		/// 100x50 with inset 9 that gives (4, 4, 91, 41), and the odd pixel falls on the right and
		/// bottom. A Size smaller than the inset yields a negative width or height.
		/// </summary>
		private Rectangle LineBounds => new Rectangle(LineInset / 2, LineInset / 2, Size.Width - LineInset, Size.Height - LineInset);

		/// <summary>
		/// With inset 104, a 200x200 Size gives (52, 52, 96, 96). Small sizes quickly reach zero or
		/// negative extents.
		/// </summary>
		private Rectangle PolygonBounds => new Rectangle(PolygonInset / 2, PolygonInset / 2, Size.Width - PolygonInset, Size.Height - PolygonInset);
	}
}
