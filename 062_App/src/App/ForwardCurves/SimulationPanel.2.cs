/*
 * Refreshes the simulation panel after its strategy changes. It can recalculate the strategy,
 * hands it to the property grids, payoff control, summary panel and forward-curve chart, reapplies
 * saved column layouts, and loads the what-if forward curve into the editor and chart. The two bar
 * helpers share the barInterface field and read or set the selected bar on the current forward
 * curve. They fall back to DateTime.MinValue or do nothing when there is no curve, there are no
 * bars, or the index is out of range.
 */
using System;
using System.Collections.Generic;

using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.WhatIf;

namespace App.ForwardCurves
{
    sealed partial class SimulationPanel : IxroLio.UI.AbstractPartControl
    {
        #region Methods (4)

        /// <summary>
        /// Errors are logged, never thrown. Because the early return sits inside try, the finally
        /// block still runs when strategy is null, so action and isBusy are handled in every case.
        /// </summary>
        private void RefreshSimulation(bool recalculate, List<StrategyContext.Properties> strategy_layout, List<Security.Properties> security_layout, List<Trade.Properties> option_layout, Action action = null)
        {
            try
            {
                if (strategy == null)
                    return;

                StrategyExtension extension = null;

                // With recalculate false, the last calculation for the analysis date is reused.
                if (recalculate)
                    strategy.Calculate(strategy.AnalysisDate, StrategyCalculationMode.Full);

                Security underlying_instrument = strategy.GetUnderlying();

                if (underlying_instrument is Security)
                    simulation.UnderlyingPrice = (underlying_instrument as Security).Price;

                // DateTime.MinValue is the same no-date sentinel that GetCurrentBarDate returns.
                payoffControl.SelectedDate = DateTime.MinValue;
                curveEditor.Context = simulation.Strategy;

                strategyProperties.Strategy = strategy;
                simulation.SecurityProperties.Strategy = strategy;
                simulation.TradeProperties.Strategy = strategy;
                payoffControl.Strategy = strategy;
                simulation.SummaryPanel.Strategy = strategy;

                simulation.ForwardCurveChart.ExpirySelections = new List<OptionChainTradingClassExpirySelection>(strategy.Expiries);

                // The chart choices come from the underlying's own underlying. An empty list is
                // used when either level is missing, so the chart never receives null.
                if ((object)strategy.GetUnderlying() != null && (object)strategy.GetUnderlying().GetUnderlying() != null)
                    simulation.ForwardCurveChart.ChartExpirySelections = strategy.GetUnderlying().GetUnderlying().GetTradingClassesAndExpiries();
                else
                    simulation.ForwardCurveChart.ChartExpirySelections = new List<OptionChainTradingClassExpirySelection>();

                // A null layout keeps the current columns of that grid.
                if ((object)strategy_layout != null)
                    strategyProperties.SetColumnsLayout(strategy_layout);

                if ((object)security_layout != null)
                    simulation.SecurityProperties.SetColumnsLayout(security_layout);

                if ((object)option_layout != null)
                    simulation.TradeProperties.SetColumnsLayout(option_layout);

                m_fullRedrawRequired = true;

                // The extension is looked up on simulation.Strategy, not on the strategy field. If
                // none is found, the current forward curve stays in place.
                extension = simulation.Strategy.FindExtension(typeof(WhatIfExtension)) as WhatIfExtension;

                if (((object)extension != null))
                    GenerateForwardCurve((extension as WhatIfExtension).ForwardCurve);
            }
            catch(Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // The callback's own exceptions are caught separately, so isBusy.Value is still
                // set after a failing action. All of this is skipped once the panel is disposed.
                if (!IsDisposed)
                {
                    try
                    {
                        action?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Logger.Iceberg.Error(ex as Exception);
                    }

                    isBusy.Value = true;
                }
            }
        }

        /// <summary>
        /// The same curve instance is shared by the simulation, editor and chart. Generate runs
        /// only when no data exists yet, so repeated refreshes do not regenerate it.
        /// </summary>
        private void GenerateForwardCurve(ForwardCurve p)
        {
            if (p == null)
                return;

            simulation.ForwardCurve = p;
            curveEditor.Curve = p;
            simulation.ForwardCurveChart.ActiveForwardCurve = p;

            if (!p.DataGenerated)
                p.Generate(simulation.Strategy);
        }

        /// <summary>
        /// For example, with SelectedIndex 5 and three bars, the range check returns
        /// DateTime.MinValue.
        /// </summary>
        DateTime GetCurrentBarDate()
        {
            if (simulation.ForwardCurve == null)
                return DateTime.MinValue;

            if ((object)simulation.ForwardCurve.Bars == null)
                return DateTime.MinValue;

            if (simulation.SelectedIndex < 0)
                return DateTime.MinValue;

            if (simulation.SelectedIndex >= simulation.ForwardCurve.Bars.Count)
                return DateTime.MinValue;

            barInterface = simulation.ForwardCurve.Bars.GetByIndex(simulation.SelectedIndex);

            if ((object)barInterface == null)
                return DateTime.MinValue;

            return barInterface.Date;
        }

        void SelectBar(int index)
        {
            if (simulation.ForwardCurve == null)
                return;

            if ((object)simulation.ForwardCurve.Bars == null)
                return;

            if (index < 0)
                return;

            if (index >= simulation.ForwardCurve.Bars.Count)
                return;

            // The index is stored before the bar lookup. A null bar therefore still changes the
            // selection but skips ProcessDay.
            simulation.SelectedIndex = index;
            barInterface = simulation.ForwardCurve.Bars.GetByIndex(index);

            if ((object)barInterface == null)
                return;

            ProcessDay(barInterface.Date, barInterface.Close, true);
        }

        #endregion Methods
    }
}
