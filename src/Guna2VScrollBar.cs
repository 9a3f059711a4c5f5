/*
 * The vertical form of Guna2HScrollBar: it reports Vertical as true and defaults to 18 by 200. On
 * each BindingContainer change it releases its ScrollBindingHelper and makes a new one for the
 * given control, or none when it is null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
	[Description("A VScrollBar control.")]
	[ToolboxBitmap(typeof(VScrollBar))]
	public class Guna2VScrollBar : Guna2HScrollBar
	{
		private IContainer components;

		private ScrollBindingHelper scrollHelper;

		private Control bindingContainer;

		[Description("Bind scrollbar to selected control, e.g: 'Panel', 'FlowLayoutPanel', 'UserControl', 'ContainerControl' or 'TextBox', 'RichTextBox', 'DataGridView', 'ListBox', 'CheckedListBox' and 'TreeView'.'")]
		[Browsable(true)]
		[DefaultValue(typeof(Control), "")]
		public override Control BindingContainer
		{
			get { return bindingContainer; }
			set
			{
				bindingContainer = value;
				scrollHelper?.Release();
				scrollHelper = value == null ? null : new ScrollBindingHelper(value, this);
			}
		}

		public Guna2VScrollBar()
		{
			Size = new Size(18, 200);
		}

		internal override bool Vertical => true;
	}
}
