/*
 * Handles the payoff chart's mouse clicks and its context-menu commands, and writes the chart to a
 * PNG file or a text table. Legend clicks toggle series visibility, and a pending flag on click
 * triggers a redraw request. Export picks X points from the strategy's template spline when it has
 * any. Otherwise it spreads ten points over the chart's X extent. For each point it writes
 * fixed-width columns: the template value, and two payoff values read from the nearest plotted
 * point of two chart series, or computed by the strategy when no plotted value exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Forms;
using IxroLio.UI;

namespace IxroLio.Payoff;

public partial class ctlSimplePayoff : AbstractPartControl
{
    /// <summary>
    /// Left clicks on a legend item flip that series' Enabled flag. When ႭႰ is set, the click
    /// signals ႠႥ, registers this control in ႥႥ and flags a full redraw. ႭႰ, ႭႨ and ႭႣ are reset
    /// after every click, whatever the button.
    /// </summary>
    private void chart_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            HitTestResult hit = bc.ႭႨ.HitTest(e.X, e.Y);
            if (hit != null && hit.ChartElementType == ChartElementType.LegendItem && hit.Object is LegendItem legendItem)
            {
                Series series = bc.ႭႨ.Series[legendItem.SeriesName];
                if (series != null)
                {
                    series.Enabled = !series.Enabled;
                }
            }
            if (ႭႰ)
            {
                ႠႥ.Set();
                // The update delegate returns the existing value, so a control already present
                // keeps its stored value rather than being reset to 1.
                ႥႥ.AddOrUpdate(this, 1, (ctlSimplePayoff control, int value) => value);
                m_fullRedrawRequired = true;
            }
        }
        ႭႰ = false;
        ႭႨ = 0.0;
        ႭႣ = 0.0;
    }

    private void notifyMenuItem_Click(object sender, EventArgs e)
    {
        this.ႷႭ?.Invoke(this, EventArgs.Empty);
    }

    private void saveImageMenuItem_Click(object sender, EventArgs e)
    {
        SaveAsImage();
    }

    private void printMenuItem_Click(object sender, EventArgs e)
    {
        PrintPayoff();
    }

    private void exportMenuItem_Click(object sender, EventArgs e)
    {
        // Export needs a strategy and a non-null result from ႰႨ on it; otherwise the handler does
        // nothing.
        if (strategy == null || Resources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 715, 'ʪ') == null)
        {
            return;
        }
        string strategyName = global::ႳႨ.ႼႰ.ႤႥ<StrategyContext>(strategy, 830, 784) as string;
        string fileName = Forms.ctlPortfolioHistoryDataColors.ႥႣ<string, string, string>(Controls.ctlChartsCompound.ႣႭ(633275205, 'Î', 7), brameDorFolders.exportedFolder, global::ႳႨ.ႼႤ.ႣႳ<string, string>(global::ႳႨ.ႭႼ.ႠႥ<string>(strategyName, 939, 993), Resources.ctlXHistoryRiskReward.Ⴈ(1268129133, null, 8, 5L), 280, 'Ŝ'), 615, 631) as string;
        // A null or empty file name ends the export before any points are computed or anything is
        // written.
        if (string.IsNullOrEmpty(fileName))
        {
            return;
        }
        List<double> xPoints = null;
        if (Forms.ctlPayoffTemplateOpenInterest.ႳႨ<StrategyContext>(strategy, 788, 809) != null)
        {
            xPoints = Forms.ctlPayoffTemplateOpenInterest.ႳႨ<StrategyContext>(strategy, 703, 642).XPoints;
        }
        // Fallback when there is no template or its point list is empty.
        if (xPoints == null || xPoints.Count < 1)
        {
            xPoints = new List<double>();
            double min = bc.Ⴅ;
            double max = bc.Ⴃ;
            // The extent starts from the two values on bc and is refined by reference; a false
            // return aborts the export.
            if (!GetXAxisExtent(ref min, ref max, false))
            {
                return;
            }
            // Swapping keeps step non-negative so the points ascend.
            if (max < min)
            {
                double swap = max;
                max = min;
                min = swap;
            }
            // With min 100 and max 200, step is 10 and the points are 100, 110, … 190. The loop
            // stops after ten points, so max itself is never exported. If min equals max, all ten
            // rows share one X.
            double step = (max - min) / 10.0;
            double value = min;
            int count = 0;
            while (true)
            {
                xPoints.Add(value);
                value += step;
                count++;
                if (count >= 10)
                {
                    break;
                }
            }
        }
        StringBuilder text = new StringBuilder();
        text.AppendLine(global::ႳႨ.ႭႼ.Ⴐ(2, 895127769, 3, 'j'));
        // Dates at DateTime.MinValue or earlier than 1970 are treated as unset and replaced by a
        // date taken from the strategy.
        DateTime date = ႠႼ.ႭႤ();
        if (date == DateTime.MinValue || date.Year < 1970)
        {
            date = ctlComparisonPayoff.ႣႨ<StrategyContext>(strategy, 614, 615);
        }
        // Computed once and reused for every row's fallback payoff.
        double pricingInput = Controls.ctlChartsCompound.ႭႰ<Underlying>(Resources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 598, 'ȷ'), Resources.ctlCombinedPayoff.Ⴀ(75, 96), date, Controls.ctlChartsCompound.ႨႳ<Security>(Resources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 882, '̓'), 673, 746), '̎', '̟');
        foreach (double item in xPoints)
        {
            // X uses the first chart area's axis label format, right-aligned to 16 characters like
            // every other column.
            text.Append(item.ToString(bc.ႭႨ.ChartAreas[0].AxisX.LabelStyle.Format, (IFormatProvider)global::ႳႨ.ႭႼ.ႳႤ(613, 'ɗ')).PadLeft(16));
            text.Append(Controls.ctlChartsCompound.ႣႭ(633275221, 'Ñ', 5));
            // The template column stays blank when there is no template or the spline yields NaN.
            double templateValue = double.NaN;
            if (Forms.ctlPayoffTemplateOpenInterest.ႳႨ<StrategyContext>(strategy, 364, 337) != null)
            {
                templateValue = frmPayoffTemplateSettings.ႥႭ<Spline>(Forms.ctlPayoffTemplateOpenInterest.ႳႨ<StrategyContext>(strategy, 346, 359), item, 765, 757);
            }
            string templateText = string.Empty;
            if (!double.IsNaN(templateValue))
            {
                templateText = global::ႳႨ.ႼႰ.ႤႳ<StrategyContext>(strategy, templateValue, 776, '̱') as string;
            }
            text.Append(templateText.PadLeft(16));
            text.Append(Controls.ctlChartsCompound.ႣႭ(633275219, '\u0089', 3));
            double firstPayoff = double.NaN;
            if (bc.ႥႠ.Points.Count > 0)
            {
                firstPayoff = GetNearestYValue(item, bc.ႥႠ);
            }
            // NaN here means the series had no usable point, so the payoff is computed directly
            // for selected trades.
            if (double.IsNaN(firstPayoff))
            {
                firstPayoff = strategy.GetPayoffAt(item, date, pricingInput, true, true, TradeSelection.Selected, false, true);
            }
            text.Append(strategy.GetStrategyCurrencyString(firstPayoff).PadLeft(16));
            text.Append(Controls.ctlChartsCompound.ႣႭ(633275219, 'J', 3));
            double secondPayoff = double.NaN;
            if (bc.ႥႤ.Points.Count > 0)
            {
                secondPayoff = GetNearestYValue(item, bc.ႥႤ);
            }
            if (double.IsNaN(secondPayoff))
            {
                // The second column's fallback covers all trades, with one flag argument differing
                // from the first call.
                secondPayoff = strategy.GetPayoffAt(item, date, pricingInput, true, true, TradeSelection.All, true, true);
            }
            text.Append(strategy.GetStrategyCurrencyString(secondPayoff).PadLeft(16));
            text.AppendLine();
        }
        // Any existing file at this path is overwritten.
        File.WriteAllText(fileName, text.ToString());
    }

    /// <summary>
    /// A linear scan returns the first Y value of the point whose X is closest to x. Strict
    /// comparison keeps the earliest of equally close points. Example: points at X 10 and 20 with x
    /// = 15 give the first point's Y. The result is NaN for a null series or when every point is
    /// skipped.
    /// </summary>
    private static double GetNearestYValue(double x, Series series)
    {
        if (series == null)
        {
            return double.NaN;
        }

        double result = double.NaN;
        double bestDistance = double.PositiveInfinity;
        foreach (DataPoint point in series.Points)
        {
            if (point == null || point.IsEmpty || point.YValues == null || point.YValues.Length < 1)
            {
                continue;
            }
            double distance = Math.Abs(point.XValue - x);
            if (distance < bestDistance)
            {
                bestDistance = distance;
                result = point.YValues[0];
            }
        }
        return result;
    }

    public void SaveAsImage()
    {
        DateTime now = Resources.ctlCombinedPayoff.Ⴀ(414, 437);
        string fileName = global::ႳႨ.ႼႤ.ႣႳ<string, string>(Resources.ctlXHistoryRiskReward.Ⴈ(1268127041, null, 2, 8L), now.ToString(global::ႳႨ.ႭႼ.Ⴐ(8, 895128864, 18, 'S')), 360, 'Ĭ') as string;
        // The timestamp-based default name is replaced by the strategy's value when that value is
        // non-empty. A fixed suffix is then appended in either case.
        if (strategy != null && !string.IsNullOrEmpty(global::ႳႨ.ႭႰ.ႰႰ<StrategyContext>(strategy, 873, '͂')))
        {
            fileName = global::ႳႨ.ႭႰ.ႰႰ<StrategyContext>(strategy, 326, 'ŭ');
        }
        fileName = global::ႳႨ.ႼႤ.ႣႳ<string, string>(fileName, global::ႳႨ.ႭႼ.Ⴐ(1, 895128868, 1, '@'), 392, 'ǌ') as string;
        // The dialog is reused, so its folder and file name are reset on each call. The chart is
        // saved as PNG only when the user confirms.
        SaveFileDialog dialog = this.ႷႷ;
        dialog.InitialDirectory = Global.imagesFolder;
        dialog.FileName = fileName;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            bc.ႭႨ.SaveImage(dialog.FileName, ImageFormat.Png);
        }
    }
}
