/*
 * A context menu that draws with a Guna2ToolStripProfessionalRenderer and, each time it opens,
 * hands the same renderer to every nested drop-down, so submenus match the top menu.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    [ToolboxBitmap(typeof(ContextMenuStrip))]
    [Description("A ContextMenuStrip component.")]
    public class Guna2ContextMenuStrip : ContextMenuStrip
    {
        private Guna2ToolStripProfessionalRenderer renderStyle;

        [Browsable(false)]
        [Description("Gets a value that indicates whether the Component is currently in design mode.")]
        public bool IsDesignMode { get { return DesignMode; } }

        /// <summary>
        /// The setter stores the renderer and installs it as the menu's own Renderer in one step.
        /// </summary>
        [Browsable(true)]
        [Category("Guna Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("The style to be applied when rendering the context menu strip.")]
        public virtual Guna2ToolStripProfessionalRenderer RenderStyle { get { return renderStyle; } set { Renderer = renderStyle = value; } }

        public Guna2ContextMenuStrip()
        {
            RenderStyle = new Guna2ToolStripProfessionalRenderer(this);
        }

        /// <summary>
        /// As the menu opens, every drop-down under it, at any depth, draws with RenderStyle.
        /// </summary>
        protected override void OnOpening(CancelEventArgs e)
        {
            // Runs before base, so the renderers are in place before Opening handlers run; items
            // added later get the renderer at the next opening.
            HandOnRenderStyle(Items);
            base.OnOpening(e);
        }

        /// <summary>
        /// Recurses through drop-down items that have children; separators and other items without
        /// drop-downs are skipped.
        /// </summary>
        private void HandOnRenderStyle(ToolStripItemCollection items)
        {
            foreach (var item in items.OfType<ToolStripDropDownItem>().Where(item => item.HasDropDownItems))
            {
                item.DropDown.Renderer = renderStyle;
                HandOnRenderStyle(item.DropDownItems);
            }
        }
    }
}
