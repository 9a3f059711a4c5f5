using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Guna.UI2.WinForms.Enums;

namespace Example
{
    /// <summary>
    /// One form that holds every control of the library, each set up so that it shows its job.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment, and so does the COM taskbar list that
        /// Guna2TaskBarProgress drives.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            // With no border the form has no title bar or sizing edges, so the Close button and
            // Guna2ResizeForm below stand in for them.
            var form = new Form { Text = "Guna.UI2 controls", ClientSize = new Size(900, 600), BackColor = Color.WhiteSmoke, FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen };
            // Returns the control with its own type, so callers can keep setting members the base
            // Control lacks.
            T Add<T>(T c, int x, int y, int w, int h) where T : Control { c.SetBounds(x, y, w, h); form.Controls.Add(c); return c; }

            // Panels and picture box
            var panel = Add(new Guna2Panel { BorderRadius = 20, BorderColor = Color.Red, BorderThickness = 2, FillColor = Color.LightYellow }, 10, 10, 160, 100);
            // The label's BackColor matches the panel's FillColor so its box blends into the fill.
            panel.Controls.Add(new Label { Text = "Guna2Panel", Location = new Point(20, 40), AutoSize = true, BackColor = Color.LightYellow });
            Add(new Guna2GradientPanel { FillColor = Color.SkyBlue, FillColor2 = Color.MediumPurple, BorderRadius = 12, GradientMode = LinearGradientMode.Vertical }, 180, 10, 120, 100);
            var container = Add(new Guna2ContainerControl { BorderRadius = 10 }, 310, 10, 120, 100);
            container.ShadowDecoration.Enabled = true;
            // One bitmap is shared by the picture box and the tile button; the using block
            // disposes only the Graphics.
            var picture = new Bitmap(64, 64);
            using (var g = Graphics.FromImage(picture))
            {
                g.Clear(Color.Gold);
                g.FillEllipse(Brushes.Teal, 8, 8, 30, 30);
                g.FillRectangle(Brushes.Crimson, 36, 36, 24, 24);
            }
            Add(new Guna2PictureBox { Image = picture, BorderRadius = 16, ImageRotate = 30, SizeMode = PictureBoxSizeMode.Zoom, FillColor = Color.LightGray }, 440, 10, 100, 100);

            // Entry controls
            var combo = Add(new Guna2ComboBox { BorderRadius = 8 }, 10, 130, 160, 36);
            combo.Items.AddRange(new object[] { "One", "Two", "Three" });
            // Set after the items exist; index 1 picks "Two".
            combo.StartIndex = 1;
            Add(new Guna2NumericUpDown { Minimum = 0, Maximum = 10, DecimalPlaces = 1, Value = 2.5m, BorderRadius = 6 }, 180, 130, 120, 36);
            var toggle = Add(new Guna2ToggleSwitch { Animated = true, Checked = true }, 310, 138, 50, 24);
            toggle.CheckedState.FillColor = Color.MediumSlateBlue;
            var trackLabel = Add(new Label { Text = "50" }, 550, 140, 40, 20);
            var track = Add(new Guna2TrackBar(), 370, 136, 170, 28);
            // ValueChanged gets a second handler further down that drives the taskbar progress.
            track.ValueChanged += (s, e) => trackLabel.Text = track.Value.ToString();

            // Buttons
            int clicks = 0;
            var circle = Add(new Guna2GradientCircleButton { Text = "0", FillColor = Color.DodgerBlue, FillColor2 = Color.HotPink, ForeColor = Color.White }, 10, 190, 70, 70);
            // The prefix increment makes the first click show 1.
            circle.Click += (s, e) => circle.Text = (++clicks).ToString();
            Add(new Guna2GradientButton { Text = "Toggle", ButtonMode = ButtonMode.ToggleButton, FillColor = Color.SeaGreen, FillColor2 = Color.YellowGreen, ForeColor = Color.White }, 90, 205, 110, 40);
            Add(new Guna2GradientTileButton { Text = "Tile", Image = picture, ImageSize = new Size(32, 32), FillColor = Color.Orange, FillColor2 = Color.OrangeRed, ForeColor = Color.White }, 210, 185, 90, 80);

            // Grid and menu
            var grid = Add(new Guna2DataGridView(), 310, 180, 280, 130);
            grid.Columns.Add("name", "Name");
            grid.Columns.Add("size", "Size");
            grid.Rows.Add("Panel", "160 x 100");
            grid.Rows.Add("Button", "70 x 70");
            grid.Rows.Add("Grid", "280 x 130");
            var menu = new Guna2ContextMenuStrip();
            menu.Items.Add("Copy");
            menu.Items.Add(new ToolStripSeparator());
            var more = new ToolStripMenuItem("More");
            more.DropDownItems.Add("Paste");
            menu.Items.Add(more);
            menu.Items.Add("Delete");
            // The menu opens on a right-click over the first panel.
            panel.ContextMenuStrip = menu;

            // Components painting on a target
            new Guna2NotificationPaint { TargetControl = circle, Text = "3", Alignment = CustomContentAlignment.TopRight, Offset = new Point(-18, 0) };
            var starPanel = Add(new Guna2Panel { FillColor = Color.White, BorderRadius = 6 }, 600, 10, 120, 120);
            new Guna2ShapesTool { TargetControl = starPanel, PolygonSkip = 1, BorderThickness = 1, LineThickness = 1 };

            // Scrolling and progress
            var scrolled = Add(new Panel { AutoScroll = true, BackColor = Color.White }, 600, 140, 120, 170);
            // 15 rows 24 px apart put the last at y = 336, well past the 170 px panel, so
            // AutoScroll gives it a vertical range for the bar.
            for (int i = 0; i < 15; i++)
                scrolled.Controls.Add(new Label { Text = "Row " + i, Location = new Point(4, i * 24), AutoSize = true });
            Add(new Guna2VScrollBar { BindingContainer = scrolled }, 722, 140, 14, 170);
            // Unbound: with Maximum 100 and LargeChange 20 the value runs 0 to 81 (100 - 20 + 1),
            // and the thumb is 290 * 20 / 101 = 57 px long.
            Add(new Guna2HScrollBar { Maximum = 100, LargeChange = 20 }, 10, 330, 290, 14);
            Add(new Guna2ProgressIndicator(), 310, 320, 60, 60);
            Add(new Guna2WinProgressIndicator(), 380, 320, 60, 60);

            // Components for the form
            new Guna2ShadowForm { TargetForm = form };
            new Guna2ResizeForm { TargetForm = form };
            var progress = new Guna2TaskBarProgress { TargetForm = form, State = Guna2TaskBarProgress.TaskbarStates.Normal };
            track.ValueChanged += (s, e) => progress.Value = track.Value;
            Add(new Button { Text = "Close" }, 800, 560, 90, 30).Click += (s, e) => form.Close();

            // Blocks until the form closes.
            Application.Run(form);
        }
    }
}
