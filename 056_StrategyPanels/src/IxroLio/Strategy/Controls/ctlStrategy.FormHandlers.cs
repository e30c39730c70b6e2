/*
 * Event handlers and helpers for the strategy control: they track the one extended chain window,
 * pass trade, payoff and pricing changes on through ႷႷ, and open and clear the settings, trigger
 * and evolution forms. Import stages are routed into a chain update followed by a reload from the
 * portfolio, which is posted back to the UI thread. Several references held on ctlStrategy and
 * portfolioForm (extendedChainForm, ParentHost, settingsForm, triggerLevelsForm) are set when a
 * form opens and cleared again by that form's closing or disposed handler. Nested classes hold
 * cached static delegates, per-callback state, and the saved bounds used to rebuild a detached
 * window.
 */
#pragma warning disable IDE0079,CA1416,CS1581,CS1584,CS1587,CS1589,CS1591,CS1592,CS1593,CS1658

using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.UI;
using StrategyPanels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Strategy.Controls;

public partial class ctlStrategy : AbstractPartControl
{
    /// <summary>
    /// Ignores senders that are not a FrmExtendedChain and keeps only the first one while another
    /// is tracked. The closing handler clears the field only if it still points at this form, so an
    /// older form closing cannot drop a newer one.
    /// </summary>
    private void OnExtendedChainShown(object sender, EventArgs e)
    {
        FrmExtendedChain chain = sender as FrmExtendedChain;
        if (chain == null || extendedChainForm != null)
            return;
        extendedChainForm = chain;
        chain.FormClosing += (s, args) =>
        {
            if (extendedChainForm == chain)
                extendedChainForm = null;
        };
    }

    /// <summary>
    /// Same logic as OnExtendedChainShown. Whichever of the two events runs first registers the
    /// form, and the second then finds the field non-null and returns.
    /// </summary>
    private void OnExtendedChainOpened(object sender, EventArgs e)
    {
        FrmExtendedChain chain = sender as FrmExtendedChain;
        if (chain == null || extendedChainForm != null)
            return;
        extendedChainForm = chain;
        chain.FormClosing += (s, args) =>
        {
            if (extendedChainForm == chain)
                extendedChainForm = null;
        };
    }

    /// <summary>
    /// Copying ႷႷ into a local before the null check means the delegate that was tested is the one
    /// invoked. The original sender and args are replaced with this and EventArgs.Empty.
    /// </summary>
    private void OnTradesChanged(object sender, EventArgs e)
    {
        EventHandler handler;
        if ((handler = ႷႷ) == null)
            return;
        handler(this, EventArgs.Empty);
    }

    /// <summary>
    /// Relays to ႷႷ exactly as OnTradesChanged does.
    /// </summary>
    private void OnPayoffChanged(object sender, EventArgs e)
    {
        EventHandler handler;
        if ((handler = ႷႷ) == null)
            return;
        handler(this, EventArgs.Empty);
    }

    /// <summary>
    /// Relays to ႷႷ exactly as OnTradesChanged does.
    /// </summary>
    private void OnPricingChanged(object sender, EventArgs e)
    {
        EventHandler handler;
        if ((handler = ႷႷ) == null)
            return;
        handler(this, EventArgs.Empty);
    }

    /// <summary>
    /// The lambda captures asyncResult, which is assigned only after BeginInvoke returns, so it may
    /// still be null when the callback runs; the null check covers that case.
    /// </summary>
    private void AttachGammaScalpingView()
    {
        IAsyncResult asyncResult = null;
        asyncResult = BeginInvoke(new MethodInvoker(() =>
        {
            // If either check returns true, the view is not added to the summary panel.
            if (FuturesOptionsWarningForm.IsControlReady(this, 252, 202) || PriceFilterDialog.IsControlUsable(this, 627, 637))
                return;
            if (asyncResult != null)
                EndInvoke(asyncResult);
            ((Control)portfolioForm.SummaryPanel).Controls.Add(gammaScalpingView);
        }));
    }

    private void ShowSettingsForm()
    {
        // This needs portfolioForm.ParentHost to be set. OnSettingsFormDisposed resets it to null once the
        // form is disposed.
        StrategySettingsForm.ShowAndFocus(portfolioForm.ParentHost, 512, 536);
        portfolioForm.ParentHost.BringToFront();
    }

    /// <summary>
    /// The new warning form is stored in ParentHost before the handlers are attached, so
    /// ShowSettingsForm can reach the same instance later. The Disposed subscription is what clears
    /// ParentHost again.
    /// </summary>
    private void OpenSettingsForm()
    {
        portfolioForm.ParentHost = new IxroLio.Strategy.Forms.Basket.frmPendingOrdersWarning(Strategy);
        // The handler is created once and cached in a static field, so every warning form
        // subscribes the same delegate instance.
        portfolioForm.ParentHost.SettingsChanged += DelegateCache.SettingsChangedHandler ?? (DelegateCache.SettingsChangedHandler = new EventHandler<StrategySettingsForm.SettingsChangedArgs>(DelegateCache.ExpirySelector.OnSettingsChanged));
        portfolioForm.ParentHost.Disposed += new EventHandler(OnSettingsFormDisposed);
        StrategySettingsForm.ShowAndFocus(portfolioForm.ParentHost, 417, 441);
        portfolioForm.ParentHost.BringToFront();
    }

    private void OnSettingsFormDisposed(object sender, EventArgs e)
    {
        // Clearing ParentHost here is what makes ShowSettingsForm depend on the form still being
        // alive.
        portfolioForm.ParentHost = null;
    }

    private void OnStrategySettingsClosing(object sender, FormClosingEventArgs e)
    {
        // Dropping the reference lets the next request create a new settings form instead of
        // reusing a closed one.
        settingsForm = null;
    }

    /// <summary>
    /// Stage 1 reloads only when AddUnderlying succeeds; otherwise the host is just marked
    /// initialized. Stage 7 always reloads, and every other stage is ignored.
    /// </summary>
    private void HandleImportStage(StrategyPanel.ImportStage stage)
    {
        if (stage == (StrategyPanel.ImportStage)1)
        {
            if (AddUnderlying())
                ChainUpdate(new Action(ReloadFromPortfolioWhenReady));
            else
                strategyHost.IsInitialized = true;
        }
        else if (stage == (StrategyPanel.ImportStage)7)
        {
            ChainUpdate(new Action(ReloadFromPortfolioWhenReady));
        }
    }

    private void ReloadFromPortfolioWhenReady()
    {
        // Does nothing if either check is true. Otherwise the reload is posted with BeginInvoke,
        // so it runs later on the UI thread rather than inside the chain update callback.
        if (FuturesOptionsWarningForm.IsControlReady(this, 278, 288) || PriceFilterDialog.IsControlUsable(this, 269, 259))
            return;
        BeginInvoke(new MethodInvoker(ReloadFromPortfolio));
    }

    private void ReloadFromPortfolio()
    {
        // Passes true on every reload triggered by an import stage.
        LoadFromPortfolio(true);
    }

    private void OnTriggerLevelsClosing(object sender, FormClosingEventArgs e)
    {
        // Clears the reference so a closed trigger levels form is not reused.
        triggerLevelsForm = null;
    }

    private void OnStrategyEvolutionClosing(object sender, FormClosingEventArgs e)
    {
        // Clears the evolution form reference held on portfolioForm.
        portfolioForm.StrategyEvolutionForm = null;
    }

    private void ShowExtendedChain()
    {
        OpenExtendedChain();
    }

    private void OnExtendedChainClosing(object sender, FormClosingEventArgs e)
    {
        // The handlers are detached before the field is nulled, because they are reached through
        // extendedChainForm.chain. The field must be non-null here.
        IxroLio.Strategy.Resources.ctlStrategy.RemoveAddOptionHandler(extendedChainForm.chain, new ctlChain.OnAddOptionDelegate(strategyHost.CreateOption), 120, 56);
        ctlStrategySettingsCurrencySimple.ႠႥ(extendedChainForm.chain, new ctlChain.OnSetOptionQuantityDelegate(strategyHost.AddOptionTrade), 'Ɋ', 632);
        FrmAccountMismatch.ႤႥ(extendedChainForm.chain, new EventHandler(ApplyChainFilters), 389, 464);
        extendedChainForm.chain.OnLayoutChanged -= new EventHandler(ApplyChainLayout);
        extendedChainForm = null;
    }

    /// <summary>
    /// Holds a shared instance and static delegate slots whose targets are small methods below. In
    /// this code only SettingsChangedHandler is assigned, and it is filled lazily from
    /// OpenSettingsForm.
    /// </summary>
    [Serializable]
    internal sealed class DelegateCache
    {
        public static readonly DelegateCache ExpirySelector = new DelegateCache();

        public static Func<OptionChainTradingClassExpirySelection, DateTime> ExpiryOf;

        public static Func<StrategyContext, int, int> DecrementCount;

        public static Func<KeyValuePair<StrategyContext, int>, bool> IsUnusedEntry;

        public static Func<KeyValuePair<StrategyContext, int>, StrategyContext> EntryKey;

        public static Func<StrategyContext, int, int> IncrementCount;

        public static EventHandler<StrategySettingsForm.SettingsChangedArgs> SettingsChangedHandler;

        public static Func<SymbolSelection, bool> IsCategory20Filter;

        public static Func<SymbolSelection, DateTime> SymbolExpiryOf;

        public static Func<SymbolSelection, double> MultiplierOf;

        public static Func<galdaLio.Trades.Trade, bool> HasCompletionReasonFilter;

        internal DateTime GetExpiry(OptionChainTradingClassExpirySelection selection)
        {
            return StrategySettingsPanel.GetExpiry(selection, 'Λ', 991);
        }

        /// <summary>
        /// Ignores the strategy argument; for example, a count of 3 becomes 2.
        /// </summary>
        internal int Decrement(StrategyContext strategy, int count)
        {
            return count - 1;
        }

        internal bool IsUnused(KeyValuePair<StrategyContext, int> entry)
        {
            // Counts of zero or below mark an entry as unused; for example, a value of 1 gives
            // false and 0 gives true.
            return entry.Value < 1;
        }

        internal StrategyContext GetKey(KeyValuePair<StrategyContext, int> entry)
        {
            return entry.Key;
        }

        internal int Increment(StrategyContext strategy, int count)
        {
            return count + 1;
        }

        internal void OnSettingsChanged(object sender, StrategySettingsForm.SettingsChangedArgs e)
        {
            // isInitialized is true only when the args equal 0. The value 2 is also stored as the int 2.
            ctlStrategy.isInitialized = e == 0;
            if (e == (StrategySettingsForm.SettingsChangedArgs)2)
                beeSettings.Iceberg.Strategy.ShowPendingOrdersWarning = (int)e;
        }

        internal bool IsCategory20(SymbolSelection selection)
        {
            return selection.CategoryID == 20;
        }

        internal DateTime GetSymbolExpiry(SymbolSelection selection)
        {
            return ctlStrategySettingsCurrencySimple.ႭႼ(selection, 702, 721);
        }

        internal double GetMultiplier(SymbolSelection selection)
        {
            // Multiplies the two values; for example, a PointValue of 50 and a LotSize of 2 give
            // 100.
            return selection.PointValue * selection.LotSize;
        }

        internal bool HasCompletionReason(galdaLio.Trades.Trade trade)
        {
            // Any nonzero completion reason counts as a match.
            return StrategySettingsControl.TradeCompletionReason(trade, 158, 187) != 0;
        }
    }

    /// <summary>
    /// Owner and MessageForm must both be set before the closing handler fires, because it
    /// dereferences both.
    /// </summary>
    private sealed class WhatIfMessageState
    {
        public ctlStrategy Owner;

        public frmEnterWhatIfVolatilityMessage MessageForm;

        internal void OnMessageClosing(object sender, FormClosingEventArgs e)
        {
            // Ticking "don't show again" leaves IsInitialized false; otherwise it becomes true.
            Owner.portfolioForm.IsInitialized = !MessageForm.DontShowAgain;
        }
    }

    /// <summary>
    /// Carries one expiry date into a predicate so that dates can be compared against it.
    /// </summary>
    internal sealed class ExpiryFilter
    {
        public DateTime Expiry;

        internal bool IsAfterExpiry(DateTime date)
        {
            // The comparison is delegated with Expiry as the second argument.
            return IxroLio.Strategy.Resources.ctlBasket.IsAfter(date, Expiry, 493, 387);
        }
    }

    /// <summary>
    /// Saves the tab together with the window location, size and state, so the matching detached
    /// window can be rebuilt later on the UI thread.
    /// </summary>
    private sealed class TabSwitchState
    {
        public ctlStrategy Owner;

        public SuperTabItem Tab;

        public Point Location;

        public Size Size;

        public FormWindowState WindowState;

        public MethodInvoker cachedInvoker;

        internal void Restore()
        {
            // Does nothing if either check is true.
            if (FuturesOptionsWarningForm.IsControlReady(Owner, 318, 264) || PriceFilterDialog.IsControlUsable(Owner, 948, 954))
                return;
            // The invoker is created on the first call and reused afterwards. Owner.Invoke blocks
            // until ApplyDetachedLayout has finished on the UI thread.
            MethodInvoker invoker = cachedInvoker;
            if (invoker == null)
                cachedInvoker = invoker = new MethodInvoker(ApplyDetachedLayout);
            Owner.Invoke(invoker);
        }

        internal void ApplyDetachedLayout()
        {
            // Each of the three tab checks below is an independent reference comparison, so no
            // else is needed.
            if (Tab == Owner.portfolioForm.SecondTab)
            {
                Owner.OpenExtendedChain();
                // OpenExtendedChain may leave extendedChainForm null, so the bounds are applied only if a form
                // exists.
                if (Owner.extendedChainForm != null)
                {
                    Owner.extendedChainForm.Location = Location;
                    Owner.extendedChainForm.Size = Size;
                    Owner.extendedChainForm.WindowState = WindowState;
                }
            }

            // Detaches the comparison chain and then records the saved bounds on the view. The
            // layout is copied from the host's chain control only when every reference along that
            // path is non-null.
            if (Tab == Owner.chainTab && Owner.portfolioForm.ComparisonView != null)
            {
                Owner.ComparisonChainDetach();
                Owner.portfolioForm.ComparisonView.DetachedChainLocation = Location;
                Owner.portfolioForm.ComparisonView.DetachedChainSize = Size;
                Owner.portfolioForm.ComparisonView.DetachedChainWindowState = WindowState;
                if (Owner.extendedChainForm != null && Owner.extendedChainForm.chain != null && Owner.strategyHost != null && Owner.strategyHost.ChainControl != null)
                    Owner.extendedChainForm.chain.SetLayout(Owner.strategyHost.ChainControl.GetCurrentChainLayout(), true);
            }

            // Runs only if a what-if control exists. It detaches the what-if chain and stores the
            // saved bounds on that control.
            if (Tab == Owner.portfolioForm.ExtraTab && Owner.whatIfControl != null)
            {
                Owner.WhatIfChainDetach();
                Owner.whatIfControl.DetachedChainLocation = Location;
                Owner.whatIfControl.DetachedChainSize = Size;
                Owner.whatIfControl.DetachedChainWindowState = WindowState;
            }
        }
    }

    private sealed partial class StrategyInitializer
    {
        public StrategyContext Strategy2;
    }
}
