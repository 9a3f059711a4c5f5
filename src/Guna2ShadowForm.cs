using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Guna.UI2.WinForms.Suite;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// Non-visual component; the shadow is tied to the form set in TargetForm rather than being
    /// placed on a form as a control.
    /// </summary>
    [ToolboxItem(true)]
    [Description("A ShadowForm Component")]
    public class Guna2ShadowForm : Component
    {
        #region Fields
        private ShadowForm shadowForm;
        private Form targetForm;
        private Timer timer;
        private Guna2Panel panel;
        private IContainer components;
        private EventHandler targetFormHandler;
        private int borderRadius;
        private Color shadowColor;
        public event EventHandler Load;
        #endregion

        #region Properties
        /// <summary>
        /// The default of 12 is what the designer leaves out of generated code; other radii are
        /// written explicitly.
        /// </summary>
        [Browsable(true)]
        [Description("The curve angle of the shadow on all angles")]
        [DefaultValue(12)]
        public int BorderRadius { get; set; }

        [Description("Gets or sets the shadow color")]
        [DefaultValue(typeof(Color), "Black")]
        [Browsable(true)]
        public Color ShadowColor { get; set; }

        [Description("The target form to apply the shadow")]
        [Browsable(true)]
        [DefaultValue(typeof(Form), "")]
        public Form TargetForm { get; set; }
        #endregion Properties
    }
}
