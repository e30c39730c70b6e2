/*
 * Recolors the form's chart from the portfolio's saved greeks view settings, choosing the settings
 * object by the current redraw mode. ApplyGreeksSettings exits without changing anything when the
 * portfolio, its chart view settings or the chosen settings object is missing, so earlier colors
 * stay in place. Otherwise it writes the foreground, grid and background colors into the model,
 * the chart control, its first legend, its titles, two chart areas and their strip lines. It then
 * hands each series a color and transparency through ApplyPointLabelColors.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class ChartPointRangeForm : AbstractPartControl
    {
        #region Setup
        public void ApplyGreeksSettings()
        {
            // Every early return happens before any color is written, so the chart is never left
            // partly recolored.
            if (model.Portfolio == null)
                return;

            #region Portfolio
            if (model.Portfolio.ChartsViewSettings == null)
                return;
            PortfolioViewSettings pvs = model.Portfolio.ChartsViewSettings;
            #endregion
            #region Greeks
            object settings = null;
            // For example, DisplayMode.Expiries selects ExpiriesGreeks. Any mode outside these
            // three cases leaves settings null, so the cast below yields null and the method
            // returns.
            switch (currentRedrawMode)
            {
                case DisplayMode.Greeks:
                    settings = pvs.GreeksSettings;
                    break;
                case DisplayMode.Expiries:
                    settings = pvs.ExpiriesGreeks;
                    break;
                case DisplayMode.Totals:
                    settings = pvs.TotalsGreeks;
                    break;
            }
            PortfolioViewGreeksSettings pvgs = (PortfolioViewGreeksSettings)settings;
            if (pvgs == null)
                return;
            #endregion

            #region Colors
            model.ForeColor = pvgs.ForegroundColor;
            accentColor = pvgs.GreeksColor;
            model.BackColor = pvgs.PositiveValuesColor;
            foreColor = pvgs.NegativeValuesColor;
            #region Chart
            ((Control)model.Chart).BackColor = pvgs.BackColor;
            model.Chart.BackColor = pvgs.ChartBackColor;
            // The chart must already have at least one legend; only the first is recolored, while
            // every title is.
            model.Chart.Legends[0].ForeColor = pvgs.ForegroundColor;
            foreach (Title t in model.Chart.Titles)
                t.ForeColor = pvgs.ForegroundColor;
            #endregion
            #region Axes
            // The chart must have at least two chart areas. Area 0 styles its X and primary Y
            // axes, while area 1 styles X and the secondary Y2 axis instead of Y.
            model.Chart.ChartAreas[0].AxisX.LineColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[1].AxisX.LineColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[1].AxisX.LabelStyle.ForeColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[1].AxisX.MajorTickMark.LineColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[0].AxisY.LineColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[1].AxisY2.LineColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[1].AxisY2.LabelStyle.ForeColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[1].AxisY2.MajorTickMark.LineColor = pvgs.ForegroundColor;
            #endregion
            #region Grid
            // Grid lines take GridColor on the same four axes styled above, separate from the axis
            // lines.
            model.Chart.ChartAreas[0].AxisX.MajorGrid.LineColor = pvgs.GridColor;
            model.Chart.ChartAreas[1].AxisX.MajorGrid.LineColor = pvgs.GridColor;
            model.Chart.ChartAreas[0].AxisY.MajorGrid.LineColor = pvgs.GridColor;
            model.Chart.ChartAreas[1].AxisY2.MajorGrid.LineColor = pvgs.GridColor;
            #endregion
            #region Stripes
            // Each of the two styled vertical axes must already hold at least one strip line; only
            // the first is recolored, with fill and border both set to the foreground color.
            model.Chart.ChartAreas[0].AxisY.StripLines[0].BackColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[0].AxisY.StripLines[0].BorderColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[1].AxisY2.StripLines[0].BackColor = pvgs.ForegroundColor;
            model.Chart.ChartAreas[1].AxisY2.StripLines[0].BorderColor = pvgs.ForegroundColor;
            #endregion
            #region Texts
            // Only area 0's X axis custom labels are recolored, and null entries in the collection
            // are skipped.
            foreach (CustomLabel c in model.Chart.ChartAreas[0].AxisX.CustomLabels)
                if (c != null)
                    c.ForeColor = pvgs.ForegroundColor;
            #endregion
            #region Series
            // Each settings pair is passed to two series here: Delta also at 89, Theta at 86 and
            // 90, Vega at 87 and 91, Rho at 88 and 92. Every call passes the same foreground color
            // as the last argument.
            ApplyPointLabelColors(model.ExposureSeries, pvgs.DeltaColor, pvgs.DeltaTransparency, pvgs.ForegroundColor);
            ApplyPointLabelColors(model.GammaSeries, pvgs.ThetaColor, pvgs.ThetaTransparency, pvgs.ForegroundColor);
            ApplyPointLabelColors(model.VegaSeries, pvgs.VegaColor, pvgs.VegaTransparency, pvgs.ForegroundColor);
            // HedgeSeries, deltaSeries and thetaSeries are members of this form, while the other
            // series are read from the model.
            ApplyPointLabelColors(HedgeSeries, pvgs.RhoColor, pvgs.RhoTransparency, pvgs.ForegroundColor);
            ApplyPointLabelColors(deltaSeries, pvgs.DeltaColor, pvgs.DeltaTransparency, pvgs.ForegroundColor);
            ApplyPointLabelColors(thetaSeries, pvgs.ThetaColor, pvgs.ThetaTransparency, pvgs.ForegroundColor);
            ApplyPointLabelColors(model.ThetaSeries, pvgs.VegaColor, pvgs.VegaTransparency, pvgs.ForegroundColor);
            ApplyPointLabelColors(model.PriceSeries, pvgs.RhoColor, pvgs.RhoTransparency, pvgs.ForegroundColor);
            #endregion
            #endregion
        }
        #endregion
    }
}
