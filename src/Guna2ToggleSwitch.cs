/*
 * A two-state switch control that paints itself as a track and a round thumb. Standard click
 * handling is turned off, so OnMouseUp raises the click that toggles Checked. A change of Checked
 * starts a transition in the AnimationManager, whose progress events repaint the control. OnPaint
 * uses the current progress both to blend every colour between UncheckedState and CheckedState and
 * to slide the thumb. GraphicsHelper.PaintControl draws the track with its rounding, shadow and
 * border, and the path it returns gives the box the thumb is fitted into.
 */
using Guna.UI2.Material.Animation;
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
	[Description("A ToggleSwitch Control.")]
	[DefaultEvent("CheckedChanged")]
	[ToolboxItem(true)]
	public class Guna2ToggleSwitch : Control, IControl
	{
		private AnimationManager animationManager = new AnimationManager();

		/// <summary>
		/// The thumb box from the last paint; OnPaint recomputes all four values each time.
		/// </summary>
		private int thumbX;

		private int thumbY;

		private int thumbWidth;

		private int thumbHeight;

		private bool autoRoundedCorners = false;

		private CustomizableEdges customizableEdges = new CustomizableEdges();

		private ToggleSwitchState checkedState = new ToggleSwitchState
		{
			FillColor = Color.AliceBlue,
			BorderColor = Color.Silver,
			InnerColor = Color.White,
			InnerBorderColor = Color.White
		};

		private ToggleSwitchState uncheckedState = new ToggleSwitchState
		{
			FillColor = Color.White,
			BorderColor = Color.Silver,
			InnerColor = Color.White,
			InnerBorderColor = Color.White
		};

		private bool animated;

		private DashStyle borderStyle = DashStyle.Solid;

		private ShadowDecoration shadowDecoration = new ShadowDecoration();

		private bool isChecked;

		private bool useTransparentBackground;

		private bool isPressed;

		internal bool isMouseDown;

		internal bool isMouseOver;

		internal MouseState mouseState;

		private EventHandler checkedChangedHandler;

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("If true, the border on the control is rounded off automatically.")]
		public virtual bool AutoRoundedCorners { get { return autoRoundedCorners; } set { autoRoundedCorners = value; Invalidate(); } }

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(CustomizableEdgesConverter))]
		[Description("Style the control's border sides.")]
		public virtual CustomizableEdges CustomizableEdges { get { return customizableEdges; } set { customizableEdges = value; Invalidate(); } }

		[Description("The properties that will be applied when the control is in a checked state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public virtual ToggleSwitchState CheckedState { get { return checkedState; } set { checkedState = value; Invalidate(); } }

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The properties that will be applied when the control is in an unchecked state.")]
		public virtual ToggleSwitchState UncheckedState { get { return uncheckedState; } set { uncheckedState = value; Invalidate(); } }

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("If true, the control will be animated while interacting with the mouse.")]
		public virtual bool Animated { get { return animated; } set { animated = value; } }

		[DefaultValue(DashStyle.Solid)]
		[Browsable(true)]
		[Description("The css-like style of the border. You can customize the border to meet your design needs.")]
		public virtual DashStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }

		[Description("Shadow property of the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public virtual ShadowDecoration ShadowDecoration { get { return shadowDecoration; } set { shadowDecoration = value; Invalidate(); } }

		[Description("The properties that will be applied when the control is checked.")]
		[DefaultValue(false)]
		[Browsable(true)]
		public virtual bool Checked
		{
			get { return isChecked; }
			set
			{
				// Setting the current value does nothing, so there is no animation, repaint or
				// event.
				if (isChecked == value)
					return;
				isChecked = value;
				// The manager gets the Animated flag and the new state, and the progress it
				// reports from now on moves the thumb and the colours in OnPaint.
				animationManager.Animate(animated, value);
				Invalidate();
				// Raised after the field is set, so handlers read the new Checked.
				CheckedChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		[DefaultValue(false)]
		[Browsable(true)]
		[Description("If true, the background will allow a transparent color.")]
		public virtual bool UseTransparentBackground { get { return useTransparentBackground; } set { useTransparentBackground = value; Invalidate(); } }

		public event EventHandler CheckedChanged;

		public Guna2ToggleSwitch()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			// With standard click off the base class raises no Click itself, so each press and
			// release toggles once, through OnMouseUp. Each half of a double click toggles too.
			SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
			// Each animation step repaints, so OnPaint picks up the new progress.
			animationManager.OnAnimationProgress += (s, e) => Invalidate();
			Size = new Size(35, 20);
		}

		protected override void OnClick(EventArgs e)
		{
			// The toggle runs before the base raises Click, so Click handlers see the new state.
			Checked = !Checked;
			base.OnClick(e);
		}

		/// <summary>
		/// A click is a left press and release over the switch, each one of a double click.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// A release outside the control, after dragging off it, does not toggle.
			if (e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location))
			{
				OnClick(e);
				OnMouseClick(e);
			}
			base.OnMouseUp(e);
		}

		/// <summary>
		/// The track in the state's colours and the round thumb at the right end when checked, the
		/// left end when not; while animating, both part way between.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			double progress = animationManager.GetProgress();
			// Reads the same part from both states and blends them by the current progress, so one
			// helper yields every colour of the frame.
			Func<Func<ToggleSwitchState, Color>, Color> color = part => GraphicsHelper.Blend(part(uncheckedState), part(checkedState), progress);
			// Track colours are blended for the current frame, and the returned path is disposed
			// once the thumb has been placed in its bounds.
			using (var path = GraphicsHelper.PaintControl(this, e.Graphics, useTransparentBackground, 0, autoRoundedCorners, customizableEdges, shadowDecoration, color(state => state.FillColor), Color.Empty,
				LinearGradientMode.Horizontal, color(state => state.BorderColor), 1, borderStyle, Color.Empty, Padding.Empty))
			{
				var track = path.GetBounds();
				// The thumb is a circle two pixels inside the track at top and bottom: a track 20
				// high gives a 16 pixel thumb, and a track under 4 high gives 0.
				thumbHeight = thumbWidth = Math.Max(0, (int)track.Height - 4);
				thumbY = (int)track.Y + 2;
				// Slides over the track width less the thumb and both gaps. A 35 by 20 track at
				// the origin gives x = 2 + 15 × progress, so 2 at progress 0 and 17 at 1, leaving
				// a 2 pixel gap at the right end.
				thumbX = (int)(track.X + 2 + (track.Width - 4 - thumbWidth) * progress);
				using (var brush = new SolidBrush(color(state => state.InnerColor)))
				using (var pen = new Pen(color(state => state.InnerBorderColor)))
				{
					e.Graphics.FillEllipse(brush, thumbX, thumbY, thumbWidth, thumbHeight);
					e.Graphics.DrawEllipse(pen, thumbX, thumbY, thumbWidth, thumbHeight);
				}
			}
			base.OnPaint(e);
		}
	}
}
