/*
 * Draws a crosshair readout on the comparison chart while the left mouse button is held, and
 * resets or hides the chart otherwise. PaintChart clears the crosshair and then picks one point
 * index from the view's offset. It collects each tagged series' Y value at that index, keyed by
 * point tag, and hands them to the crosshair. It also works out the inner plot rectangle in
 * pixels. ResetAxes sets the selected index to -1, which makes later PaintChart calls stop right
 * after clearing.
 */
namespace IxroLio.Volatility.Controls.Comparison
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using DataPoint = System.Windows.Forms.DataVisualization.Charting.DataPoint;
    using Font = System.Drawing.Font;
    using Panel = System.Windows.Forms.Panel;
    using Point = System.Drawing.Point;
    using Size = System.Drawing.Size;

    public partial class CtlHistoricalImpliedComparison
    {
        private void PaintChart(object sender, PaintEventArgs e)
        {
            try
            {
                if (DesignMode)
                    return;

                // Clearing comes before every early return below, so a paint that draws nothing
                // still leaves the crosshair cleared.
                ClearCrosshair(view.CrossHair, '\u037A', 883);

                if (GetSelectedIndex() < 0)
                    return;

                if (Control.MouseButtons != MouseButtons.Left)
                    return;

                // Longest series length across the chart; it bounds the index chosen below.
                int number_of_points = 0;

                foreach (Series series in view.ChartView.Series)
                {
                    if (series is null)
                        continue;

                    number_of_points = Math.Max(number_of_points, series.Points.Count);
                }

                if (number_of_points < 1)
                    return;

                // The offset is taken as one past the index and clamped to the valid range: offset
                // 0 gives index 0, and offset 50 with 30 points gives index 29.
                int index = view.Offset - 1;

                if (index < 0)
                    index = 0;

                if (index >= number_of_points)
                    index = number_of_points - 1;

                string xValue = string.Empty;

                Dictionary<string, Tuple<Color, string>> seriesValues =
                    new Dictionary<string, Tuple<Color, string>>();

                foreach (Series series in view.ChartView.Series)
                {
                    // Series without a Tag are left out of the readout, as are series too short to
                    // have a point at the index.
                    if (series.Tag == null)
                        continue;

                    if (series.Points.Count <= index)
                        continue;

                    if (!(series.Points[index] is DataPoint dataPoint))
                        continue;

                    if (!dataPoint.IsEmpty && dataPoint.YValues.Length != 0)
                    {
                        // Untagged points share the empty-string key; when keys repeat, the first
                        // series seen keeps the entry.
                        var key = dataPoint.Tag?.ToString() ?? string.Empty;

                        Color color = series.Color;
                        // The value is formatted with a format string fetched from resources, in
                        // the current culture.
                        string yAxisValue = dataPoint.YValues[0].ToString(
                            IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684264333, typeof(IxroLio.Volatility.Controls.VolatilityViewSettings)),
                            CultureInfo.CurrentCulture);
                        var p = new Tuple<Color, string>(color, yAxisValue);

                        if (seriesValues.ContainsKey(key) is false)
                            seriesValues.Add(key, p);
                    }

                    // The X label comes from the first series reaching this line, even when that
                    // point is empty.
                    if (string.IsNullOrEmpty(xValue))
                        xValue = dataPoint.AxisLabel;
                }

                // The entries are the X label, then a blank entry, then one entry per collected
                // series value with its series colour.
                IxroLio.Volatility.Controls.VolatilityViewSettings.AddOrUpdateEntry(
                    view.CrossHair, xValue, primaryColor, string.Empty, '\u02AB', 692);
                IxroLio.Volatility.Controls.VolatilityViewSettings.AddOrUpdateEntry(
                    view.CrossHair, string.Empty, primaryColor, string.Empty, '\u00CB', 212);

                foreach (var seriesValue in seriesValues)
                {
                    IxroLio.Volatility.Controls.VolatilityViewSettings.AddOrUpdateEntry(
                        view.CrossHair, seriesValue.Key, seriesValue.Value.Item1, seriesValue.Value.Item2, '\u009C', 131);
                }

                ChartArea chartArea = view.ChartView.ChartAreas[0];
                Size clientSize = view.ChartView.ClientSize;
                // Position is in percent of the chart's client size and InnerPlotPosition in
                // percent of the chart area. A client width of 800 with Position.Width 90 gives an
                // area width of 720. InnerPlotPosition X 10 and Width 80 then give plotX 72 and
                // plotWidth 576.
                float areaWidth = chartArea.Position.Width * clientSize.Width * 0.01f;
                float areaHeight = chartArea.Position.Height * clientSize.Height * 0.01f;
                float plotX = chartArea.InnerPlotPosition.X * areaWidth * 0.01f;
                float plotWidth = chartArea.InnerPlotPosition.Width * areaWidth * 0.01f;
                float plotY = chartArea.InnerPlotPosition.Y * areaHeight * 0.01f;
                float plotHeight = chartArea.InnerPlotPosition.Height * areaHeight * 0.01f;

                // Offsets are measured from the chart area's top-left corner, not the client
                // origin.
                Rectangle plotArea = new Rectangle(
                    (int)Math.Round((double)plotX),
                    (int)Math.Round((double)plotY),
                    (int)Math.Round((double)plotWidth),
                    (int)Math.Round((double)plotHeight));

                if (GetSelectedIndex() >= 0 && GetRowCount() >= 0)
                {
                    view.CrossHair.Paint(e.Graphics, e.ClipRectangle, this.Font, secondaryColor,
                        GetSelectedIndex(), GetRowCount(), plotArea);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed so they do not leave the paint handler.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        private void ResetAxes()
        {
            // A selected index of -1 makes PaintChart return after clearing the crosshair.
            SetSelectedIndex(-1);
            SetRowCount(-1);
            IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetStripLineInterval(
                view.ThresholdStrip, double.NegativeInfinity, '\u031F', '\u0309');
        }

        private void HideChartTitles()
        {
            // Titles 1 and 2 are made visible while the chart itself is hidden, and then the
            // selection is reset.
            view.ChartView.Titles[1].Visible = true;
            view.ChartView.Titles[2].Visible = true;
            view.ChartView.Visible = false;
            ResetAxes();
        }
    }
}
