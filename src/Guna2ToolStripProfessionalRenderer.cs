using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
	/// <summary>
	/// ExpandableObjectConverter lets the renderer be opened and edited in the property grid like a
	/// nested object.
	/// </summary>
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
		/// Transparent is the default for both selection colors.
		/// </summary>
		private Color selectionBackColor = Color.Transparent;

		private Color selectionForeColor = Color.Transparent;

		/// <summary>
		/// SystemDefault follows the system's text smoothing setting.
		/// </summary>
		private TextRenderingHint textRenderingHint = TextRenderingHint.SystemDefault;

		/// <summary>
		/// The color table is hidden from both the property grid and IntelliSense, so only code
		/// sets it.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ProfessionalColorTable ColorTable { get; set; }

		public Color SeparatorColor { get; set; }

		public Color BorderColor { get; set; }

		public Color ArrowColor { get; set; }

		public Color SelectionArrowColor { get; set; }

		public Color SelectionBackColor { get; set; }

		public Color SelectionForeColor { get; set; }

		public TextRenderingHint TextRenderingHint { get; set; }
	}
}
