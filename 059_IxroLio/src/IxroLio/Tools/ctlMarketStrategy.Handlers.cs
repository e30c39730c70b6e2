/*
 * Event handlers and helpers for a payoff chart control that draw a hover crosshair, export the
 * chart and refresh the strike step. A mouse press stores the pointer position, but only while
 * isBusy is set. The paint overlay uses that position to snap to the nearest cached price and draw
 * the crosshair inside the plot rectangle. UpdateCursors clears the stored position to -1, which
 * stops the overlay from drawing, and moves the chart cursors out of view.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Tools
{
    using beeUI;

    public partial class ctlMarketStrategy : UserControl
    {
        /// <summary>
        /// Hides the first payoff chart title before showing the error dialog; sender is ignored.
        /// </summary>
        void ShowError(object sender, string message)
        {
            chartView.PayoffChart.Titles[0].Visible = false;
            beeDialogs.ShowTaskError(Resources.ResourceStrings.GetText07(), message, true, null);
        }

        /// <summary>
        /// Returns the y where the line through (x0, y0) and (x1, y1) crosses x = 0, or NaN when
        /// the x values coincide. For example, (-1, 10) and (1, 20) give 1/2 × 10 + 10 = 15.
        /// </summary>
        static double Interpolate(double y0,
            double x0,
            double y1,
            double x1) => Math.Abs(x1 - x0) < double.Epsilon
                ? double.NaN
                : -x0 / (x1 - x0) * (y1 - y0) + y0;

        static double PercentChange(double value, double reference)
        {
            // Non-finite inputs yield 0 rather than propagating.
            if (double.IsNaN(value) || double.IsInfinity(value)
                || double.IsNaN(reference) || double.IsInfinity(reference))
                return 0d;

            // Zero or negative values also yield 0, so 110 against 100 gives 10 but any negative
            // input gives 0.
            if (value < double.Epsilon || reference < double.Epsilon)
                return 0d;

            return (value - reference) * 100d / reference;
        }

        void OnSaveClick(object sender, EventArgs e)
        {
            // The default name combines fixed pieces, lastFilePath and the current time in a
            // looked-up format.
            saveDialog.FileName = string.Concat(
                PremiumIntelligenceUi.SymbolGridControl.DecodeString(151282317, 1, 0),
                lastFilePath,
                ProbabilityMapCalculator.DecodeString(438895240, null, 2, null),
                DateTime.Now.ToString(Forms.frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceUi.ResourceAnchor), 5, 518045365)),
                ProbabilityMapCalculator.DecodeString(438894699, null, 0, null));
            saveDialog.Title = chartView.Title;

            if (saveDialog.ShowDialog() != DialogResult.OK)
                return;

            chartView.PayoffChart.SaveImage(saveDialog.FileName, ImageFormat.Png);
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                RefreshStrikeStep();
        }

        void OnRefreshRequested(object sender, EventArgs e)
            => RefreshStrikeStep();

        void OnSettingsChanged(object sender, EventArgs e)
            => strikeStepInput.Focus();

        /// <summary>
        /// Exceptions are swallowed so a failed press never reaches the UI.
        /// </summary>
        void OnMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (!isBusy)
                    return;

                // X is stored in chartView.Sequence and Y in hoverIndex; isInitialized lets
                // OnChartInvalidated start repainting.
                chartView.Sequence = e.X;
                hoverIndex = e.Y;
                isInitialized = true;
            }
            catch
            {
            }
        }

        void OnPaintOverlay(object sender, PaintEventArgs e)
        {
            try
            {
                // A negative coordinate, as set by UpdateCursors, means there is no hover point to
                // draw.
                if (!isBusy || DesignMode || chartView.Sequence < 0 || hoverIndex < 0)
                    return;

                var chart = chartView.PayoffChart;
                var area = chart.ChartAreas[0];

                double price = area.AxisX.PixelPositionToValue(chartView.Sequence);
                if (double.IsNaN(price))
                    return;

                // Snaps the pointer to a known price so the crosshair label matches a cached
                // point.
                price = FindNearestPrice(price);
                SerializationSupport.AddOrUpdateEntry(crossHairHelper,
                    LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(2, null, 235147763),
                    ForeColor, price, 2, 553, 612);

                // Position is a percentage of the chart size, so an 800 px chart with a 90% wide
                // area gives 720 px.
                int areaWidth = (int)Math.Round(area.Position.Width * chart.Size.Width / 100d, 0);
                int areaHeight = (int)Math.Round(area.Position.Height * chart.Size.Height / 100d, 0);

                // InnerPlotPosition is a percentage of the area, so 10% of 720 px gives an X of
                // 72.
                var plotArea = new Rectangle(
                    (int)Math.Round(area.InnerPlotPosition.X * areaWidth / 100d, 0),
                    (int)Math.Round(area.InnerPlotPosition.Y * areaHeight / 100d, 0),
                    (int)Math.Round(area.InnerPlotPosition.Width * areaWidth / 100d, 0),
                    (int)Math.Round(area.InnerPlotPosition.Height * areaHeight / 100d, 0));

                crossHairHelper.Paint(e.Graphics, e.ClipRectangle, Font, ForeColor, chartView.Sequence, hoverIndex, plotArea);
            }
            catch
            {
            }
        }

        void UpdateCursors(object sender, EventArgs e)
        {
            try
            {
                chartView.Sequence = -1;
                hoverIndex = -1;

                var area = chartView.PayoffChart.ChartAreas[0];

                // Each cursor follows whichever axis it is bound to, primary or secondary.
                double cursorX = area.CursorX.AxisType == AxisType.Primary
                    ? area.AxisX.Minimum
                    : GetChartAxis(area, 567, 'Ȏ').Minimum;

                double cursorY = area.CursorY.AxisType == AxisType.Primary
                    ? area.AxisY.Minimum
                    : GetChartAxis(area, 149, '\u00AD').Minimum;

                // Placing cursors one unit below the axis minimum keeps them outside the visible
                // range.
                area.CursorX.SetCursorPosition(cursorX - 1d);
                area.CursorY.SetCursorPosition(cursorY - 1d);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Linear scan over the priceCache keys; on ties the first key found wins. An empty cache
        /// returns the input unchanged, and keys 100 and 105 turn 103 into 105.
        /// </summary>
        double FindNearestPrice(double price)
        {
            double bestDistance = double.PositiveInfinity;
            double nearest = price;

            foreach (var pair in priceCache)
            {
                double distance = Math.Abs(pair.Key - price);
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    nearest = pair.Key;
                }
            }

            return nearest;
        }

        void OnChartInvalidated(object sender, EventArgs e)
        {
            try
            {
                // Repainting waits until a mouse press has set isInitialized.
                if (isInitialized)
                    chartView.PayoffChart.Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Snapshot of the current strike step and symbol for saving the workspace.
        /// </summary>
        public DpdWorkspaceData GetWorkspaceData()
            => new DpdWorkspaceData
            {
                StrikeStep = strikeStepInput.Value,
                Symbol = Symbol
            };
    }
}
