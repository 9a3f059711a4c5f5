/*
 * A horizontal slider control that paints itself. Value is clamped to the range in its setter and
 * raises ValueChanged only when it moves. Setting Minimum or Maximum pushes the other bound along
 * if they cross and clamps Value again. Every user move, by key, wheel, press, drag or release,
 * goes through MoveBy, which sets Value and then raises Scroll with the kind of move and the old
 * and new values. ThumbRectangle and ValueAt convert between values and x positions over the width
 * less the thumb, and OnPaint and the hit tests read ThumbRectangle.
 */
using Guna.UI2.Designer;
using Guna.UI2.WinForms.Enums;
using Guna.UI2.WinForms.Helpers;
using Guna.UI2.WinForms.Interfaces;
using Guna.UI2.WinForms.Suite;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(TrackBar))]
	[Description("A TrackBar Control.")]
	[Designer(typeof(TrackBarDesigner))]
	[DefaultEvent("Scroll")]
	public class Guna2TrackBar : Control, IControl
	{
		private Orientation orientation;

		private bool indicateFocus;

		private bool useSelectable;

		private bool displayFocus;

		private bool isDragging;

		private EventHandler valueChangedHandler;

		private ScrollEventHandler scrollHandler;

		private TrackBarState hoverState;

		/// <summary>
		/// One notch of a standard mouse wheel reports a delta of 120.
		/// </summary>
		private int wheelDelta = 120;

		private int minimum = 0;

		private int maximum = 100;

		private int value = 50;

		private int smallChange = 1;

		private int largeChange = 5;

		private Color thumbColor = Color.FromArgb(160, 113, 225);

		private Color fillColor = Color.FromArgb(193, 200, 207);

		private TrackBarStyle style;

		public event EventHandler ValueChanged;

		public event ScrollEventHandler Scroll;

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("The focus indicator.")]
		public virtual bool IndicateFocus { get; set; }

		[Browsable(false)]
		public virtual MouseState MouseState { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Description("The properties that will be applied when the cursor is hover the control.")]
		public virtual TrackBarState HoverState { get; set; }

		[Description("If true, the user can select the control, otherwise false.")]
		[DefaultValue(true)]
		[Browsable(false)]
		[Category("Behaviour")]
		public virtual bool UseSelectable { get { return useSelectable; } set { useSelectable = value; SetStyle(ControlStyles.Selectable, value); } }

		[Description("If true, the focus feedback will be displayed, otherwise false.")]
		[Category("Appearance")]
		[DefaultValue(false)]
		[Browsable(false)]
		public virtual bool DisplayFocus { get; set; }

		[Browsable(true)]
		[DefaultValue(50)]
		[Description("The trackbar's current value.")]
		public virtual int Value
		{
			get { return value; }
			set
			{
				// Clamped first, so with a range of 0 to 100 a set of 130 stores 100. A result
				// equal to the current value raises nothing.
				value = Math.Max(minimum, Math.Min(maximum, value));
				if (this.value == value)
					return;
				this.value = value;
				Invalidate();
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		[Description("The trackbar's minimum value.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public virtual int Minimum { get { return minimum; } set { minimum = value; maximum = Math.Max(minimum, maximum); Value = this.value; Invalidate(); } }

		[Description("The trackbar's maximum value.")]
		[Browsable(true)]
		[DefaultValue(100)]
		public virtual int Maximum { get { return maximum; } set { maximum = value; minimum = Math.Min(minimum, maximum); Value = this.value; Invalidate(); } }

		[DefaultValue(1)]
		[Browsable(true)]
		[Description("The trackbar's small change.")]
		public virtual int SmallChange { get { return smallChange; } set { smallChange = value; } }

		[Browsable(true)]
		[Description("The trackbar's large change.")]
		[DefaultValue(5)]
		public virtual int LargeChange { get { return largeChange; } set { largeChange = value; } }

		[DefaultValue(10)]
		[Description("The trackbar's mouse wheel trackbar change.")]
		[Browsable(true)]
		public virtual int MouseWheelBarPartitions { get; set; }

		[DefaultValue(typeof(Color), "160, 113, 225")]
		[Description("The trackbar's thumb color.")]
		[Browsable(true)]
		public virtual Color ThumbColor { get { return thumbColor; } set { thumbColor = value; Invalidate(); } }

		[DefaultValue(typeof(Color), "193, 200, 207")]
		[Description("The trackbar's fill color.")]
		[Browsable(true)]
		public virtual Color FillColor { get { return fillColor; } set { fillColor = value; Invalidate(); } }

		[Description("Gets or Sets the style of the trackbar.")]
		[DefaultValue(TrackBarStyle.Default)]
		[Browsable(true)]
		public virtual TrackBarStyle Style { get; set; }

		private bool thumbHovered;

		public Guna2TrackBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			UseSelectable = true;
			MouseWheelBarPartitions = 10;
			// The property and the field start as the same object.
			HoverState = hoverState = new TrackBarState();
			Size = new Size(300, 23);
		}

		/// <summary>
		/// Height less two, kept between 4 and 16: height 23 gives 16, and height 10 gives 8.
		/// </summary>
		private int ThumbSize => Math.Max(4, Math.Min(Height - 2, 16));

		private Rectangle ThumbRectangle
		{
			get
			{
				// At least 1, so equal bounds do not divide by zero; the long product avoids
				// overflow on wide ranges.
				int range = Math.Max(1, maximum - minimum);
				// With width 300, thumb 16 and a range of 0 to 100, Value 50 gives x = 284 × 50 /
				// 100 = 142.
				int x = (int)((Width - ThumbSize) * (long)(value - minimum) / range);
				return new Rectangle(x, (Height - ThumbSize) / 2, ThumbSize, ThumbSize);
			}
		}

		private int ValueAt(int x)
		{
			// The inverse of ThumbRectangle, taking x as the thumb centre. On a 300 wide bar with
			// thumb 16, x 150 gives (150 - 8) / 284 = 0.5, so 50. The result can fall outside the
			// range, and the Value setter clamps it.
			double part = (x - ThumbSize / 2.0) / Math.Max(1, Width - ThumbSize);
			return minimum + (int)Math.Round(part * (maximum - minimum));
		}

		/// <summary>
		/// A move by the user: sets Value and raises Scroll with the kind of move.
		/// </summary>
		private void MoveBy(int newValue, ScrollEventType type)
		{
			// Scroll is raised even when Value did not move, such as Right at the maximum; old and
			// new are then equal.
			int old = value;
			Value = newValue;
			Scroll?.Invoke(this, new ScrollEventArgs(type, old, value));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Arrow keys count as input, so they reach OnKeyDown instead of moving focus.
			return keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Up acts like Right, and Down like Left.
			if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up) MoveBy(value + smallChange, ScrollEventType.SmallIncrement);
			else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down) MoveBy(value - smallChange, ScrollEventType.SmallDecrement);
			else if (e.KeyCode == Keys.PageUp) MoveBy(value + largeChange, ScrollEventType.LargeIncrement);
			else if (e.KeyCode == Keys.PageDown) MoveBy(value - largeChange, ScrollEventType.LargeDecrement);
			else if (e.KeyCode == Keys.Home) MoveBy(minimum, ScrollEventType.First);
			else if (e.KeyCode == Keys.End) MoveBy(maximum, ScrollEventType.Last);
			base.OnKeyDown(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// Each notch moves the range divided by MouseWheelBarPartitions, at least 1, and the
			// multiply comes before the divide. A range of 100 with 10 partitions moves 10 per
			// notch, -20 for two notches down, and 5 for a half-notch delta of 60. A delta of zero
			// still reports SmallDecrement.
			int step = Math.Max(1, (maximum - minimum) / Math.Max(1, MouseWheelBarPartitions)) * e.Delta / wheelDelta;
			MoveBy(value + step, step > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement);
			base.OnMouseWheel(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (useSelectable)
				Focus();
			MouseState = MouseState.Down;
			isDragging = e.Button == MouseButtons.Left;
			// A left press off the thumb jumps the value to the cursor; a press on the thumb
			// leaves it until the mouse moves.
			if (isDragging && !ThumbRectangle.Contains(e.Location))
				MoveBy(ValueAt(e.X), ScrollEventType.ThumbPosition);
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// While dragging, every move sets the value from the cursor x, even outside the
			// control, where the setter clamps it.
			if (isDragging)
				MoveBy(ValueAt(e.X), ScrollEventType.ThumbTrack);
			// Repaints only when the cursor crosses the thumb's edge.
			if (thumbHovered != ThumbRectangle.Contains(e.Location))
			{
				thumbHovered = !thumbHovered;
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Ends a drag with an EndScroll whose old and new values are both the current one.
			if (isDragging)
				MoveBy(value, ScrollEventType.EndScroll);
			isDragging = false;
			MouseState = MouseState.Hover;
			base.OnMouseUp(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			MouseState = MouseState.Hover;
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			MouseState = MouseState.None;
			thumbHovered = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus(e);
		}

		/// <summary>
		/// The track in FillColor, the part before the thumb and the thumb in ThumbColor.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			var g = e.Graphics;
			g.Clear(BackColor);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			var thumb = ThumbRectangle;
			// The track is a strip 4 pixels high, centred on the control's height.
			int y = Height / 2 - 2;
			using (var fill = new SolidBrush(fillColor))
			using (var thumbBrush = new SolidBrush(thumbHovered ? GraphicsHelper.Pick(HoverState.ThumbColor, thumbColor) : thumbColor))
			{
				// Runs from the thumb centre at the minimum to the thumb centre at the maximum.
				g.FillRectangle(fill, ThumbSize / 2, y, Width - ThumbSize, 4);
				// The filled part ends at the thumb centre: thumb x 142 with thumb size 16 fills
				// from 8 to 150.
				g.FillRectangle(thumbBrush, ThumbSize / 2, y, thumb.X, 4);
				g.FillEllipse(thumbBrush, thumb);
			}
			if (Focused && (IndicateFocus || DisplayFocus))
				ControlPaint.DrawFocusRectangle(g, ClientRectangle);
			base.OnPaint(e);
		}
	}
}
