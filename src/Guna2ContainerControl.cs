/*
 * Panel-like container that draws its own rounded, bordered and shadowed background. Every
 * appearance setter stores its value and calls Invalidate, so the next paint picks the value up.
 * OnPaint then passes all of these values in one call to GraphicsHelper.PaintControl. The
 * constructor switches the control to user painting and creates the edge and shadow objects that
 * OnPaint hands on.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using Guna.UI2.WinForms.Helpers;
using Guna.UI2.WinForms.Suite;

namespace Guna.UI2.WinForms
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Panel))]
    public class Guna2ContainerControl : ContainerControl, Interfaces.IControl
    {
        #region Fields
        #region Border
        private int roundedRadius;
        private bool autoRoundedCorners;
        private CustomizableEdges customizableEdges;
        private DashStyle borderStyle;
        private ShadowDecoration shadowDecoration;
        /// <summary>
        /// Starts as White to match the DefaultValue on FillColor, so the designer only writes the
        /// color when it differs.
        /// </summary>
        private Color fillColor = Color.White;
        private Color borderColor;
        private int borderThickness;
        private Color customBorderColor;
        private Padding customBorderThickness;
        private int borderRadius;
        #endregion Border
        #region Behavior
        private bool useTransparentBackground;
        #endregion Behavior
        #endregion Fields

        #region Properties
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("If true, the border on the control is rounded off automatically.")]
        public virtual bool AutoRoundedCorners { get { return autoRoundedCorners; } set { autoRoundedCorners = value; Invalidate(); } }

        /// <summary>
        /// An auto-property, like ShadowDecoration, so assigning a new object does not repaint by
        /// itself; the object held at the next paint is the one drawn.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(CustomizableEdgesConverter))]
        [Description("Style the control's border sides.")]
        public virtual CustomizableEdges CustomizableEdges { get; set; }

        [DefaultValue(DashStyle.Solid)]
        [Description("The css-like style of the border. You can customize the border to meet your design needs.")]
        [Browsable(true)]
        public DashStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }

        [Browsable(true)]
        [Description("Shadow property of the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual ShadowDecoration ShadowDecoration { get; set; }

        [Description("The BackColor that will fill the control.")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        public virtual Color FillColor { get { return fillColor; } set { fillColor = value; Invalidate(); } }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "")]
        [Description("The control's border color.")]
        public virtual Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }

        [Browsable(true)]
        [DefaultValue(0)]
        [Description("The border thickness. The higher the value, the thicker the border.")]
        public virtual int BorderThickness { get { return borderThickness; } set { borderThickness = value; Invalidate(); } }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "")]
        [Description("Additional border color.")]
        public virtual Color CustomBorderColor { get { return customBorderColor; } set { customBorderColor = value; Invalidate(); } }

        [Description("The thickness of the border. The higher the value, the thicker the border.")]
        [DefaultValue(typeof(Padding), "0, 0, 0, 0")]
        [Browsable(true)]
        public virtual Padding CustomBorderThickness { get { return customBorderThickness; } set { customBorderThickness = value; Invalidate(); } }

        [DefaultValue(0)]
        [Description("The curve angle of the control on all angles.")]
        [Browsable(true)]
        public virtual int BorderRadius { get { return borderRadius; } set { borderRadius = value; Invalidate(); } }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("If true, the background will allow a transparent color.")]
        public virtual bool UseTransparentBackground { get { return useTransparentBackground; } set { useTransparentBackground = value; Invalidate(); } }
        #endregion Properties

        public Guna2ContainerControl()
        {
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer lets OnPaint draw
            // everything into an off-screen buffer in one pass. ResizeRedraw repaints the whole
            // area on every resize, so rounded corners follow the new size.
            // SupportsTransparentBackColor allows a BackColor with alpha.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            // Both objects are created here because OnPaint passes them straight to the paint
            // helper.
            CustomizableEdges = new CustomizableEdges();
            ShadowDecoration = new ShadowDecoration();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // One helper call draws the shape from the current property values, and it also
            // receives Color.Empty and a horizontal gradient mode. The object the helper returns
            // is disposed at once.
            GraphicsHelper.PaintControl(this, e.Graphics, UseTransparentBackground, BorderRadius, AutoRoundedCorners, CustomizableEdges, ShadowDecoration, FillColor, Color.Empty,
                LinearGradientMode.Horizontal, BorderColor, BorderThickness, BorderStyle, CustomBorderColor, CustomBorderThickness).Dispose();
            // Runs after the custom drawing, so handlers of the Paint event draw on top of it.
            base.OnPaint(e);
        }
    }
}
