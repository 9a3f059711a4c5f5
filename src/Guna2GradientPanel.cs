/*
 * A WinForms panel that paints its background as a gradient shape, with optional rounded corners,
 * custom edges, borders and a shadow. Each appearance setter backed by a field stores the value
 * and invalidates the panel. OnPaint hands all settings to GraphicsHelper.PaintControl in a single
 * call. CustomizableEdges and ShadowDecoration are created in the constructor, so they start out
 * non-null when that call first uses them.
 */
using Guna.UI2.WinForms.Interfaces;
using Guna.UI2.WinForms.Helpers;
using Guna.UI2.WinForms.Suite;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Panel))]
    [Description("A gradient panel control.")]
    public class Guna2GradientPanel : Panel, IControl
    {
        private int roundedRadius;

        private bool autoRoundedCorners;

        private CustomizableEdges customizableEdges;

        private ShadowDecoration shadowDecoration;

        private DashStyle borderStyle;

        private Color fillColor;

        private Color fillColor2;

        private Color borderColor;

        private int borderThickness;

        private Color customBorderColor;

        private Padding customBorderThickness;

        private int borderRadius;

        private LinearGradientMode gradientMode;

        private bool useTransparentBackground;

        /// <summary>
        /// Like the other field-backed setters, this one invalidates, so a change shows at the next
        /// paint.
        /// </summary>
        [Description("If true, the border on the control is rounded off automatically.")]
        [Browsable(true)]
        [DefaultValue(false)]
        public virtual bool AutoRoundedCorners
        {
            get { return autoRoundedCorners; }
            set { autoRoundedCorners = value; Invalidate(); }
        }

        /// <summary>
        /// A plain auto-property: assigning a new object does not repaint the panel by itself.
        /// </summary>
        [Description("Style the control's border sides.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(CustomizableEdgesConverter))]
        public virtual CustomizableEdges CustomizableEdges
        {
            get;
            set;
        }

        /// <summary>
        /// A plain auto-property: assigning a new object does not repaint the panel by itself.
        /// </summary>
        [Description("Shadow property of the control.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual ShadowDecoration ShadowDecoration
        {
            get;
            set;
        }

        [DefaultValue(DashStyle.Solid)]
        [Description("The css-like style of the border. You can customize the border to meet your design needs.")]
        [Browsable(true)]
        public DashStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        [DefaultValue(typeof(Color), "")]
        [Description("The BackColor that will fill the control.")]
        [Browsable(true)]
        public virtual Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; Invalidate(); }
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "")]
        [Description("The second fill BackColor in a gradient mode.")]
        public virtual Color FillColor2
        {
            get { return fillColor2; }
            set { fillColor2 = value; Invalidate(); }
        }

        [DefaultValue(typeof(Color), "")]
        [Browsable(true)]
        [Description("The control's border color.")]
        public virtual Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        [Browsable(true)]
        [Description("The border thickness. The higher the value, the thicker the border.")]
        [DefaultValue(0)]
        public virtual int BorderThickness
        {
            get { return borderThickness; }
            set { borderThickness = value; Invalidate(); }
        }

        [DefaultValue(typeof(Color), "")]
        [Description("Additional border color.")]
        [Browsable(true)]
        public virtual Color CustomBorderColor
        {
            get { return customBorderColor; }
            set { customBorderColor = value; Invalidate(); }
        }

        [Browsable(true)]
        [DefaultValue(typeof(Padding), "0, 0, 0, 0")]
        [Description("The thickness of the border. The higher the value, the thicker the border.")]
        public virtual Padding CustomBorderThickness
        {
            get { return customBorderThickness; }
            set { customBorderThickness = value; Invalidate(); }
        }

        [Description("The curve angle of the control on all angles.")]
        [DefaultValue(0)]
        [Browsable(true)]
        public virtual int BorderRadius
        {
            get { return borderRadius; }
            set { borderRadius = value; Invalidate(); }
        }

        [Description("The gradient mode to be applied.")]
        [Browsable(true)]
        [DefaultValue(LinearGradientMode.Horizontal)]
        public virtual LinearGradientMode GradientMode
        {
            get { return gradientMode; }
            set { gradientMode = value; Invalidate(); }
        }

        [Browsable(true)]
        [Description("If true, the background will allow a transparent color.")]
        [DefaultValue(false)]
        public virtual bool UseTransparentBackground
        {
            get { return useTransparentBackground; }
            set { useTransparentBackground = value; Invalidate(); }
        }

        public Guna2GradientPanel()
        {
            // UserPaint and AllPaintingInWmPaint put all drawing in OnPaint, and double buffering
            // avoids flicker. ResizeRedraw repaints the shape on every resize, and
            // SupportsTransparentBackColor allows a transparent BackColor.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            // Both objects are created here because OnPaint passes them straight to PaintControl.
            CustomizableEdges = new CustomizableEdges();
            ShadowDecoration = new ShadowDecoration();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Every appearance value goes to GraphicsHelper in one call. The object it returns is
            // disposed at once, since nothing here uses it after drawing.
            GraphicsHelper.PaintControl(this, e.Graphics, UseTransparentBackground, BorderRadius, AutoRoundedCorners, CustomizableEdges, ShadowDecoration, FillColor, FillColor2,
                GradientMode, BorderColor, BorderThickness, BorderStyle, CustomBorderColor, CustomBorderThickness).Dispose();
            // The base call still raises the Paint event, so handlers draw on top of the filled
            // shape.
            base.OnPaint(e);
        }
    }
}
