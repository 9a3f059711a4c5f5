/*
 * Checks Guna2 components that draw onto another control given as TargetControl rather than being
 * controls themselves. The notification badge and the shapes tool are covered. Each test paints a
 * plain white panel and samples where the component should and should not have drawn.
 */
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Guna.UI2.WinForms.Enums;
using Xunit;
using static Guna.UI2.Tests.TestUtil;

namespace Guna.UI2.Tests
{
    public class TargetPaintTests
    {
        /// <summary>
        /// The colour the tests expect for the notification badge.
        /// </summary>
        private static readonly Color Orange = Color.FromArgb(255, 128, 0);

        /// <summary>
        /// A white 100×60 panel, so any non-white pixel comes from the component drawing on it.
        /// </summary>
        private static Panel Target() => OnForm(new Panel { BackColor = Color.White }, 100, 60);

        [Fact]
        public void BadgeIsDrawnAtItsAlignmentOnTheTarget()
        {
            var target = Target();
            new Guna2NotificationPaint { TargetControl = target, Alignment = CustomContentAlignment.TopRight, Text = "" };
            var bmp = Draw(target);
            // TopRight puts the badge near (91, 9); the opposite corner, (9, 9), must stay white.
            Assert.True(Near(bmp.GetPixel(91, 9), Orange));
            Assert.True(Near(bmp.GetPixel(9, 9), Color.White));
        }

        [Fact]
        public void BadgeFollowsTargetLocationAndVisible()
        {
            var first = Target();
            var second = Target();
            var badge = new Guna2NotificationPaint { TargetControl = first, Location = new Point(40, 30), Text = "" };
            // Location (40, 30) places the badge so that (49, 39) falls inside it.
            Assert.True(Near(Draw(first).GetPixel(49, 39), Orange));
            // Changing TargetControl must remove the drawing from the first panel and add it to
            // the second.
            badge.TargetControl = second;
            Assert.True(Near(Draw(first).GetPixel(49, 39), Color.White));
            Assert.True(Near(Draw(second).GetPixel(49, 39), Orange));
            badge.Visible = false;
            Assert.True(Near(Draw(second).GetPixel(49, 39), Color.White));
        }

        [Fact]
        public void StarFillsItsPointsAndLeavesTheGapsBetween()
        {
            var target = OnForm(new Panel { BackColor = Color.White }, 200, 200);
            var star = new Guna2ShapesTool { TargetControl = target, PolygonSkip = 1, FillColor = Color.Red, BorderThickness = 0 };
            var bmp = Draw(target);
            // (100, 60) and (100, 100) are expected inside the star, and (118, 76) in a gap
            // between two of its points.
            Assert.True(Near(bmp.GetPixel(100, 60), Color.Red) && Near(bmp.GetPixel(100, 100), Color.Red));
            Assert.True(Near(bmp.GetPixel(118, 76), Color.White));
            // PolygonSkip 0 fills the plain polygon, so the former gap is red.
            star.PolygonSkip = 0;
            Assert.True(Near(Draw(target).GetPixel(118, 76), Color.Red));
        }

        [Fact]
        public void LineRunsAlongItsOrientation()
        {
            var target = OnForm(new Panel { BackColor = Color.White }, 100, 100);
            var line = new Guna2ShapesTool { TargetControl = target, Shape = ShapeType.Line, FillColor = Color.Red, BorderThickness = 0 };
            var bmp = Draw(target);
            // The default orientation is horizontal across the middle, so (20, 50) is on the line
            // and (50, 20) is off it.
            Assert.True(Near(bmp.GetPixel(20, 50), Color.Red) && Near(bmp.GetPixel(50, 20), Color.White));
            line.LineOrientation = Orientation.Vertical;
            bmp = Draw(target);
            Assert.True(Near(bmp.GetPixel(50, 20), Color.Red) && Near(bmp.GetPixel(20, 50), Color.White));
        }
    }
}
