/*
 * A round, gradient-filled WinForms button that paints itself and can act as a plain, toggle or
 * radio button. Mouse, key and focus handlers update the hover, press and checked flags and start
 * three animation managers, whose progress events repaint the control. OnPaint picks the current
 * state, rebuilds the ellipse path and has GraphicsHelper draw the gradient and borders, with each
 * colour blended by StateColor. It then overlays the pressed shade and focus cues and calls
 * PaintContent to place the image and text. OwnerButtonState exposes the control's own colours,
 * font and image as one more state, so the normal look is handled the same way as hover, checked
 * and disabled.
 */
using Guna.UI2.Designer;
using Guna.UI2.Material.Animation;
using Guna.UI2.WinForms.Enums;
using Guna.UI2.WinForms.Interfaces;
using Guna.UI2.WinForms.Suite;
using Guna.UI2.WinForms.Helpers;
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    [Description("An advanced circle button control that supports a gradient background.")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Button))]
    [Designer(typeof(GradientCircleButtonDesigner))]
    public class Guna2GradientCircleButton : Control, IButtonControl, IControl, ICustomButtonControl
    {
        private bool textFormatNoPrefix;

        /// <summary>
        /// Set at the start of each OnPaint and read by PaintContent, so PaintContent only works
        /// while a paint is in progress.
        /// </summary>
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

        [Description("Turns off processing of prefix characters. Typically, the ampersand (&amp;) mnemonic-prefix character is interpreted as a directive to underscore the character that follows, and the double-ampersand (&amp;&amp;) mnemonic-prefix characters as a directive to print a single ampersand. By specifying (TextFormatNoPrefix = true), this processing is turned off. For example, an input string of \"A & amp;bc & amp;&amp;d\" with (TextFormatNoPrefix = true) applied would result in output of \"A & amp;bc & amp;&amp;d\"")]
        [DefaultValue(false)]
        public virtual bool TextFormatNoPrefix
        {
            get;
            set;
        }

        [Browsable(false)]
        public bool AutoSize
        {
            get;
            set;
        }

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

        [Description("Shadow property of the control.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual ShadowDecoration ShadowDecoration
        {
            get;
            set;
        }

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
        /// Drives the pressed shade drawn over the shape; its progress scales the shade's alpha in
        /// OnPaint.
        /// </summary>
        protected AnimationManager AnimationManager;

        /// <summary>
        /// Its progress sets how far StateColor blends toward HoverState's colours.
        /// </summary>
        protected AnimationManager HoveredAnimationManager;

        /// <summary>
        /// Its progress sets how far StateColor blends toward CheckedState's colours; this blend is
        /// applied after the hover blend.
        /// </summary>
        protected AnimationManager CheckedAnimationManager;

        /// <summary>
        /// Raised by the Checked setter, and only when the value actually changes.
        /// </summary>
        public event System.EventHandler CheckedChanged;

        /// <summary>
        /// True between mouse enter and leave. It selects HoverState and the hovered custom image,
        /// and decides which mouse state is restored after a release.
        /// </summary>
        private bool isHovered;

        /// <summary>
        /// Kept in step by the mouse handlers as Hover, Down or None.
        /// </summary>
        internal MouseState mouseState;

        /// <summary>
        /// The ellipse from the latest paint, disposed and rebuilt on each paint. The pressed shade
        /// and focus border follow its outline, and PaintContent lays content out in its bounds.
        /// </summary>
        private GraphicsPath graphicsPath;

        /// <summary>
        /// True only while the left button is held after a press on the control; cleared on release
        /// or when the mouse leaves.
        /// </summary>
        private bool isPressed;

        /// <summary>
        /// Set once the first animated image is registered with ImageAnimator, so registration
        /// happens once per control; after that, every paint advances the frames.
        /// </summary>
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

        [Browsable(true)]
        [Description("The gradient mode to be applied.")]
        [DefaultValue(LinearGradientMode.Horizontal)]
        public virtual LinearGradientMode GradientMode
        {
            get { return gradientMode; }
            set { gradientMode = value; Invalidate(); }
        }

        private Color fillColor2;

        [Browsable(true)]
        [Description("The second fill BackColor in a gradient mode.")]
        [DefaultValue(typeof(Color), "255, 77, 165")]
        public virtual Color FillColor2
        {
            get { return fillColor2; }
            set { fillColor2 = value; Invalidate(); }
        }

        /// <summary>
        /// Chosen at the start of each OnPaint; PaintContent reads its Image and Font.
        /// </summary>
        private GradientButtonState currentState;

        /// <summary>
        /// A state whose colours, font and image read and write the owning control's own values,
        /// repainting the control on each write. This lets the control's normal look be passed
        /// wherever a GradientButtonState is expected.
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
                get { return Owner.borderColor; }
                set { Owner.borderColor = value; Owner.Invalidate(); }
            }

            public override Color CustomBorderColor
            {
                get { return Owner.customBorderColor; }
                set { Owner.customBorderColor = value; Owner.Invalidate(); }
            }

            public override Color FillColor
            {
                get { return Owner.fillColor; }
                set { Owner.fillColor = value; Owner.Invalidate(); }
            }

            public override Color FillColor2
            {
                get { return Owner.fillColor2; }
                set { Owner.fillColor2 = value; Owner.Invalidate(); }
            }

            public override Color ForeColor
            {
                get { return Owner.ForeColor; }
                set { Owner.ForeColor = value; Owner.Invalidate(); }
            }

            public override System.Drawing.Font Font
            {
                get { return Owner.Font; }
                set { Owner.Font = value; Owner.Invalidate(); }
            }

            public override Image Image
            {
                get { return Owner.image; }
                set { Owner.image = value; Owner.Invalidate(); }
            }
        }

        private OwnerButtonState ownerState;

        /// <summary>
        /// Created once in the constructor and never replaced, since it has no setter.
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

        /// <summary>
        /// Part of IButtonControl: the form calls this when the button becomes, or stops being, its
        /// default button. Here only the flag is stored and the control repainted.
        /// </summary>
        public void NotifyDefault(bool value)
        {
            isDefault = value;
            Invalidate();
        }

        /// <summary>
        /// Space, Enter and IButtonControl clicks all go through here, so a disabled button ignores
        /// them.
        /// </summary>
        public void PerformClick()
        {
            if (Enabled)
                OnClick(EventArgs.Empty);
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "94, 148, 255")]
        [Description("The BackColor that will fill the control.")]
        public virtual Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; Invalidate(); }
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "")]
        [Description("The control's border color.")]
        public virtual Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "")]
        [Description("Additional border color.")]
        public virtual Color CustomBorderColor
        {
            get { return customBorderColor; }
            set { customBorderColor = value; Invalidate(); }
        }

        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The control's image.")]
        public virtual Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("If true, the control is in a checked state.")]
        public virtual bool Checked
        {
            get { return isChecked; }
            set
            {
                // Returns before animating or raising CheckedChanged when the value is unchanged,
                // so setting the same value again fires nothing.
                if (isChecked == value)
                    return;
                isChecked = value;
                Animate(CheckedAnimationManager, value);
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Guna2GradientCircleButton()
        {
            // UserPaint with AllPaintingInWmPaint and double buffering leaves all drawing to
            // OnPaint without flicker. ResizeRedraw repaints the circle on every resize, and
            // Selectable lets the control take focus for keyboard clicks.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
            // Standard click handling is turned off because OnMouseUp raises Click itself;
            // otherwise the base class would raise Click as well.
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
            OwnerState = ownerState = new OwnerButtonState { Owner = this };
            ShadowDecoration = shadowDecoration = new ShadowDecoration();
            CustomImages = customImages = new ButtonImages();
            HoverState = hoverState = new GradientButtonState();
            CheckedState = checkedState = new GradientButtonState();
            DisabledState = disabledState = new GradientButtonState();
            AnimationManager = new AnimationManager();
            HoveredAnimationManager = new AnimationManager();
            CheckedAnimationManager = new AnimationManager();
            // Every animation frame repaints, so the colour blends and the pressed shade change
            // step by step.
            foreach (var manager in new[] { AnimationManager, HoveredAnimationManager, CheckedAnimationManager })
                manager.OnAnimationProgress += (s, e) => Invalidate();
            // These values match the DefaultValue attributes on the properties, so the designer
            // serializes them only once they are changed.
            fillColor = Color.FromArgb(94, 148, 255);
            FillColor2 = Color.FromArgb(255, 77, 165);
            ImageSize = new Size(20, 20);
            Tile = true;
            PressedColor = Color.Black;
            PressedDepth = 30;
            TextAlign = ImageAlign = HorizontalAlignment.Center;
            TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            Size = new Size(80, 80);
        }

        /// <summary>
        /// The button's shape inside rect; the circle button is an ellipse.
        /// </summary>
        protected virtual GraphicsPath CreateShape(RectangleF rect)
        {
            // The caller owns the returned path: OnPaint keeps it until the next paint and
            // disposes it then.
            var path = new GraphicsPath();
            path.AddEllipse(rect);
            return path;
        }

        /// <summary>
        /// Runs an animation towards on (or off) when Animated, else sets it there at once.
        /// </summary>
        private void Animate(AnimationManager manager, bool on)
        {
            manager.Animate(Animated, on);
            Invalidate();
        }

        /// <summary>
        /// A colour of the current state: DisabledState when disabled, else the own colour blended
        /// into HoverState's and then CheckedState's as far as their animations have gone; a
        /// state's Empty colour means the own one.
        /// </summary>
        private Color StateColor(Func<GradientButtonState, Color> part)
        {
            // The control's own value is both the start of each blend and the fallback when a
            // state's colour is left Empty.
            var own = part(OwnerState);
            if (!Enabled)
                return GraphicsHelper.Pick(part(DisabledState), own);
            // For example, at hover progress 0.5 the colour lies half way between the own fill and
            // HoverState's fill; at checked progress 1 the second blend then gives CheckedState's
            // colour.
            var color = GraphicsHelper.Blend(own, GraphicsHelper.Pick(part(HoverState), own), HoveredAnimationManager.GetProgress());
            return GraphicsHelper.Blend(color, GraphicsHelper.Pick(part(CheckedState), own), CheckedAnimationManager.GetProgress());
        }

        /// <summary>
        /// For example, with 40x15 text and a 20x20 image: Tile gives 40 wide by 15+20+4=39 high,
        /// and side by side gives 40+20+4=64 by 20. A padding of 20 by 12 plus twice the border is
        /// then added, so Tile with no border gives 60x51.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            var text = TextRenderer.MeasureText(GraphicsHelper.Transform(Text, TextTransform), Font);
            var size = image == null ? text : Tile ? new Size(Math.Max(text.Width, ImageSize.Width), text.Height + ImageSize.Height + 4) : new Size(text.Width + ImageSize.Width + 4, Math.Max(text.Height, ImageSize.Height));
            return size + new Size(20 + BorderThickness * 2, 12 + BorderThickness * 2);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Applies only when the designer's AutoSize, which is DefaultAutoSize, is on; the
            // proposed size is ignored.
            if (DefaultAutoSize)
                Size = GetPreferredSize(Size.Empty);
            base.OnLayout(levent);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // New text can change the preferred size, so layout runs first, resizing the control
            // when DefaultAutoSize is on, and then the control repaints.
            PerformLayout();
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // Toggle mode flips Checked on each click. Radio mode checks this button and unchecks
            // every sibling in the same parent that is also a radio-mode button of this type. With
            // no parent, only this button changes.
            if (ButtonMode == ButtonMode.ToggleButton)
                Checked = !Checked;
            else if (ButtonMode == ButtonMode.RadioButton)
            {
                Checked = true;
                foreach (var other in Parent?.Controls.OfType<Guna2GradientCircleButton>() ?? new Guna2GradientCircleButton[0])
                    if (other != this && other.ButtonMode == ButtonMode.RadioButton)
                        other.Checked = false;
            }
            // A DialogResult other than None is copied to the containing form, which closes the
            // form when it is shown modally.
            var form = FindForm();
            if (form != null && dialogResult != DialogResult.None)
                form.DialogResult = dialogResult;
            base.OnClick(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Space acts on key release, through PerformClick, so a disabled button does nothing.
            if (e.KeyCode == Keys.Space)
                PerformClick();
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Enter clicks the focused button here, before the form's own handling of Enter (the
        /// AcceptButton's) sees it.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData != Keys.Enter)
                return base.ProcessDialogKey(keyData);
            PerformClick();
            return true;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Entering starts the hover blend toward HoverState.
            isHovered = true;
            mouseState = MouseState.Hover;
            Animate(HoveredAnimationManager, true);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving also cancels a press, so a later release outside gives no click. The hover
            // blend then runs back toward the own colours.
            isHovered = isPressed = false;
            mouseState = MouseState.None;
            Animate(HoveredAnimationManager, false);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Taking focus on press means the focus border, and keyboard clicks, follow a mouse
            // click.
            Focus();
            // Only the left button counts as a press; any other button runs the pressed shade back
            // toward off.
            isPressed = e.Button == MouseButtons.Left;
            mouseState = MouseState.Down;
            Animate(AnimationManager, isPressed);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Click fires here only for a left release inside the client rectangle, which is the
            // control's square bounds, not just the ellipse.
            if (e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location))
            {
                OnClick(e);
                OnMouseClick(e);
            }
            isPressed = false;
            // Restores Hover if the pointer is still over the control, else None.
            mouseState = isHovered ? MouseState.Hover : MouseState.None;
            Animate(AnimationManager, false);
            base.OnMouseUp(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Focus changes repaint so the focus border and focus rectangle appear or disappear.
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Enabled changes repaint so DisabledState's colours or the normal colours are used.
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            graphics = e.Graphics;
            // Priority is disabled, then checked, then hovered, then the control's own state. This
            // choice only supplies the image and font; the colours come from StateColor.
            currentState = !Enabled ? DisabledState : isChecked ? CheckedState : isHovered ? HoverState : OwnerState;
            GraphicsHelper.PaintBackground(this, graphics, UseTransparentBackground);
            graphicsPath?.Dispose();
            // The path is rebuilt from ShapeBounds on each paint, so changes to size, border and
            // shadow take effect; the previous path is disposed first.
            graphicsPath = CreateShape(GraphicsHelper.ShapeBounds(ClientRectangle, BorderThickness, ShadowDecoration));
            // The fill, second fill, border and custom border colours each go through StateColor.
            GraphicsHelper.PaintShape(graphics, graphicsPath, ShadowDecoration, StateColor(state => state.FillColor), StateColor(state => state.FillColor2), GradientMode,
                StateColor(state => state.BorderColor), BorderThickness, BorderStyle, StateColor(state => state.CustomBorderColor), CustomBorderThickness);
            // PressedDepth is clamped to 0..255 and scaled by the press progress to give the
            // shade's alpha. Depth 30 at progress 0.5 gives alpha 15; at progress 0 nothing is
            // drawn.
            if (AnimationManager.GetProgress() > 0)
                using (var pressed = new SolidBrush(Color.FromArgb((int)(Math.Max(0, Math.Min(255, PressedDepth)) * AnimationManager.GetProgress()), PressedColor)))
                    graphics.FillPath(pressed, graphicsPath);
            // An Empty FocusedColor draws no focus border; otherwise the border is drawn at least
            // 1 pixel wide.
            if (Focused && !FocusedColor.IsEmpty)
                GraphicsHelper.DrawBorder(graphics, graphicsPath, FocusedColor, Math.Max(1, BorderThickness), BorderStyle);
            // The dotted focus rectangle sits 4 pixels inside the control's bounds, not on the
            // ellipse.
            if (Focused && IndicateFocus)
                ControlPaint.DrawFocusRectangle(graphics, Rectangle.Inflate(ClientRectangle, -4, -4));
            // Content is laid out in the ellipse's bounding box, rounded to whole pixels.
            PaintContent(Rectangle.Round(graphicsPath.GetBounds()));
            base.OnPaint(e);
        }

        /// <summary>
        /// The image (the custom one for the mouse state, if set) and the text, the image above the
        /// text when Tile, else beside it as ImageAlign says.
        /// </summary>
        private void PaintContent(Rectangle rect)
        {
            // A custom image is chosen by pressed, then checked, then hovered. When none applies
            // or the chosen one is null, the current state's image is used, and then the control's
            // own image.
            var current = isPressed ? customImages.PressedImage : isChecked ? customImages.CheckedImage : isHovered ? customImages.HoveredImage : null;
            var shownImage = current ?? currentState.Image ?? image;
            var font = currentState.Font ?? Font;
            var text = GraphicsHelper.Transform(Text, TextTransform);
            // Measured with the same font and transformed text that will be drawn, so the layout
            // matches the output.
            var textSize = graphics.MeasureString(text, font).ToSize();
            var textRect = rect;
            if (shownImage != null)
            {
                var imageRect = new Rectangle(Point.Empty, ImageSize);
                if (Tile)
                {
                    // The image, the 4-pixel gap and the text are centred together vertically. In
                    // an 80-pixel-high box with a 20-pixel image and 15-pixel text, the image top
                    // is (80 - 20 - 19) / 2 = 20 and the text row starts at 44. With empty text,
                    // the image is centred alone.
                    int top = rect.Y + (rect.Height - ImageSize.Height - (text.Length > 0 ? textSize.Height + 4 : 0)) / 2;
                    imageRect.Location = new Point(Align(ImageAlign, rect.X, rect.Width, ImageSize.Width), top);
                    textRect = new Rectangle(rect.X, imageRect.Bottom + 4, rect.Width, textSize.Height);
                }
                else
                {
                    // Side-by-side layout: Center centres the image, the 4-pixel gap and the text
                    // as one block; Left and Right place the image 8 pixels in from that side. The
                    // text then takes the space on the other side of the image.
                    int left = ImageAlign == HorizontalAlignment.Center ? rect.X + (rect.Width - ImageSize.Width - textSize.Width - 4) / 2 : Align(ImageAlign, rect.X + 8, rect.Width - 16, ImageSize.Width);
                    imageRect.Location = new Point(left, rect.Y + (rect.Height - ImageSize.Height) / 2);
                    textRect = ImageAlign == HorizontalAlignment.Right ? Rectangle.FromLTRB(rect.X, rect.Y, imageRect.X - 4, rect.Bottom) : Rectangle.FromLTRB(imageRect.Right + 4, rect.Y, rect.Right, rect.Bottom);
                }
                // ImageOffset shifts only the image, after layout.
                imageRect.Offset(ImageOffset);
                if (AnimatedGIF && !animatedGif && ImageAnimator.CanAnimate(shownImage))
                {
                    animatedGif = true;
                    ImageAnimator.Animate(shownImage, (s, e) => Invalidate());
                }
                if (animatedGif)
                    ImageAnimator.UpdateFrames(shownImage);
                graphics.DrawImage(shownImage, imageRect);
            }
            // TextOffset shifts only the text box, after layout.
            textRect.Offset(TextOffset);
            graphics.TextRenderingHint = TextRenderingHint;
            // The text colour is blended like the fill. HotkeyPrefix None draws ampersands
            // literally, while Show turns them into underlined mnemonics.
            using (var brush = new SolidBrush(StateColor(state => state.ForeColor)))
            using (var format = new StringFormat { LineAlignment = StringAlignment.Center, HotkeyPrefix = TextFormatNoPrefix ? System.Drawing.Text.HotkeyPrefix.None : System.Drawing.Text.HotkeyPrefix.Show })
            {
                // TextAlign positions the text horizontally within its box; LineAlignment centres
                // it vertically.
                format.Alignment = TextAlign == HorizontalAlignment.Left ? StringAlignment.Near : TextAlign == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Center;
                graphics.DrawString(text, font, brush, textRect, format);
            }
        }

        /// <summary>
        /// Returns where an item of length size starts within a span: at the start, flush with the
        /// end, or centred. For example, start 0, width 80 and size 20 give 0, 60 or 30. Centring
        /// uses integer division, so an odd gap is truncated.
        /// </summary>
        private static int Align(HorizontalAlignment align, int start, int width, int size)
        {
            return align == HorizontalAlignment.Left ? start : align == HorizontalAlignment.Right ? start + width - size : start + (width - size) / 2;
        }
    }
}
