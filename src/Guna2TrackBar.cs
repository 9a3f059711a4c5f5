using Guna.UI2.Designer;
using Guna.UI2.WinForms.Enums;
using Guna.UI2.WinForms.Interfaces;
using Guna.UI2.WinForms.Suite;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
	/// <summary>
	/// Reuses the stock TrackBar toolbox icon. Double-clicking the control in the designer wires
	/// the Scroll event.
	/// </summary>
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
		/// 120 is the Windows wheel delta for one notch, so a scroll of 240 counts as two notches.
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
		public virtual MouseState MouseState { get; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Description("The properties that will be applied when the cursor is hover the control.")]
		public virtual TrackBarState HoverState { get; set; }

		/// <summary>
		/// UseSelectable and DisplayFocus are hidden from the grid, but the designer still
		/// serializes them whenever they differ from their DefaultValue.
		/// </summary>
		[Description("If true, the user can select the control, otherwise false.")]
		[DefaultValue(true)]
		[Browsable(false)]
		[Category("Behaviour")]
		public virtual bool UseSelectable { get; set; }

		[Description("If true, the focus feedback will be displayed, otherwise false.")]
		[Category("Appearance")]
		[DefaultValue(false)]
		[Browsable(false)]
		public virtual bool DisplayFocus { get; set; }

		/// <summary>
		/// DefaultValue must equal the initial value, here 50 inside the 0 to 100 default range.
		/// Otherwise the designer writes or resets the property wrongly.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(50)]
		[Description("The trackbar's current value.")]
		public virtual int Value { get; set; }

		[Description("The trackbar's minimum value.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public virtual int Minimum { get; set; }

		[Description("The trackbar's maximum value.")]
		[Browsable(true)]
		[DefaultValue(100)]
		public virtual int Maximum { get; set; }

		[DefaultValue(1)]
		[Browsable(true)]
		[Description("The trackbar's small change.")]
		public virtual int SmallChange { get; set; }

		[Browsable(true)]
		[Description("The trackbar's large change.")]
		[DefaultValue(5)]
		public virtual int LargeChange { get; set; }

		/// <summary>
		/// Default is 10 partitions for the wheel step.
		/// </summary>
		[DefaultValue(10)]
		[Description("The trackbar's mouse wheel trackbar change.")]
		[Browsable(true)]
		public virtual int MouseWheelBarPartitions { get; set; }

		[DefaultValue(typeof(Color), "160, 113 225")]
		[Description("The trackbar's thumb color.")]
		[Browsable(true)]
		public virtual Color ThumbColor { get; set; }

		[DefaultValue(typeof(Color), "193, 200, 207")]
		[Description("The trackbar's fill color.")]
		[Browsable(true)]
		public virtual Color FillColor { get; set; }

		[Description("Gets or Sets the style of the trackbar.")]
		[DefaultValue(TrackBarStyle.Default)]
		[Browsable(true)]
		public virtual TrackBarStyle Style { get; set; }
	}
}
