/*
 * Draws one shape onto the surface of another control, registering OnTargetPaint with it through
 * GraphicsHelper.Retarget. The shape is a polygon or star, a straight line, or for any other Shape
 * value the rounded path from GraphicsHelper.RoundedPath. Each appearance setter stores its value
 * and calls Refresh, which invalidates the target so its next paint uses the new settings. On
 * paint, the origin moves to Location and GraphicsHelper.RotateFlip turns and mirrors within the
 * Size box. CreatePath then builds the outline in that local space, and it is stroked as a line or
 * handed on as a closed shape. An empty Size follows the target's ClientSize.
 */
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

		public Control TargetControl
		{
			get { return targetControl; }
			set { targetControl = GraphicsHelper.Retarget(targetControl, value, OnTargetPaint); }
		}

		/// <summary>
		/// Room kept around a line. The border pen is LineThickness plus twice BorderThickness
		/// wide, so with the defaults 5 and 2 the inset is 9, and it is never less than 3.
		/// </summary>
		private int LineInset => Math.Max(borderThickness * 2 + LineThickness, 3);

		/// <summary>
		/// Room kept around a polygon, which grows with both the side count and LineThickness. The
		/// defaults give 2*2 + 5*5*4 = 104, never less than 3, and a side count below 1 counts as
		/// 1.
		/// </summary>
		private int PolygonInset => Math.Max(borderThickness * 2 + Math.Max(PolygonSides, 1) * LineThickness * 4, 3);

		[Browsable(true)]
		[DefaultValue(typeof(Color), "170, 170, 251")]
		[Description("The BackColor that will fill the control.")]
		public virtual Color FillColor { get { return fillColor; } set { fillColor = value; Refresh(); } }

		[DefaultValue(DashStyle.Solid)]
		[Description("The css-like style of the border. You can customize the border to meet your design needs.")]
		[Browsable(true)]
		public virtual DashStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Refresh(); } }

		[Browsable(true)]
		[DefaultValue(typeof(Color), "93, 93, 166")]
		[Description("The control's border color.")]
		public virtual Color BorderColor { get { return borderColor; } set { borderColor = value; Refresh(); } }

		[Description("The border thickness. The higher the value, the thicker the border.")]
		[Browsable(true)]
		[DefaultValue(2)]
		public virtual int BorderThickness { get { return borderThickness; } set { borderThickness = value; Refresh(); } }

		[Browsable(true)]
		[DefaultValue(5)]
		public virtual int LineThickness { get { return lineThickness; } set { lineThickness = value; Refresh(); } }

		[Browsable(true)]
		[DefaultValue(0)]
		public virtual float Rotate { get { return rotate; } set { rotate = value; Refresh(); } }

		[Browsable(true)]
		[DefaultValue(FlipOrientation.None)]
		public virtual FlipOrientation Flip { get { return flip; } set { flip = value; Refresh(); } }

		[Browsable(true)]
		[DefaultValue(20)]
		public virtual int RoundedRadius { get { return roundedRadius; } set { roundedRadius = value; Refresh(); } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(CustomizableEdgesConverter))]
		[Browsable(true)]
		public virtual CustomizableEdges RoundedEdges { get { return roundedEdges; } set { roundedEdges = value; Refresh(); } }

		[DefaultValue(Orientation.Horizontal)]
		public Orientation LineOrientation { get { return lineOrientation; } set { lineOrientation = value; Refresh(); } }

		[DefaultValue(5)]
		public int PolygonSides { get { return polygonSides; } set { polygonSides = value; Refresh(); } }

		public int PolygonSkip { get { return polygonSkip; } set { polygonSkip = value; Refresh(); } }

		[DefaultValue(LineCap.Flat)]
		[Browsable(true)]
		public virtual LineCap LineStartCap { get { return lineStartCap; } set { lineStartCap = value; Refresh(); } }

		[Browsable(true)]
		[DefaultValue(LineCap.Flat)]
		public virtual LineCap LineEndCap { get { return lineEndCap; } set { lineEndCap = value; Refresh(); } }

		public Point Location { get { return location; } set { location = value; Refresh(); } }

		/// <summary>
		/// An empty size makes the shape follow the target's client area; with no target the empty
		/// size itself is returned.
		/// </summary>
		public Size Size { get { return size.IsEmpty && targetControl != null ? targetControl.ClientSize : size; } set { size = value; Refresh(); } }

		[Browsable(true)]
		[DefaultValue(DashStyle.Solid)]
		public virtual DashStyle LineStyle { get { return lineStyle; } set { lineStyle = value; Refresh(); } }

		[DefaultValue(ShapeType.Polygon)]
		public ShapeType Shape { get { return shape; } set { shape = value; Refresh(); } }

		/// <summary>
		/// Centred in Size with half the inset on each side: a 100 by 50 Size with the default
		/// inset 9 gives (4, 4, 91, 41), since 9 / 2 rounds down.
		/// </summary>
		private Rectangle LineBounds => new Rectangle(LineInset / 2, LineInset / 2, Size.Width - LineInset, Size.Height - LineInset);

		/// <summary>
		/// The same centring for polygons: a 200 by 200 Size with the default inset 104 leaves a 96
		/// by 96 box at (52, 52).
		/// </summary>
		private Rectangle PolygonBounds => new Rectangle(PolygonInset / 2, PolygonInset / 2, Size.Width - PolygonInset, Size.Height - PolygonInset);

		public Guna2ShapesTool()
		{
			roundedEdges = new CustomizableEdges();
		}

		/// <summary>
		/// With no target the change is only stored, and it shows on the first paint after a target
		/// is set.
		/// </summary>
		private void Refresh()
		{
			targetControl?.Invalidate();
		}

		/// <summary>
		/// The shape's outline in its own coordinates, inside Size.
		/// </summary>
		private GraphicsPath CreatePath()
		{
			// Winding fill makes a self-crossing star fill its centre too, where alternate filling
			// would leave it hollow.
			var path = new GraphicsPath(FillMode.Winding);
			if (shape == ShapeType.Polygon)
			{
				var bounds = PolygonBounds;
				// Fewer than three sides is raised to three.
				int sides = Math.Max(3, polygonSides);
				var corners = new PointF[sides];
				for (int i = 0; i < sides; i++)
				{
					// Corner i takes point (i * (PolygonSkip + 1)) mod sides of the circle,
					// starting at the top because -π/2 points up in screen coordinates. With 5
					// sides and skip 1 the order is 0, 2, 4, 1, 3, a five-pointed star, and skip 0
					// keeps the plain pentagon. With 6 sides and skip 1 the points 0, 2, 4 are
					// visited twice, giving a triangle.
					double angle = Math.PI * 2 * (i * (polygonSkip + 1) % sides) / sides - Math.PI / 2;
					// Maps the unit circle onto the ellipse inside the bounds: the first corner,
					// at angle -π/2, lands at the top centre (X + Width/2, Y).
					corners[i] = new PointF(bounds.X + bounds.Width / 2f * (float)(1 + Math.Cos(angle)), bounds.Y + bounds.Height / 2f * (float)(1 + Math.Sin(angle)));
				}
				path.AddPolygon(corners);
			}
			else if (shape == ShapeType.Line)
			{
				var bounds = LineBounds;
				// Horizontal lines run across the middle of LineBounds, vertical ones down its
				// centre.
				if (lineOrientation == Orientation.Horizontal)
					path.AddLine(bounds.Left, bounds.Y + bounds.Height / 2, bounds.Right, bounds.Y + bounds.Height / 2);
				else
					path.AddLine(bounds.X + bounds.Width / 2, bounds.Top, bounds.X + bounds.Width / 2, bounds.Bottom);
			}
			else
			{
				var bounds = new RectangleF(PointF.Empty, Size);
				// Shrinks by half the border plus one pixel per side, so the border stroked on the
				// path's centre stays inside Size: border 2 on a 100 by 50 Size gives (2, 2, 96,
				// 46).
				bounds.Inflate(-borderThickness / 2f - 1, -borderThickness / 2f - 1);
				path.AddPath(GraphicsHelper.RoundedPath(bounds, roundedRadius, roundedEdges), false);
			}
			return path;
		}

		/// <summary>
		/// The shape at Location, turned by Rotate about its centre and mirrored by Flip; a line is
		/// drawn LineThickness wide in FillColor over a border of BorderThickness.
		/// </summary>
		private void OnTargetPaint(object sender, PaintEventArgs e)
		{
			var g = e.Graphics;
			// The transforms below act on the target's Graphics, so the saved state is restored at
			// the end to keep them from reaching other painting on that surface.
			var state = g.Save();
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// Translating first makes RotateFlip work on the shape's own box at Location rather
			// than at the control's origin.
			g.TranslateTransform(location.X, location.Y);
			GraphicsHelper.RotateFlip(g, new RectangleF(PointF.Empty, Size), rotate, flip);
			using (var path = CreatePath())
			{
				// Lines are stroked here with two pens; polygons and rounded shapes go to
				// GraphicsHelper.PaintShape with FillColor and the border colour, thickness and
				// style.
				if (shape == ShapeType.Line)
				{
					// The border pen is wider than the line by BorderThickness on each side and is
					// drawn first, so the line pen on top leaves a rim of BorderColor. Both pens
					// share dash style and caps, so the rim follows the same pattern.
					using (var border = new Pen(borderColor, lineThickness + borderThickness * 2) { DashStyle = lineStyle, StartCap = lineStartCap, EndCap = lineEndCap })
					using (var line = new Pen(fillColor, lineThickness) { DashStyle = lineStyle, StartCap = lineStartCap, EndCap = lineEndCap })
					{
						// A zero or negative border thickness skips the rim.
						if (borderThickness > 0)
							g.DrawPath(border, path);
						g.DrawPath(line, path);
					}
				}
				else
					GraphicsHelper.PaintShape(g, path, null, fillColor, Color.Empty, LinearGradientMode.Horizontal, borderColor, borderThickness, borderStyle, Color.Empty, Padding.Empty);
			}
			g.Restore(state);
		}
	}
}
