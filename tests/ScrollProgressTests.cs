/*
 * Checks that Guna2 scroll bars stay in step with the control named in BindingContainer, both when
 * the bar drives it and when it scrolls itself. Bindings to a Panel, ListBox and multiline TextBox
 * are covered, along with rebinding. Other tests check clamping and thumb size on an unbound bar,
 * and whether progress indicators animate only while visible. Several tests show the form first so
 * that scrolling and timers take effect.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Xunit;
using static Guna.UI2.Tests.TestUtil;

namespace Guna.UI2.Tests
{
    public class ScrollProgressTests
    {
        /// <summary>
        /// A 500-pixel-tall label inside a 100-pixel AutoScroll panel gives about 400 pixels of
        /// scroll range. The form is shown so the scroll position takes effect.
        /// </summary>
        private static Panel TallPanel()
        {
            var panel = OnForm(new Panel { AutoScroll = true }, 100, 100);
            panel.Controls.Add(new Label { Bounds = new Rectangle(0, 0, 50, 500) });
            panel.FindForm().Show();
            return panel;
        }

        [Fact]
        public void BarAndBoundPanelScrollEachOther()
        {
            var panel = TallPanel();
            var bar = new Guna2VScrollBar { BindingContainer = panel };
            bar.Value = 50;
            // AutoScrollPosition reports scrolled distance as a negative number, so bar value 50
            // reads as -50.
            Assert.Equal(-50, panel.AutoScrollPosition.Y);
            // A wheel delta of -120 is one notch down; the bar is expected to follow the panel's
            // new offset.
            Raise(panel, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120));
            Assert.NotEqual(-50, panel.AutoScrollPosition.Y);
            Assert.Equal(-panel.AutoScrollPosition.Y, bar.Value);
            var list = OnForm(new ListBox(), 100, 100);
            list.Items.AddRange(Enumerable.Range(0, 50).Cast<object>().ToArray());
            // After rebinding to a ListBox, the bar value is expected to map to the first visible
            // item index.
            bar.BindingContainer = list;
            bar.Value = 10;
            Assert.Equal(10, list.TopIndex);
            panel.Parent.Controls.Add(bar);
            Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            Assert.True(bar.Focused);
            panel.FindForm().Close();
        }

        [Fact]
        public void TextBoxBindingFollowsTheText()
        {
            var text = OnForm(new TextBox { Multiline = true, Text = string.Join("\r\n", Enumerable.Range(0, 30)) }, 100, 100);
            text.FindForm().Show();
            var bar = new Guna2VScrollBar { BindingContainer = text };
            // Thirty lines, 0 to 29, give a Maximum of 29.
            Assert.Equal(29, bar.Maximum);
            text.SelectionStart = text.TextLength;
            text.ScrollToCaret();
            Raise(text, "OnKeyUp", new KeyEventArgs(Keys.Control | Keys.End));
            // At the end of the text, the highest value the bar can take is 30 minus LargeChange,
            // the count of lines shown.
            Assert.Equal(30 - bar.LargeChange, bar.Value);
            bar.Value = 0;
            Raise(text, "OnKeyUp", new KeyEventArgs(Keys.Up));
            Assert.Equal(0, bar.Value);
            text.FindForm().Close();
        }

        [Fact]
        public void BarKeepsItsValueInRangeAndSizesItsThumb()
        {
            // Maximum 99 with LargeChange 25 leaves a top value of 99 - 25 + 1 = 75. The thumb
            // covers 25 of 100 units, 50 of 200 pixels, spanning x 150–200 at that value.
            var bar = OnForm(new Guna2HScrollBar { Maximum = 99, LargeChange = 25, BackColor = Color.White, ForeColor = Color.Red }, 200, 14);
            bar.Value = 1000;
            Assert.Equal(75, bar.Value);
            var bmp = Draw(bar);
            // Pixel 151 is just inside the red thumb and 148 just before it on the white track.
            Assert.True(Near(bmp.GetPixel(151, 7), Color.Red) && Near(bmp.GetPixel(148, 7), Color.White));
            bar.Value = 0;
            ScrollEventType type = ScrollEventType.EndScroll;
            bar.Scroll += (s, e) => type = e.Type;
            // At value 0 the thumb spans x 0–50, so a press at x 120 lies after it and moves the
            // bar one LargeChange, to 25.
            Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 120, 5, 0));
            Assert.Equal(25, bar.Value);
            Assert.Equal(ScrollEventType.LargeIncrement, type);
        }

        [Fact]
        public void RebindLetsGoOfTheOldControl()
        {
            var first = TallPanel();
            var second = TallPanel();
            var bar = new Guna2VScrollBar { BindingContainer = first };
            bar.BindingContainer = second;
            bar.Value = 40;
            // The first panel must stay at 0 once the bar is rebound, while the second follows the
            // value 40.
            Assert.Equal(0, first.AutoScrollPosition.Y);
            Assert.Equal(-40, second.AutoScrollPosition.Y);
            first.FindForm().Close();
            second.FindForm().Close();
        }

        [Fact]
        public void IndicatorsMoveAfterATick()
        {
            foreach (var indicator in new Guna2ProgressIndicator[] { new Guna2ProgressIndicator { Size = new Size(60, 60) }, new Guna2WinProgressIndicator { Size = new Size(60, 60) } })
            {
                var panel = OnForm(new Panel(), 60, 60);
                panel.Controls.Add(indicator);
                panel.FindForm().Show();
                var before = Draw(indicator);
                // Changed compares every pixel of a fresh render with before.
                bool Changed() { var now = Draw(indicator); for (int x = 0; x < 60; x++) for (int y = 0; y < 60; y++) if (now.GetPixel(x, y) != before.GetPixel(x, y)) return true; return false; }
                Pump(Changed);
                Assert.True(Changed());
                panel.Hide();
                Application.DoEvents();
                before = Draw(indicator);
                // While hidden, nothing may change for 0.3 seconds; once shown again, drawing must
                // resume.
                Pump(Changed, 0.3);
                Assert.False(Changed());
                panel.Show();
                Pump(Changed);
                Assert.True(Changed());
                indicator.FindForm().Close();
            }
        }
    }
}
