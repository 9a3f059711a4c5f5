/*
 * Checks the form components on a borderless 300 by 200 form at (100,100): the shadow window
 * behind it, edge and corner resizing under the minimum size, and taskbar progress read from the
 * line TaskbarManager writes to standard output.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Guna.UI2.WinForms.Suite;
using Xunit;
using static Guna.UI2.Tests.TestUtil;

namespace Guna.UI2.Tests
{
    public class FormComponentTests
    {
        private static Form Borderless() => new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 300, 200) };

        [Fact]
        public void ShadowFormStandsBehindTheTargetAndFollowsIt()
        {
            var form = Borderless();
            var shadow = new Guna2ShadowForm { TargetForm = form };
            int loads = 0;
            shadow.Load += (s, e) => loads++;
            form.Show();
            // Pumps messages so the shadow window appears.
            Application.DoEvents();
            var behind = Application.OpenForms.OfType<ShadowForm>().Single();
            Assert.True(behind.Visible);
            // The shadow window keeps the target's origin and is 5 pixels wider and taller.
            Assert.Equal(new Rectangle(100, 100, 305, 205), behind.Bounds);
            form.Location = new Point(150, 120);
            // Moving the target moves the shadow window at once, with no message pump in between.
            Assert.Equal(new Point(150, 120), behind.Location);
            int repaints = 0;
            behind.Controls[0].Invalidated += (s, e) => repaints++;
            shadow.ShadowColor = Color.Red;
            Assert.True(repaints > 0);
            form.Hide();
            Assert.False(behind.Visible);
            form.Show();
            Assert.True(behind.Visible);
            // Shown twice but loaded once, and closing the target must close the shadow window
            // too.
            Assert.Equal(1, loads);
            form.Close();
            Assert.Empty(Application.OpenForms.OfType<ShadowForm>());
        }

        [Fact]
        public void DragFromTheRightEdgeWidensTheForm()
        {
            var form = Borderless();
            new Guna2ResizeForm { TargetForm = form };
            // The point (298,100) is two pixels inside the right edge, so the cursor must be the
            // east-west one.
            Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 298, 100, 0));
            Assert.Equal(Cursors.SizeWE, form.Cursor);
            Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 298, 100, 0));
            Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 348, 100, 0));
            Raise(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 348, 100, 0));
            // Pressed at 298 and moved to 348, the form is 50 pixels wider with its origin
            // unchanged.
            Assert.Equal(new Rectangle(100, 100, 350, 200), form.Bounds);
        }

        [Fact]
        public void CornerCursorAndMinimumSizeFromTheTopLeft()
        {
            var form = Borderless();
            form.MinimumSize = new Size(250, 150);
            var resize = new Guna2ResizeForm { TargetForm = form };
            Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 298, 198, 0));
            Assert.Equal(Cursors.SizeNWSE, form.Cursor);
            // The pointer must rest on the top-left corner before the press, so that corner is the
            // one dragged.
            Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 2, 2, 0));
            Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 102, 102, 0));
            // Dragging 100 each way would give 200 by 100, but the minimum 250 by 150 holds; with
            // right and bottom fixed at 400 and 300, the origin becomes (150,150).
            Assert.Equal(new Rectangle(150, 150, 250, 150), form.Bounds);
            resize.TargetForm = null;
            Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 2, 2, 0));
            // With no target, the form no longer follows the pointer.
            Assert.Equal(new Rectangle(150, 150, 250, 150), form.Bounds);
        }

        [Fact]
        public void ProgressReachesTheTaskbarRelativeToMinimum()
        {
            var form = new Form();
            var progress = new Guna2TaskBarProgress { TargetForm = form };
            int values = 0, states = 0;
            progress.ValueChanged += (s, e) => values++;
            progress.StateChanged += (s, e) => states++;
            var output = new StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                progress.Minimum = 10;
                // Reading Handle creates the window whose handle the log line names.
                var handle = form.Handle;
                progress.Maximum = 110;
                progress.Value = 40;
                // Setting the same value again raises no ValueChanged.
                progress.Value = 40;
                progress.State = Guna2TaskBarProgress.TaskbarStates.Indeterminate;
                var last = output.ToString().Trim().Split('\n').Last().Trim();
                // Value and maximum are both counted from the minimum: 40-10 of 110-10 gives
                // 30/100, and the line shows the latest state with that value.
                Assert.Equal("taskbar 0x" + handle.ToString("x") + ": Indeterminate 30/100", last);
            }
            finally
            {
                // Console output is restored even if an assertion fails.
                Console.SetOut(stdout);
            }
            Assert.Equal(1, values);
            Assert.Equal(1, states);
        }
    }
}
