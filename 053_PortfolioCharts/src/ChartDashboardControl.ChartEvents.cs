/*
 * Handles mouse and paint events for the dashboard chart. A click on a legend entry toggles that
 * series, while a left-button press elsewhere starts a horizontal pan. ChartMouseMove reads the
 * pan's start state on every move to shift the X axis. Without a drag, moving the mouse shows the
 * hovered series name as a tooltip, and otherwise records the cursor X and repaints. RebuildLegend
 * replaces the legend with one entry per series sorted by name, and the paint handlers draw a
 * vertical gradient background and a one-pixel border.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;
using LegendItem = System.Windows.Forms.DataVisualization.Charting.LegendItem;
using Legend = System.Windows.Forms.DataVisualization.Charting.Legend;
using LegendCell = System.Windows.Forms.DataVisualization.Charting.LegendCell;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;
using HitTestResult = System.Windows.Forms.DataVisualization.Charting.HitTestResult;

#endregion

namespace PortfolioCharts
{
    internal sealed partial class ChartDashboardControl : AbstractPartControl
    {
        private void ChartMouseDown(object j, MouseEventArgs m)
        {
            // Legend hits are checked first and end the handler, so clicking a legend entry never
            // starts a pan.
            HitTestResult hit = chart.HitTest(m.X, m.Y);
            if (hit != null && hit.Object != null)
            {
                LegendItem legendItem = hit.Object as LegendItem;
                if (legendItem != null)
                {
                    // The match relies on RebuildLegend setting each item's SeriesName to its
                    // series' Name. If two series share a name, the first one is toggled.
                    Series series = chart.Series.FirstOrDefault(t => t.Name == legendItem.SeriesName);
                    if (series != null)
                    {
                        series.Enabled = !series.Enabled;
                    }
                    return;
                }
            }

            // Any other button clears the drag flag, so only a left press pans.
            holdings.IsVisible = m.Button == MouseButtons.Left;
            if (holdings.IsVisible)
            {
                // The start pixel and both axis bounds are captured once here. holdings.Opacity
                // keeps holdings.BarWidth as it was at press time, and each move recomputes from
                // these values rather than from the previous move.
                dragStartX = m.X;
                lastValue = axisMinimum;
                holdings.Opacity = holdings.BarWidth;
            }
        }

        private void ChartMouseMove(object j, MouseEventArgs m)
        {
            string text = string.Empty;
            if (holdings.IsVisible)
            {
                // A NaN bound, or a range that is empty or inverted, stops the pan before the
                // tooltip is touched.
                if (double.IsNaN(lastValue) || double.IsNaN(holdings.Opacity))
                {
                    return;
                }
                double range = holdings.Opacity - lastValue;
                if (range < double.Epsilon)
                {
                    return;
                }
                // Example: with a start range of 0 to 100 on a chart 500 pixels wide, dragging 50
                // pixels right gives num 0.1. The minimum becomes 0 - 0.1*100 = -10 and the
                // maximum 90, so the range width stays 100.
                double num = (double)(m.X - dragStartX) / chart.ClientSize.Width;
                double num2 = lastValue - num * range;
                axisMinimum = num2;
                holdings.BarWidth = num2 + range;
                chart.ChartAreas[0].AxisX.Minimum = axisMinimum;
                chart.ChartAreas[0].AxisX.Maximum = holdings.BarWidth;
            }
            else
            {
                bool flag = false;
                HitTestResult hit = chart.HitTest(m.X, m.Y);
                if (hit != null && hit.Object != null)
                {
                    // Legend parts and data points count as hits, so hovering them leaves
                    // lastFocusedIndex unchanged and skips the repaint.
                    if (hit.Object is LegendItem || hit.Object is Legend || hit.Object is LegendCell)
                    {
                        flag = true;
                    }
                    if (hit.ChartElementType == ChartElementType.DataPoint && hit.Series != null)
                    {
                        flag = true;
                        text = hit.Series.LegendText;
                        if (string.IsNullOrEmpty(text))
                        {
                            text = hit.Series.Name;
                        }
                    }
                }
                if (!flag)
                {
                    lastFocusedIndex = m.X;
                    chart.Invalidate();
                }
            }
            // An empty string clears the tooltip when no data point is under the cursor.
            toolTip.SetToolTip(chart, text);
        }

        private void RebuildLegend(object j, CustomizeLegendEventArgs m)
        {
            // Default items are discarded so the legend lists only the entries built here.
            m.LegendItems.Clear();
            // Series are copied with ToList and sorted by Name, so the legend order is
            // alphabetical whatever order the series were added in.
            using (IEnumerator<Series> enumerator = (from t in chart.Series.ToList()
                orderby t.Name
                select t).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Series series = enumerator.Current;
                    string value = series.LegendText;
                    if (string.IsNullOrEmpty(value))
                    {
                        value = series.Name;
                    }
                    LegendItem legendItem = new LegendItem();
                    legendItem.SeriesName = series.Name;
                    legendItem.ImageStyle = LegendImageStyle.Rectangle;
                    legendItem.BorderColor = PortfolioCorrelationPanel.MakeColor(605, 606);
                    // A new GUID gives every item a distinct Name. SeriesName is what ties the
                    // item back to its series for ChartMouseDown.
                    legendItem.Name = Guid.NewGuid().ToString();
                    LegendCell item = new LegendCell(LegendCellType.Text, value, ContentAlignment.MiddleLeft)
                    {
                        ForeColor = series.Enabled ? series.Color : Color.DimGray
                    };
                    legendItem.Cells.Add(item);
                    // Disabled series keep their hue at alpha 105 in the swatch and use DimGray
                    // text.
                    if (series.Enabled)
                    {
                        legendItem.Color = series.Color;
                    }
                    else
                    {
                        legendItem.Color = Color.FromArgb(105, series.Color);
                    }
                    m.LegendItems.Add(legendItem);
                }
            }
        }

        private void PaintBackgroundGradient(object j, PaintEventArgs m)
        {
            try
            {
                // LinearGradientBrush cannot be built from a zero-width or zero-height rectangle,
                // so empty clip regions are skipped. An angle of 90 runs the gradient top to
                // bottom from BackColor to BackSecondaryColor.
                if (m.ClipRectangle.Width >= 1 && m.ClipRectangle.Height >= 1)
                {
                    using (Brush brush = new LinearGradientBrush(m.ClipRectangle, chart.BackColor, chart.BackSecondaryColor, 90f))
                    {
                        m.Graphics.FillRectangle(brush, m.ClipRectangle);
                    }
                }
            }
            catch
            {
            }
        }

        private void PaintBorder(object j, PaintEventArgs m)
        {
            try
            {
                using (Pen pen = new Pen(Color.FromArgb(76, 139, 197), 1f))
                {
                    Rectangle clip = m.ClipRectangle;
                    // DrawRectangle covers width+1 by height+1 pixels, so subtracting one keeps
                    // the right and bottom edges inside the clip. Because the outline follows the
                    // clip rectangle, a partial repaint outlines only that region.
                    m.Graphics.DrawRectangle(pen, clip.X, clip.Y, clip.Width - 1, clip.Height - 1);
                }
            }
            catch
            {
            }
        }
    }
}
