using Guna.UI2.Material.Animation;
using Guna.UI2.WinForms.Enums;
using Guna.UI2.WinForms.Interfaces;
using Guna.UI2.WinForms.Suite;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
	/// <summary>
	/// Toggle control whose appearance is taken from CheckedState or UncheckedState according to
	/// Checked. Double-clicking it in the designer wires CheckedChanged.
	/// </summary>
	[Description("A ToggleSwitch Control.")]
	[DefaultEvent("CheckedChanged")]
	[ToolboxItem(true)]
	public class Guna2ToggleSwitch : Control, IControl
	{
		private AnimationManager animationManager = new AnimationManager();

		/// <summary>
		/// Thumb position and size are kept as separate integers so the thumb's geometry can change
		/// independently of the control's bounds.
		/// </summary>
		private int thumbX;

		private int thumbY;

		private int thumbWidth;

		private int thumbHeight;

		private bool autoRoundedCorners = false;

		private CustomizableEdges customizableEdges = new CustomizableEdges();

		/// <summary>
		/// The checked and unchecked defaults differ only in FillColor, so a freshly dropped switch
		/// shows its state through the track fill alone.
		/// </summary>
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

		/// <summary>
		/// The pressed flag and the mouse flags are separate fields. The internal ones are
		/// reachable from elsewhere in the assembly, while isPressed stays private.
		/// </summary>
		private bool isPressed;

		internal bool isMouseDown;

		internal bool isMouseOver;

		internal MouseState mouseState;

		private EventHandler checkedChangedHandler;

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("If true, the border on the control is rounded off automatically.")]
		public virtual bool AutoRoundedCorners { get; set; }

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(CustomizableEdgesConverter))]
		[Description("Style the control's border sides.")]
		public virtual CustomizableEdges CustomizableEdges { get; set; }

		/// <summary>
		/// Content serialization makes the designer write the state's members onto the existing
		/// instance, so this getter must never return null.
		/// </summary>
		[Description("The properties that will be applied when the control is in a checked state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public virtual ToggleSwitchState CheckedState { get; set; }

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The properties that will be applied when the control is in an unchecked state.")]
		public virtual ToggleSwitchState UncheckedState { get; set; }

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("If true, the control will be animated while interacting with the mouse.")]
		public virtual bool Animated { get; set; }

		[DefaultValue(DashStyle.Solid)]
		[Browsable(true)]
		[Description("The css-like style of the border. You can customize the border to meet your design needs.")]
		public virtual DashStyle BorderStyle { get; set; }

		[Description("Shadow property of the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public virtual ShadowDecoration ShadowDecoration { get; set; }

		/// <summary>
		/// The designer writes Checked only when it differs from DefaultValue, so the initial value
		/// has to stay false to match.
		/// </summary>
		[Description("The properties that will be applied when the control is checked.")]
		[DefaultValue(false)]
		[Browsable(true)]
		public virtual bool Checked { get; set; }

		[DefaultValue(false)]
		[Browsable(true)]
		[Description("If true, the background will allow a transparent color.")]
		public virtual bool UseTransparentBackground { get; set; }

		public event EventHandler CheckedChanged;
	}
}
