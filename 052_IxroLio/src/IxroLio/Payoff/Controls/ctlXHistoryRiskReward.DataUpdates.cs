/*
 * Keeps a price-history chart for the strategy's underlying in step with its settings.
 * UpdateChartState either redraws the payoff chart, reuses the current history session or stops it
 * and starts a new one. When there is no data feed, it falls back to the strategy's own daily
 * history. HandleBarSerieReady and OnNewTick accept data only for the session id held in
 * chartContext. Bars are handed on by a posted window message, and ticks are queued in
 * pendingUpdates. RefreshChart loads the data, redraws and turns the refresh timer back on, which
 * UpdateChartState turned off.
 */
#region

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.Payoff.Forms;
using IxroLio.Tools;
using IxroLio.UI;
using Support;
using Security = galdaLio.Security;
using Title = System.Windows.Forms.DataVisualization.Charting.Title;

#endregion

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        #region Windows API


        #endregion Windows API

        private void UpdateChartState()
        {
            // When there is a strategy, the context check passes and the larger point count of the
            // call and put series is above zero, only the payoff chart is redrawn and no history
            // work is done.
            if (strategy != null &&
                PayoffSettingsControl2.IsContextRelevant<StrategyContext>(strategy, 651, 739) &&
                PayoffColorSettingsPanel.MaxOfPair(
                    ColorSettingsPanel.GetSeriesPoints<Series>(seriesState.callSeries, 119, 117).Count,
                    ColorSettingsPanel.GetSeriesPoints<Series>(seriesState.putSeries, 301, 303).Count, 960, 'Ϭ') > 0)
            {
                UpdatePayoffChart();
                return;
            }

            // The chart state is cleared before any of the early returns below, so a missing
            // strategy, underlying, symbol selection or periodicity leaves an empty chart.
            ClearChartState();

            if (strategy == null)
                return;

            if (GetUnderlying<StrategyContext>(strategy, 641, 720) == null)
                return;

            if (ColorSettingsControl.CompareSymbolSelections<SymbolSelection, SymbolSelection>(
                    PayoffSettingsControl.ToSymbolSelection<Security>(GetUnderlying<StrategyContext>(strategy, 62, 111), 't', 78),
                    null, 218, '£'))
                return;

            if (periodicity == null)
                return;

            // The timer stays off until RefreshChart finishes a full pass and enables it again.
            ctlPortfolioHistoryDataColors.SetTimerEnabled<Timer>(refreshTimer, false, 472, 384);

            // When this guid check passes, the running session's selection is compared with what
            // the strategy now asks for. If the periodicity and interval are equal and the symbols
            // compare as 0, the session is kept.
            if (ColorSettingsPanel.CompareGuids(chartContext.SessionId, Guid.Empty, '\t', 38))
            {
                ChartSelection selection = ctlPayoffTemplateGammaExposure.GetChartSelection(chartContext.SessionId, 'ͭ', 'ͥ');

                if (frmPayoffTemplateSettings.AreChartSelectionsDifferent<ChartSelection, ChartSelection>(selection, null, 809, '̻') &&
                    PayoffColorSettingsPanel.SymbolSelectionsDiffer<SymbolSelection, SymbolSelection>(selection.SymbolSelection, null, 'ː', 656) &&
                    selection.Periodicity == IxroLio.Payoff.Resources.ctlSimplePayoff.GetPeriodicity<PeriodicityPair>(periodicity, 491, 405) &&
                    selection.Interval == PayoffSettingsControl2.GetInterval<PeriodicityPair>(periodicity, 652, 689) &&
                    PayoffTemplateControl.CompareSymbols<SymbolSelection, SymbolSelection>(selection.SymbolSelection,
                        PayoffSettingsControl.ToSymbolSelection<Security>(GetUnderlying<StrategyContext>(strategy, 328, 281), '͔', 878),
                        696, 'ʯ') == 0)
                {
                    // Reuses the bars the current session already has instead of starting a new
                    // request.
                    HandleBarSerieReady(chartContext.SessionId, InfoBarData.ResolveBarSeries(chartContext.SessionId, '͖', '̅'));
                    return;
                }

                // The old session is stopped and its id cleared, so callbacks still carrying that
                // id no longer match the current session.
                ctlPayoffTemplateOpenInterest.StopHistoryContext(chartContext.SessionId, 'ή', 963);
                chartContext.SessionId = Guid.Empty;

                // Ticks queued for the old session are dropped one by one, so they can't reach the
                // new chart.
                while (pendingUpdates.Count > 0)
                    pendingUpdates.TryDequeue(out _);

                if (chartContext.Calculator != null)
                {
                    OpenInterestPayoffPanel.DisposeCalculator<DpdCalculator>(chartContext.Calculator, 'Ƒ', 502);
                    chartContext.Calculator = null;
                }
            }

            // The title gets a decoded text while the new data is loading.
            IxroLio.Payoff.Resources.ctlSimplePayoff.SetTitleText<Title, string>(seriesState.chartTitle,
                DecodeString(14, 5, 1851094501), 'Ù', 157);

            // With a data feed, a new session id is made before Start is called, so the first
            // callbacks already match it.
            if (frmPayoffTemplateSettings.GetSecurityDataFeed<Security>(GetUnderlying<StrategyContext>(strategy, 697, 744), 'ý', 'Ê') != null)
            {
                chartContext.SessionId = frmPayoffTemplateSettings.CreateNewGuid('ó', '°');

                ChartSelection selection = new ChartSelection
                {
                    BarsCount = 1000,
                    Periodicity = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPeriodicity<PeriodicityPair>(periodicity, 429, 467),
                    Interval = PayoffSettingsControl2.GetInterval<PeriodicityPair>(periodicity, 544, 541)
                };

                // The underlying's own symbol selection is used when this check passes; otherwise
                // one is built from the security.
                if (PayoffColorSettingsPanel.SymbolSelectionsDiffer<SymbolSelection, SymbolSelection>(
                        IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetSymbolSelection<Underlying>(GetUnderlying<StrategyContext>(strategy, 305, 352), 153, 172),
                        null, '©', 233))
                    selection.SymbolSelection = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetSymbolSelection<Underlying>(GetUnderlying<StrategyContext>(strategy, 667, 714), 866, 855);
                else
                    selection.SymbolSelection = PayoffSettingsControl.ToSymbolSelection<Security>(GetUnderlying<StrategyContext>(strategy, 373, 292), 'Ǘ', 493);

                HistoryContextEvents hce = new HistoryContextEvents();

                hce.OnDataAvailable += HandleBarSerieReady;
                hce.OnNewQuote += OnNewTick;

                HistoryContextManager.Start(chartContext.SessionId, selection, hce);
            }
            else
            {
                // Without a feed, the strategy's stored history is used only when it has at least
                // one bar and the time frame is daily with an interval of 1. Any other case sets a
                // decoded title and returns before the label format is set.
                if (strategy.UserDefinedMainUnderlying.HistoricalData == null ||
                    strategy.UserDefinedMainUnderlying.HistoricalData.Count <= 0 ||
                    TimeFrame == null ||
                    TimeFrame.Periodicity != Periodicity.Daily ||
                    TimeFrame.Interval != 1)
                {
                    seriesState.chartTitle.Text = frmComparisonPayoffSettings.DecodeString(null, 1854201398, 5);
                    return;
                }

                // Passes the current session id, so the id check in HandleBarSerieReady matches
                // for this local data.
                HandleBarSerieReady(chartContext.SessionId, strategy.UserDefinedMainUnderlying.HistoricalData);
            }

            // With PriceDecimalDigits at 3, the format becomes the decoded prefix plus "###". At 0
            // or below, the decoded table value stays.
            object format = ctlChartsCompound.DecodeStringTable(null, 5, 9L, 925478690);
            if (strategy.UserDefinedMainUnderlying.PriceDecimalDigits > 0)
                format = DecodeString(8, 8, 1851094501) +
                         new string('#', strategy.UserDefinedMainUnderlying.PriceDecimalDigits);

            seriesState.LastMarker.LabelFormat = format as string;
            seriesState.chartArea.AxisY.LabelStyle.Format = (string)format;
        }

        private void HandleBarSerieReady(Guid id, BarSerie data)
        {
            // Late callbacks that arrive after the control is gone are dropped here.
            if (ctlPayoffTemplateOpenInterest.IsControlDisposed<Control>(this, 481, 'Ǒ') ||
                ctlPayoffTemplateOpenInterest.IsControlDisposed<Control>(this, 789, '̤'))
                return;

            // Bars from any session other than the current one are ignored.
            if (!ctlComparisonPayoff.AreGuidsEqual(id, chartContext.SessionId, 'Ƈ', 485))
                return;

            chartContext.BarSeries = data;
            // PostMessage returns at once, so the stored series is handled later, when the
            // control's window processes the message in its message loop.
            UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Refresh the UI elements.
        /// </summary>
        private void RefreshChart()
        {
            try
            {
                // While the context is busy, only a decoded status title is shown, and the timer
                // stays off until a later call.
                if (chartContext.IsBusy)
                {
                    IxroLio.Payoff.Resources.ctlSimplePayoff.SetTitleText<Title, string>(seriesState.chartTitle,
                        frmComparisonPayoffSettings.DecodeString(null, 1854201397, 6), 'Ⱦ', 634);
                    return;
                }

                if (strategy != null && GetUnderlying<StrategyContext>(strategy, 818, 867) != null)
                    IxroLio.Payoff.Resources.ctlSimplePayoff.SetTitleText<Title, string>(seriesState.chartTitle,
                        IxroLio.Payoff.Resources.ctlSimplePayoff.GetSecurityName<Security>(GetUnderlying<StrategyContext>(strategy, 515, 594), 264, 'Ŷ'),
                        'ɱ', 565);

                // Data is loaded before the calculator redraw and the payoff update, which work on
                // what was loaded.
                LoadChartData();
                OnRedraw(chartContext.Calculator);
                UpdatePayoffChart();

                // Skipped if any step above throws, because the exception is caught, logged and
                // not rethrown.
                refreshTimer.Enabled = true;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        private void OnNewTick(Guid id, Tick quote, int index)
        {
            if (ctlPayoffTemplateOpenInterest.IsControlDisposed<Control>(this, 175, '\u009F') ||
                ctlPayoffTemplateOpenInterest.IsControlDisposed<Control>(this, 329, 'Ÿ'))
                return;

            // Ticks that arrive while no session is held are dropped.
            if (ctlComparisonPayoff.AreGuidsEqual(chartContext.SessionId, Guid.Empty, 'Ν', 1023))
                return;

            if (ColorSettingsPanel.CompareGuids(chartContext.SessionId, id, 'T', 123))
                return;

            // Ticks are only queued here, with their index; the queue is emptied when the session
            // changes.
            pendingUpdates.Enqueue(new PendingUpdate { Tick = quote, TickIndex = index });
        }
    }
}
