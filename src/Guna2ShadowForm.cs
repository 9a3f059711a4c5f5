/*
 * Shows a drop shadow behind a form by keeping a separate ShadowForm window just behind it.
 * Setting TargetForm hooks the form's move, resize, visibility, shown and activation events to
 * UpdateShadow. UpdateShadow creates the shadow window the first time it is needed, sizes it to
 * the target plus the shadow depth, and shows or hides it. Closing the target closes the shadow,
 * and the next UpdateShadow builds a new one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Guna.UI2.WinForms.Suite;

namespace Guna.UI2.WinForms
{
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
        /// <summary>
        /// One stored delegate is used for every hook, so the same instance can later be removed.
        /// </summary>
        private EventHandler targetFormHandler;
        private int borderRadius;
        private Color shadowColor;
        public event EventHandler Load;
        #endregion

        #region Properties
        [Browsable(true)]
        [Description("The curve angle of the shadow on all angles")]
        [DefaultValue(12)]
        public int BorderRadius { get { return borderRadius; } set { borderRadius = value; UpdateShadow(); } }

        [Description("Gets or sets the shadow color")]
        [DefaultValue(typeof(Color), "Black")]
        [Browsable(true)]
        public Color ShadowColor { get { return shadowColor; } set { shadowColor = value; UpdateShadow(); } }

        [Description("The target form to apply the shadow")]
        [Browsable(true)]
        [DefaultValue(typeof(Form), "")]
        public Form TargetForm
        {
            get { return targetForm; }
            set
            {
                // The old form is unhooked before the field changes, so it no longer drives this
                // shadow.
                Hook(targetForm, false);
                targetForm = value;
                Hook(value, true);
                UpdateShadow();
            }
        }
        #endregion Properties

        public Guna2ShadowForm()
        {
            // Fields are set directly rather than through the properties, which would call
            // UpdateShadow.
            borderRadius = 12;
            shadowColor = Color.Black;
            targetFormHandler = (s, e) => UpdateShadow();
        }

        private void Hook(Form form, bool hook)
        {
            if (form == null)
                return;
            // Events are looked up by name through reflection, so one EventHandler loop covers all
            // five of them.
            foreach (var name in new[] { "Move", "Resize", "VisibleChanged", "Shown", "Activated" })
                if (hook)
                    typeof(Form).GetEvent(name).AddEventHandler(form, targetFormHandler);
                else
                    typeof(Form).GetEvent(name).RemoveEventHandler(form, targetFormHandler);
            // FormClosed uses a different delegate type, so it is hooked outside the loop.
            if (hook)
                form.FormClosed += OnTargetClosed;
            else
                form.FormClosed -= OnTargetClosed;
        }

        private void OnTargetClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field makes the next UpdateShadow build a fresh window and raise Load
            // again.
            shadowForm?.Close();
            shadowForm = null;
        }

        /// <summary>
        /// Puts the shadow form just behind the target, grown by the shadow's depth, while the
        /// target is shown and not minimized; hides it otherwise.
        /// </summary>
        private void UpdateShadow()
        {
            // A missing, hidden or minimized target hides the shadow but keeps the window for
            // reuse.
            if (targetForm == null || !targetForm.Visible || targetForm.WindowState == FormWindowState.Minimized)
            {
                shadowForm?.Hide();
                return;
            }
            bool first = shadowForm == null;
            if (first)
            {
                // Magenta is the TransparencyKey, so only pixels painted in another color, the
                // panel's shadow, stay visible, at 40 percent opacity.
                shadowForm = new ShadowForm { BackColor = Color.Magenta, TransparencyKey = Color.Magenta, Opacity = 0.4 };
                panel = new Guna2Panel { Dock = DockStyle.Fill, BackColor = Color.Magenta };
                panel.ShadowDecoration.Enabled = true;
                shadowForm.Controls.Add(panel);
            }
            panel.BorderRadius = borderRadius;
            panel.ShadowDecoration.Color = shadowColor;
            panel.Invalidate();
            int depth = panel.ShadowDecoration.Depth;
            // Example: an 800x600 target at (100, 50) with depth 10 gives shadow bounds (100, 50,
            // 810, 610), so the shadow shows past the right and bottom edges.
            shadowForm.Bounds = new Rectangle(targetForm.Left, targetForm.Top, targetForm.Width + depth, targetForm.Height + depth);
            if (!shadowForm.Visible)
            {
                shadowForm.Show();
                // Showing the shadow can put it above the target, so the target is brought to
                // front through the message queue after the current call returns.
                targetForm.BeginInvoke((Action)targetForm.BringToFront);
            }
            // Load fires only when the window was created during this call.
            if (first)
                Load?.Invoke(this, EventArgs.Empty);
        }
    }
}
