/*
 * Keeps a scroll bar and a control's scrolling in step both ways. The constructor hooks whichever
 * events from a fixed list the control's type has, and each one calls Sync, which reads range,
 * page and position from the control and writes them to the bar. Moving the bar sets the control's
 * position in the way that control type allows. The syncing flag stops Sync's own writes from
 * scrolling the control back, and Release unhooks what the constructor hooked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// Binds a Guna2HScrollBar or Guna2VScrollBar to a control: the bar takes the control's scroll
    /// range and position, moving the bar scrolls the control, and the control's own scrolling
    /// (wheel, keys, a new size or content) moves the bar.
    /// </summary>
    internal class ScrollBindingHelper
    {
        /// <summary>
        /// Looked up by name on the control's actual type; names a type lacks are skipped, so one
        /// list covers list boxes, trees, grids and text boxes.
        /// </summary>
        private static readonly string[] ScrollEvents = { "Scroll", "MouseWheel", "KeyUp", "Resize", "Layout", "SelectedIndexChanged", "TextChanged", "AfterExpand", "AfterCollapse", "RowsAdded", "RowsRemoved" };
        private readonly Control control;
        private readonly Guna2HScrollBar bar;
        /// <summary>
        /// Each event is kept with its exact delegate, since RemoveEventHandler needs that same
        /// delegate to unhook.
        /// </summary>
        private readonly List<Tuple<System.Reflection.EventInfo, Delegate>> hooks = new List<Tuple<System.Reflection.EventInfo, Delegate>>();
        private bool syncing;

        public ScrollBindingHelper(Control control, Guna2HScrollBar bar)
        {
            this.control = control;
            this.bar = bar;
            foreach (var name in ScrollEvents)
            {
                var info = control.GetType().GetEvent(name);
                if (info == null)
                    continue;
                // One method serves every event: it binds wherever the event's argument type
                // derives from EventArgs, and CreateDelegate throws otherwise.
                var handler = Delegate.CreateDelegate(info.EventHandlerType, this, typeof(ScrollBindingHelper).GetMethod(nameof(OnControlScrolled), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
                info.AddEventHandler(control, handler);
                hooks.Add(Tuple.Create(info, handler));
            }
            bar.ValueChanged += OnBarValueChanged;
            Sync();
        }

        public void Release()
        {
            foreach (var hook in hooks)
                hook.Item1.RemoveEventHandler(control, hook.Item2);
            bar.ValueChanged -= OnBarValueChanged;
        }

        private void OnControlScrolled(object sender, EventArgs e)
        {
            Sync();
        }

        /// <summary>
        /// The control's scroll range (0 to maximum), its page and its position, as a ScrollBar
        /// counts them.
        /// </summary>
        private void Read(out int maximum, out int page, out int position)
        {
            switch (control)
            {
                case TextBoxBase text:
                    // Lines counted from the first one's number (0 on Windows, 1 on Mono); the first
                    // character's distance from the top (up on Windows, down on Mono) is the scroll.
                    maximum = text.GetLineFromCharIndex(text.TextLength) - text.GetLineFromCharIndex(0);
                    page = Math.Max(1, text.ClientSize.Height / Math.Max(1, text.Font.Height));
                    position = (int)Math.Round(Math.Abs(text.GetPositionFromCharIndex(0).Y) / (double)Math.Max(1, text.Font.Height));
                    break;
                case ListBox list:
                    // An empty list gives -1, which Sync raises to 0.
                    maximum = list.Items.Count - 1;
                    page = Math.Max(1, list.ClientSize.Height / Math.Max(1, list.ItemHeight));
                    position = list.TopIndex;
                    break;
                case DataGridView grid:
                    maximum = grid.Rows.Count - 1;
                    page = Math.Max(1, grid.DisplayedRowCount(false));
                    // FirstDisplayedScrollingRowIndex is -1 when no row is shown, hence the clamp.
                    position = Math.Max(0, grid.FirstDisplayedScrollingRowIndex);
                    break;
                case TreeView tree:
                    // The tree's rows in display order, so a node's index is its row.
                    var nodes = ShownNodes(tree.Nodes).ToList();
                    maximum = nodes.Count - 1;
                    page = Math.Max(1, tree.VisibleCount);
                    position = Math.Max(0, nodes.IndexOf(tree.TopNode));
                    break;
                default:
                    // A control that is not a ScrollableControl, or whose bar on this axis is
                    // hidden, reads as range 0, page 1, position 0.
                    var scroll = control as ScrollableControl;
                    var properties = bar.Vertical ? (ScrollProperties)scroll?.VerticalScroll : scroll?.HorizontalScroll;
                    maximum = properties?.Visible == true ? properties.Maximum : 0;
                    page = properties?.Visible == true ? properties.LargeChange : 1;
                    position = properties?.Visible == true ? properties.Value : 0;
                    break;
            }
        }

        private static IEnumerable<TreeNode> ShownNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                // Children show only under an expanded node, so a collapsed node hides its whole
                // subtree whatever the children's own state.
                if (node.IsExpanded)
                    foreach (var child in ShownNodes(node.Nodes))
                        yield return child;
            }
        }

        private void Sync()
        {
            Read(out int maximum, out int page, out int position);
            syncing = true;
            bar.Minimum = 0;
            bar.Maximum = Math.Max(0, maximum);
            bar.LargeChange = page;
            // Value goes last, after the range it has to fall in.
            bar.Value = position;
            syncing = false;
        }

        private void OnBarValueChanged(object sender, EventArgs e)
        {
            if (syncing)
                return;
            int position = bar.Value;
            switch (control)
            {
                case TextBoxBase text:
                    Read(out int lines, out int page, out int first);
                    text.SelectionStart = text.GetFirstCharIndexFromLine(Math.Min(lines, position > first ? position + page - 1 : position));
                    text.ScrollToCaret();
                    break;
                case ListBox list:
                    list.TopIndex = position;
                    break;
                case DataGridView grid:
                    if (position < grid.Rows.Count)
                        grid.FirstDisplayedScrollingRowIndex = position;
                    break;
                case TreeView tree:
                    // Past the last shown node ElementAtOrDefault gives null, and the top node
                    // stays.
                    tree.TopNode = ShownNodes(tree.Nodes).ElementAtOrDefault(position) ?? tree.TopNode;
                    break;
                case ScrollableControl scroll:
                    var at = scroll.AutoScrollPosition;
                    // AutoScrollPosition reads negative but is set with positive values, so the
                    // other axis is negated to keep it: read (-20,-50), vertical bar at 80, set
                    // (20,80).
                    scroll.AutoScrollPosition = bar.Vertical ? new Point(-at.X, position) : new Point(position, -at.Y);
                    break;
            }
        }
    }
}
