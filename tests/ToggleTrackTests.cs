/*
 * Checks Guna2ToggleSwitch and Guna2TrackBar input and painting by calling their protected
 * handlers through Raise. For the toggle, the thumb's position is read from colour: red for
 * checked and blue for unchecked, each sampled at either end. For the track bar, the tests trace
 * the value, the ValueChanged count and the Scroll event types through key presses, a drag,
 * presses on the track, the wheel and range changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Xunit;
using static Guna.UI2.Tests.TestUtil;

namespace Guna.UI2.Tests
{
    public class ToggleTrackTests
    {
        /// <summary>
        /// The inner colours differ per state so a single pixel shows both where the thumb is and
        /// which state is drawn.
        /// </summary>
        private static Guna2ToggleSwitch Toggle()
        {
            var toggle = OnForm(new Guna2ToggleSwitch(), 60, 20);
            toggle.CheckedState.InnerColor = Color.Red;
            toggle.UncheckedState.InnerColor = Color.Blue;
            return toggle;
        }

        [Fact]
        public void ToggleClickFlipsCheckedAndMovesTheThumb()
        {
            var toggle = Toggle();
            int changes = 0;
            toggle.CheckedChanged += (s, e) => changes++;
            // Unchecked, the thumb sits at the left end, around (10, 10).
            Assert.True(Near(Draw(toggle).GetPixel(10, 10), Color.Blue));
            Raise(toggle, "OnClick", EventArgs.Empty);
            Assert.True(toggle.Checked);
            Assert.Equal(1, changes);
            var bmp = Draw(toggle);
            Assert.True(Near(bmp.GetPixel(49, 10), Color.Red));
            // Checked, the thumb moves to the right end, around (49, 10), and leaves the left end.
            Assert.False(Near(bmp.GetPixel(10, 10), Color.Red));
        }

        [Fact]
        public void ToggleClicksOnEachLeftReleaseOverItOnly()
        {
            var toggle = Toggle();
            // A right-button release and a left release at y 50, below the 20-pixel control, must
            // both leave it unchecked.
            foreach (var up in new[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0), new MouseEventArgs(MouseButtons.Left, 1, 5, 50, 0) })
                Raise(toggle, "OnMouseUp", up);
            Assert.False(toggle.Checked);
            for (int clicks = 1; clicks <= 2; clicks++)
            {
                Raise(toggle, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, clicks, 5, 5, 0));
                Raise(toggle, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, clicks, 5, 5, 0));
                // Both the single click and the follow-up with click count 2 flip Checked, so it
                // ends false.
                Assert.Equal(clicks == 1, toggle.Checked);
            }
        }

        [Fact]
        public void AnimatedToggleSlidesItsThumbToTheEnd()
        {
            var toggle = Toggle();
            toggle.Animated = true;
            toggle.Checked = true;
            // Right after Checked is set, the thumb has not reached the end yet; Pump then waits
            // up to two seconds for it to arrive.
            Assert.False(Near(Draw(toggle).GetPixel(49, 10), Color.Red));
            Pump(() => Near(Draw(toggle).GetPixel(49, 10), Color.Red));
            Assert.True(Near(Draw(toggle).GetPixel(49, 10), Color.Red));
        }

        [Fact]
        public void TrackBarMovesByKeysAndDrag()
        {
            var track = OnForm(new Guna2TrackBar(), 216, 20);
            var scrolls = new List<ScrollEventType>();
            int changes = 0;
            track.ValueChanged += (s, e) => changes++;
            track.Scroll += (s, e) => scrolls.Add(e.Type);
            Raise(track, "OnKeyDown", new KeyEventArgs(Keys.Right));
            // Right arrow adds one to the starting value, giving 51, and PageDown then takes five,
            // giving 46.
            Assert.Equal(51, track.Value);
            Raise(track, "OnKeyDown", new KeyEventArgs(Keys.PageDown));
            Assert.Equal(46, track.Value);
            Raise(track, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 10, 0));
            Raise(track, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, 158, 10, 0));
            Raise(track, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 158, 10, 0));
            // Pressing at x 100 and dragging to x 158 on the 216-pixel track sets 75.
            Assert.Equal(75, track.Value);
            // There are three value changes: the key step, the page step and the drag. The Scroll
            // events record both drag events.
            Assert.Equal(3, changes);
            Assert.Equal(new[] { ScrollEventType.SmallIncrement, ScrollEventType.LargeDecrement, ScrollEventType.ThumbTrack, ScrollEventType.EndScroll }, scrolls.ToArray());
        }

        [Fact]
        public void TrackBarPressOnTrackWheelAndRangeClamp()
        {
            var track = OnForm(new Guna2TrackBar(), 216, 20);
            // A press near the left end at x 8 sets 0.
            Raise(track, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 8, 10, 0));
            Assert.Equal(0, track.Value);
            Raise(track, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 8, 10, 240));
            // Two wheel notches, delta 240, are expected to give 20.
            Assert.Equal(20, track.Value);
            int changes = 0;
            track.ValueChanged += (s, e) => changes++;
            // Raising Minimum to 30 lifts the value to 30, and lowering Maximum to 10 pulls it to
            // 10, for two changes.
            track.Minimum = 30;
            Assert.Equal(30, track.Value);
            track.Maximum = 10;
            Assert.Equal(10, track.Value);
            Assert.Equal(2, changes);
            track.Maximum = 15;
            Raise(track, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 8, 10, 120));
            // From 10, with Maximum 15, one notch is expected to give 11.
            Assert.Equal(11, track.Value);
        }

        [Fact]
        public void TrackBarPaintsTheFilledPartUpToTheThumb()
        {
            var track = OnForm(new Guna2TrackBar { ThumbColor = Color.Red, FillColor = Color.Blue }, 216, 20);
            var bmp = Draw(track);
            // Left of the thumb, at x 60, shows ThumbColor as the filled part, and right of it, at
            // x 160, shows FillColor.
            Assert.True(Near(bmp.GetPixel(60, 10), Color.Red) && Near(bmp.GetPixel(160, 10), Color.Blue));
            track.Value = 100;
            // At value 100 the filled part reaches past x 160.
            Assert.True(Near(Draw(track).GetPixel(160, 10), Color.Red));
        }
    }
}
