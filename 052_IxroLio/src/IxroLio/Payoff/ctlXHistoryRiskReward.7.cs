/*
 * Manages two chart overlays and the open-interest-by-strike overlay. SetOpenInterestVisible
 * stores its flag in cp.Ⴃ; when the overlay is shown, it creates an OpenInterestByStrike for the
 * strategy's underlying symbol in cp.ႳႠ and fills the expiry combo cp.ႤႳ. OnExpirySelectionChanged
 * reads the chosen expiry, asks cp.ႳႠ for per-strike call and put values, and adds two bars per
 * strike through AddOpenInterestSeries. It then scales the secondary X axis to the largest value.
 * SetOpenInterestVisible must run first, because the handler does nothing while cp.ႳႠ is null.
 */
using zalneBex;
using galdaLio;
using beeUI;
using DataFeed;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        private void SetDpdVisible(bool visible)
        {
            Ⴀ = visible;
            ႼႷ.Visible = visible;
            if (visible)
            {
                ႭႠႼ(Ⴅ);
            }
            else
            {
                ႭႠႨ();
            }
        }

        private void SetOpenInterestVisible(bool visible)
        {
            // Returns early when the flag is unchanged, so repeated calls do not rebuild the
            // provider or refill the combo.
            if (visible == cp.Ⴃ)
            {
                return;
            }

            cp.Ⴃ = visible;
            ႼႥ.Visible = visible;
            if (!visible)
            {
                ႭႠႥ();
                return;
            }

            try
            {
                // For historical strategies, or when the symbol is missing, the panel is shown but
                // no expiries are loaded.
                if (strategy == null || strategy.Underlying == null || strategy.Underlying.Symbol == null || strategy.IsHistorical)
                {
                    return;
                }

                cp.ႳႠ = new OpenInterestByStrike(strategy.Underlying.Symbol);
                // The as-cast gives null for any collection type other than List, and the method
                // then stops here.
                List<OptionChainTradingClassExpirySelection> expiries = cp.ႳႠ.GetAvailableExpiries() as List<OptionChainTradingClassExpirySelection>;
                if (expiries == null)
                {
                    return;
                }

                cp.ႤႳ.BeginUpdate();
                cp.ႤႳ.Items.Clear();
                // This leading ComboItem is not an expiry selection, so when it is selected the
                // handler stores null in cp.ႳႨ and passes null to GetChartData.
                cp.ႤႳ.Items.Add(new ComboItem(global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႷႣ(), null));

                int maxWidth = 0;
                foreach (OptionChainTradingClassExpirySelection expiry in expiries)
                {
                    if (expiry == null)
                    {
                        continue;
                    }

                    cp.ႤႳ.Items.Add(expiry);
                    Size size = TextRenderer.MeasureText(expiry.ToString(), Font);
                    maxWidth = Math.Max(maxWidth, size.Width);
                }

                cp.ႤႳ.DropDownWidth = cp.ႤႳ.Width;
                // The drop-down is widened only for text wider than the box. Example: box 120,
                // widest text 200 and a 17-pixel scroll bar give 200 + 17 + 8 = 225.
                if (maxWidth > cp.ႤႳ.Width)
                {
                    cp.ႤႳ.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                }

                // The leading item is always present, so this always selects it.
                if (cp.ႤႳ.Items.Count > 0)
                {
                    cp.ႤႳ.SelectedIndex = 0;
                }

                // With no expiries, only the leading item remains in the combo. OIEnabled is
                // cleared and the user is shown a message.
                if (expiries.Count < 1)
                {
                    OIEnabled = false;
                    beeDialogs.ShowTaskMessage(global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႷႨ(), global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႷႤ(), false, null);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                cp.ႤႳ.EndUpdate();
            }
        }

        private void OnExpirySelectionChanged(object sender, EventArgs e)
        {
            // The selection is stored before the null check, so cp.ႳႨ always follows the combo.
            cp.ႳႨ = cp.ႤႳ.SelectedItem as OptionChainTradingClassExpirySelection;
            try
            {
                if (cp.ႳႠ == null)
                {
                    return;
                }

                // ႭႠႥ is also what SetOpenInterestVisible calls when hiding the overlay. It runs
                // here before the new series are added.
                ႭႠႥ();
                SortedDictionary<double, OpenInterestByStrike.ChartDataItem> chartData = cp.ႳႠ.GetChartData(cp.ႳႨ) as SortedDictionary<double, OpenInterestByStrike.ChartDataItem>;
                if (chartData == null)
                {
                    return;
                }

                // Strikes come in ascending key order from the SortedDictionary, and each one adds
                // a call series and a put series.
                foreach (KeyValuePair<double, OpenInterestByStrike.ChartDataItem> item in chartData)
                {
                    if (item.Value == null)
                    {
                        continue;
                    }

                    AddOpenInterestSeries(OptionSeries.CALL, item.Key, item.Value.Call);
                    AddOpenInterestSeries(OptionSeries.PUT, item.Key, item.Value.Put);
                }

                double max = double.NegativeInfinity;
                if (chartData.Count > 0)
                {
                    max = chartData.Max(pr => pr.Value.Call);
                    max = Math.Max(max, chartData.Max(pr => pr.Value.Put));
                }

                // Empty data or a maximum not above Epsilon sets both limits to NaN, which lets
                // the chart scale the axis automatically.
                if (double.IsNaN(max) || double.IsInfinity(max) || !(max > double.Epsilon))
                {
                    Ⴐ.ct.AxisX2.Minimum = double.NaN;
                    Ⴐ.ct.AxisX2.Maximum = double.NaN;
                }
                else
                {
                    // Leaves headroom above the longest bar. Example: a call peak of 400 and a put
                    // peak of 250 give max 400, so the axis runs from 0 to 600.
                    double axisMaximum = max * 1.5;
                    Ⴐ.ct.AxisX2.Minimum = 0d;
                    Ⴐ.ct.AxisX2.Maximum = axisMaximum;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Draws one horizontal bar: two points at y = strike, from x = 0 to x = openInterest, on
        /// the secondary X axis. Nothing is drawn when the strategy or its chart template is null.
        /// </summary>
        private void AddOpenInterestSeries(OptionSeries optionSeries, double strike, double openInterest)
        {
            if (strategy == null || strategy.PayoffChartTemplate == null)
            {
                return;
            }

            // Calls blend OpenInterestColor with OpenInterestCallColor; puts blend
            // OpenInterestPutColor with OpenInterestColor. Both use OpenInterestColor for the
            // border.
            Color backSecondaryColor = optionSeries == OptionSeries.CALL
                ? strategy.PayoffChartTemplate.OpenInterestCallColor
                : strategy.PayoffChartTemplate.OpenInterestColor;
            Color color = optionSeries == OptionSeries.CALL
                ? strategy.PayoffChartTemplate.OpenInterestColor
                : strategy.PayoffChartTemplate.OpenInterestPutColor;
            Color borderColor = strategy.PayoffChartTemplate.OpenInterestColor;

            Series series = new Series();
            series.ChartArea = Ⴐ.ct.Name;
            series.XAxisType = AxisType.Secondary;
            series.YAxisType = AxisType.Primary;
            series.ChartType = SeriesChartType.FastLine;
            series.BorderColor = borderColor;
            series.BorderDashStyle = ChartDashStyle.Solid;
            series.BorderWidth = 6;
            series.BackGradientStyle = GradientStyle.HorizontalCenter;
            series.Color = color;
            series.BackSecondaryColor = backSecondaryColor;
            series.Points.AddXY(0d, strike);
            series.Points.AddXY(openInterest, strike);
            // New series start enabled only when the overlay flag cp.Ⴃ is set.
            series.Enabled = cp.Ⴃ;

            ႥႳ.Series.Add(series);
            if (optionSeries == OptionSeries.CALL)
            {
                Ⴐ.cz.Add(series);
            }
            else
            {
                Ⴐ.da.Add(series);
            }
        }
    }
}
