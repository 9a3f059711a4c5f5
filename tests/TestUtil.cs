using System.Drawing;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Guna.UI2.Tests
{
    /// <summary>
    /// Puts a control on a form as a designer would, and draws it.
    /// </summary>
    internal static class TestUtil
    {
        public static T OnForm<T>(T control, int width, int height) where T : Control
        {
            var form = new Form { BackColor = Color.Lime, ClientSize = new Size(width + 20, height + 20) };
            control.SetBounds(10, 10, width, height);
            form.Controls.Add(control);
            form.CreateControl();
            return control;
        }

        public static Bitmap Draw(Control control)
        {
            var bmp = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
            return bmp;
        }

        /// <summary>
        /// True where a pixel is near a colour (antialiasing aside).
        /// </summary>
        public static bool Near(Color a, Color b, int tolerance = 40)
        {
            return System.Math.Abs(a.R - b.R) + System.Math.Abs(a.G - b.G) + System.Math.Abs(a.B - b.B) <= tolerance;
        }

        /// <summary>
        /// Calls a control's protected handler (OnClick, OnMouseDown ...) as Windows Forms does.
        /// </summary>
        public static void Raise(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public,
                null, System.Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
        }

        /// <summary>
        /// Lets the form's timers run until done says so or the seconds pass.
        /// </summary>
        public static void Pump(System.Func<bool> done, double seconds = 2)
        {
            var end = System.DateTime.Now.AddSeconds(seconds);
            while (!done() && System.DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }
    }
}
