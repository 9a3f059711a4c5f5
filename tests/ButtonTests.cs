/*
 * Checks gradient buttons hosted on forms: a circle button's Enter handling and dialog result, a
 * tile button's image-over-text layout, toggle and radio checking, fallback of state colours with
 * the pressed shade, and auto size after a text transform. Colours are read from the rendered
 * bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Guna.UI2.WinForms.Enums;
using Xunit;
using static Guna.UI2.Tests.TestUtil;

namespace Guna.UI2.Tests
{
    public class ButtonTests
    {
        [Fact]
        public void CircleButtonClicksThroughItsFormAndHandsOnDialogResult()
        {
            // In a 60 by 60 circle the centre must show the fill, while the corner at (3,3),
            // outside the circle, shows the white back colour.
            var button = OnForm(new Guna2GradientCircleButton { FillColor = Color.Blue, FillColor2 = Color.Blue, BackColor = Color.White, DialogResult = DialogResult.OK }, 60, 60);
            var form = button.FindForm();
            form.AcceptButton = button;
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            // Enter goes to the form, then reaches the button as a key-up; together they must give
            // exactly one click and hand OK to the form.
            Raise(form, "ProcessDialogKey", Keys.Enter);
            Raise(button, "OnKeyUp", new KeyEventArgs(Keys.Enter));
            Assert.Equal(1, clicks);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            var bmp = Draw(button);
            Assert.True(Near(bmp.GetPixel(30, 30), Color.Blue) && Near(bmp.GetPixel(3, 3), Color.White));
        }

        [Fact]
        public void TileButtonDrawsItsImageAboveItsText()
        {
            var image = new Bitmap(20, 20);
            using (var g = Graphics.FromImage(image))
                g.Clear(Color.Red);
            var button = OnForm(new Guna2GradientTileButton { Image = image, Text = "Tile", FillColor = Color.White, FillColor2 = Color.White, ForeColor = Color.Black }, 80, 80);
            var bmp = Draw(button);
            int firstRed = -1, firstDark = -1;
            for (int y = 0; y < 80; y++)
                for (int x = 0; x < 80; x++)
                {
                    var c = bmp.GetPixel(x, y);
                    if (firstRed < 0 && Near(c, Color.Red)) firstRed = y;
                    // Red pixels have R 255 and fail the dark test, so firstDark finds the text,
                    // which must start more than the image's 20 rows below the first red row.
                    if (firstDark < 0 && c.R < 100 && c.G < 100) firstDark = y;
                }
            Assert.True(firstRed >= 0 && firstDark > firstRed + 20, firstRed + " " + firstDark);
        }

        [Fact]
        public void ToggleAndRadioModesSetChecked()
        {
            var toggle = OnForm(new Guna2GradientButton { ButtonMode = ButtonMode.ToggleButton }, 60, 30);
            int changes = 0;
            toggle.CheckedChanged += (s, e) => changes++;
            toggle.PerformClick();
            // Two clicks in toggle mode return the button to unchecked, raising CheckedChanged
            // both times.
            toggle.PerformClick();
            Assert.False(toggle.Checked);
            Assert.Equal(2, changes);
            var first = new Guna2GradientButton { ButtonMode = ButtonMode.RadioButton };
            var second = new Guna2GradientButton { ButtonMode = ButtonMode.RadioButton };
            // Radio buttons in the same parent clear one another, and the toggle stays unchecked.
            toggle.Parent.Controls.AddRange(new Control[] { first, second });
            first.PerformClick();
            second.PerformClick();
            Assert.True(second.Checked && !first.Checked && !toggle.Checked);
        }

        [Fact]
        public void StatesFallBackToTheOwnColoursAndPressedDarkens()
        {
            var button = OnForm(new Guna2GradientButton { FillColor = Color.Blue, FillColor2 = Color.Empty }, 60, 30);
            button.HoverState.FillColor = Color.Red;
            button.DisabledState.FillColor = Color.Gray;
            Raise(button, "OnMouseEnter", EventArgs.Empty);
            Assert.True(Near(Draw(button).GetPixel(30, 15), Color.Red));
            button.Checked = true;
            // Checked with no checked colour falls back to the own blue, not the hover red, even
            // while hovered.
            Assert.True(Near(Draw(button).GetPixel(30, 15), Color.Blue));
            Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            var pressed = Draw(button).GetPixel(30, 15);
            // Pressed must darken pure blue, keeping B between 180 and 240.
            Assert.True(pressed.B < 240 && pressed.B > 180);
            Raise(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            button.Enabled = false;
            Assert.True(Near(Draw(button).GetPixel(30, 15), Color.Gray));
        }

        [Fact]
        public void AutoSizeFitsTheTransformedText()
        {
            var button = OnForm(new Guna2GradientButton { Text = "wide text", DefaultAutoSize = true }, 10, 10);
            int lower = button.Width;
            button.TextTransform = TextTransform.UpperCase;
            button.PerformLayout();
            // Auto size must have grown the 10 by 10 button past 40, then grow it further for the
            // wider upper-case text.
            Assert.True(button.Width > lower && lower > 40, lower + " " + button.Width);
        }
    }
}
