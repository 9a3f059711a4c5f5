/*
 * A ComboBox that paints itself. OnPaint draws the box with a rounded, shadowed outline, and its
 * colours blend towards HoverState and FocusedState as two animations run, or switch to
 * DisabledState's when the control is disabled. Each list item is owner-drawn in ItemsAppearance's
 * colours. Mouse and focus events start or reverse the animations, and their progress callbacks
 * repaint the box. The constructor forces owner-drawn, fixed-height items and a non-editable list,
 * which OnPaint and OnDrawItem rely on, while WndProc catches the drop-down list's window and
 * hands it to a nested NativeWindow that fills the list's frame in FillColor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Guna.UI2.WinForms.Suite;
using Guna.UI2.WinForms.Enums;
using Guna.UI2.WinForms.Interfaces;
using Guna.UI2.WinForms.Helpers;
using Guna.UI2.Material.Animation;

namespace Guna.UI2.WinForms
{
    [ToolboxBitmap(typeof(ComboBox))]
    [Designer(typeof(Guna.UI2.Designer.ComboBoxDesigner))]
    [Description("Advanced ComboBox Control.")]
    [ToolboxItem(true)]
    public class Guna2ComboBox : ComboBox, IControl
    {
        #region Variables

        private MouseState state;
        private int index;
        private bool autoRoundedCorners;
        private CustomizableEdges customizableEdges;
        private HorizontalAlignment textAlign;
        private ComboBoxItemsAppearance itemsAppearance;
        private ComboBoxState hoverState;
        private ComboBoxState focusedState;
        private ComboBoxState disabledState;
        private ShadowDecoration shadowDecoration;
        private TextRenderingHint textRenderingHint;
        private TextTransform textTransform;
        private int borderRadius;
        private int startIndex;
        private Color fillColor;
        private Color borderColor;
        private int borderThickness;
        private DashStyle borderStyle;
        private bool animated;
        private Point textOffset;
        private Enums.TextBoxStyle style;
        /// <summary>
        /// The progress of this manager and of focusAnimation drives the blends in StateColor, and
        /// the constructor makes both repaint the control on every step.
        /// </summary>
        private AnimationManager hoverAnimation;
        private AnimationManager focusAnimation;
        private bool isFocused;
        private readonly Color defaultColor;
        private Color backgroundColor;
        /// <summary>
        /// The message a combo box receives before its drop-down list is painted, carrying the
        /// list's window handle in LParam, which WndProc watches for.
        /// </summary>
        private const int WM_CTLCOLORLISTBOX = 308;
        /// <summary>
        /// Attached to the current drop-down list window; WndProc replaces it when a different list
        /// handle arrives, and it lets go of its handle when that window is destroyed.
        /// </summary>
        private FillComboBox fillComboBox;

        #endregion

        #region Properties

        [Description("Style the control's border sides.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(Guna.UI2.WinForms.Suite.CustomizableEdgesConverter))]
        public virtual CustomizableEdges CustomizableEdges { get; set; }

        [DefaultValue(false)]
        [Description("If true, the border on the control is rounded off automatically.")]
        [Browsable(true)]
        public virtual bool AutoRoundedCorners { get; set; }

        /// <summary>
        /// Hides the base property: the constructor sets base.DropDownStyle to DropDownList, and a
        /// value set here is stored in this property only.
        /// </summary>
        [Browsable(false)]
        public ComboBoxStyle DropDownStyle { get; set; }

        /// <summary>
        /// Hides the base property in the same way; the constructor sets base.DrawMode to
        /// OwnerDrawFixed.
        /// </summary>
        [Browsable(false)]
        public DrawMode DrawMode { get; set; }

        [Browsable(false)]
        public FlatStyle FlatStyle { get; set; }

        [DefaultValue(HorizontalAlignment.Left)]
        [Description("The control's text alignment.")]
        [Browsable(true)]
        public virtual HorizontalAlignment TextAlign { get; set; }

        /// <summary>
        /// The same object as the itemsAppearance field that OnDrawItem reads; it is get-only, so
        /// it is set once in the constructor and changed through its members.
        /// </summary>
        [Description("The appearance of the control's items.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual ComboBoxItemsAppearance ItemsAppearance { get; }

        /// <summary>
        /// Consulted only through StateColor, in proportion to hoverAnimation's progress.
        /// </summary>
        [Browsable(true)]
        [Description("The properties that will be applied when the cursor is over the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual ComboBoxState HoverState { get; }

        [Browsable(true)]
        [Description("The properties that will be applied when the control is focused.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual ComboBoxState FocusedState { get; }

        [Browsable(true)]
        [Description("The properties that will be applied when the cursor is over the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual ComboBoxState DisabledState { get; }

        [Description("Shadow property of the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public virtual ShadowDecoration ShadowDecoration { get; set; }

        [DefaultValue(TextRenderingHint.ClearTypeGridFit)]
        [Description("This property allows you to change how text is printed onto the control.")]
        [Browsable(true)]
        public virtual TextRenderingHint TextRenderingHint { get; set; }

        [DefaultValue(TextTransform.None)]
        [Description("The control's text-transform property allows you to change the appearance of the text.")]
        [Browsable(true)]
        public virtual TextTransform TextTransform { get; set; }

        [DefaultValue(0)]
        [Browsable(true)]
        [Description("The curve angle of the control on all angles.")]
        public virtual int BorderRadius { get; set; }

        [DefaultValue(-1)]
        [Description("The starting or pre-selected index or position in the items list.")]
        [Browsable(true)]
        public virtual int StartIndex
        {
            get { return startIndex; }
            set
            {
                // The value is kept even when out of range, but SelectedIndex changes only for -1
                // up to Items.Count - 1; for example, 3 with two items is stored and not applied,
                // and with an empty list only -1 is applied.
                startIndex = value;
                if (value >= -1 && value < Items.Count)
                    SelectedIndex = value;
            }
        }

        /// <summary>
        /// Read by OnPaint through StateColor, and copied to the drop-down's frame colour by
        /// WndProc on every message; the setter repaints the box at once.
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        [Description("The BackColor that will fill the control.")]
        [Browsable(true)]
        public virtual Color FillColor { get { return fillColor; } set { fillColor = value; Invalidate(); } }

        /// <summary>
        /// The base border colour for StateColor; the setter repaints at once, whereas
        /// BorderThickness, BorderStyle and BorderRadius are simply read on OnPaint's next run.
        /// </summary>
        [DefaultValue(typeof(Color), "217, 221, 226")]
        [Description("The control's border color.")]
        [Browsable(true)]
        public virtual Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }

        [DefaultValue(typeof(Color), "136, 191, 255")]
        [Description("The focused color.")]
        [Browsable(false)]
        public virtual Color FocusedColor { get; set; }

        [DefaultValue(1)]
        [Description("The border thickness. The higher the value, the thicker the border.")]
        [Browsable(true)]
        public virtual int BorderThickness { get; set; }

        [DefaultValue(DashStyle.Solid)]
        [Description("The css-like style of the border. You can customize the border to meet your design needs.")]
        [Browsable(true)]
        public virtual DashStyle BorderStyle { get; set; }

        /// <summary>
        /// Passed, together with the on/off direction, to each AnimationManager.Animate call made
        /// in Animate.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        [Description("If true, the control will be animated while interacting with the mouse.")]
        public virtual bool Animated { get; set; }

        /// <summary>
        /// Shifts the text rectangle that OnPaint computes; the arrow stays in place.
        /// </summary>
        [DefaultValue(typeof(Point), "0, 0")]
        [Description("The control's text position.")]
        [Browsable(true)]
        public virtual Point TextOffset { get; set; }

        [DefaultValue(Enums.TextBoxStyle.Default)]
        [Description("Gets or Sets the style of the textbox.")]
        [Browsable(true)]
        public virtual Enums.TextBoxStyle Style { get; set; }

        #endregion Properties

        #region Class

        /// <summary>
        /// Subclasses the drop-down list's window so that, after Windows draws its non-client area
        /// or prints it, the frame is painted over in DoubleBufferColor; it detaches itself on
        /// WM_NCDESTROY.
        /// </summary>
        internal class FillComboBox : NativeWindow
        {
            private AnimationTickEventHandler handler;
            private Color color;

            /// <summary>
            /// Set from FillColor by the owning combo box's WndProc and read at each frame repaint.
            /// </summary>
            public Color DoubleBufferColor { get; set; }

            private static class NativeMethods
            {
                public const int WM_NCDESTROY = 130;
                public const int WM_NCPAINT = 133;
                public const int WM_PRINT = 791;
                public const int PRF_CHECKVISIBLE = 1;
                public const int PRF_NONCLIENT = 2;
                [DllImport("user32.dll")]
                public static extern IntPtr GetWindowDC(IntPtr hwnd);
                [DllImport("user32.dll")]
                public static extern int ReleaseDC(IntPtr hwnd, IntPtr dc);
                [DllImport("user32.dll")]
                public static extern bool GetClientRect(IntPtr hwnd, out RECT lpRect);
                [DllImport("user32.dll")]
                public static extern bool GetWindowRect(IntPtr hwnd, out RECT lpRect);
                [DllImport("user32.dll")]
                public static extern bool IsWindowVisible(IntPtr hwnd);
                [DllImport("user32.dll")]
                public static extern bool ScreenToClient(IntPtr hwnd, ref POINT point);
                [DllImport("user32.dll")]
                public static extern bool OffsetRect(ref RECT lpRect, int x, int y);
                [DllImport("gdi32.dll")]
                public static extern int ExcludeClipRect(IntPtr hdc, int l, int t, int r, int b);
                public struct RECT
                {
                    public int Left;
                    public int Top;
                    public int Right;
                    public int Bottom;
                }
                public struct POINT
                {
                    public int X;
                    public int Y;
                }
            }

            public delegate void AnimationTickEventHandler(object sender, EventArgs e);
            public event AnimationTickEventHandler AnimationTick;

            protected override void WndProc(ref Message m)
            {
                // Default handling runs first, so the frame fill lands on top of what Windows drew
                // and destroy handling finishes before the handle is released.
                base.WndProc(ref m);
                if (m.Msg == NativeMethods.WM_NCPAINT || m.Msg == NativeMethods.WM_PRINT)
                    PaintFrame();
                else if (m.Msg == NativeMethods.WM_NCDESTROY)
                    ReleaseHandle();
            }

            /// <summary>
            /// Fills the list's frame, the window less its client area, in DoubleBufferColor.
            /// </summary>
            private void PaintFrame()
            {
                // A hidden list, such as a closed drop-down, is not painted.
                if (!NativeMethods.IsWindowVisible(Handle))
                    return;
                // The window rectangle is in screen coordinates, while the client rectangle starts
                // at 0,0 in client coordinates.
                NativeMethods.GetWindowRect(Handle, out var window);
                NativeMethods.GetClientRect(Handle, out var client);
                var origin = new NativeMethods.POINT { X = window.Left, Y = window.Top };
                // Converting the window's top-left corner into client coordinates gives minus the
                // client area's offset inside the window; with a one-pixel frame it becomes (-1,
                // -1), so the client rectangle 0,0,W,H shifts to 1,1,W+1,H+1 in window
                // coordinates.
                NativeMethods.ScreenToClient(Handle, ref origin);
                NativeMethods.OffsetRect(ref client, -origin.X, -origin.Y);
                var dc = NativeMethods.GetWindowDC(Handle);
                try
                {
                    // Clipping the client area out of the window DC leaves only the frame for the
                    // full-window fill below, so the list items are not painted over.
                    NativeMethods.ExcludeClipRect(dc, client.Left, client.Top, client.Right, client.Bottom);
                    using (var g = Graphics.FromHdc(dc))
                    using (var brush = new SolidBrush(DoubleBufferColor))
                        g.FillRectangle(brush, 0, 0, window.Right - window.Left, window.Bottom - window.Top);
                }
                finally
                {
                    // The window DC is handed back even if drawing throws; the Graphics has
                    // already been disposed by its using.
                    NativeMethods.ReleaseDC(Handle, dc);
                }
            }
        }

        #endregion

        /// <summary>
        /// The styles make OnPaint draw the whole box double-buffered and redraw it on resize.
        /// OwnerDrawFixed routes every list item through OnDrawItem at ItemHeight 30, and
        /// DropDownList leaves no edit box, so the text OnPaint draws is the only text shown.
        /// FocusedColor is assigned before FocusedState so the focus border starts in that colour.
        /// StartIndex -1 on the empty list sets SelectedIndex to -1.
        /// </summary>
        public Guna2ComboBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            base.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            ItemHeight = 30;
            CustomizableEdges = new CustomizableEdges();
            ShadowDecoration = new ShadowDecoration();
            ItemsAppearance = itemsAppearance = new ComboBoxItemsAppearance { BackColor = Color.White, ForeColor = Color.Black, SelectedBackColor = Color.FromArgb(94, 148, 255), SelectedForeColor = Color.White };
            HoverState = hoverState = new ComboBoxState();
            FocusedColor = Color.FromArgb(136, 191, 255);
            FocusedState = focusedState = new ComboBoxState { BorderColor = FocusedColor };
            DisabledState = disabledState = new ComboBoxState();
            hoverAnimation = new AnimationManager();
            focusAnimation = new AnimationManager();
            hoverAnimation.OnAnimationProgress += (s, e) => Invalidate();
            focusAnimation.OnAnimationProgress += (s, e) => Invalidate();
            TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            StartIndex = -1;
            FillColor = Color.White;
            BorderColor = Color.FromArgb(217, 221, 226);
            BorderThickness = 1;
            ForeColor = Color.FromArgb(68, 88, 112);
        }

        /// <summary>
        /// A colour of the box's state: DisabledState's when disabled, else the own colour blended
        /// into HoverState's and FocusedState's as far as their animations have gone.
        /// </summary>
        private Color StateColor(Func<ComboBoxState, Color> part, Color own)
        {
            // When disabled, DisabledState's colour replaces hover and focus entirely, and the
            // animations are not consulted.
            if (!Enabled)
                return GraphicsHelper.Pick(part(disabledState), own);
            // The focus blend starts from the hover result, so both states apply together while
            // both animations are running.
            var color = GraphicsHelper.Blend(own, GraphicsHelper.Pick(part(hoverState), own), hoverAnimation.GetProgress());
            return GraphicsHelper.Blend(color, GraphicsHelper.Pick(part(focusedState), own), focusAnimation.GetProgress());
        }

        /// <summary>
        /// Starts or reverses the manager in the given direction, passing Animated along, and
        /// repaints once straight away in addition to the progress callbacks.
        /// </summary>
        private void Animate(AnimationManager manager, bool on)
        {
            manager.Animate(Animated, on);
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            state = MouseState.Hover;
            Animate(hoverAnimation, true);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            state = MouseState.None;
            Animate(hoverAnimation, false);
            base.OnMouseLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            isFocused = true;
            Animate(focusAnimation, true);
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            isFocused = false;
            Animate(focusAnimation, false);
            base.OnLostFocus(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // The selected text is drawn by OnPaint rather than by the native control, so the box
            // must repaint when the selection changes.
            Invalidate();
            base.OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// The box in its state's colours, the selected item's text and the drop-down arrow.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            // One fore colour serves both the arrow and the text.
            var foreColor = StateColor(part => part.ForeColor, ForeColor);
            // PaintControl draws the fill, border and shadow and returns the outline path, whose
            // bounds place the arrow and text below; the path is disposed after use.
            using (var path = GraphicsHelper.PaintControl(this, g, false, BorderRadius, AutoRoundedCorners, CustomizableEdges, ShadowDecoration, StateColor(part => part.FillColor, FillColor), Color.Empty,
                LinearGradientMode.Horizontal, StateColor(part => part.BorderColor, BorderColor), BorderThickness, BorderStyle, Color.Empty, Padding.Empty))
            {
                var rect = Rectangle.Round(path.GetBounds());
                // The arrow's centre sits 15 px inside the right edge and is vertically centred;
                // for bounds 0,0,200,36 it is (185,18), and the chevron runs through (181,16),
                // (185,20) and (189,16).
                var arrow = new Point(rect.Right - 15, rect.Y + rect.Height / 2);
                using (var pen = new Pen(foreColor, 2))
                    g.DrawLines(pen, new[] { new Point(arrow.X - 4, arrow.Y - 2), new Point(arrow.X, arrow.Y + 2), new Point(arrow.X + 4, arrow.Y - 2) });
                // The text starts 8 px in and stops 28 px before the right edge, clear of the
                // arrow, which spans Right-19 to Right-11.
                var textRect = Rectangle.FromLTRB(rect.X + 8, rect.Y, rect.Right - 28, rect.Bottom);
                textRect.Offset(TextOffset);
                g.TextRenderingHint = TextRenderingHint;
                using (var brush = new SolidBrush(foreColor))
                using (var format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                {
                    // Left maps to Near, Right to Far, and Center to Center.
                    format.Alignment = TextAlign == HorizontalAlignment.Left ? StringAlignment.Near : TextAlign == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Center;
                    // With no selection (index -1), no text is drawn, leaving only the box and the
                    // arrow.
                    if (SelectedIndex >= 0)
                        g.DrawString(GraphicsHelper.Transform(GetItemText(SelectedItem), TextTransform), Font, brush, textRect, format);
                }
            }
        }

        /// <summary>
        /// An item of the drop-down list in ItemsAppearance's colours, the selected one in its
        /// Selected colours.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // An index of -1 means there is no item to draw.
            if (e.Index < 0)
                return;
            // The Selected state flag chooses both the back and fore colours from the Selected
            // pair.
            bool selected = (e.State & DrawItemState.Selected) != 0;
            using (var back = new SolidBrush(selected ? itemsAppearance.SelectedBackColor : itemsAppearance.BackColor))
            using (var fore = new SolidBrush(selected ? itemsAppearance.SelectedForeColor : itemsAppearance.ForeColor))
            using (var format = new StringFormat { LineAlignment = StringAlignment.Center })
            {
                // The background fills the whole item bounds first, so no default highlight shows
                // through.
                e.Graphics.FillRectangle(back, e.Bounds);
                e.Graphics.TextRenderingHint = TextRenderingHint;
                // The text is inset 4 px and centred vertically, using the control's Font when
                // e.Font is null.
                e.Graphics.DrawString(GraphicsHelper.Transform(GetItemText(Items[e.Index]), TextTransform), e.Font ?? Font, fore, Rectangle.FromLTRB(e.Bounds.X + 4, e.Bounds.Y, e.Bounds.Right, e.Bounds.Bottom), format);
            }
            // Base raises the DrawItem event after this drawing, so handlers can draw over it.
            base.OnDrawItem(e);
        }

        /// <summary>
        /// Windows sends WM_CTLCOLORLISTBOX with the drop-down list's handle; a FillComboBox takes
        /// that handle to paint the list's frame.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // A new drop-down list handle, whether on the first opening or for a recreated list,
            // replaces the old subclass: the old window is released before the new handle is
            // attached.
            if (m.Msg == WM_CTLCOLORLISTBOX && (fillComboBox == null || fillComboBox.Handle != m.LParam))
            {
                fillComboBox?.ReleaseHandle();
                fillComboBox = new FillComboBox();
                fillComboBox.AssignHandle(m.LParam);
            }
            // Refreshed on every message so the frame follows changes to FillColor.
            if (fillComboBox != null)
                fillComboBox.DoubleBufferColor = FillColor;
            base.WndProc(ref m);
        }
    }
}
