/*
 * Copies volatility surfaces from one strategy to the other strategies of the what-if view and
 * keeps the dependent views in step. CopySurfacesFrom collects the target strategies and passes
 * each one to SetVolatilityCurvesForStrategy. That method makes sure each source underlying has
 * merged surfaces, copies them onto the matching target underlying and starts a recalculation.
 * CopySurfacesFrom then recalculates the source, refreshes the surfaces title and redraws.
 * RecalculateStrategies and SetCurrentStrategyIndex run futures calculations for every strategy in
 * parallel alongside the base behaviour, and ApplyWhatIfToStrategies applies one tested option
 * value to the current and working strategies.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using DataFeed;

using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

using OptionChainGrid;

using beeUI;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeTheoreticals;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIf
    {

        /// <summary>
        /// The source keeps its own surfaces and only the other strategies receive copies. Any
        /// exception is logged and swallowed, so the caller cannot tell whether the copy completed,
        /// and the views may be left partly updated.
        /// </summary>
        public virtual void CopySurfacesFrom(StrategyContext sourceStrategy)
        {

            try
            {
                PushDebug(FrmMissingUnderlyingPrice.DecodeString(null, 215176182, 7));

                // A null source, or a source without underlyings, is logged against the current
                // strategy and nothing is cleared or redrawn.
                if (null==sourceStrategy || sourceStrategy.Underlyings == null)
                {
                    frmQuickComparison.WriteLog<string, object, Logger>(
                        ChainHelpers.GetDefaultLogger(618, 557),
                        IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287288, null, 6),
                        strategy != null ? CtlSimpleChain.GetContextName<StrategyContext>(strategy, 828, 841) : CtlSimpleChain.ReadResourceString(null, 4, 193703600),
                        218,
                        '®');
                    return;
                }

                // Comparison is turned off and what-if option prices are cleared on the main and
                // detached chains before copying, so no overridden price survives alongside the
                // new surfaces.
                comparisonState.IsEnabled = false;
                chain.ClearWhatIfOptionPrices();

                if (m_detachedChain != null)
                    m_detachedChain.chain.ClearWhatIfOptionPrices();

                // The current strategy is a target only when it is not itself the source.
                List<StrategyContext> strategies = new List<StrategyContext>();
                if (sourceStrategy != strategy)
                    strategies.Add(strategy);

                if (m_workingStrategies != null)
                {
                    // Only entries that are StrategyContext instances, other than the source, are
                    // taken; any other objects in the working list are skipped. A null working
                    // list is only logged, and the copy still goes ahead for the current strategy.
                    foreach (object obj in m_workingStrategies)
                    {
                        StrategyContext strategyContext = obj as StrategyContext;
                        if (null != strategyContext)
                        {
                            if (strategyContext != sourceStrategy)
                                strategies.Add(obj as StrategyContext);
                        }
                    }
                }
                else
                    frmQuickComparison.WriteLog<string, object, Logger>(
                        ChainHelpers.GetDefaultLogger(326, 257),
                        FrmMissingUnderlyingPrice.DecodeString(null, 215176134, 2),
                        strategy != null ? CtlSimpleChain.GetContextName<StrategyContext>(strategy, 443, 462) : CtlSimpleChain.ReadResourceString(null, 6, 193703602),
                        740,
                        'ʐ');

                // Each target gets its own copy; SetVolatilityCurvesForStrategy also flags that
                // target as changed and starts a recalculation.
                foreach (object obj in strategies)
                    SetVolatilityCurvesForStrategy(obj as StrategyContext, sourceStrategy);

                // The mode is fixed at CALCULATE_NORMAL here, so the source is always recalculated
                // normally, at its preferred date.
                StrategyCalculationMode calculationMode;
                    calculationMode = StrategyCalculationMode.CALCULATE_NORMAL;

                IxroLio.Chain.Resources.ctlWhatIfPlanner.CalculateStrategy<StrategyContext>(sourceStrategy, ctlWhatIfPlanner.GetPreferredDate<StrategyContext>(sourceStrategy, 557, 'ȧ'), calculationMode, 722, 661);

                // The title is refreshed after the copy so it reflects the merged call surface now
                // held by the main underlying.
                UpdateImpliedVolatilityTitle();

                RedrawStrategiesGrid();

                // Redraws run only after every strategy has been updated, and each control is
                // null-checked because any of them may be absent.
                if (payoff != null)
                    OptionChainGridControl.RedrawControl<AbstractPartControl>(payoff, 'ϓ', 914);

                if (legs != null)
                    OptionChainGridControl.RedrawControl<AbstractPartControl>(legs, '¸', 248);

                if (chain != null)
                    chain.FastRedraw();

                if (m_detachedChain != null && m_detachedChain.chain != null)
                    m_detachedChain.chain.FastRedraw();
             
            }
           catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Logs and does nothing when either strategy is null or the source has no underlyings.
        /// </summary>
        protected virtual void SetVolatilityCurvesForStrategy(StrategyContext destStrategy, StrategyContext sourceStrategy)
        {
            try
            {
                PushDebug(frmQuickComparison.DecodeString(null, 15, 8, 1264984102));

                if ((destStrategy != null) && (sourceStrategy != null))
                { 


                    if (sourceStrategy.Underlyings != null)
                    {
                        {
                            // Each element is cast directly. An element that is not an Underlying
                            // throws, and the catch below then ends the whole copy for this
                            // destination.
                            foreach (object obj in sourceStrategy.Underlyings)
                            {
                                Underlying underlying = (Underlying)obj;
                                if (underlying == null)
                                {
                                    frmQuickComparison.WriteLog<string, object, Logger>(ChainHelpers.GetDefaultLogger(555, 620), CtlSimpleChain.ReadResourceString(null, 2, 193703610), strategy != null ? CtlSimpleChain.GetContextName<StrategyContext>(strategy, 30, 107) : CtlSimpleChain.ReadResourceString(null, 1, 193703605), 1000, 'Μ');
                                    continue;
                                }

                                // Expired underlyings are skipped without logging, and so are
                                // underlyings without surfaces (logged).
                                if (CtlSimpleChain.IsSecurityExpired<Security>(underlying, 477, 'ƅ'))
                                    continue;

                                if (ChainHelpers.GetVolatilitySurfaces<Underlying>(underlying, 618, 614) == null) {
                                    frmQuickComparison.WriteLog<string, object, Logger>(ChainHelpers.GetDefaultLogger(112, 55), CtlSimpleChain.ReadResourceString(null, 7, 193703660), strategy != null ? CtlSimpleChain.GetContextName<StrategyContext>(strategy, 330, 319) : CtlSimpleChain.ReadResourceString(null, 4, 193703600), 630, 'Ȃ');
                                    continue;
                                }

                                // If either the merged call surface or the merged put surface is
                                // missing, both are built first, so the copied collection carries
                                // merged surfaces.
                                if (WhatIfPlannerForm.GetMergedSurface<TheoreticalSurfacesCollection>(ChainHelpers.GetVolatilitySurfaces<Underlying>(underlying, 637, 625), 'ĝ', 'ě') == null
                                    || OptionChainGridControl.GetMergedPutSurface<TheoreticalSurfacesCollection>(ChainHelpers.GetVolatilitySurfaces<Underlying>(underlying, 174, 162), 'í', 229) == null)
                                    ctlQuickComparison.CreateMergedSurfaces<TheoreticalSurfacesCollection>(ChainHelpers.GetVolatilitySurfaces<Underlying>(underlying, 603, 599), 857, '́');

                                // The matching destination underlying is found by the source's
                                // security id. Underlyings that the destination does not hold are
                                // skipped silently.
                                Underlying underlyingto1 = frmQuickComparison.FindUnderlying<StrategyContext>(destStrategy, ChainHelpers.GetSecurityId<Security>(underlying, 'ȵ', 579), 498, 462) as Underlying;

                                if (null == underlyingto1)
                                    continue;

                                ctlWhatIfPlanner.CopySurfaces<Underlying, TheoreticalSurfacesCollection>(underlyingto1, ChainHelpers.GetVolatilitySurfaces<Underlying>(underlying, 857, 853), 830, 864);

                                // Surfaces are read back after the copy, and a destination that
                                // still has none is logged at debug level and skipped.
                                if (null == ChainHelpers.GetVolatilitySurfaces<Underlying>(underlyingto1, 761, 757))
                                {
                                    ChainHelpers.GetDefaultLogger(84, 19).DebugFormat(frmQuickComparison.DecodeString(null, 3, 7, 1264984138), strategy != null ? strategy.Name : CtlSimpleChain.ReadResourceString(null, 8, 193703612));
                                    continue;
                                }

                                Logger.Iceberg.DebugFormat(WhatIfSettings.DecodeString(9L, 1052198786, 5),
                                    strategy != null ? strategy.Name : CtlSimpleChain.ReadResourceString(null, 2, 193703606));

                            }
                        }

                        if (destStrategy.Underlyings != null)
                        {


                            foreach (Underlying underlying in destStrategy.Underlyings)
                            {
                                // Base volatility is set to NaN on every destination underlying,
                                // including ones that received no copy, so no earlier value is
                                // carried into the recalculation.
                                underlying.TheoreticalBaseVolatility = double.NaN;
                            }
                        }
                        // Marking the strategy changed before starting the recalculation lets that
                        // pass pick it up. Because this method runs once per target, one
                        // recalculation is started per target.
                        destStrategy.Changed = true;
                        StartRecalculateStrategies();
                    }
                    else
                    {
                        frmQuickComparison.WriteLog<string, object, Logger>(ChainHelpers.GetDefaultLogger(109, 42), FrmMissingUnderlyingPrice.DecodeString(null, 215176088, 6), strategy != null ? CtlSimpleChain.GetContextName<StrategyContext>(strategy, 511, 394) : CtlSimpleChain.ReadResourceString(null, 0, 193703604), 118, '\u0002');
                    }
                }
                else
                    frmQuickComparison.WriteLog<string, object, Logger>(ChainHelpers.GetDefaultLogger(109, 42), FrmMissingUnderlyingPrice.DecodeString(null, 215176088, 6), strategy != null ? CtlSimpleChain.GetContextName<StrategyContext>(strategy, 511, 394) : CtlSimpleChain.ReadResourceString(null, 0, 193703604), 118, '\u0002');
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// If anything fails, the title property is left unchanged, because the assignment comes
        /// last in the try block.
        /// </summary>
        private void UpdateImpliedVolatilityTitle()
        {
            string text = default;
            try
            {
                PushDebug(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287484, null, 2));
                // Starts from a default resource text, which is kept when there is no main
                // underlying, no merged call surface, or a surface with a blank name.
                text = FrmMissingUnderlyingPrice.DecodeString(null, 215175978, 5);

                if (ctlQuickComparison.GetMainUnderlying<StrategyContext>(this.strategy, 41, '\u0015') != null)
                {
                    object impliedVolatilityKeyValuePair = ctlQuickComparison.GetMergedSurface<Underlying>(ctlQuickComparison.GetMainUnderlying<StrategyContext>(this.strategy, 838, 'ͺ'), OptionSeries.CALL, 948, 916); // OptionSeries has no Merged: the merged call and put surfaces carry one name (SetSurfacesName)
                    // The lookup returns an object, so the type test guards against a null result
                    // or an entry of another type before its name is read.
                    if (impliedVolatilityKeyValuePair is TheoreticalSurface)
                    {
                        if (!(WhatIfPlannerForm.IsBlankText<string>(frmQuickComparison.GetSurfaceName<TheoreticalSurface>(impliedVolatilityKeyValuePair as TheoreticalSurface, 743, 674), 332, 'Ď')))
                            text = (impliedVolatilityKeyValuePair as TheoreticalSurface).Name;
                    }
                }

                ImpliedVolatilitySurfacesTitle = text;
            }
           catch (Exception strategyContext)
            {
                Logger.Iceberg.Error(strategyContext);
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Futures are calculated for all strategies in parallel before the base recalculation. Any
        /// failure reaches the catch as an aggregate exception, so the base step and the message
        /// are then skipped.
        /// </summary>
        protected override void RecalculateStrategies()
        {
            try
            {
                Parallel.ForEach<StrategyContext>(GetStrategies(), CalculateStrategyFutures);
                base.RecalculateStrategies();
                // The message is posted to this control's window handle without waiting, so
                // whatever handles it runs later on the UI thread, after this recalculation pass
                // has returned.
                frmQuickComparison.PostMessage(HWND, 1125u, IntPtr.Zero, IntPtr.Zero, 646, 'ʋ');
            }
           catch (Exception ex)
            {
                ChainHelpers.GetDefaultLogger(851, 788).Error(ex);
            }

        }

        /// <summary>
        /// The base index change happens first, so the futures recalculation and the grid summary
        /// refresh see the new current strategy. There is no catch here, so failures reach the
        /// caller.
        /// </summary>
        protected override void SetCurrentStrategyIndex(int value)
        {
            base.SetCurrentStrategyIndex(value);

            Parallel.ForEach<StrategyContext>(GetStrategies(), RecalculateStrategyFutures);

            chain.RefreshGridSummaries();
            m_detachedChain?.chain.RefreshGridSummaries();
        }

        /// <summary>
        /// The tested value is applied first to the current strategy and then to every working
        /// strategy.
        /// </summary>
        private void ApplyWhatIfToStrategies(object sender, string column, OptionSeries series, double strike, DateTime date_time, string ColumnHeader, double testValue)
        {
            try
            {
                PushDebug(WhatIfSettings.DecodeString(9L, 1052198455, 2));

                RecalculateOptionValue(strategy, column, series, strike, date_time, ColumnHeader, testValue);

                foreach (object obj in m_workingStrategies)
                {
                    RecalculateOptionValue(obj as StrategyContext, column, series, strike, date_time, ColumnHeader, testValue);
                }
   
                // The legs and payoff controls are only flagged for a full redraw here, not
                // redrawn immediately. Exceptions are not caught, so they reach the caller after
                // PopDebug.
                ctlQuickComparison.SetFullRedrawRequired<AbstractPartControl>(legs, true, 'Ɛ', 446);

                ctlQuickComparison.SetFullRedrawRequired<AbstractPartControl>(payoff, true, 'ɨ', 582);
            }
            finally
            {
                PopDebug();
            }
        }
    }
}
