/*
 * Shows a gamma-exposure overlay on the payoff chart and hides it again. PopulateExpiries switches
 * the overlay on or off, guarded by the isLoaded flag. Switching on marks the strategy's payoff
 * template, recolours the labels and fills expiryCombo with a leading payoff entry followed by the
 * expiries from GammaExposureByStrike. UpdateAxisRange has an event-handler signature; it reads
 * the selected combo item, fetches per-strike data and plots call, negated put and net values. It
 * then sets a symmetric AxisX2 range. Both methods log exceptions instead of throwing, and an
 * empty result sets GexEnabled to false and shows a task message.
 */
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using IxroLio.GammaExposure.Classes;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        private void PopulateExpiries(bool e)
        {
            // Repeating a call with the state already in effect does nothing, so the clearing or
            // filling below runs only on a real switch.
            if (e == isLoaded)
            {
                return;
            }
            isLoaded = e;
            panelBody.Visible = e;

            if (!e)
            {
                // When switching off, the overlay series are cleared and the template flag is
                // reset only if it still names GammaExposure, so any other overlay choice is kept.
                ClearSeries3();
                if (strategy?.PayoffTemplate != null
                    && strategy.PayoffTemplate.CrossedOverlay == PayoffChartTemplate.VerticalOverlay.GammaExposure)
                {
                    strategy.PayoffTemplate.CrossedOverlay = PayoffChartTemplate.VerticalOverlay.None;
                }
                // NaN minimum and maximum hand the secondary X axis back to automatic scaling.
                chart.ChartAreas[0].AxisX2.Minimum = double.NaN;
                chart.ChartAreas[0].AxisX2.Maximum = double.NaN;
                return;
            }
            try
            {
                if (strategy?.PayoffTemplate != null)
                {
                    strategy.PayoffTemplate.CrossedOverlay = PayoffChartTemplate.VerticalOverlay.GammaExposure;
                }
                hintLabel.ForeColor = chartContext.CallColor;
                chartContext.FirstCaption.ForeColor = chartContext.CallColor;
                footerLabel.ForeColor = chartContext.CallColor;

                // The overlay flag and colours are already applied at this point, so a missing
                // chain or a changed strategy leaves the overlay enabled but the combo unfilled.
                if (strategy == null || strategy.MainUnderlying == null || strategy.MainUnderlying.OptionsChain == null || strategy.Changed)
                {
                    return;
                }

                DateTime expDate;
                string estimationModelName;

                // Any return value that is not a list of expiry selections ends the method here,
                // leaving the combo as it was.
                object expiries = GammaExposureByStrike.GetExpiries(strategy.MainUnderlying, out expDate, out estimationModelName);
                if (!(expiries is List<OptionChainTradingClassExpirySelection>))
                {
                    return;
                }

                expiryCombo.BeginUpdate();
                expiryCombo.Items.Clear();
                // The first entry holds a ComboItem, not an expiry selection, so UpdateAxisRange
                // gets null from its cast when this entry is selected.
                expiryCombo.Items.Add(new ComboItem(global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetPayoffLabel(), null));
                int width = 0;
                foreach (OptionChainTradingClassExpirySelection tradingClassExpirySelection in (expiries as List<OptionChainTradingClassExpirySelection>))
                {
                    // Null list entries are skipped, so they neither appear in the combo nor count
                    // toward the measured width.
                    if (tradingClassExpirySelection == null)
                    {
                        continue;
                    }
                    expiryCombo.Items.Add(tradingClassExpirySelection);
                    Size textSize = TextRenderer.MeasureText(tradingClassExpirySelection.ToString(), Font);
                    width = Math.Max(width, textSize.Width);
                }
                expiryCombo.DropDownWidth = chartContext.ComboBoxSelector.Width;
                // The dropdown widens only when the widest text exceeds the combo; for example,
                // text 180 wide in a combo 150 wide gives 180 plus the scroll bar width plus 8.
                if (width > expiryCombo.Width)
                {
                    expiryCombo.DropDownWidth = width + SystemInformation.VerticalScrollBarWidth + 8;
                }
                if (expiryCombo.Items.Count > 0)
                {
                    expiryCombo.SelectedIndex = 0;
                }
                // Any non-empty expiry list ends here; an empty list disables the overlay and
                // tells the user.
                if ((expiries as List<OptionChainTradingClassExpirySelection>).Count >= 1)
                {
                    return;
                }
                GexEnabled = false;
                beeDialogs.ShowTaskMessage(
                    global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetRewardLabel(),
                    global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetRiskLabel(),
                    false,
                    null);
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }

        private void UpdateAxisRange(object e, EventArgs m)
        {
            try
            {
                OptionChainTradingClassExpirySelection optionChainTradingClassExpirySelection =
                    expiryCombo.SelectedItem as OptionChainTradingClassExpirySelection;

                DateTime dateTime;
                object gexInfo =
                    GammaExposureByStrike.GetData(
                        strategy.MainUnderlying,
                        optionChainTradingClassExpirySelection,
                        out dateTime);

                // A non-dictionary result makes source null, which takes the same
                // disable-and-notify path as an empty dictionary.
                ConcurrentDictionary<double, GammaExposureData> source = gexInfo as ConcurrentDictionary<double, GammaExposureData>;
                if (source == null || source.Count < 1)
                {
                    GexEnabled = false;
                    beeDialogs.ShowTaskMessage(
                        global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetRewardLabel(),
                        global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetRiskLabel(),
                        false,
                        null);
                    return;
                }

                ClearSeries3();

                foreach (KeyValuePair<double, GammaExposureData> kvpData in source)
                {
                    if (kvpData.Value == null)
                        continue;

                    // A strike is plotted unless both its call and put values are within
                    // double.Epsilon of zero. The put value is negated, so puts plot on the
                    // opposite side from calls.
                    if (!(Math.Abs(kvpData.Value.Call) < double.Epsilon) || !(Math.Abs(kvpData.Value.Put) < double.Epsilon))
                    {
                        AddPayoffSeries(OptionSeries.CALL, kvpData.Key, kvpData.Value.Call);
                        AddPayoffSeries(OptionSeries.PUT, kvpData.Key, -kvpData.Value.Put);
                        AddPayoffSeries(OptionSeries.NONE, kvpData.Key, kvpData.Value.Net);
                    }
                }

                double val1 = double.NegativeInfinity;
                double val2 = double.PositiveInfinity;

                if (source.Count > 0)
                {
                    // val2 is the largest put value negated, so it is negative whenever a put
                    // value is positive.
                    val1 = source.Max(pair => pair.Value.Call);
                    val2 = -(source.Max(pair => pair.Value.Put));
                }

                if (!double.IsInfinity(val1) && !double.IsNaN(val1) && (val1 > double.Epsilon)
                    && !double.IsInfinity(val2) && !double.IsNaN(val2) && (val2 < double.Epsilon))
                {
                    // The axis spans one and a half times the larger of the two extremes on both
                    // sides. For example, a max call of 200 and a max put of 300 give val2 = -300
                    // and a range of 450, so the axis runs from -450 to 450.
                    double range = Math.Max(val1, -val2) * 1.5;
                    seriesState.chartArea.AxisX2.Minimum = -range;
                    seriesState.chartArea.AxisX2.Maximum = range;
                }
                else
                {
                    seriesState.chartArea.AxisX2.Minimum = double.NaN;
                    seriesState.chartArea.AxisX2.Maximum = double.NaN;
                }
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }
    }
}
