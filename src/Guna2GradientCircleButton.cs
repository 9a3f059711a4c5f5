using Guna.UI2.Designer;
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
    /// A round button that a form can use as its accept or cancel button through IButtonControl. It
    /// appears in the designer toolbox with the stock Button icon and uses its own designer.
    /// </summary>
    [Description("An advanced circle button control that supports a gradient background.")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Button))]
    [Designer(typeof(GradientCircleButtonDesigner))]
    public class Guna2GradientCircleButton : Control, IButtonControl, IControl, ICustomButtonControl
    {
        private bool textFormatNoPrefix;

        private Graphics graphics;

        private DialogResult dialogResult;

        private bool isDefault;

        private Color focusedColor;

        private DashStyle borderStyle;

        private Color borderColor;

        private int borderThickness;

        private ShadowDecoration shadowDecoration;

        private Image image;

        private Size imageSize;

        private Point imageOffset;

        private Point textOffset;

        private HorizontalAlignment textAlign;

        private HorizontalAlignment imageAlign;

        private System.Drawing.Text.TextRenderingHint textRenderingHint;

        private TextTransform textTransform;

        private bool tile;

        private bool animated;

        private bool isChecked;

        private Color fillColor;

        private Color customBorderColor;

        private Padding customBorderThickness;

        private Color pressedColor;

        private int pressedDepth;

        private ButtonMode buttonMode;

        private bool useTransparentBackground;

        /// <summary>
        /// When false, a single &amp; marks the next character as the keyboard mnemonic and
        /// &amp;&amp; prints one ampersand. When true, every &amp; is drawn as typed.
        /// </summary>
        [Description("Turns off processing of prefix characters. Typically, the ampersand (&amp;) mnemonic-prefix character is interpreted as a directive to underscore the character that follows, and the double-ampersand (&amp;&amp;) mnemonic-prefix characters as a directive to print a single ampersand. By specifying (TextFormatNoPrefix = true), this processing is turned off. For example, an input string of \"A & amp;bc & amp;&amp;d\" with (TextFormatNoPrefix = true) applied would result in output of \"A & amp;bc & amp;&amp;d\"")]
        [DefaultValue(false)]
        public virtual bool TextFormatNoPrefix
        {
            get;
            set;
        }

        /// <summary>
        /// Hidden from the property grid. Designer users edit DefaultAutoSize instead, which the
        /// grid lists under the name AutoSize. This AutoSize is declared without override or new,
        /// so it hides Control.AutoSize. Code holding the button as a Control reaches the base
        /// property, not this one.
        /// </summary>
        [Browsable(false)]
        public bool AutoSize
        {
            get;
            set;
        }

        /// <summary>
        /// Shown in the grid as "AutoSize". A DefaultValue attribute never assigns the value. It
        /// only tells the designer when to skip writing the property and what Reset restores, so
        /// the real starting value has to match it.
        /// </summary>
        [DisplayName("AutoSize")]
        [DefaultValue(false)]
        [Description("Enables automatic resizing based.")]
        [Browsable(true)]
        public virtual bool DefaultAutoSize
        {
            get;
            set;
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "")]
        [Description("The focused color.")]
        public virtual Color FocusedColor
        {
            get;
            set;
        }

        [Browsable(true)]
        [DefaultValue(DashStyle.Solid)]
        [Description("The css-like style of the border. You can customize the border to meet your design needs.")]
        public virtual DashStyle BorderStyle
        {
            get;
            set;
        }

        [Browsable(true)]
        [Description("The border thickness. The higher the value, the thicker the border.")]
        [DefaultValue(0)]
        public virtual int BorderThickness
        {
            get;
            set;
        }

        /// <summary>
        /// With Content serialization the designer writes the nested settings into the form code
        /// instead of assigning a new instance. The getter therefore has to return a live object.
        /// </summary>
        [Description("Shadow property of the control.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual ShadowDecoration ShadowDecoration
        {
            get;
            set;
        }

        /// <summary>
        /// SizeConverter reads the default as width, height.
        /// </summary>
        [Description("The size of the control's image.")]
        [Browsable(true)]
        [DefaultValue(typeof(Size), "20, 20")]
        public virtual Size ImageSize
        {
            get;
            set;
        }

        [Browsable(true)]
        [Description("Setting the position of the control's image.")]
        [DefaultValue(typeof(Point), "0, 0")]
        public virtual Point ImageOffset
        {
            get;
            set;
        }

        [Description("The control's text position.")]
        [DefaultValue(typeof(Point), "0, 0")]
        [Browsable(true)]
        public virtual Point TextOffset
        {
            get;
            set;
        }

        [Browsable(true)]
        [Description("The control's text alignment.")]
        [DefaultValue(HorizontalAlignment.Center)]
        public virtual HorizontalAlignment TextAlign
        {
            get;
            set;
        }

        [Browsable(true)]
        [DefaultValue(HorizontalAlignment.Center)]
        [Description("The control's image alignment.")]
        public virtual HorizontalAlignment ImageAlign
        {
            get;
            set;
        }

        [DefaultValue(System.Drawing.Text.TextRenderingHint.ClearTypeGridFit)]
        [Description("This property allows you to change how text is printed onto the control.")]
        [Browsable(true)]
        public virtual System.Drawing.Text.TextRenderingHint TextRenderingHint
        {
            get;
            set;
        }

        [Description("The control's text-transform property allows you to change the appearance of the text.")]
        [Browsable(true)]
        [DefaultValue(TextTransform.None)]
        public virtual TextTransform TextTransform
        {
            get;
            set;
        }

        [DefaultValue(true)]
        [Description("If true, tiles will be applied.")]
        [Browsable(true)]
        public virtual bool Tile
        {
            get;
            set;
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("If true, the control will be animated while interacting with the mouse.")]
        public virtual bool Animated
        {
            get;
            set;
        }

        [Browsable(true)]
        [Description("The thickness of the border. The higher the value, the thicker the border.")]
        [DefaultValue(typeof(Padding), "0, 0, 0, 0")]
        public virtual Padding CustomBorderThickness
        {
            get;
            set;
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The color of the control when pressed down by the mouse.")]
        public virtual Color PressedColor
        {
            get;
            set;
        }

        [DefaultValue(30)]
        [Description("The visual effect of the pressing event. This property helps animate the pressing event.")]
        [Browsable(true)]
        public virtual int PressedDepth
        {
            get;
            set;
        }

        [Description("The type of Button. The control can act as a toggle button, radio button, or general button.")]
        [Browsable(true)]
        [DefaultValue(ButtonMode.DefaultButton)]
        public virtual ButtonMode ButtonMode
        {
            get;
            set;
        }

        [DefaultValue(false)]
        [Browsable(true)]
        [Description("If true, the background will allow a transparent color.")]
        public virtual bool UseTransparentBackground
        {
            get;
            set;
        }

        /// <summary>
        /// Protected so that derived buttons can reach the press animation. Hover and checked
        /// effects each have their own manager instance.
        /// </summary>
        protected AnimationManager AnimationManager;

        protected AnimationManager HoveredAnimationManager;

        protected AnimationManager CheckedAnimationManager;

        public event System.EventHandler CheckedChanged;

        private bool isHovered;

        /// <summary>
        /// Internal, so other types in this assembly can read and set the mouse state directly
        /// rather than only through the control's mouse events.
        /// </summary>
        internal MouseState mouseState;

        private GraphicsPath graphicsPath;

        private bool isPressed;

        private bool animatedGif;

        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Allows animated GIF Image.")]
        public virtual bool AnimatedGIF
        {
            get;
            set;
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("The focus indicator.")]
        public virtual bool IndicateFocus
        {
            get;
            set;
        }

        private ButtonImages customImages;

        [Description("Custom images of the control.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual ButtonImages CustomImages
        {
            get;
            set;
        }

        private GradientButtonState hoverState;

        /// <summary>
        /// HoverState, CheckedState and DisabledState are all serialized as content. The designer
        /// sets their members on the objects the button already holds.
        /// </summary>
        [Description("The properties that will be applied when the cursor is hover the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public virtual GradientButtonState HoverState
        {
            get;
            set;
        }

        private GradientButtonState checkedState;

        [Browsable(true)]
        [Description("The properties that will be applied when the control is in a checked state.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual GradientButtonState CheckedState
        {
            get;
            set;
        }

        private GradientButtonState disabledState;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public virtual GradientButtonState DisabledState
        {
            get;
            set;
        }

        private LinearGradientMode gradientMode;

        /// <summary>
        /// Uses the LinearGradientMode values. Horizontal blends left to right and Vertical blends
        /// top to bottom. The two diagonal modes blend corner to corner.
        /// </summary>
        [Browsable(true)]
        [Description("The gradient mode to be applied.")]
        [DefaultValue(LinearGradientMode.Horizontal)]
        public virtual LinearGradientMode GradientMode
        {
            get;
            set;
        }

        private Color fillColor2;

        /// <summary>
        /// ColorConverter reads the default as red, green and blue components, with alpha left at
        /// 255.
        /// </summary>
        [Browsable(true)]
        [Description("The second fill BackColor in a gradient mode.")]
        [DefaultValue(typeof(Color), "255, 77, 165")]
        public virtual Color FillColor2
        {
            get;
            set;
        }

        private GradientButtonState currentState;

        /// <summary>
        /// A GradientButtonState that overrides every visual member: border colours, both fill
        /// colours, fore colour, font and image. Owner records which button the state belongs to.
        /// </summary>
        private class OwnerButtonState : GradientButtonState
        {
            private Guna2GradientCircleButton owner;

            public Guna2GradientCircleButton Owner
            {
                get;
                set;
            }

            public override Color BorderColor
            {
                get;
                set;
            }

            public override Color CustomBorderColor
            {
                get;
                set;
            }

            public override Color FillColor
            {
                get;
                set;
            }

            public override Color FillColor2
            {
                get;
                set;
            }

            public override Color ForeColor
            {
                get;
                set;
            }

            public override System.Drawing.Font Font
            {
                get;
                set;
            }

            public override Image Image
            {
                get;
                set;
            }
        }

        private OwnerButtonState ownerState;

        /// <summary>
        /// Only a getter, so the instance cannot be swapped from outside. Its members can still be
        /// changed.
        /// </summary>
        private OwnerButtonState OwnerState
        {
            get;
        }

        public DialogResult DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; }
        }

        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
        }
    }
}
