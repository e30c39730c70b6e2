/*
 * Part of the strategy panel that loads open positions from the selected underlying's data feed,
 * refreshes the chain, chart and basket views from the strategy, and saves, opens or rebuilds
 * panel layouts. LoadOpenPositionsAsync checks its inputs in order and reports each early exit
 * through onCompleted with its own ImportOutcome. On success the request is left running and its
 * result comes back later through the AsyncLoadContext callback. The layout methods move a
 * StrategyLayout between ReadStrategyLayout or ApplyStrategyLayout and StrategyLayout's binary
 * file methods.
 */
using galdaLio;
using galdaLio.Misc;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Resources;
using IxroLio.Strategy.UI;
using IxroLio.UI;
using System;
using System.Threading;
using System.Windows.Forms;

namespace StrategyHelpers
{
    /// <summary>
    /// The main strategy control class
    /// </summary>
    internal sealed partial class StrategyPanel3 : AbstractPartControl
    {
        #region Compound Strategy Methods

        /// <summary>
        /// Gets called when the user presses the button to obtain open
        /// positions from the attached data feed.
        /// </summary>
        public void LoadOpenPositionsAsync(bool forceReload, Action<ImportOutcome> onCompleted)
        {
            // The context carries the owner, the reload flag and the completion callback into the
            // feed's asynchronous callback, so the result can be handled after this method has
            // returned.
            AsyncLoadContext context = new AsyncLoadContext();
            context.Owner = this;
            context.ForceReload = forceReload;
            context.OnCompleted = onCompleted;
            try
            {
                // The checks run from the broadest to the narrowest: panel state, then
                // underlyings, security, options chain and data feed. The first one that fails
                // picks the outcome, and later checks never run.
                if (StrategyDataControl == null || strategy == null)
                {
                    context.OnCompleted?.Invoke(ImportOutcome.Failed);
                    return;
                }

                // This outcome and the one above are reported without a dialog. The later checks
                // also show a warning or error to the user.
                if (strategy.Underlyings == null || strategy.Underlyings.Count < 1)
                {
                    context.OnCompleted?.Invoke(ImportOutcome.NoUnderlyings);
                    return;
                }

                context.Security = StrategyDataControl.GetSelectedUnderlying() as Underlying;
                if (context.Security == null)
                {
                    beeUI.beeDialogs.ShowTaskWarning(ctlGeneral.NoSecuritySelectedTitle, ctlGeneral.NoSecuritySelected, false, null);
                    context.OnCompleted?.Invoke(ImportOutcome.NoSecuritySelected);
                    return;
                }

                if ((context.Security as Underlying)?.OptionsChain == null)
                {
                    beeUI.beeDialogs.ShowTaskWarning(ctlGeneral.NoOptionsChainTitle, ctlGeneral.NoOptionsChain, false, null);
                    context.OnCompleted?.Invoke(ImportOutcome.NoOptionsChain);
                    return;
                }

                // The feed is typed as object, so only an IDataFeed can start the request. Any
                // other value, including null, ends here with NoDataFeed.
                object data = context.Security.DataFeed;
                if (!(data is IDataFeed feed))
                {
                    beeUI.beeDialogs.ShowTaskError(ctlGeneral.NoDataFeedTitle, ctlGeneral.NoDataFeed, true, null);
                    context.OnCompleted?.Invoke(ImportOutcome.NoDataFeed);
                    return;
                }

                SymbolSelection tradeSource = context.Security.SelectedTradeSource;
                if (tradeSource != null)
                {
                    zalneBex.Logger.Iceberg.DebugFormat("Loading open positions from {0}", tradeSource);
                }

                // Pumps pending window messages so the UI can repaint before the request is
                // issued.
                Application.DoEvents();
                // RequestId holds Guid.Empty until the feed returns the id of the started request.
                context.RequestId = Guid.Empty;
                // Execute a retrieval of the open positions from the
                // defined data feed of the currently selected security.
                OnGetAllOpenPositionsAsyncCompletedDelegate cb = context.ExecuteLoad;
                // The method returns here without calling onCompleted. Completion then depends on
                // ExecuteLoad being called back by the feed.
                context.RequestId = feed.GetAllOpenPositionsAsync(cb);
            }
            catch (Exception exception)
            {
                // Any exception during setup is logged, shown to the user and reported as Failed.
                zalneBex.Logger.Iceberg.Error(exception);
                beeUI.beeDialogs.ShowTaskError(ctlGeneral.Error, exception.Message, true, null);
                context.OnCompleted?.Invoke(ImportOutcome.Failed);
            }
        }

        /// <summary>
        /// Skipped once the control is being disposed, because Invoke on a disposed handle would
        /// throw.
        /// </summary>
        protected void RefreshCharts()
        {
            if (IsDisposed || Disposing)
            {
                return;
            }

            // When called from a worker thread, the method re-enters itself on the GUI thread
            // through Invoke and returns. The rest of the method therefore only runs on the thread
            // with m_guiThreadID.
            if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
            {
                Invoke(new MethodInvoker(RefreshCharts));
                return;
            }

            if (StrategyDataControl == null || strategy == null)
            {
                return;
            }

            // The chain view is moved to the strategy's first expiry before the underlying change
            // is pushed, so the refresh below works with that expiry.
            if (strategy.Expiries != null && strategy.Expiries.Count > 0 && ChainControl != null)
            {
                ChainControl.SelectedExpiry = strategy.Expiries[0];
            }

            Security security = StrategyDataControl.GetSelectedUnderlying();
            OnUnderlyingChanged(security as Underlying);
            ChartsCompound.ResetPayoffZoomPan();
            StrategyDataControl.FullRedrawTradesOnly();
        }

        protected void HandleStrategyChanged(
            object sender, EventArgs e)
        {
            if (strategy == null)
            {
                return;
            }

            // Only a change that arrives while a strategy is attached triggers a recalculation.
            strategy.Recalculate();
        }

        protected void OnPanelResized(
            object sender, EventArgs e)
        {
        }

        protected void OnPanelShown(
            object sender, EventArgs e)
        {
        }

        public void RedrawBasket()
        {
            // Reads the property once so the null check and the call use the same instance.
            CtlStrategyDataCompound ctlStrategyDataCopy = StrategyDataControl;
            if (ctlStrategyDataCopy != null)
            {
                // Expiries are recalculated before the basket redraw so the basket shows the
                // current expiry set.
                ctlStrategyDataCopy.RecalculateExpiries();
            }

            BasketControl?.FullRedraw();
        }

        protected void OnBasketRedrawRequested(
            object sender, EventArgs e)
        {
            RedrawBasket();
        }

        public void LoadLayout()
        {
            // Asks for a target file name, then writes the panel's current layout to it in binary
            // form. A cancelled dialog or a null layout ends the method silently.
            string filename = beeUI.beeDialogs.GetSaveFileName(IxroLio.Strategy.Properties.Resources.Txt, Global.layoutFolder, frmStrategySettings.ExtLayout);
            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            StrategyLayout layout = ReadStrategyLayout();
            if (layout == null)
            {
                return;
            }

            bool saved = layout.SaveToFileBinary(filename);
            if (!saved)
            {
                // Only a failed write is shown. A missing layout gives the user no message.
                beeUI.beeDialogs.ShowTaskError(ctlGeneral.Error, ctlGeneral.LayoutSaveFailed, true, null);
            }
        }

        public void ApplyStoredLayout()
        {
            // The open dialog is keyed by "LastPortfolioViewPath" under the layout folder. An
            // empty result means the user cancelled.
            string filename = beeUI.beeDialogs.GetOpenFileName("LastPortfolioViewPath", Global.layoutFolder, frmStrategySettings.ExtLayout);
            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            Exception exception = null;
            // Load reports a failure through the out exception. The result is applied only when it
            // is a StrategyLayout; otherwise the error text gets the exception message appended
            // when one exists.
            object result = StrategyLayout.LoadFromFileBinary(filename, true, out exception);
            if (result is StrategyLayout layout)
            {
                ApplyStrategyLayout(layout);
                return;
            }

            string message = string.Format(ctlGeneral.LayoutLoadFailed, filename);
            if (exception != null)
            {
                // For example, a failed load of a layout file shows the formatted LayoutLoadFailed
                // text, then the exception message on the next line.
                message = message + Environment.NewLine + exception.Message;
            }
            beeUI.beeDialogs.ShowTaskError(ctlGeneral.Error, message, true, null);
        }

        public void ApplyLayoutLegs()
        {
            // Reads the current layout and passes it to LayoutLegs. If no layout is available,
            // nothing happens.
            StrategyLayout layout = ReadStrategyLayout();
            if (layout is null)
            {
                return;
            }
            LayoutLegs(layout);
        }

        public void CreateDefaultLayout()
        {
            // Builds a new layout from constructor flags alone and applies it in place of the
            // current one.
            StrategyLayout layout = new StrategyLayout(true, false);
            ApplyStrategyLayout(layout);
        }

        #endregion
    }
}
