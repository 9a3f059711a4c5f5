/*
 * Hosts an inner numeric up-down control inside an owner-drawn UserControl. The numeric
 * properties, DecimalPlaces through Value, read and write the inner control directly, while this
 * control paints the rounded fill, border, shadow and focus rectangle around it. The inner
 * control's ValueChanged and TextChanged are raised again with this control as sender. A focus
 * handler watching the inner control repaints and raises GotFocus or LostFocus. OnLayout fits the
 * inner control inside the border on each layout pass. OnPaint copies the state-dependent fill and
 * fore colours onto the inner control before drawing the frame, so the disabled and focused looks
 * reach both layers.
 */
using Guna.UI2.Designer;
using Guna.UI2.WinForms.Enums;
using Guna.UI2.WinForms.Helpers;
using Guna.UI2.WinForms.Interfaces;
using Guna.UI2.WinForms.Suite;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Guna.UI2.WinForms
{
	[DefaultEvent("ValueChanged")]
	[Designer(typeof(NumericUpDownDesigner))]
	[Description("A numeric UpDown control.")]
	[ToolboxBitmap(typeof(NumericUpDown))]
	public class Guna2NumericUpDown : UserControl, ISupportInitialize, IControl
	{
		private EventHandler _valueChangedHandler;
		private Padding _padding;
		private bool _initializing;
		private EventHandler _lostFocusHandler;
        private EventHandler _gotFocusHandler;
		private IContainer _components;
		private Guna2ControlFocusHandler _focusHandler;
		/// <summary>
		/// The hosted editor, created in the constructor before any setter that forwards to it,
		/// because DecimalPlaces through Font dereference it without a null check.
		/// </summary>
		private NumericUpDownControl _numericUpDown;
		private NumericUpDownHelper _helper;
		private int _cornerRadius;
		private bool _autoRoundedCorners;
		private CustomizableEdges _customizableEdges;
		private bool _indicateFocus;
		private NumericUpDownState _focusedState;
		private NumericUpDownState _disabledState;
		private bool _upDownButtonBorderVisible;
		private Color _upDownButtonFillColor;
		private Color _upDownButtonForeColor;
		private System.Drawing.Drawing2D.DashStyle _borderStyle;
		private ShadowDecoration _shadowDecoration;
		private Color _fillColor;
		private Color _borderColor;
		private int _borderThickness;
		private int _borderRadius;
		private Point _textOffset;
		private bool _useTransparentBackground;
		[Browsable(true)]
		[DefaultValue(false)]
		[Description("If true, the border on the control is rounded off automatically.")]
		public virtual bool AutoRoundedCorners
		{
			get;
			set;
		}
		[TypeConverter(typeof(CustomizableEdgesConverter))]
		[Description("Style the control's border sides.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public virtual CustomizableEdges CustomizableEdges
		{
			get;
			set;
		}
		[Description("The focus indicator.")]
		[Browsable(true)]
		[DefaultValue(false)]
		public virtual bool IndicateFocus
		{
			get;
			set;
		}
		[Description("The properties that will be applied when the control is focused.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public virtual NumericUpDownState FocusedState
		{
			get;
			set;
		}
		[Description("The properties that will be applied when the cursor is in a disabled state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public virtual NumericUpDownState DisabledState
		{
			get;
			set;
		}
		[Browsable(true)]
		[DefaultValue(true)]
		[Description("If true, the UpDown button will be visible.")]
		public virtual bool UpDownButtonBorderVisible
		{
			get;
			set;
		}
		[Description("The UpDown button fill color.")]
		[Browsable(true)]
		[DefaultValue(typeof(Color), "94, 148, 255")]
		public virtual Color UpDownButtonFillColor
		{
			get;
			set;
		}
		[DefaultValue(typeof(Color), "80, 0, 0, 0")]
		[Description("The UpDown button ForeColor.")]
		[Browsable(true)]
		public virtual Color UpDownButtonForeColor
		{
			get;
			set;
		}
		[Browsable(true)]
		[DefaultValue(System.Drawing.Drawing2D.DashStyle.Solid)]
		[Description("The css-like style of the border. You can customize the border to meet your design needs.")]
		public virtual System.Drawing.Drawing2D.DashStyle BorderStyle
		{
			get;
			set;
		}
		[Description("Shadow property of the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public virtual ShadowDecoration ShadowDecoration
		{
			get;
			set;
		}
		[DefaultValue(typeof(Color), "White")]
		[Description("The BackColor that will fill the control.")]
		[Browsable(true)]
		public virtual Color FillColor
		{
			get { return _fillColor; }
			set { _fillColor = value; Invalidate(); }
		}
		[Browsable(true)]
		[DefaultValue(typeof(Color), "213, 218, 223")]
		[Description("The control's border color.")]
		public virtual Color BorderColor
		{
			get { return _borderColor; }
			set { _borderColor = value; Invalidate(); }
		}
		[Browsable(true)]
		[DefaultValue(1)]
		[Description("The border thickness. The higher the value, the thicker the border.")]
		public virtual int BorderThickness
		{
			get;
			set;
		}
		[Description("The curve angle of the control on all angles.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public virtual int BorderRadius
		{
			get;
			set;
		}
		[Browsable(true)]
		[DefaultValue(typeof(Point), "0, 0")]
		[Description("The control's text position.")]
		public virtual Point TextOffset
		{
			get;
			set;
		}
		[Description("If true, the background will allow a transparent color.")]
		[DefaultValue(false)]
		[Browsable(true)]
		public virtual bool UseTransparentBackground
		{
			get;
			set;
		}
        /// <summary>
        /// The same collection object as the inner control's, captured once in the constructor, so
        /// adding an acceleration here changes how the inner control steps.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public NumericUpDownAccelerationCollection Accelerations
		{
			get;
		}
		[DefaultValue(0)]
		public int DecimalPlaces
		{
			get { return _numericUpDown.DecimalPlaces; }
			set { _numericUpDown.DecimalPlaces = value; }
		}
		[DefaultValue(false)]
		public bool Hexadecimal
		{
			get { return _numericUpDown.Hexadecimal; }
			set { _numericUpDown.Hexadecimal = value; }
		}
		[DefaultValue(typeof(decimal), "1")]
		public decimal Increment
		{
			get { return _numericUpDown.Increment; }
			set { _numericUpDown.Increment = value; }
		}
		/// <summary>
		/// RefreshProperties.All makes the property grid read every property again after a change,
		/// so any value the inner control adjusts in response is shown.
		/// </summary>
		[DefaultValue(typeof(decimal), "100")]
		[RefreshProperties(RefreshProperties.All)]
		public decimal Maximum
		{
			get { return _numericUpDown.Maximum; }
			set { _numericUpDown.Maximum = value; }
		}
		[DefaultValue(typeof(decimal), "0")]
		[RefreshProperties(RefreshProperties.All)]
		public decimal Minimum
		{
			get { return _numericUpDown.Minimum; }
			set { _numericUpDown.Minimum = value; }
		}
		[DefaultValue(false)]
		[Localizable(true)]
		public bool ThousandsSeparator
		{
			get { return _numericUpDown.ThousandsSeparator; }
			set { _numericUpDown.ThousandsSeparator = value; }
		}
		[Bindable(true)]
		[DefaultValue(typeof(decimal), "0")]
		public decimal Value
		{
			get { return _numericUpDown.Value; }
			set { _numericUpDown.Value = value; }
		}
        /// <summary>
        /// Hides the inherited TextChanged; it is raised from the inner control's text changes,
        /// with this control as sender, not from this control's own Text.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler TextChanged;
		public event EventHandler ValueChanged;
		[Browsable(true)]
		[DefaultValue(typeof(Color), "Black")]
		[Category("Options")]
		[Description("Sets the Numeric Control's foreground color.")]
		public Color ForeColor
		{
			get { return base.ForeColor; }
			set { _numericUpDown.ForeColor = base.ForeColor = value; Invalidate(); }
		}
		[Description("Gets or sets the font of the text displayed by the control.")]
		public Font Font
		{
			get { return _numericUpDown.Font; }
			set { _numericUpDown.Font = base.Font = value; PerformLayout(); }
		}
		[Description("Gets a value indicating whether the control has input focus")]
		public bool Focused
		{
			get { return _focusHandler.Focused; }
		}
		public event EventHandler LostFocus;
		public event EventHandler GotFocus;
		/// <summary>
		/// Brackets the inner control's initialisation inside this one's; EndInit ends the inner
		/// control's bracket before clearing the flag.
		/// </summary>
		public void BeginInit()
		{
			_initializing = true;
			_numericUpDown.BeginInit();
		}
		public void EndInit()
		{
			_numericUpDown.EndInit();
			_initializing = false;
		}
		public Guna2NumericUpDown()
		{
			// UserPaint with AllPaintingInWmPaint leaves all painting, background included, to
			// OnPaint; SupportsTransparentBackColor permits a transparent BackColor.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			// Created before anything else because OnLayout and OnPaint read both objects without
			// a null check.
			CustomizableEdges = new CustomizableEdges();
			ShadowDecoration = new ShadowDecoration();
			_numericUpDown = new NumericUpDownControl();
			Accelerations = _numericUpDown.Accelerations;
			// Both relays replace the sender with this control, so subscribers never see the inner
			// control.
			_numericUpDown.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
			_numericUpDown.TextChanged += (s, e) => TextChanged?.Invoke(this, e);
			// With the flag the handler passes, the callback repaints so StateColor can switch to
			// or from FocusedState colours, then raises GotFocus for true and LostFocus for false.
			_focusHandler = new Guna2ControlFocusHandler(_numericUpDown, focused =>
			{
				Invalidate();
				(focused ? GotFocus : LostFocus)?.Invoke(this, EventArgs.Empty);
			});
			Controls.Add(_numericUpDown);
			_helper = new NumericUpDownHelper(this, _numericUpDown);
			FocusedState = new NumericUpDownState();
			DisabledState = new NumericUpDownState();
			// These values match the DefaultValue attributes above, so the designer serialises
			// only values that were changed.
			UpDownButtonBorderVisible = true;
			UpDownButtonFillColor = Color.FromArgb(94, 148, 255);
			UpDownButtonForeColor = Color.FromArgb(80, 0, 0, 0);
			FillColor = Color.White;
			BorderColor = Color.FromArgb(213, 218, 223);
			BorderThickness = 1;
			// Must come after the inner control is created, since this setter writes to it.
			ForeColor = Color.Black;
			Size = new Size(100, 36);
		}
		/// <summary>
		/// A colour of the state: DisabledState's when disabled, FocusedState's when focused; an
		/// Empty one means the own colour.
		/// </summary>
		private Color StateColor(Func<NumericUpDownState, Color> part, Color own)
		{
			// Disabled wins over focused, so a disabled control that still holds focus uses
			// DisabledState; when enabled and unfocused the candidate is Color.Empty, so the own
			// colour comes back.
			return GraphicsHelper.Pick(!Enabled ? part(DisabledState) : Focused ? part(FocusedState) : Color.Empty, own);
		}
		/// <summary>
		/// The inner control inside the border, moved by TextOffset, over the fill.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// Example: BorderThickness 1 and BorderRadius 0 give 1 + Max(4, 0) = 5; BorderRadius
			// 20 gives 1 + 10 = 11, keeping the text clear of the curve.
			int inset = BorderThickness + Math.Max(4, BorderRadius / 2);
			int depth = ShadowDecoration.Enabled ? ShadowDecoration.Depth : 0;
			// The width left after the shadow depth, left inset, right border, 2 spare pixels and
			// horizontal offset, never under 20: at width 100 with no shadow and inset 5, 100 - 0
			// - 5 - 1 - 2 - 0 = 92.
			_numericUpDown.Width = Math.Max(20, Width - depth - inset - BorderThickness - 2 - TextOffset.X);
			// Centred vertically in the height above the shadow depth, then moved by TextOffset.Y;
			// the inner control keeps its own height.
			_numericUpDown.Location = new Point(inset + TextOffset.X, (Height - depth - _numericUpDown.Height) / 2 + TextOffset.Y);
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			// Enabled decides which state colours StateColor picks, so the frame must be
			// repainted.
			Invalidate();
			base.OnEnabledChanged(e);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			var fill = StateColor(state => state.FillColor, FillColor);
			// Assigned on every paint so the inner control's background and text follow the
			// current state; the frame gets the same fill so both layers blend.
			_numericUpDown.BackColor = fill;
			_numericUpDown.ForeColor = StateColor(state => state.ForeColor, base.ForeColor);
			// The object returned is not kept, so it is disposed at once; the gradient colour is
			// Empty and no custom border colour or thickness is passed.
			GraphicsHelper.PaintControl(this, e.Graphics, UseTransparentBackground, BorderRadius, AutoRoundedCorners, CustomizableEdges, ShadowDecoration, fill, Color.Empty,
				System.Drawing.Drawing2D.LinearGradientMode.Horizontal, StateColor(state => state.BorderColor, BorderColor), BorderThickness, BorderStyle, Color.Empty, Padding.Empty).Dispose();
			// The dotted rectangle sits 2 pixels inside the client edge and is drawn only while
			// IndicateFocus is on and the inner control has focus.
			if (Focused && IndicateFocus)
				ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -2, -2));
			base.OnPaint(e);
		}
	}
}
