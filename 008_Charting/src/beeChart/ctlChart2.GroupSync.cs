/*
 * Keeps the charts that share a chart group in step: each method here passes a change made on this
 * chart to every other ctlChart2 in instances whose chartGroup is the same object. Each push is
 * gated by its own group flag (TimeFrame, Symbol, Indicators, Template or Backtest), and a missing
 * group stops it at once. Peers receive the change through their own methods
 * (ChangeChartSelection, AddIndicator, RemoveIndicatorSeries, ApplyChartTemplate), or, for
 * backtests, through CopyChartSettings, which copies the strategy choice and settings and then
 * starts a backtest on the peer.
 */
using System.Windows.Forms;
using calneVo;
using brameDor;
using Charting;
using DataFeed;
using DevComponents.DotNetBar.Controls;

namespace beeChart
{
    /// <summary>
    /// Chart display user control
    /// </summary>
    public partial class ctlChart2 : UserControl
    {
        /// <summary>
        /// Moves every grouped peer that has a source chart to periodicity p with interval range,
        /// working on a clone of the peer's source rather than the source itself.
        /// </summary>
        private void SyncChartSources(Periodicity p, int range)
        {
            if (this.chartGroup == null)
                return;
            if (!this.chartGroup.TimeFrame)
                return;

            foreach (var o in instances)
            {
                if (o is ctlChart2 c)
                    if (c.backtest.SourceChart != null && o != this && c.chartGroup == this.chartGroup)
                    {
                        var source = Resources.chartStrategy.CloneChartSource<IChartSource>(c.backtest.SourceChart, 157, 210) as IChartSource;
                        if (source == null)
                            continue;

                        PeriodicityPair tf = DataEditorControl.FindPeriodicity<IChartSource>(source, 344, 370);

                        // A peer already on the same periodicity and interval is skipped, so it is
                        // not reloaded for nothing; a source with no periodicity found is always
                        // given the new time frame.
                        if (tf != null && SeriesStyle.GetPeriodicity<PeriodicityPair>(tf, 658, '\u02C2') == p &&
                            Charting.ParamEditorForm.GetInterval<PeriodicityPair>(tf, 650, 641) == range)
                            continue;

                        OrderSignalHandler.SetTimeFrame<IChartSource, PeriodicityPair>(source, new PeriodicityPair(p, range), '\u02BC', '\u02F6');

                        // The false argument is passed the same way by every caller in this file.
                        c.ChangeChartSelection(source, false);
                    }
            }
        }

        /// <summary>
        /// Sends a new source to grouped peers while each peer keeps its own bar count, first bar
        /// date, profit/loss price type and time frame, so only what cs itself carries changes on
        /// the peer.
        /// </summary>
        private void PropagateChartSource(IChartSource cs)
        {
            if (this.chartGroup == null)
                return;
            if (cs == null)
                return;
            if ((!this.chartGroup.Symbol))
                return;

            foreach (var o in instances)
            {
                if (o is ctlChart2 c)
                    if (c.backtest.SourceChart != null && o != this && c.chartGroup == this.chartGroup)
                    {
                        // Each peer gets its own clone of cs, so the settings written below on one
                        // peer's copy do not reach another's.
                        var p = Resources.chartStrategy.CloneChartSource<IChartSource>(cs, 817, 894) as IChartSource;
                        if (p == null)
                            continue;

                        Resources.ctlSidebarAlerts.SetBarCount<IChartSource>(p, IndexRangeEventArgs.GetBarCount<IChartSource>(c.backtest.SourceChart, 559, '\u0206'), '\u0309', 825);
                        MainTabsControl.SetFirstBar<IChartSource>(p, Resources.beeOptimizationDialogManager.GetFirstBarDate<IChartSource>(c.backtest.SourceChart, 156, 140), '\u029D', 656);
                        IndexRangeEventArgs.SetProfitLossType<IChartSource>(p, Resources.frmSelectChartGroup.GetProfitLossPrice<IChartSource>(c.backtest.SourceChart, '\u03F2', 1007), 443, 471);

                        // Overwrites the clone's time frame with the peer's current one, undoing
                        // whatever time frame cs brought with it.
                        p.SetTimeFrame(c.backtest.SourceChart.GetTimeFrame());
                        c.ChangeChartSelection(p, false);
                    }
            }
        }

        /// <summary>
        /// Removes from each peer the indicator stored under the same script ID as i; peers without
        /// that ID, or with a null entry under it, are left alone.
        /// </summary>
        private void RemoveIndicatorFromCharts(TChartIndicator i)
        {
            if (this.chartGroup == null)
                return;
            if (!this.chartGroup.Indicators)
                return;

            foreach (var o in instances)
            {
                if (o is ctlChart2 c)
                    if (o != this && c.chartGroup == this.chartGroup)
                    {
                        if (c.indicators.TryGetValue(i.script.ID, out TChartIndicator s))
                        {
                            if (s != null)
                            {
                                c.RemoveIndicatorSeries(s, true);
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// col, add and rowIndex reach every peer unchanged, with -1 as the default for both
        /// positions.
        /// </summary>
        private void AddIndicatorToCharts(ScriptedIndicator i, int col = -1, bool add = true, int rowIndex = -1)
        {
            if (this.chartGroup == null)
                return;
            if (!this.chartGroup.Indicators)
                return;

            foreach (var o in instances)
            {
                if (o is ctlChart2 c)
                    if (o != this && c.chartGroup == this.chartGroup)
                    {
                        // A new ScriptedIndicator is built from i for each peer, so no two charts
                        // hold the same indicator object.
                        c.AddIndicator(new ScriptedIndicator(i), col, add, rowIndex);
                    }
            }
        }

        /// <summary>
        /// A null template or a cleared Template flag sends nothing to any peer.
        /// </summary>
        private void ApplyTemplateToCharts(ChartTemplate t)
        {
            if (this.chartGroup == null)
                return;
            if (t == null)
                return;
            if (!this.chartGroup.Template)
                return;

            foreach (var o in instances)
            {
                if (o is ctlChart2 c)
                    if (o != this && c.chartGroup == this.chartGroup)
                    {
                        c.ApplyChartTemplate(t, true, false);
                    }
            }
        }

        /// <summary>
        /// Only the peers are started; this chart's own backtest is not touched here.
        /// </summary>
        public void GroupStartBacktest()
        {
            if (this.chartGroup == null)
                return;
            if (!this.chartGroup.Backtest)
                return;

            foreach (var o in instances)
            {
                if (o is ctlChart2 c)
                    if (o != this && c.chartGroup == this.chartGroup)
                    {
                        CopyChartSettings(this, c);
                    }
            }
        }

        /// <summary>
        /// Makes c2 run c1's backtest: the same strategy in the list, a copy of c1's settings and
        /// c1's quantity, while the time frame stays c2's own.
        /// </summary>
        private static void CopyChartSettings(ctlChart2 c1, ctlChart2 c2)
        {
            if ((c1 == null) || (c2 == null))
                return;

            var sel = -1;
            var col = 0;

            // The target's running backtest is stopped first so the new one starts from the copied
            // settings. (SetRunning(false), as 009's chart stops its price panel; the data list is
            // the panel's strategy list, its one combo besides the quantity mode's signalBox.)
            c2.chartHost.ChartPanel.SetRunning(false);

            // -1 marks the quantity that is not in use: p for the non-amount mode, l for the
            // amount mode.
            int p = -1;
            double l = -1;

            // Linear search for the first strategy item on c2 whose text matches the strategy text
            // shown on c1.
            while (col < OrderQuantityView.GetItems<ComboBoxEx>(c2.chartHost.ChartPanel.strategyBox, 966, 969).Count)
            {
                if (Resources.ctlSidebarBacktest.TextMatches<string, string>(
                        Resources.ctlSidebarAlerts.ToText<object>(OrderQuantityView.GetItems<ComboBoxEx>(c2.chartHost.ChartPanel.strategyBox, 936, 935)[col], '\u0188', 487),
                        Resources.ctlSidebarBacktest.GetControlText<Control>(c1.chartHost.ChartPanel.strategyBox, 385, '\u01CD'), 618, '\u0266'))
                {
                    sel = col;
                    break;
                }

                col++;
            }

            // With no match, sel stays -1 and c2 keeps the strategy it had selected.
            if (sel >= 0)
            {
                OptimizationEstimateControl.SetSelectedIndex<ListControl>(c2.chartHost.ChartPanel.strategyBox, sel, '\u00F8', 153);
            }

            // c2 gets a new StrategySettings built from c1's, so later edits on either chart are
            // made on different objects.
            c2.chartHost.ChartPanel.Optimizer.settings = new StrategySettings(c1.chartHost.ChartPanel.Optimizer.settings);

            if ((ProgressPanel2.GetQuantityMode<StrategySettings>(c1.chartHost.ChartPanel.Optimizer.settings, 503, 418) == QuantityAmountMode.Amount))
            {
                l = Resources.frmSelectChart.ReadQuantityAmount<StrategySettings>(c1.chartHost.ChartPanel.Optimizer.settings, '\u03D4', 959);
            }
            else
            {
                // The value is cut to an int here, so 12.7 gives p = 12 while l stays -1.
                p = (int)Resources.frmSelectChart.ReadQuantityAmount<StrategySettings>(c1.chartHost.ChartPanel.Optimizer.settings, '%', 78);
            }

            // InitialCapital is read from the settings just copied, so it is c1's value; the time
            // frame comes from c2's own source chart.
            c2.chartHost.ChartPanel.Optimizer.StartScriptBacktest(c1.chartHost.ChartPanel.Optimizer.reportValues, p, l, c2.chartHost.ChartPanel.Optimizer.settings.InitialCapital, ChartExtensions.PeriodicityPairToTimeFrame(c2.backtest.SourceChart.GetTimeFrame()), true);
        }
    }
}
