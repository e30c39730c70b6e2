/*
 * Keeps a grid of securities in step with the strategy's ordered list, paints the panel
 * background, and turns range slider moves into axis bounds. RefreshGridRows matches existing rows
 * to securities through each row's Tag, drops stale rows, adds rows for new securities and then
 * refills every tagged row. PaintBackground fills a vertical gradient over the chart area and a
 * solid strip over the slider and content panel below it. OnRangeChanged stores the selected index
 * span with rounded Y bounds in viewState.Range and posts message 1026 to HWND, while ApplyRange
 * passes such a tuple to SetAxisRanges.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChartPanel : AbstractPartControl
    {
        private void RefreshGridRows()
        {
            if (strategy == null)
            {
                return;
            }

            var securities = strategy.GetOrderedSecuritiesList();

            // A null or empty list clears every row.
            if (securities == null || securities.Count < 1)
            {
                superGrid.PrimaryGrid.Rows.Clear();
                return;
            }

            var rowsToRemove = new List<GridRow>();

            foreach (var element in superGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;

                if (row == null)
                {
                    continue;
                }

                var security = row.Tag as Security;

                if (security == null)
                {
                    rowsToRemove.Add(row);
                    continue;
                }

                // Each matched security is taken out of the obtained list, so what remains
                // afterwards has no row yet; a security listed twice matches one row per
                // occurrence.
                if (securities.Contains(security))
                {
                    securities.Remove(security);
                }
                else
                {
                    rowsToRemove.Add(row);
                }
            }

            // Stale rows are collected first and removed after the loop, so the row collection is
            // not changed while it is being enumerated.
            foreach (var row in rowsToRemove)
            {
                superGrid.PrimaryGrid.Rows.Remove(row);
            }

            foreach (var security in securities)
            {
                var row = new GridRow();
                FillRowCells(row, superGrid.PrimaryGrid);
                row.Tag = security;
                superGrid.PrimaryGrid.Rows.Add(row);
            }

            // Kept rows are refilled too, not only the new ones.
            foreach (var element in superGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;

                if (row == null)
                {
                    continue;
                }

                var security = row.Tag as Security;

                if (security != null)
                {
                    FillSecurityRow(row, security);
                }
            }
        }

        private void PaintBackground(object sender, PaintEventArgs e)
        {
            // Any exception while painting is swallowed by the empty catch, leaving the area
            // unpainted instead of failing.
            try
            {
                // An empty clip area has nothing to repaint, so it is skipped.
                if (e.ClipRectangle.Width < 1 || e.ClipRectangle.Height < 1)
                {
                    return;
                }

                var bounds = ((Control)sender).ClientRectangle;

                // The chart area and the footer tile the client area: with a height of 400, a
                // slider of 30 and a content panel of 70, the chart covers 0 to 300 and the footer
                // covers 300 to 400.
                var chartRectangle = new Rectangle(
                    bounds.Left,
                    bounds.Top,
                    bounds.Width,
                    bounds.Height - viewState.Slider.Height - contentPanel.Height);

                // The 90 degree angle makes the gradient run top to bottom, ending in the
                // secondary colour that the footer repeats.
                using (var gradientBrush = new LinearGradientBrush(chartRectangle,
                           viewState.Chart.BackColor, viewState.Chart.BackSecondaryColor, 90f))
                {
                    e.Graphics.FillRectangle(gradientBrush, chartRectangle);
                }

                var footerRectangle = new Rectangle(
                    bounds.Left,
                    bounds.Bottom - viewState.Slider.Height - contentPanel.Height,
                    bounds.Width,
                    viewState.Slider.Height + contentPanel.Height);

                using (var footerBrush = new SolidBrush(viewState.Chart.BackSecondaryColor))
                {
                    e.Graphics.FillRectangle(footerBrush, footerRectangle);
                }
            }
            catch
            {
                // ignored
            }
        }

        private void OnRangeChanged(object sender, RangeSliderEventArgs e)
        {
            var slider = (NRangeSlider)sender;

            // The casts truncate the slider's range ends toward zero.
            int begin = (int)slider.Range.Begin;
            int end = (int)slider.Range.End;

            if (begin >= end)
            {
                return;
            }

            double minimum = double.PositiveInfinity;
            double maximum = double.NegativeInfinity;

            // The end index is inclusive and is clamped to the last point.
            int last = Math.Min(end, chartSeries.Points.Count - 1);

            for (int index = begin; index <= last; index++)
            {
                var point = chartSeries.Points[index];

                if (point == null || point.YValues == null || point.YValues.Length == 0)
                {
                    continue;
                }

                double value = point.YValues[0];
                maximum = Math.Max(maximum, value);
                minimum = Math.Min(minimum, value);
            }

            // With no usable point in the span, both bounds become NaN.
            if (double.IsInfinity(minimum) || double.IsInfinity(maximum))
            {
                minimum = maximum = double.NaN;
            }
            else
            {
                // Bounds always include at least -2.5 to 2.5 and are rounded outward to whole
                // numbers; values from 0.3 to 4.2 give -3 to 5.
                maximum = Math.Max(maximum, 2.5);
                minimum = Math.Min(minimum, -2.5);
                minimum = Math.Floor(minimum);
                maximum = Math.Ceiling(maximum);
            }

            // The tuple order is begin, end, minimum, maximum.
            viewState.Range.Value = new Tuple<double, double, double, double>(begin, end, minimum, maximum);
            UIExtensions.PostMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyRange(Tuple<double, double, double, double> range)
        {
            // A null range is ignored, and the items are passed in the order OnRangeChanged stores
            // them.
            if (range != null)
            {
                SetAxisRanges(range.Item1, range.Item2, range.Item3, range.Item4);
            }
        }
    }
}
