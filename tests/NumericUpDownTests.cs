/*
 * Exercises Guna2NumericUpDown, which wraps a standard NumericUpDown that the tests reach through
 * Inner to press its buttons and read its text. The checks cover clamping, event counts, focus
 * colouring, deferred range checks during initialisation and the painted up/down buttons. Each
 * test builds the control on a form with OnForm, then renders it with Draw and compares pixels
 * with Near.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Xunit;
using static Guna.UI2.Tests.TestUtil;

namespace Guna.UI2.Tests
{
    public class NumericUpDownTests
    {
        /// <summary>
        /// Single throws unless exactly one NumericUpDown child exists, so a wrapper hosting none
        /// or several fails every test that calls this.
        /// </summary>
        private static NumericUpDown Inner(Guna2NumericUpDown numeric) => numeric.Controls.OfType<NumericUpDown>().Single();

        [Fact]
        public void StepsUpToMaximumAndRaisesValueChanged()
        {
            // With Maximum 10, Value 9 and Increment 2, the first press gives 9 + 2 = 11, which is
            // clamped to 10. The second press at the maximum leaves 10 and raises no event, so
            // changes ends at 1.
            var numeric = OnForm(new Guna2NumericUpDown { Maximum = 10, Value = 9, Increment = 2, BorderThickness = 2 }, 120, 36);
            int changes = 0;
            numeric.ValueChanged += (s, e) => changes++;
            Inner(numeric).UpButton();
            Inner(numeric).UpButton();
            Assert.Equal(10, numeric.Value);
            Assert.Equal(1, changes);
            // Pixel (60, 1) lies inside the 2-pixel border at the top edge, so this samples the
            // border colour.
            Assert.True(Near(Draw(numeric).GetPixel(60, 1), Color.FromArgb(213, 218, 223)));
        }

        [Fact]
        public void RangeAndFormatReachTheInnerControl()
        {
            var numeric = new Guna2NumericUpDown { Maximum = 300, Value = 255 };
            // Lowering Maximum below the current value 255 is expected to pull Value down to 100.
            numeric.Maximum = 100;
            Assert.Equal(100, numeric.Value);
            // Minimum 120 is above the value 100, so the inner control's value rises to 120.
            numeric.Minimum = 120;
            Assert.Equal(120, Inner(numeric).Value);
            numeric.Hexadecimal = true;
            // 120 in hexadecimal is 78.
            Assert.Equal("78", Inner(numeric).Text);
            numeric.Hexadecimal = false;
            numeric.DecimalPlaces = 2;
            Assert.Equal("120.00", Inner(numeric).Text);
        }

        [Fact]
        public void FocusRaisesEventsAndShowsTheFocusedColours()
        {
            var numeric = OnForm(new Guna2NumericUpDown { BorderThickness = 2 }, 120, 36);
            numeric.FocusedState.BorderColor = Color.Red;
            numeric.FocusedState.ForeColor = Color.Blue;
            var other = new Button();
            numeric.Parent.Controls.Add(other);
            var form = (Form)numeric.Parent;
            form.Show();
            int got = 0, lost = 0;
            numeric.GotFocus += (s, e) => got++;
            numeric.LostFocus += (s, e) => lost++;
            other.Focus();
            Inner(numeric).Focus();
            Application.DoEvents();
            Assert.True(numeric.Focused);
            Assert.True(Near(Draw(numeric).GetPixel(60, 1), Color.Red));
            // The focused colours are expected to change only the drawing; the ForeColor property
            // keeps its default.
            Assert.Equal(Color.Black, numeric.ForeColor);
            other.Focus();
            Application.DoEvents();
            Assert.False(numeric.Focused);
            Assert.Equal(1, got);
            // The test expects one GotFocus and two LostFocus events. The numeric already holds
            // focus after Show, so the first other.Focus() counts a loss before the inner control
            // regains focus, and the final other.Focus() counts the second.
            Assert.Equal(2, lost);
            form.Close();
        }

        [Fact]
        public void InitDefersTheRangeCheckAndButtonsArePainted()
        {
            var numeric = OnForm(new Guna2NumericUpDown { UpDownButtonFillColor = Color.Red }, 120, 36);
            ((ISupportInitialize)numeric).BeginInit();
            // Value is set before Maximum is raised to 200, so 150 only survives if the range
            // check waits until EndInit.
            numeric.Value = 150;
            numeric.Maximum = 200;
            numeric.EndInit();
            Assert.Equal(150, numeric.Value);
            // The inner control's first non-TextBox child holds the button area; its first child
            // is the painted button strip.
            var buttons = Inner(numeric).Controls.Cast<Control>().First(c => !(c is TextBox)).Controls[0];
            Assert.True(Near(Draw(buttons).GetPixel(buttons.Width / 2, 1), Color.Red));
            // A press at y = Height - 1 hits the lower half, the down button, so 150 drops by the
            // default increment to 149.
            Raise(buttons, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, buttons.Height - 1, 0));
            Assert.Equal(149, numeric.Value);
        }
    }
}
