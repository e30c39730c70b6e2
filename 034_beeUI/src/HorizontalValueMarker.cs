/*
 * Draws a value label as a filled box beside a chart plot area, placed along the plot at the
 * position the axis gives for a value. The box goes below the plot for the primary axis type and
 * above it otherwise, shifted by a caller-supplied offset. Its text is either the value printed
 * with the current format or caller-supplied text, drawn in black or white depending on how bright
 * the box color is. Format and Digits lock on the instance, and setting Digits also rewrites
 * Format.
 */
namespace beeUI
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class HorizontalValueMarker
    {
        // --------------- protected members --------------------
        protected Axis axis;
        protected Color color = Color.FromArgb(246, 135, 140); // by default the horizontal line is red
        /// <summary>
        /// Set either directly by the first constructor or derived from Digits; double.ToString
        /// with a null format uses the general format.
        /// </summary>
        protected string format;
        protected int digits = 2;
        protected AxisType axisType;
        // --------------- public methods --------------------
        public Color BackgroundColor
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// Shares the instance lock with Digits, so a Digits update replaces digits and format
        /// together.
        /// </summary>
        public string Format
        {
            get
            {
                lock (this)
                {
                    return format;
                }
            }
            set
            {
                lock (this)
                {
                    format = value;
                }
            }
        }

        public int Digits
        {
            get
            {
                lock (this)
                {
                    return digits;
                }
            }
            set
            {
                lock (this)
                {
                    // Negative counts are clamped, so Digits = -1 gives "f0", and Digits = 3 gives
                    // "f3", which prints 1.23456 as "1.235".
                    if (value < 0)
                        value = 0;

                    digits = value;
                    format = "f" + value;
                }
            }
        }

        public HorizontalValueMarker(Axis axis, AxisType axisType, Color color, string format)
        {
            this.axis = axis;
            this.axisType = axisType;
            this.color = color;
            this.format = format;
        }

        public HorizontalValueMarker(Axis axis, AxisType axisType, Color color, int digits)
        {
            this.axis = axis;
            this.axisType = axisType;
            this.color = color;
            // Assigns through the property so the clamp applies and the format string is built
            // from the digit count.
            this.Digits = digits;
        }

        public void Paint(Graphics g, Font f, Rectangle plotRect, double value, double yoffset)
        {
            if (!Enabled)
                return;
            if (axis == null)
                return;
            if (g == null)
                return;

            if (f == null)
                return;
            try
            {
                string s = value.ToString(Format);
                SizeF size = g.MeasureString(s, f);
                // The box is centred on this axis position of the value; only the vertical
                // placement depends on the plot rectangle.
                double tickPos = axis.ValueToPosition(value);
                if (axisType == AxisType.Primary)
                {
                    // Primary puts the label's top 8 below the plot bottom; otherwise the label's
                    // bottom edge ends 8 above the plot top.
                    yoffset += plotRect.Bottom + 8;
                }
                else
                {
                    yoffset += plotRect.Top - 8 - size.Height;
                }
                // Example: text 40 wide and 14 high at position 200 gives h 20, x 179 and a 42 by
                // 16 box, so the text is centred with a 1 pixel margin each side.
                int h = (int)(size.Width / 2);
                int x = (int)(tickPos - h - 1);
                int y = (int)(yoffset - 3);
                Rectangle rProgress = new Rectangle(x, y, (int)size.Width + 2, (int)size.Height + 2);
                // Weighted luminance of the box color picks the text color; the default (246, 135,
                // 140) gives about 52.3 + 96.6 + 10.1 = 159, so its text is black.
                Color c = color;
                // determine best contrasting color from the background color
                if ((0.2126 * c.R + 0.7152 * c.G + 0.0722 * c.B) < 128)
                {
                    c = Color.White;
                }
                else
                {
                    c = Color.Black;
                }
                // The box uses the marker color itself, and the text starts 1 pixel inside its
                // corner.
                g.FillRectangle(new SolidBrush(color), rProgress);
                g.DrawString(s, f, new SolidBrush(c), rProgress.Left + 1, rProgress.Top + 1);
            }
            catch { }
        }

        /// <summary>
        /// Same layout as the other Paint, but the caller's text is drawn and value only sets the
        /// position.
        /// </summary>
        public void Paint(Graphics g, Font f, Rectangle plotRect, double value, string text, double yoffset)
        {
            if (!Enabled)
                return;
            if (axis == null)
                return;
            if (g == null)
                return;

            if (f == null)
                return;
            try
            {
                string s = text;
                SizeF size = g.MeasureString(s, f);
                double tickPos = axis.ValueToPosition(value);
                if (axisType == AxisType.Primary)
                {
                    yoffset += plotRect.Bottom + 8;
                }
                else
                {
                    yoffset += plotRect.Top - 8 - size.Height;
                }
                int h = (int)(size.Width / 2);
                int x = (int)(tickPos - h - 1);
                int y = (int)(yoffset - 3);
                Rectangle rProgress = new Rectangle(x, y, (int)size.Width + 2, (int)size.Height + 2);
                Color c = color;
                // determine best contrasting color from the background color
                if ((0.2126 * c.R + 0.7152 * c.G + 0.0722 * c.B) < 128)
                {
                    c = Color.White;
                }
                else
                {
                    c = Color.Black;
                }
                g.FillRectangle(new SolidBrush(color), rProgress);
                g.DrawString(s, f, new SolidBrush(c), rProgress.Left + 1, rProgress.Top + 1);
            }
            catch { }
        }
        /// <summary>
        /// Starts enabled; while false, both Paint methods return without drawing.
        /// </summary>
        private bool enabled = true;
        public bool Enabled { get => enabled; set => enabled = value; }
    }
}
