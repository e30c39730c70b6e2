/*
 * Gathers the visible child rows of expanded chain groups in the grid, then recalculates them off
 * the UI thread. INT_Redraw fills a RowUpdateWorker with the underlying, its price, the analysis
 * date, the chosen rows and a volatility cache keyed by expiration. The columnInfo.IsRedrawing
 * flag stops overlapping passes. UpdateRowsInParallel runs on the thread pool, and ProcessRows
 * then continues on the synchronization context captured when the redraw started.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading.Tasks;

using beeUI;
using zalneBex;
using galdaLio;
using elbeRen;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Controls.Parts;
using DataFeed;
using App.OptionInfo;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls
{
    public partial class ctlChainPreview : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            var worker = new RowUpdateWorker();
            worker.Preview = this;

            if (strategy == null)
                return;

            // A pass already in progress makes this call return with nothing done.
            if (columnInfo.IsRedrawing)
                return;

            worker.Underlying = null;
            worker.Rows = new List<GridRow>();
            worker.VolatilityByDate = new ConcurrentDictionary<DateTime, double>();
            worker.UnderlyingPrice = 0d;
            worker.AnalysisDate = StrategyContexts.GetAnalysisDate<StrategyContext>(strategy, 834, '\u0317');

            try
            {
                // The flag is raised before the grid is read, and each early exit and error path
                // below lowers it again.
                columnInfo.IsRedrawing = true;

                worker.Underlying = underlying;
                // When the control has no underlying of its own, the strategy's price-active
                // underlying is used instead.
                if (worker.Underlying == null && strategy != null)
                    worker.Underlying = strategy.Strategy_PriceActiveUnderlying_Get();

                // Without an underlying or an option chain, no row can be priced, so the next
                // redraw is marked as needing to be full.
                if (worker.Underlying == null || ChainLookup.GetOptionChain<Underlying>(worker.Underlying, 130, 197) == null)
                {
                    m_fullRedrawRequired = true;
                    columnInfo.IsRedrawing = false;
                    return;
                }

                worker.UnderlyingPrice = IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.GetPrice<Security>(worker.Underlying, 97, 5);

                // Only child rows of top-level rows that are both expanded and visible are
                // collected.
                foreach (GridElement element in superGrid.PrimaryGrid.Rows)
                {
                    var row = element as GridRow;
                    if (row == null)
                        continue;

                    if (!IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.IsRowExpanded<GridContainer>(row, '\u0089', 184))
                        continue;

                    if (!SerializationSupport.IsRowVisible<GridContainer>(row, 630, 584))
                        continue;

                    foreach (GridRow childRow in row.Rows)
                    {
                        // A child row is skipped unless its tag is a ChainGridElement that has
                        // both a call calc and a put calc.
                        var chainElement = ColumnLookup.GetTag<GridElement>(childRow, 874, '\u030B') as ChainGridElement;
                        if (chainElement == null)
                            continue;

                        if (chainElement.CallEntry == null || chainElement.CallEntry.Calc == null)
                            continue;

                        if (chainElement.PutEntry == null || chainElement.PutEntry.Calc == null)
                            continue;

                        double volatility = double.NaN;
                        if (!worker.VolatilityByDate.TryGetValue(NumericHelpers.GetExpiration<OptionCalc>(chainElement.CallEntry.Calc, '\u00EA', '\u00CC'), out volatility))
                            volatility = double.NaN;

                        // On a cache miss, volatility is computed from the call's strike and
                        // expiration and the current underlying price.
                        if (IxroLio.UI.Forms.Security_Editors.frmEditOption.IsNaN(volatility, 447, 407))
                        {
                            volatility = CtlStrategyPropertiesHorizontalSnapshot.GetVolatility<Underlying, string>(
                                worker.Underlying,
                                worker.AnalysisDate,
                                AxisHelpers.GetStrike<OptionChainElement>(chainElement.CallEntry.ChainElement, 855, 779),
                                NumericHelpers.GetExpiration<OptionCalc>(chainElement.CallEntry.Calc, '\u02F7', '\u02D1'),
                                IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.GetPrice<Security>(worker.Underlying, 111, 11),
                                665, 651);

                            // Only finite results above double.Epsilon are cached, so a NaN,
                            // infinite or zero result is computed again for the next row with the
                            // same expiration.
                            if (!IxroLio.UI.Forms.Security_Editors.frmEditOption.IsNaN(volatility, 615, 591)
                                && !IxroLio.UI.Properties.Resources.IsInfinity(volatility, 472, 395)
                                && volatility > double.Epsilon)
                            {
                                worker.VolatilityByDate.TryAdd(NumericHelpers.GetExpiration<OptionCalc>(chainElement.CallEntry.Calc, '\u00FB', '\u00DD'), volatility);
                            }
                        }

                        // A row is collected whether or not a usable volatility was found.
                        worker.Rows.Add(childRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while collecting rows abandons the whole redraw, so no task is
                // started.
                zalneBex.Logger.Iceberg.Error(ex);
                columnInfo.IsRedrawing = false;
                return;
            }

            try
            {
                Task task = Task.Run(new Action(worker.UpdateRowsInParallel));
                // FromCurrentSynchronizationContext throws if the calling thread has no
                // synchronization context, and with no options given the continuation runs even
                // when the task faults.
                task.ContinueWith(new Action<Task>(worker.ProcessRows), TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
