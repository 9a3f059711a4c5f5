/*
 * Checks Guna2ComboBox: selection through StartIndex, the owner-drawn drop-down-list style, box
 * colours per state with fallback, transformed selected text, and the selected item's background.
 * Each test starts from the Combo helper's three items.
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
    public class ComboBoxTests
    {
        private static Guna2ComboBox Combo()
        {
            var combo = OnForm(new Guna2ComboBox(), 150, 36);
            combo.Items.AddRange(new object[] { "one", "two", "three" });
            return combo;
        }

        [Fact]
        public void ComboBoxStartsAtStartIndexAndPicksAnother()
        {
            var combo = Combo();
            combo.StartIndex = 1;
            Assert.Equal("two", combo.SelectedItem);
            int changes = 0;
            combo.SelectedIndexChanged += (s, e) => changes++;
            combo.SelectedIndex = 2;
            // One change of SelectedIndex raises exactly one event.
            Assert.Equal(1, changes);
            combo.StartIndex = -1;
            // StartIndex -1 clears the selection.
            Assert.Equal(-1, combo.SelectedIndex);
            // The casts read the base ComboBox's values.
            Assert.Equal(DrawMode.OwnerDrawFixed, ((ComboBox)combo).DrawMode);
            Assert.Equal(ComboBoxStyle.DropDownList, ((ComboBox)combo).DropDownStyle);
        }

        [Fact]
        public void BoxTakesItsStateColoursWithFallback()
        {
            var combo = Combo();
            combo.FillColor = Color.Blue;
            combo.HoverState.FillColor = Color.Red;
            combo.DisabledState.BorderColor = Color.Gray;
            Assert.True(Near(Draw(combo).GetPixel(40, 15), Color.Blue));
            Raise(combo, "OnMouseEnter", EventArgs.Empty);
            Assert.True(Near(Draw(combo).GetPixel(40, 15), Color.Red));
            combo.Enabled = false;
            // Only the disabled border is set, so the disabled fill falls back to FillColor.
            Assert.True(Near(Draw(combo).GetPixel(40, 15), Color.Blue));
        }

        [Fact]
        public void SelectedTextIsTransformedAndItemsUseTheirAppearance()
        {
            var combo = Combo();
            combo.FillColor = Color.White;
            combo.ForeColor = Color.Black;
            combo.StartIndex = 0;
            // Counts pixels with R below 128 in the first 110 of the 150 columns.
            int Dark(Bitmap bmp) { int n = 0; for (int x = 0; x < 110; x++) for (int y = 0; y < bmp.Height; y++) if (bmp.GetPixel(x, y).R < 128) n++; return n; }
            int lower = Dark(Draw(combo));
            combo.TextTransform = TextTransform.UpperCase;
            // Upper-case text must paint more dark pixels than the lower-case text.
            Assert.True(Dark(Draw(combo)) > lower && lower > 0);
            var item = new Bitmap(100, 30);
            using (var g = Graphics.FromImage(item))
                Raise(combo, "OnDrawItem", new DrawItemEventArgs(g, combo.Font, new Rectangle(0, 0, 100, 30), 1, DrawItemState.Selected));
            // Item 1, drawn as selected, must fill to near its right edge with the selected back
            // colour.
            Assert.True(Near(item.GetPixel(98, 2), combo.ItemsAppearance.SelectedBackColor));
        }
    }
}
