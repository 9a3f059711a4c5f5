/*
 * Renders a context menu strip with its own colours for separators, the outer border, arrows,
 * selected item backgrounds and selected text, and applies a chosen text rendering hint.
 * Everything else is left to ToolStripProfessionalRenderer. Every override asks IsSelected, so a
 * pressed item counts as selected too. The colours are plain fields read while rendering, and
 * setting them repaints nothing, so a change shows on the next render.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Guna2ToolStripProfessionalRenderer : ToolStripProfessionalRenderer
	{
		private ProfessionalColorTable colorTable;

		private Guna2ContextMenuStrip contextMenuStrip;

		private Color separatorColor = Color.FromArgb(227, 227, 227);

		private Color borderColor = Color.FromArgb(61, 70, 75);

		private Color arrowColor = Color.FromArgb(227, 237, 205);

		private Color selectionArrowColor = Color.FromArgb(61, 70, 75);

		/// <summary>
		/// Transparent means unset: the selected item's background is then drawn by the base
		/// renderer, and its text keeps the base colour.
		/// </summary>
		private Color selectionBackColor = Color.Transparent;

		private Color selectionForeColor = Color.Transparent;

		private TextRenderingHint textRenderingHint = TextRenderingHint.SystemDefault;

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ProfessionalColorTable ColorTable { get { return colorTable; } set { colorTable = value; } }

		public Color SeparatorColor { get { return separatorColor; } set { separatorColor = value; } }

		public Color BorderColor { get { return borderColor; } set { borderColor = value; } }

		public Color ArrowColor { get { return arrowColor; } set { arrowColor = value; } }

		public Color SelectionArrowColor { get { return selectionArrowColor; } set { selectionArrowColor = value; } }

		public Color SelectionBackColor { get { return selectionBackColor; } set { selectionBackColor = value; } }

		public Color SelectionForeColor { get { return selectionForeColor; } set { selectionForeColor = value; } }

		public TextRenderingHint TextRenderingHint { get { return textRenderingHint; } set { textRenderingHint = value; } }

		public Guna2ToolStripProfessionalRenderer(Guna2ContextMenuStrip contextMenuStrip)
			: this(contextMenuStrip, new ProfessionalColorTable())
		{
		}

		/// <summary>
		/// The same table goes to the base and to ColorTable; assigning ColorTable later changes
		/// only this field, not what the base renders with.
		/// </summary>
		private Guna2ToolStripProfessionalRenderer(Guna2ContextMenuStrip contextMenuStrip, ProfessionalColorTable colorTable)
			: base(colorTable)
		{
			this.contextMenuStrip = contextMenuStrip;
			this.colorTable = colorTable;
		}

		protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
		{
			// A line across the item's vertical middle, starting 25 pixels right of its content
			// area's left edge.
			int y = e.Item.Height / 2;
			using (var pen = new Pen(separatorColor))
				e.Graphics.DrawLine(pen, e.Item.ContentRectangle.X + 25, y, e.Item.ContentRectangle.Right, y);
		}

		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			// Width and height less one keep the right and bottom edges inside the strip, since a
			// drawn rectangle covers one pixel more than its size.
			using (var pen = new Pen(borderColor))
				e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
		}

		protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
		{
			// Arrows with no item use the normal arrow colour.
			e.ArrowColor = e.Item != null && IsSelected(e.Item) ? selectionArrowColor : arrowColor;
			base.OnRenderArrow(e);
		}

		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			// Only enabled selected items are filled with SelectionBackColor, inset 2 pixels at
			// each side: an item 150 wide gets a fill from x 2 to 148.
			if (IsSelected(e.Item) && e.Item.Enabled && selectionBackColor != Color.Transparent)
				using (var brush = new SolidBrush(selectionBackColor))
					e.Graphics.FillRectangle(brush, new Rectangle(2, 0, e.Item.Width - 4, e.Item.Height));
			else
				base.OnRenderMenuItemBackground(e);
		}

		protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
		{
			if (IsSelected(e.Item) && selectionForeColor != Color.Transparent)
				e.TextColor = selectionForeColor;
			// Set on the graphics before the base draws the text, for every item, selected or not.
			e.Graphics.TextRenderingHint = textRenderingHint;
			base.OnRenderItemText(e);
		}

		/// <summary>
		/// Selected, or pressed as an item whose drop-down is open is (Mono does not select it).
		/// </summary>
		private static bool IsSelected(ToolStripItem item)
		{
			return item.Selected || item.Pressed;
		}
	}
}
