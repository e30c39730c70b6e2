// The drawing passes DrawChart, OnKeyDown and OnGotFocus call; written from those callers and
// the panel members they hand on to.
using System;
using System.Linq;
using System.Windows.Forms;
using Charting;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// Labels the last value of the indicator on the price axis of its panel: the last price of
        /// a series, or the last value of each line of a chart indicator.
        /// </summary>
        private void DrawPriceMarkers(D2DGraphics graphics, ChartIndicator2 indicator)
        {
            ChartObjectStore panel = indicator.GetHost();
            if (panel == null)
                return;

            if (indicator is AverageTrueRangeIndicator series)
            {
                DataFeed.BarSerie bars = series.GetLineWidth();
                if (bars != null && OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(bars, 'd', 109) > 0)
                    DrawPriceMarker(graphics, panel, bars.GetLastPrice(), CrossHairTextBackgroundColor);
                return;
            }

            if ((object)indicator is ChartIndicator lines)
            {
                foreach (var line in lines.GetSeries().Values)
                {
                    var values = line?.GetValues();
                    if (values != null && values.Count > 0)
                        DrawPriceMarker(graphics, panel, values[values.Count - 1], line.Color);
                }
            }
        }

        private void DrawPriceMarker(D2DGraphics graphics, ChartObjectStore panel, double value, D2DColor back)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return;
            float y = (float)panel.PriceToY(value);
            if (!(y > panel.LowerBound + panel.Offset) || !(y < panel.Height))
                return;
            string label = panel.FormatLabel(value);
            var size = MeasureText(graphics, label, Font);
            var rect = new D2DRect(plotWidth - rightPadding + 2f, y - size.height * 0.5f, rightPadding - 3f, size.height + 4f);
            graphics.FillRectangle(rect, back);
            graphics.DrawText(label, CrossHairTextColor, Font, rect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Near);
        }

        // order lines are drawn again after the axes so they stay on top of them
        private void DrawLineSeries(D2DGraphics graphics, OrderLine line) => line.Draw(graphics);

        private void RenderLayers(D2DGraphics graphics, double x, double y, int panelIndex)
        {
            foreach (var series in seriesList)
            {
                if (series != null && series.IsCrosshairVisible)
                    series.DrawCrossHair(graphics, x, y, panelIndex);
            }
        }

        /// <summary>
        /// The Delete key removes the selected drawing; false when no panel holds the key.
        /// </summary>
        private bool DeleteObjectByKey(string key)
        {
            foreach (var series in seriesList)
            {
                if (series != null && series.RemoveObject(key))
                {
                    RefreshSeries(true);
                    return true;
                }
            }
            return false;
        }

        public void RecalculateYScales()
        {
            foreach (var series in seriesList)
                series?.RecalculateScale();
        }

        private void ResetYScales() => RecalculateYScales();

        // after a legend or axis drag ends, the release point is handled as a move with no button
        private void HandlePointer(D2DPoint point) => HandleMouseMove(0, point);
    }
}
