/*
 * Checks Guna2DataGridView's theme: its ThemeStyle settings must reach the grid's own style
 * properties, and its Default preset sets the look back. Also checks Guna2ContextMenuStrip, whose
 * RenderStyle draws the menu, its submenus and arrows.
 */
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Xunit;
using static Guna.UI2.Tests.TestUtil;

namespace Guna.UI2.Tests
{
    public class GridMenuTests
    {
        [Fact]
        public void ThemeStyleChangesReachTheGrid()
        {
            var grid = OnForm(new Guna2DataGridView(), 200, 100);
            // Each ThemeStyle value must be written through to the matching grid property at once.
            grid.ThemeStyle.RowsStyle.BackColor = Color.Red;
            grid.ThemeStyle.AlternatingRowsStyle.SelectionForeColor = Color.Blue;
            grid.ThemeStyle.HeaderStyle.Height = 40;
            grid.ThemeStyle.RowsStyle.Height = 30;
            grid.ThemeStyle.GridColor = Color.Green;
            Assert.Equal(Color.Red, grid.DefaultCellStyle.BackColor);
            Assert.Equal(Color.Blue, grid.AlternatingRowsDefaultCellStyle.SelectionForeColor);
            Assert.Equal(40, grid.ColumnHeadersHeight);
            Assert.Equal(30, grid.RowTemplate.Height);
            Assert.Equal(Color.Green, grid.GridColor);
            // HeaightSizeMode maps to ColumnHeadersHeightSizeMode.
            grid.ThemeStyle.HeaderStyle.HeaightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Assert.Equal(DataGridViewColumnHeadersHeightSizeMode.AutoSize, grid.ColumnHeadersHeightSizeMode);
        }

        [Fact]
        public void DefaultThemeSetsTheHeaderAndAlternatingRowsApart()
        {
            var grid = new Guna2DataGridView();
            // A new grid, not yet on a form, already draws its headers itself, with header and
            // alternating rows coloured apart from the rows.
            Assert.False(grid.EnableHeadersVisualStyles);
            Assert.NotEqual(grid.DefaultCellStyle.BackColor, grid.ColumnHeadersDefaultCellStyle.BackColor);
            Assert.NotEqual(grid.DefaultCellStyle.BackColor, grid.AlternatingRowsDefaultCellStyle.BackColor);
            grid.DefaultCellStyle.BackColor = Color.Red;
            // Choosing the Default theme rewrites the cell style, replacing the red.
            grid.Theme = Guna.UI2.WinForms.Enums.DataGridViewPresetThemes.Default;
            Assert.Equal(Color.White, grid.DefaultCellStyle.BackColor);
        }

        [Fact]
        public void MenuDrawsWithItsRenderStyle()
        {
            var menu = new Guna2ContextMenuStrip();
            // RenderStyle is the menu's renderer object itself.
            Assert.Same(menu.RenderStyle, menu.Renderer);
            menu.RenderStyle.SelectionBackColor = Color.Red;
            var item = new ToolStripMenuItem("Copy");
            menu.Items.Add(item);
            menu.Show(new Point(0, 0));
            // Shown and selected, the item draws its selection background, so the centre pixel
            // must take the selection colour.
            item.Select();
            var bmp = new Bitmap(item.Width, item.Height);
            using (var g = Graphics.FromImage(bmp))
                menu.Renderer.DrawMenuItemBackground(new ToolStripItemRenderEventArgs(g, item));
            Assert.True(Near(bmp.GetPixel(item.Width / 2, item.Height / 2), Color.Red));
            menu.Close();
        }

        [Fact]
        public void SubmenuDrawsWithItsRenderStyle()
        {
            var menu = new Guna2ContextMenuStrip();
            var more = new ToolStripMenuItem("More");
            menu.Items.Add(more);
            more.DropDownItems.Add("Paste");
            // A renderer set after the items exist must also draw the submenu, whose left border
            // at mid height must be red.
            menu.RenderStyle = new Guna2ToolStripProfessionalRenderer(menu) { BorderColor = Color.Red };
            menu.Show(new Point(0, 0));
            more.ShowDropDown();
            var drop = more.DropDown;
            var bmp = new Bitmap(drop.Width, drop.Height);
            drop.DrawToBitmap(bmp, new Rectangle(0, 0, drop.Width, drop.Height));
            Assert.True(Near(bmp.GetPixel(0, drop.Height / 2), Color.Red));
            menu.Close();
        }

        [Fact]
        public void ArrowTakesTheSelectionColourOnTheSelectedItem()
        {
            var menu = new Guna2ContextMenuStrip();
            var item = new ToolStripMenuItem("More");
            menu.Items.Add(item);
            // The args start black, and DrawArrow must set ArrowColor from the render style.
            var args = new ToolStripArrowRenderEventArgs(Graphics.FromImage(new Bitmap(10, 10)), item, new Rectangle(0, 0, 10, 10), Color.Black, ArrowDirection.Right);
            menu.Renderer.DrawArrow(args);
            Assert.Equal(menu.RenderStyle.ArrowColor, args.ArrowColor);
            menu.Show(new Point(0, 0));
            item.DropDownItems.Add("Paste");
            // With its drop-down open the item counts as selected, so the same args must take the
            // selection arrow colour.
            item.ShowDropDown();
            menu.Renderer.DrawArrow(args);
            Assert.Equal(menu.RenderStyle.SelectionArrowColor, args.ArrowColor);
            menu.Close();
        }
    }
}
