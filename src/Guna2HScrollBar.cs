using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// A horizontal scroll bar painted as a plain track (BackColor) and thumb (ForeColor), with
    /// the range, value and events of a ScrollBar; BindingContainer binds it to a container's
    /// horizontal scroll.
    /// </summary>
    [Description("A HScrollBar control.")]
    [ToolboxBitmap(typeof(HScrollBar))]
    [DefaultEvent("Scroll")]
    public class Guna2HScrollBar : Control
    {
        /// <summary>
        /// These starting values match the DefaultValue attributes below: 0, 100, 1 and 10.
        /// </summary>
        private int minimum, maximum = 100, value, smallChange = 1, largeChange = 10;
        /// <summary>
        /// -1 means no thumb drag; otherwise it holds the pointer's distance from the thumb's
        /// start.
        /// </summary>
        private int dragOffset = -1;
        private Control container;
        private ScrollBindingHelper binding;

        public Guna2HScrollBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            TabStop = false;
            BackColor = Color.FromArgb(232, 232, 232);
            ForeColor = Color.FromArgb(160, 160, 160);
        }

        public event ScrollEventHandler Scroll;

        public event EventHandler ValueChanged;

        [DefaultValue(typeof(Control), "")]
        [Description("Bind scrollbar to a scrollable container, e.g: 'Panel', 'FlowLayoutPanel', 'UserControl' or 'ContainerControl'.")]
        public virtual Control BindingContainer
        {
            get { return container; }
            set
            {
                // The old binding is released before a new one is made, so the old container stops
                // driving this bar; null just unbinds.
                container = value;
                binding?.Release();
                binding = value == null ? null : new ScrollBindingHelper(value, this);
            }
        }

        /// <summary>
        /// Raising Minimum above Maximum pulls Maximum up with it; Value is set again so it is
        /// clamped into the new range.
        /// </summary>
        [DefaultValue(0)]
        public int Minimum { get { return minimum; } set { minimum = value; maximum = Math.Max(value, maximum); Value = this.value; Invalidate(); } }

        /// <summary>
        /// Lowering Maximum below Minimum pulls Minimum down with it, and Value is clamped again.
        /// </summary>
        [DefaultValue(100)]
        public int Maximum { get { return maximum; } set { maximum = value; minimum = Math.Min(value, minimum); Value = this.value; Invalidate(); } }

        /// <summary>
        /// A negative step is stored as 0.
        /// </summary>
        [DefaultValue(1)]
        public int SmallChange { get { return smallChange; } set { smallChange = Math.Max(0, value); } }

        /// <summary>
        /// LargeChange moves the highest reachable value, so Value is clamped again.
        /// </summary>
        [DefaultValue(10)]
        public int LargeChange { get { return largeChange; } set { largeChange = Math.Max(0, value); Value = this.value; Invalidate(); } }

        /// <summary>
        /// Kept between Minimum and the highest value the thumb reaches, Maximum - LargeChange + 1.
        /// </summary>
        [DefaultValue(0)]
        public int Value
        {
            get { return value; }
            set
            {
                // With the defaults (0, 100, LargeChange 10) this gives 0 to 91; setting the
                // current value raises no event.
                value = Math.Max(minimum, Math.Min(MaximumValue, value));
                if (this.value == value)
                    return;
                this.value = value;
                Invalidate();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The only switch between the two axes; it decides Length, the thumb's shape and the
        /// Scroll orientation.
        /// </summary>
        internal virtual bool Vertical => false;

        /// <summary>
        /// A LargeChange of 0 counts as 1, so the top is Maximum itself; the result never falls
        /// below Minimum.
        /// </summary>
        private int MaximumValue => Math.Max(minimum, maximum - Math.Max(1, largeChange) + 1);

        private int Length => Vertical ? Height : Width;

        /// <summary>
        /// The thumb's start and length along the track: LargeChange's part of the range.
        /// </summary>
        internal Rectangle ThumbRectangle
        {
            get
            {
                // The thumb has at least 10 px and at most the whole track; long keeps the product
                // from overflowing. Example: 290 px, range 0 to 100 and LargeChange 20 give 290 *
                // 20 / 101 = 57.
                int length = Math.Min(Length, Math.Max(10, (int)((long)Length * largeChange / Math.Max(1, maximum - minimum + 1))));
                // When there is no range to move in, the thumb sits at 0, which also avoids
                // dividing by zero. Example: value 40 of 0 to 81 gives (290 - 57) * 40 / 81 = 115.
                int start = MaximumValue == minimum ? 0 : (int)((long)(Length - length) * (value - minimum) / (MaximumValue - minimum));
                return Vertical ? new Rectangle(0, start, Width, length) : new Rectangle(start, 0, length, Height);
            }
        }

        private void MoveBy(int newValue, ScrollEventType type)
        {
            int old = value;
            Value = newValue;
            // Raised even when clamping left the value unchanged, with the old and new values
            // equal.
            Scroll?.Invoke(this, new ScrollEventArgs(type, old, value, Vertical ? ScrollOrientation.VerticalScroll : ScrollOrientation.HorizontalScroll));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The bar takes focus on a click even though TabStop is off.
            Focus();
            var thumb = ThumbRectangle;
            int at = Vertical ? e.Y : e.X, start = Vertical ? thumb.Y : thumb.X;
            // A press on the thumb starts a drag; a press elsewhere pages one LargeChange toward
            // the pointer.
            if (thumb.Contains(e.Location))
                dragOffset = at - start;
            else
                MoveBy(value + (at < start ? -largeChange : largeChange), at < start ? ScrollEventType.LargeDecrement : ScrollEventType.LargeIncrement);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragOffset >= 0)
            {
                var thumb = ThumbRectangle;
                int free = Length - (Vertical ? thumb.Height : thumb.Width);
                int at = (Vertical ? e.Y : e.X) - dragOffset;
                // The inverse of the thumb's start formula; free <= 0 avoids dividing by zero, and
                // Value clamps a pointer dragged past either end.
                MoveBy(free <= 0 ? minimum : minimum + (int)Math.Round((double)at * (MaximumValue - minimum) / free), ScrollEventType.ThumbTrack);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragOffset >= 0)
                MoveBy(value, ScrollEventType.EndScroll);
            dragOffset = -1;
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // One notch (Delta 120) moves three SmallChanges, and wheeling up lowers the value;
            // partial deltas under 120 round to 0 in integer division.
            int step = -e.Delta / 120 * smallChange * 3;
            MoveBy(value + step, step < 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement);
            base.OnMouseWheel(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The whole track is cleared before the thumb is drawn over it.
            e.Graphics.Clear(BackColor);
            using (var thumb = new SolidBrush(ForeColor))
                e.Graphics.FillRectangle(thumb, ThumbRectangle);
            base.OnPaint(e);
        }
    }
}
