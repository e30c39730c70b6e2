/*
 * Copies the cash-flow colour scheme from the portfolio's chart view settings onto the chart
 * control. Colours go to the chart background, titles, legend, the axes and grids of both chart
 * areas, and the fill, border and label colours of the series. Each settings colour drives one
 * series in bindings, and a paired series then copies that series' colours. Data labels on the
 * QuaternarySeries get a different colour depending on the sign of the value held in each point's
 * Tag.
 */
using galdaLio;
using IxroLio.Portfolio.Import;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Properties;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Forms;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class SeriesPartControl :
        IxroLio.UI.AbstractPartControl
    {

        /// <summary>
        /// Changes colours only, never data, so it can be re-run whenever the settings change.
        /// </summary>
        public void ApplyCashFlowColors()
        {
            // If portfolioData, ChartsViewSettings or Cashflow is null, the method returns before
            // any colour is set, so the chart keeps its previous colours.
            if (portfolioData == null)
                return;

            if (portfolioData.ChartsViewSettings == null)
                return;

            var viewSettings = portfolioData.ChartsViewSettings.Cashflow;

            if (viewSettings == null)
                return;

            var _viewSettings = viewSettings;

            // These two fields hold the per-point label colours used in the Tag loop below: low
            // for values that are zero or positive, high for negative values.
            lineColorLow = _viewSettings.PositiveValueFontColor;
            lineColorHigh = _viewSettings.NegativeValueFontColor;
            PrimaryForeColor = _viewSettings.AxisColor;
            SecondaryForeColor = _viewSettings.SecondaryAxisColor;

            // The indexing below assumes the chart has at least two chart areas, two titles and
            // one legend; otherwise the collection indexer throws.
            var chrt = chart;
            chrt.BackColor = _viewSettings.BackgroundTopColor;
            chrt.BackSecondaryColor = _viewSettings.BackgroundBottomColor;
            chrt.Titles[0].ForeColor = _viewSettings.AxisColor;
            chrt.Legends[0].ForeColor = _viewSettings.AxisColor;

            chrt.ChartAreas[0].AxisX.LineColor = _viewSettings.AxisColor;
            chrt.ChartAreas[0].AxisX.LabelStyle.ForeColor = _viewSettings.AxisColor;
            chrt.ChartAreas[0].AxisX.MajorTickMark.LineColor = _viewSettings.AxisColor;

            chrt.ChartAreas[1].AxisX.LineColor = _viewSettings.AxisColor;
            chrt.ChartAreas[1].AxisX.LabelStyle.ForeColor = _viewSettings.AxisColor;
            chrt.ChartAreas[1].AxisX.MajorTickMark.LineColor = _viewSettings.AxisColor;
            chrt.ChartAreas[1].AxisX.TitleForeColor = _viewSettings.AxisColor;

            chrt.ChartAreas[0].AxisY.LineColor = _viewSettings.AxisColor;
            chrt.ChartAreas[0].AxisY.LabelStyle.ForeColor = _viewSettings.AxisColor;
            chrt.ChartAreas[0].AxisY.MajorTickMark.LineColor = _viewSettings.AxisColor;
            chrt.ChartAreas[0].AxisY.TitleForeColor = _viewSettings.AxisColor;

            // The second chart area draws its values on the secondary Y axis, so AxisY2 is
            // coloured there instead of AxisY.
            chrt.ChartAreas[1].AxisY2.LineColor = _viewSettings.AxisColor;
            chrt.ChartAreas[1].AxisY2.LabelStyle.ForeColor = _viewSettings.AxisColor;
            chrt.ChartAreas[1].AxisY2.MajorTickMark.LineColor = _viewSettings.AxisColor;

            chrt.ChartAreas[0].AxisX.MajorGrid.LineColor = _viewSettings.GridColor;
            chrt.ChartAreas[0].AxisY.MajorGrid.LineColor = _viewSettings.GridColor;
            chrt.ChartAreas[1].AxisX.MajorGrid.LineColor = _viewSettings.GridColor;
            chrt.ChartAreas[1].AxisY2.MajorGrid.LineColor = _viewSettings.GridColor;

            bindings.PrimarySeries.BorderColor = _viewSettings.IncomeColor;
            // The transparency setting becomes the alpha channel of the fill, e.g. 128 gives a
            // half-opaque fill while the border keeps the full colour; Color.FromArgb throws if
            // the alpha is outside 0–255.
            bindings.PrimarySeries.Color = Color.FromArgb(_viewSettings.IncomeTransparency, _viewSettings.IncomeColor);
            // The paired series copies its colours from the series just set, so both series in a
            // pair always look the same.
            bindings.QuinarySeries.BorderColor = bindings.PrimarySeries.BorderColor;
            bindings.QuinarySeries.Color = bindings.PrimarySeries.Color;

            bindings.SecondarySeries.BorderColor = _viewSettings.IncomeCallColor;
            bindings.SecondarySeries.Color = Color.FromArgb(_viewSettings.IncomeCallTransparency, _viewSettings.IncomeCallColor);
            spreadSeries.BorderColor = bindings.SecondarySeries.BorderColor;
            spreadSeries.Color = bindings.SecondarySeries.Color;

            bindings.TertiarySeries.BorderColor = _viewSettings.IncomePutColor;
            bindings.TertiarySeries.Color = Color.FromArgb(_viewSettings.IncomePutTransparency, _viewSettings.IncomePutColor);
            bindings.SenarySeries.BorderColor = bindings.TertiarySeries.BorderColor;
            bindings.SenarySeries.Color = bindings.TertiarySeries.Color;

            PrimarySeries.BorderColor = _viewSettings.OutcomeColor;
            PrimarySeries.Color = Color.FromArgb(_viewSettings.OutcomeTransparency, _viewSettings.OutcomeColor);
            deltaSeries.BorderColor = PrimarySeries.BorderColor;
            deltaSeries.Color = PrimarySeries.Color;

            bindings.QuaternarySeries.BorderColor = _viewSettings.DifferenceColor;
            bindings.QuaternarySeries.Color = Color.FromArgb(_viewSettings.DifferenceTransparency, _viewSettings.DifferenceColor);
            gammaSeries.BorderColor = bindings.QuaternarySeries.BorderColor;
            gammaSeries.Color = bindings.QuaternarySeries.Color;

            SecondarySeries.BorderColor = _viewSettings.DividendsColor;
            SecondarySeries.Color = Color.FromArgb(_viewSettings.DividendsTransparency, _viewSettings.DividendsColor);
            vegaSeries.BorderColor = SecondarySeries.BorderColor;
            vegaSeries.Color = SecondarySeries.Color;

            bindings.PrimarySeries.LabelForeColor = PrimaryForeColor;
            PrimarySeries.LabelForeColor = PrimaryForeColor;
            bindings.QuaternarySeries.LabelForeColor = PrimaryForeColor;
            SecondarySeries.LabelForeColor = PrimaryForeColor;
            bindings.QuinarySeries.LabelForeColor = PrimaryForeColor;
            deltaSeries.LabelForeColor = PrimaryForeColor;
            gammaSeries.LabelForeColor = PrimaryForeColor;
            vegaSeries.LabelForeColor = PrimaryForeColor;

            // Point-level label colours override the series-level LabelForeColor set above, so
            // this loop has to run after those assignments.
            foreach (DataPoint point in bindings.QuaternarySeries.Points)
            {
                if (point == null)
                    continue;

                if (point.Tag == null)
                    continue;

                // Unboxing to double succeeds only for a boxed double; any other Tag type, even a
                // boxed int, throws, is caught, becomes NaN and leaves that point's label colour
                // unchanged.
                double pointValue = double.NaN;

                try
                {
                    pointValue = (double)point.Tag;
                }
                catch
                {
                    pointValue = double.NaN;
                }

                // For example, a Tag of -3.5 gets lineColorHigh, while 0.0 and 2 get lineColorLow,
                // because zero counts as non-negative.
                if (double.IsNaN(pointValue))
                    continue;
                else if (pointValue < 0)
                    point.LabelForeColor = lineColorHigh;
                else
                    point.LabelForeColor = lineColorLow;

            }

            foreach (System.Windows.Forms.DataVisualization.Charting.CustomLabel cLabel in chrt.ChartAreas[0].AxisX.CustomLabels)
                if (cLabel == null)
                    continue;
                else
                    cLabel.ForeColor = PrimaryForeColor;

            // The type test is false for null, so this works like the explicit null check in the
            // loop above.
            foreach (System.Windows.Forms.DataVisualization.Charting.CustomLabel cLabel in chrt.ChartAreas[1].AxisX.CustomLabels)
                if (cLabel is CustomLabel)
                    (cLabel as CustomLabel).ForeColor = PrimaryForeColor;

            // This overwrites the AxisColor given to Titles[0] earlier, but PrimaryForeColor was
            // set from AxisColor, so that title ends up the same colour.
            foreach (Title title in chrt.Titles)
                title.ForeColor = PrimaryForeColor;

            // An alpha of 32 out of 255 leaves the second title about 12.5% opaque. It must come
            // after the loop over all titles, or that loop would reset it.
            chrt.Titles[1].ForeColor = Color.FromArgb(32, PrimaryForeColor);

        }
    }
}
