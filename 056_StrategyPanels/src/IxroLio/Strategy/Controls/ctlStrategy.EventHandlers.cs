/*
 * Event handlers and the full-redraw routine of the strategy control, which share the `strategy`
 * field and three ThreadSafeBool flags on `portfolioForm`. OnTabSelectionRestore sets IsRefreshing
 * or DownloadActive, and OnRecalcTimerTick reads and clears them, then redraws or refreshes the
 * control. IsUpdating guards each tick: the tick goes ahead only when TestAndSetFlag on it returns
 * true, and it is reset to false when the tick ends. OnStrategyOverwritten moves its work onto the
 * GUI thread before replacing the strategy. INT_FullRedraw redraws the part behind the selected
 * tab, then either signals a basket change or raises DataReady and closes the host form.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DevComponents.DotNetBar;
using IxroLio.UI;
using StrategyPanels;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy
    {
        /// <summary>
        /// Returns false for a missing strategy or a null or empty underlying list. Otherwise it
        /// returns true at the first Underlying for which IsTradable and IsUnderlyingDownloading
        /// both return false and GetOptionChain returns non-null. Example: for [a string, U1 where
        /// IsUnderlyingDownloading is true, U2 with a chain], the string and U1 are skipped and U2
        /// gives true.
        /// </summary>
        private bool HasEligibleUnderlyings()
        {
            if (strategy == null)
                return false;
            if (strategy.Underlyings == null) return false;
            if (strategy.Underlyings.Count < 1) return false;

            foreach (object underlying in strategy.Underlyings)
            {
                // The list is enumerated as object, so entries of other types are skipped here,
                // and the casts below depend on this check.
                if (!(underlying is Underlying)) continue;
                if (IxroLio.Strategy.Forms.Settings.frmStrategySettings.IsTradable<Security>((Underlying)underlying, 142, 208)) continue;
                if (PriceFilterDialog.IsUnderlyingDownloading<Underlying>(underlying as Underlying, 1004, 'Ϫ')) continue;
                if (SecurityBasketControl.GetOptionChain<Underlying>((Underlying)underlying, 876, '̷') != null) return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnBasketRefreshRequested(object sender, EventArgs e)
        {
            // With no strategy loaded, the refresh request is dropped.
            if (strategy != null)
                IxroLio.Strategy.Controls.Basket.ctlBasket.ApplyRecalcSettings<StrategyContext>(strategy, true, 80, 92);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnPropertiesClicked(object sender, EventArgs e)
        {
            ShowProperties();
        }

        /// <summary>
        /// Forwards the request to the `optionsEvaluatorFactory` delegate with `this` as sender.
        /// Copying the delegate to a local first means an unsubscribe between the null check and
        /// the call cannot cause a NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnCreateOptionsEvaluator2(object sender, OptionCalc e, int seriesNumber, int evaluatoridOveride)
        {
            var eventInstance = optionsEvaluatorFactory;

            if (eventInstance == null)
                return;

            eventInstance(this, e, seriesNumber, evaluatoridOveride);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnExtendedChainClicked(object sender, EventArgs e)
        {
            OpenExtendedChain();
        }

        /// <summary>
        /// Ignores the event when the args or their strategy are null, when that strategy is
        /// already the current one, when the current file name is empty, or when IsNotEqual on the
        /// two file names returns true.
        /// </summary>
        private void OnStrategyOverwritten(object sender, StrategiesManagement.EventOnStrategyOverwriteArgs e)
        {
            // The owner, sender and args are bundled so the same work can be passed to Invoke as a
            // parameterless MethodInvoker.
            var context = new OverwriteContext();
            context.owner = this;
            context.sender = sender;
            context.overwriteArgs = e;

            if (context.overwriteArgs == null) return;
            if (context.overwriteArgs.Strategy == null) return;
            if (context.overwriteArgs.Strategy == strategy) return;

            string fileName = StrategySettingsForm.GetStrategyFileName<StrategyContext>(strategy, '͛', 866);
            if (IxroLio.Strategy.Resources.ctlGeneral.IsNullOrEmptyText<string>(fileName, 233, 239)) return;
            if (IxroLio.Strategy.Controls.Views.ctlPayoff.IsNotEqual<string, string>(fileName, context.overwriteArgs.FileName, 829, 804)) return;

            // Off the GUI thread, Control.Invoke runs the context's handler on the GUI thread and
            // blocks until it finishes, then this call returns without touching the control
            // itself.
            if (m_guiThreadID != IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.GetThreadId<Thread>(IxroLio.Strategy.Resources.ctlGeneral.GetCurrentThread(72, 7), 'Ň', 'ů'))
            {
                Invoke(new MethodInvoker(context.HandleStrategyOverwrite));
                return;
            }

            // Setting the Strategy property, not the field, and then flagging a full redraw.
            Strategy = context.overwriteArgs.Strategy;
            m_fullRedrawRequired = true;
        }

        private void OnRecalcTimerTick(object sender, EventArgs e)
        {
            // Leaves at once when the guard call on IsUpdating returns false, so a tick does not
            // overlap one still running.
            if (!SecurityBasketControl.TestAndSetFlag<ThreadSafeBool>(portfolioForm.IsUpdating, false, true, 198, 'Ö'))
                return;
            try
            {
                // Each flag is tested and cleared in one call, so a request set by
                // OnTabSelectionRestore is served by a single tick.
                if (SecurityBasketControl.TestAndSetFlag<ThreadSafeBool>(portfolioForm.IsRefreshing, true, false, 187, '«'))
                    SecuritySelectionForm.RedrawPart<AbstractPartControl>(this, 675, '˂');
                if (SecurityBasketControl.TestAndSetFlag<ThreadSafeBool>(portfolioForm.DownloadActive, true, false, 379, 'ū'))
                    FuturesOptionsWarningForm.RefreshPartControl<AbstractPartControl>(this, 'Æ', 238);
            }
            catch (Exception ex)
            {
                FuturesOptionsWarningForm.LogError<Exception, Logger>(IxroLio.Strategy.Resources.ctlGeneral.GetIcebergLogger('ʀ', 747), ex, 'Ǹ', 'ǳ');
            }
            finally
            {
                // The interval is re-read from the strategy on every tick and rounded with
                // Math.Round's default to-even rule: 250.6 gives 251 ms and 250.5 gives 250 ms.
                if (strategy != null)
                    uiTimer.Interval = (int)Math.Round(strategy.RecalcInterval);
                // Reset in finally so an exception in the redraw still lets later ticks run.
                portfolioForm.IsUpdating.Value = false;
            }
        }

        /// <summary>
        /// Queues work for the recalc timer instead of drawing here. Full redraw mode sets
        /// IsRefreshing and clears DownloadActive, which leads to RedrawPart on the next tick. Any
        /// other mode sets DownloadActive, which leads to RefreshPartControl.
        /// </summary>
        private void OnTabSelectionRestore(object sender, EventArgs e)
        {
            try
            {
                if (FuturesOptionsWarningForm.IsControlReady<Control>(this, 126, 72)) return;
                if (PriceFilterDialog.IsControlUsable<Control>(this, 899, 909)) return;
                if (strategy == null) return;

                if (IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.GetRedrawMode<StrategyContext>(strategy, 134, 169) == StrategyRedrawMode.FULL)
                {
                    StrategySettingsPanel2.SetThreadSafeValue<ThreadSafeBool>(portfolioForm.IsRefreshing, true, 'Į', 279);
                    StrategySettingsPanel2.SetThreadSafeValue<ThreadSafeBool>(portfolioForm.DownloadActive, false, 'ê', 211);
                }
                else
                {
                    portfolioForm.DownloadActive.Value = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the event source does not see the
                // exception.
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Redraws only the part behind the selected tab, then marks the comparison and what-if
        /// views for reload.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            // When GetBasketTradesFlag is true and neither SecondTab nor SummaryTab is selected,
            // it switches to SecondTab and returns without redrawing. On SummaryTab it loads the
            // basket view into `strategyHost`.
            if (strategy != null && IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.GetBasketTradesFlag<StrategyContext>(strategy, 312, 317))
            {
                if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 771, 806) != portfolioForm.SecondTab
                    && StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 367, 330) != portfolioForm.SummaryTab)
                {
                    PriceFilterDialog.SelectTab<SuperTabControl, SuperTabItem>(portfolioForm.MainTabControl, portfolioForm.SecondTab, 'Å', 'Ç');
                    return;
                }
                if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 1000, 973) != portfolioForm.SecondTab)
                    strategyHost?.LoadBasketView();
            }

            // Each of these checks redraws one part, only when its tab is selected and the part
            // exists.
            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 445, 408) == portfolioForm.SecondTab && strategyHost != null)
                SecuritySelectionForm.RedrawPart<AbstractPartControl>(strategyHost, 158, 'ÿ');

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 418, 391) == portfolioForm.ThirdTab && portfolioForm.PayoffView != null)
                SecuritySelectionForm.RedrawPart<AbstractPartControl>(portfolioForm.PayoffView, 97, '\0');

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 132, 161) == chainTab && portfolioForm.ComparisonView != null)
                SecuritySelectionForm.RedrawPart<AbstractPartControl>(portfolioForm.ComparisonView, 59, 'Z');

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 914, 951) == portfolioForm.ExtraTab && whatIfControl != null)
                SecuritySelectionForm.RedrawPart<AbstractPartControl>(whatIfControl, 304, 'ő');

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 923, 958) == portfolioForm.ExtraTwoTab && evaluatorControl != null)
                SecuritySelectionForm.RedrawPart<AbstractPartControl>(evaluatorControl, 926, 'Ͽ');

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 201, 236) == evaluatorTab && portfolioForm.HedgingView != null)
                SecuritySelectionForm.RedrawPart<AbstractPartControl>(portfolioForm.HedgingView, 27, 'z');

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 303, 266) == portfolioForm.FirstTab && portfolioForm.WorkflowList != null)
                SecuritySelectionForm.RedrawPart<AbstractPartControl>(portfolioForm.WorkflowList, 773, 'ͤ');

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 502, 467) == portfolioForm.FourthTab && volatilityControl != null)
                SecuritySelectionForm.RedrawPart<AbstractPartControl>(volatilityControl, 395, 'Ǫ');

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 337, 372) == portfolioForm.SummaryTab)
            {
                // The gamma view is cast to AbstractPartControl and has FullRedraw called on it
                // directly, not through RedrawPart.
                var gammaView = (AbstractPartControl)gammaScalpingView;
                if (gammaView != null)
                    gammaView.FullRedraw();
            }

            // The reload flags are set whichever tab is selected.
            if (portfolioForm.ComparisonView != null)
                portfolioForm.ComparisonView.NeedReload = true;

            if (whatIfControl != null)
                whatIfControl.NeedReload = true;

            // With basket trades, the change handler is raised and non-finalized trades are
            // refreshed. The early return then skips DataReady and closing the host.
            if (strategy != null && strategy.HasBasketTrades)
            {
                var changeHandler = portfolioForm.ChangeHandler;
                if (changeHandler != null)
                    changeHandler(this, EventArgs.Empty);
                RefreshNonFinalizedTrades();
                return;
            }

            // The host is cast to Form before Close, so a non-null ParentHost that is not a Form
            // throws InvalidCastException.
            var dataReady = DataReady;
            if (dataReady != null)
                dataReady(this, EventArgs.Empty);

            ((Form)portfolioForm.ParentHost)?.Close();
        }
    }
}
