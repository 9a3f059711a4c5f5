/*
 * Checks how the Guna2 panel family and Guna2PictureBox paint and behave. Covered are the rounded
 * shape with its fill and border, gradients, shadows, per-corner rounding, one-sided custom
 * borders, transparent backgrounds, image rotation and flipping, and image loading from a path.
 * Each test places the control on a form through OnForm, renders it with Draw, and samples pixels
 * chosen to fall inside the fill, on a border or outside a rounded corner.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Guna.UI2.WinForms.Enums;
using Xunit;
using static Guna.UI2.Tests.TestUtil;

namespace Guna.UI2.Tests
{
    public class PanelTests
    {
        [Fact]
        public void PanelPaintsShapeFillBorderAndHostsChildren()
        {
            // With BorderRadius 20, pixel (1, 1) sits outside the rounded corner and shows
            // BackColor. (50, 1) is on the 2-pixel top border, and (50, 30) is in the fill.
            var panel = OnForm(new Guna2Panel { BorderRadius = 20, FillColor = Color.Blue, BorderColor = Color.Red, BorderThickness = 2, BackColor = Color.White }, 100, 60);
            var child = new Button { Bounds = new Rectangle(70, 5, 20, 20) };
            panel.Controls.Add(child);
            var bmp = Draw(panel);
            Assert.True(Near(bmp.GetPixel(50, 30), Color.Blue));
            Assert.True(Near(bmp.GetPixel(1, 1), Color.White));
            Assert.True(Near(bmp.GetPixel(50, 1), Color.Red));
            // The child spans x 70–90 and y 5–25, so (80, 15) must hit it.
            Assert.Same(child, panel.GetChildAtPoint(new Point(80, 15)));
        }

        [Fact]
        public void AColourSetOnAShownPanelRepaintsIt()
        {
            var panel = OnForm(new Guna2Panel { FillColor = Color.Yellow }, 100, 60);
            // The form is shown so the panel has a live handle; the test only needs at least one
            // Invalidated event after FillColor changes.
            panel.FindForm().Show();
            int invalidated = 0;
            panel.Invalidated += (s, e) => invalidated++;
            panel.FillColor = Color.Lime;
            panel.FindForm().Close();
            Assert.True(invalidated > 0);
        }

        [Fact]
        public void GradientPanelBlendsAlongGradientMode()
        {
            var panel = OnForm(new Guna2GradientPanel { FillColor = Color.Red, FillColor2 = Color.Blue, GradientMode = LinearGradientMode.Vertical }, 100, 100);
            var bmp = Draw(panel);
            // Vertical mode runs from FillColor at the top to FillColor2 at the bottom, so row 3
            // is mostly red and row 96 mostly blue.
            Assert.True(bmp.GetPixel(50, 3).R > 200 && bmp.GetPixel(50, 96).B > 200);
            // Two pixels on the same row must match within 10, showing no horizontal blend.
            Assert.True(Near(bmp.GetPixel(3, 50), bmp.GetPixel(96, 50), 10));
        }

        [Fact]
        public void ContainerControlStartsWhiteAndPaintsItsShadow()
        {
            var container = OnForm(new Guna2ContainerControl { BackColor = Color.Gray }, 100, 60);
            container.ShadowDecoration.Enabled = true;
            container.ShadowDecoration.Color = Color.Black;
            container.ShadowDecoration.Depth = 8;
            var bmp = Draw(container);
            // The fill is expected to be white even though BackColor is gray.
            Assert.True(Near(bmp.GetPixel(40, 30), Color.White));
            // An 8-deep black shadow is expected at the bottom-right corner, (97, 57), while the
            // top-right pixel (97, 2) still shows the gray BackColor.
            Assert.True(Near(bmp.GetPixel(97, 57), Color.Black));
            Assert.True(Near(bmp.GetPixel(97, 2), Color.Gray));
        }

        [Fact]
        public void PictureBoxRotatesItsImageInsideItsShape()
        {
            var image = new Bitmap(40, 40);
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(Color.Blue);
                // The image's top half, rows 0–19, is red and the bottom half is blue.
                g.FillRectangle(Brushes.Red, 0, 0, 40, 20);
            }
            var box = OnForm(new Guna2PictureBox { Image = image, SizeMode = PictureBoxSizeMode.StretchImage, BorderRadius = 10, BackColor = Color.White }, 41, 41);
            var bmp = Draw(box);
            Assert.True(Near(bmp.GetPixel(20, 8), Color.Red) && Near(bmp.GetPixel(20, 32), Color.Blue));
            // With BorderRadius 10, the corner pixel (0, 0) lies outside the shape and shows
            // BackColor.
            Assert.True(Near(bmp.GetPixel(0, 0), Color.White));
            // A 180-degree rotation swaps the halves, so blue moves to the top and red to the
            // bottom.
            box.ImageRotate = 180;
            new Guna2NotificationPaint { TargetControl = box, Text = "" };
            bmp = Draw(box);
            Assert.True(Near(bmp.GetPixel(20, 8), Color.Blue) && Near(bmp.GetPixel(20, 32), Color.Red));
            // The badge attached to the box is expected to be drawn over the image at (9, 9).
            Assert.True(Near(bmp.GetPixel(9, 9), Color.FromArgb(255, 128, 0)));
            box.ImageRotate = 0;
            // A vertical flip alone also puts the blue half on top.
            box.ImageFlip = FlipOrientation.Vertical;
            Assert.True(Near(Draw(box).GetPixel(20, 8), Color.Blue));
        }

        [Fact]
        public void CornersFollowCustomizableEdgesAndAutoRoundedCorners()
        {
            var panel = OnForm(new Guna2Panel { BorderRadius = 20, FillColor = Color.Blue, BackColor = Color.White }, 100, 40);
            // Only the top-left corner stays square, so (1, 1) is filled blue while (98, 1) at the
            // still-rounded top-right shows white.
            panel.CustomizableEdges.TopLeft = false;
            var bmp = Draw(panel);
            Assert.True(Near(bmp.GetPixel(1, 1), Color.Blue));
            Assert.True(Near(bmp.GetPixel(98, 1), Color.White));
            panel.BorderRadius = 0;
            // TopLeft is still false, so the checks sample only the top-right corner under
            // automatic rounding.
            panel.AutoRoundedCorners = true;
            bmp = Draw(panel);
            Assert.True(Near(bmp.GetPixel(98, 3), Color.White));
            Assert.True(Near(bmp.GetPixel(94, 3), Color.White));
        }

        [Fact]
        public void CustomBorderDrawsOnlyTheSidesWithAThickness()
        {
            // Padding takes left, top, right, bottom, so only a 4-pixel bottom border is drawn, on
            // rows 36–39 of the 40-pixel height.
            var panel = OnForm(new Guna2Panel { FillColor = Color.Blue, CustomBorderColor = Color.Red, CustomBorderThickness = new Padding(0, 0, 0, 4) }, 100, 40);
            var bmp = Draw(panel);
            Assert.True(Near(bmp.GetPixel(50, 37), Color.Red));
            Assert.True(Near(bmp.GetPixel(50, 2), Color.Blue) && Near(bmp.GetPixel(2, 20), Color.Blue));
        }

        [Fact]
        public void TransparentBackgroundShowsTheParentsDrawingAroundTheShape()
        {
            var gradient = OnForm(new Guna2GradientPanel { FillColor = Color.Red, FillColor2 = Color.Yellow, GradientMode = LinearGradientMode.Vertical, BackColor = Color.Gray }, 120, 80);
            // Both child panels sit at (10, 10) in the gradient panel, so their pixel (1, 1) lies
            // over the gradient's pixel (11, 11).
            var panel = new Guna2Panel { BorderRadius = 20, FillColor = Color.Blue, BackColor = Color.White, UseTransparentBackground = true, Bounds = new Rectangle(10, 10, 100, 60) };
            var clear = new Guna2Panel { BorderRadius = 20, FillColor = Color.Blue, BackColor = Color.Transparent, Bounds = new Rectangle(10, 10, 100, 60) };
            gradient.Controls.AddRange(new Control[] { panel, clear });
            var under = Draw(gradient).GetPixel(11, 11);
            // Both UseTransparentBackground and a Transparent BackColor are expected to show the
            // parent's gradient, within 10, outside the rounded corner.
            Assert.True(Near(Draw(panel).GetPixel(1, 1), under, 10) && Near(Draw(clear).GetPixel(1, 1), under, 10));
            Assert.True(Near(Draw(panel).GetPixel(50, 30), Color.Blue));
        }

        [Fact]
        public void ImageLocationLoadsTheFile()
        {
            var file = Path.Combine(Path.GetTempPath(), "guna-image-location.png");
            using (var image = new Bitmap(7, 5))
                image.Save(file, ImageFormat.Png);
            var box = new Guna2PictureBox { ImageLocation = file };
            Assert.Equal(new Size(7, 5), box.Image.Size);
            Assert.Equal(file, box.ImageLocation);
            // A path that does not exist is expected to show ErrorImage while ImageLocation keeps
            // the string as given.
            box.ImageLocation = "missing.png";
            Assert.Same(box.ErrorImage, box.Image);
            Assert.Equal("missing.png", box.ImageLocation);
        }
    }
}
