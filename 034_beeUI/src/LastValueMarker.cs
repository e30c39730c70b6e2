// LastValueMarker: not in the source; written from its callers (024, 048, 060, 061). It draws the last
// value of a chart series as a tag on the Y axis the series is plotted on, like HorizontalValueMarker does
// for the X axis.
namespace beeUI
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms.DataVisualization.Charting;

    public class LastValueMarker
    {
        protected ChartArea area;
        protected string name;

        public Series Series { get; }

        public string LabelFormat { get; set; }

        public Func<double, string> LabelFormatter { get; set; }

        /// <summary>Draws the tag on the right axis even for a series on the primary (left) axis.</summary>
        public bool ForceRightAxisLabel { get; set; }

        public LastValueMarker(ChartArea area, Series series, string name)
        {
            this.area = area;
            this.Series = series;
            this.name = name;
        }

        /// <summary>
        /// plotRect is the inner plot area relative to the chart area; xoffset is the chart area's left edge.
        /// </summary>
        public void Paint(Graphics g, Font f, Rectangle plotRect, double xoffset)
        {
            if (g == null || f == null || area == null || Series == null || !Series.Enabled)
                return;
            // Any drawing or formatting error is swallowed, so a failed tag is simply not drawn.
            try
            {
                DataPoint last = Series.Points.LastOrDefault(p => !p.IsEmpty && p.YValues.Length > 0);
                if (last == null)
                    return;
                Paint(g, f, plotRect, xoffset, Series.YAxisType, last.YValues[0], Series.Color);
            }
            catch { }
        }

        /// <summary>
        /// The same tag for a marker made without a series (052's risk/reward chart): the caller gives the
        /// axis, the value and the colour.
        /// </summary>
        public void Paint(Graphics g, Font f, Rectangle plotRect, double xoffset, AxisType axisType, double value, Color color)
        {
            if (g == null || f == null || area == null || double.IsNaN(value) || double.IsInfinity(value))
                return;
            try
            {
                bool right = ForceRightAxisLabel || axisType == AxisType.Secondary;
                Axis axis = axisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
                string s = LabelFormatter != null ? LabelFormatter(value) : value.ToString(LabelFormat ?? "");
                if (!string.IsNullOrEmpty(name))
                    s = name + " " + s;
                SizeF size = g.MeasureString(s, f);
                double y = axis.ValueToPixelPosition(value) - size.Height / 2 - 1;
                double x = right ? xoffset + plotRect.Right + 1 : xoffset + plotRect.Left - size.Width - 3;
                Rectangle rect = new Rectangle((int)x, (int)y, (int)size.Width + 2, (int)size.Height + 2);
                Color fore = (0.2126 * color.R + 0.7152 * color.G + 0.0722 * color.B) < 128 ? Color.White : Color.Black;
                g.FillRectangle(new SolidBrush(color), rect);
                g.DrawString(s, f, new SolidBrush(fore), rect.Left + 1, rect.Top + 1);
            }
            catch { }
        }
    }
}
