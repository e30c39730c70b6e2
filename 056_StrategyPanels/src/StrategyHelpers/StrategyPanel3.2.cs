/*
 * Builds, redraws and tears down a strategy panel that hosts either a simple chain control or a
 * fully configured chain control, chosen by a constructor flag, next to basket, data, chart and
 * properties parts. The constructor creates the chosen chain control, subscribes the panel's own
 * methods to events of the basket, chain and data controls, and may replace the default split
 * ratio with a value read from a file in the user's documents folder. Dispose detaches those
 * subscriptions and disposes each child, nulling every field it clears so later redraws skip them.
 * Two delegate fields are changed through lock-free compare-and-swap loops, so concurrent
 * subscribers do not overwrite each other.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using zalneBex;
using IxroLio.Chain.Controls;

namespace StrategyHelpers
{
    internal sealed partial class StrategyPanel3 : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Adds a subscriber without a lock: take a snapshot of the field, combine it with the new
        /// handler, and swap the result in only if the field still holds the snapshot. If thread A
        /// reads null while thread B stores handler X first, A's swap finds X rather than null, so
        /// A loops, combines with X and keeps both handlers. A null handler leaves the list
        /// unchanged, because Delegate.Combine returns the other operand.
        /// </summary>
        public void AddOrdersChangedHandler(EventHandler e)
        {
            EventHandler ordersChanged = this.basketEvents.ordersChanged;
            EventHandler ordersChanged2;
            do
            {
                ordersChanged2 = ordersChanged;
                EventHandler value = (EventHandler)System.Delegate.Combine(ordersChanged2, e);
                // CompareExchange returns whatever the field held before the call; the loop ends
                // only when that equals the snapshot, which means this thread's value was the one
                // stored.
                ordersChanged = System.Threading.Interlocked.CompareExchange(
                    ref this.basketEvents.ordersChanged, value, ordersChanged2);
            } while ((object) ordersChanged != ordersChanged2);
        }
        /// <summary>
        /// Uses the same retry loop as AddOrdersChangedHandler, but the new value is built by a
        /// helper call instead of Delegate.Combine.
        /// </summary>
        public void AddOptionsEvaluatorHandler(
            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate e)
        {
            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate callback =
                this.optionsEvaluatorCallback;
            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate callback2;
            do
            {
                callback2 = callback;
                elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate
                    value =
                        (
                            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate)IxroLio.
                            Strategy.Controls.Views.ctlPayoff.CombineDelegate
                            <System.Delegate, System.Delegate>(callback2, e, 334, 364);
                callback = System.Threading.Interlocked.CompareExchange(
                    ref this.optionsEvaluatorCallback, value, callback2);
            } while ((object) callback != callback2);
        }
        /// <summary>
        /// Counterpart of AddOptionsEvaluatorHandler. It runs the same compare-and-swap retry loop,
        /// so a concurrent add and remove cannot silently discard each other's change.
        /// </summary>
        public void RemoveOptionsEvaluatorHandler(
            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate e)
        {
            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate callback =
                this.optionsEvaluatorCallback;
            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate callback2;
            do
            {
                callback2 = callback;
                elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate
                    value =
                        (
                            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate)IxroLio.
                            Strategy.Resources.Forms.FrmFutureOptionWarning_it.
                            RemoveDelegate<System.Delegate, System.Delegate>(callback2, e, 766, 728);
                callback = System.Threading.Interlocked.CompareExchange(
                    ref this.optionsEvaluatorCallback, value, callback2);
            } while ((object) callback != callback2);
        }
        public StrategyPanel3(bool useSimpleChain = false)
        {
            // Set before anything else, so 0.55 stays in effect when the ratio file is missing,
            // unreadable as a number, or out of range.
            this.DefaultRatio = 0.55;
            // The subscriptions below dereference BasketControl and the basketEvents panels, so
            // this call has to come first.
            this.InitializeComponents();
            this.BasketControl.OnVisibleRequired += this.OnPanelShown;
            this.BasketControl.OnResizeRequired += this.OnPanelResized;
            this.BasketControl.OnOrdersCompleted += this.HandleStrategyChanged;
            this.BasketControl.OnShowOrderManager += this.OnBasketRedrawRequested;
            // Only one of the two chain controls is created here. Dispose and INT_FullRedraw
            // null-check both of them for that reason.
            if (useSimpleChain)
            {
                this.basketEvents.isSimpleMode = true;
                // Each part is passed to the dock helper with the DockStyle shown, along with the
                // extra character and integer arguments exactly as they appear.
                StrategyMainForm.SetDock(this.basketEvents.rightPanel, System.Windows.Forms.DockStyle.Right, 'Ƞ', 602);
                StrategyMainForm.SetDock(this.expandableSplitter, System.Windows.Forms.DockStyle.Right, '\u0382', 1016);
                StrategyMainForm.SetDock(this.basketEvents.headerPanel, System.Windows.Forms.DockStyle.Top, 'Š', 282);
                StrategyMainForm.SetDock(this.basketEvents.toolbarPanel, System.Windows.Forms.DockStyle.Top, 'ɱ', 523);
                // The simple chain is created after the surrounding panels are docked, then added
                // to chainPanel's control collection.
                this.SimpleChainControl = new CtlSimpleChain();
                StrategyMainForm.SetDock(this.SimpleChainControl, System.Windows.Forms.DockStyle.Fill, 'ɤ', 542);
                IxroLio.Strategy.Resources.Forms.frmStrategySettings.SetTabIndex(
                    this.SimpleChainControl, 7, '\u001E', 15);
                IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetControls(
                    this.basketEvents.chainPanel, 'q', '\u0014').Add(this.SimpleChainControl);
            }
            else
            {
                // Full mode creates a ctlChain, docks it with Fill, adds it to chainPanel and
                // configures it through a series of helper calls before any of its events are
                // subscribed.
                this.ChainControl = new ctlChain();
                StrategyMainForm.SetDock(this.ChainControl,
                    System.Windows.Forms.DockStyle.Fill, 'ã', 153);
                IxroLio.Strategy.Resources.Forms.frmStrategySettings.SetTabIndex(
                    this.ChainControl, 7, 'Ν', 908);
                IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetControls(
                    this.basketEvents.chainPanel, 'Y', '<').Add(this.ChainControl);
                // The flag is set to false, the chain option is set, and then the flag is set to
                // true; these three calls keep that order.
                IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetChainFlag(
                    this.ChainControl, false, 'ƃ', 468);
                global::StrategyHelpers.SecurityHelper.SetChainOption(this.ChainControl, true, 715, 671);
                IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetChainFlag(
                    this.ChainControl, true, '͡', 825);
                // Puts the chain in Strategy mode, then passes 4 to the expiry-count setter, 9 to
                // the strike-count setter, a null expiry selection, and StrategyStandard as the
                // initial layout.
                IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetChainMode(
                    this.ChainControl, IxroLio.Chain.Controls.ctlChain.ChainControlMode.Strategy, 'ŷ', 358);
                IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.SetExpiryCount(
                    this.ChainControl, 4, 58, 26);
                IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.SetStrikeCount(
                    this.ChainControl, 9, 'ʝ', 653);
                SecuritiesPanel.SetChainExpirySelection<OptionChainTradingClassExpirySelection, ctlChain>(
                    this.ChainControl, null, 538,
                    'Ⱦ');
                IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.
                    SetChainToggle(this.ChainControl, false, '͐', 'ͽ');
                StrategySettingsPanel.SetLegendVisible(this.ChainControl, false, 'ģ', 373);
                IxroLio.Strategy.Resources.ctlTrades_it.SetDefaultChainLayout(this.ChainControl,
                    IxroLio.Chain.Controls.ctlChain.ChainInitialLayout.
                        StrategyStandard, 'ɥ', 'ȴ');
                // Binds CreateOption and AddOptionTrade as the chain's add-option and set-quantity
                // delegates.
                IxroLio.Strategy.Properties.Resources.AddAddOptionHandler(this.ChainControl,
                    new IxroLio.Chain.Controls.ctlChain.OnAddOptionDelegate(
                        this.CreateOption), 629, 513);
                IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.HookQuantityHandler<
                        IxroLio.Chain.Controls.ctlChain,
                        IxroLio.Chain.Controls.ctlChain.OnSetOptionQuantityDelegate
                        >(this.ChainControl,
                            new IxroLio.Chain.Controls.ctlChain.
                                        OnSetOptionQuantityDelegate(
                                        this.AddOptionTrade), 397, 438);
                // Dispose removes these five subscriptions with -= using the same method groups.
                // Delegate equality compares target and method, so that removal matches what is
                // added here.
                this.ChainControl.OnSetCustomExpiriesFilter += this.SetCustomExpiries;
                this.ChainControl.OnSetCustomStrikesFilter += this.SetCustomStrikes;
                this.ChainControl.OnSetNumExpiriesFilter += this.SetNumExpiries;
                this.ChainControl.OnSetNumStrikesFilter += this.SetNumStrikes;
                this.ChainControl.OnAfterFullRedraw += this.RaiseStrategyChanged;
                // Three more chain events are routed through helpers to RaiseStateChanged,
                // RaiseOptionsChanged and RaiseSettingsChanged.
                IxroLio.Strategy.Resources.Forms.
                    frmEnterWhatIfVolatilityMessage_it.
                    HookChainHandler<IxroLio.Chain.Controls.ctlChain,
                            System.EventHandler>(
                            this.ChainControl, new System.EventHandler(this.RaiseStateChanged), 917, 944);
                IxroLio.Strategy.Resources.Forms.
                    frmEnterWhatIfVolatilityMessage_it.
                    HookChainHandler<IxroLio.Chain.Controls.ctlChain,
                            System.EventHandler>(
                            this.ChainControl, new System.EventHandler(this.RaiseOptionsChanged), 440, 414);
                IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.
                    HookChainEvent<System.EventHandler, IxroLio.Chain.Controls.ctlChain>(
                        this.ChainControl, new System.EventHandler(this.RaiseSettingsChanged), 151, 246);
            }
            // Runs in both modes: the data control's legend is shown and its edit, settings,
            // evaluator, recalculation and add-future events go to this panel.
            this.StrategyDataControl.IsLegendVisible = true;
            this.StrategyDataControl.OnSecurityEdited += this.LoadUnderlyingFromPortfolio;
            this.StrategyDataControl.OnRequestOpenStrategySettings += this.RaiseBasketChanged;
            this.StrategyDataControl.OnCreateOptionsEvaluator += this.InvokeOptionsEvaluator;
            this.StrategyDataControl.OnOptionRecalculated += this.RaiseBasketRefresh;
            this.StrategyDataControl.OnAddFuture += this.ShowFuturesSelector;
            this.ChartsCompound.PagerAlignment =
                DevComponents.DotNetBar.eTabStripAlignment.Left;
            // Runs before the file override below, so anything it reads from DefaultRatio at this
            // point sees 0.55.
            this.CreateDefaultLayout();
            // The file name is a resource string combined with the documents folder path.
            var path =
                Path.Combine(UserFolders.Documents, StrategyPanel2.GetResourceString(10, 800785144, typeof(Host), 4));
            double ratio;
            // Newlines are stripped and the text trimmed, then parsed with the invariant culture
            // and NumberStyles.Any, and the result must lie strictly between 0 and 1. "0.7\r\n"
            // becomes 0.7 and is accepted. "1" and "0" fail the range test. "0,7" reads the comma
            // as a thousands separator and parses as 7, so it is also rejected. An I/O exception
            // from ReadAllText is not caught here.
            if (File.Exists(path) &&
                double.TryParse(File.ReadAllText(path).Replace(
                        Environment.NewLine, string.Empty).Trim(),
                    NumberStyles.Any, CultureInfo.InvariantCulture,
                    out ratio) && (ratio > 0 && ratio < 1))
            {
                this.DefaultRatio = ratio;
            }
            // Set last, after the layout and ratio have been settled.
            m_autoSize = true;
        }
        /// <summary>
        /// Goes straight to Dispose(true), the same teardown that the disposing path of the
        /// override performs.
        /// </summary>
        public void Release()
        {
            Dispose(true);
        }
        /// <summary>
        /// Managed teardown runs only when disposing is true. Each child is null-checked, detached,
        /// disposed and then set to null, so a second call skips the parts already released.
        /// base.Dispose runs after all children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The chain is removed from chainPanel's controls first, then its handlers are
                // detached, and only then is it released and nulled.
                if (this.ChainControl != null)
                {
                    IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetControls(
                        this.basketEvents.chainPanel, 'Ô', '±').Remove(this.ChainControl);
                    WhatIfVolatilityDialog.RemoveAddOptionHandler(this.ChainControl,
                        new IxroLio.Chain.Controls.ctlChain.OnAddOptionDelegate(
                            this.CreateOption), 83, ')');
                    IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.
                        HookQuantityHandler<IxroLio.Chain.Controls.ctlChain,
                                IxroLio.Chain.Controls.ctlChain.
                                            OnSetOptionQuantityDelegate>(
                                this.ChainControl,
                                new IxroLio.Chain.Controls.ctlChain.
                                        OnSetOptionQuantityDelegate(this.AddOptionTrade),
                                978, 1006);
                    // These -= lines undo the constructor's += on the same events with the same
                    // method groups.
                    this.ChainControl.OnSetCustomExpiriesFilter -= this.SetCustomExpiries;
                    this.ChainControl.OnSetCustomStrikesFilter -= this.SetCustomStrikes;
                    this.ChainControl.OnSetNumExpiriesFilter -= this.SetNumExpiries;
                    this.ChainControl.OnSetNumStrikesFilter -= this.SetNumStrikes;
                    this.ChainControl.OnAfterFullRedraw -= this.RaiseStrategyChanged;
                    IxroLio.Strategy.Resources.Forms.
                        frmEnterWhatIfVolatilityMessage_it.
                        UnhookChainHandler<System.EventHandler, IxroLio.Chain.Controls.ctlChain>(
                            this.ChainControl, new System.EventHandler(this.RaiseStateChanged), 845, '̑');
                    StrategyMainForm.UnhookChainEvent(this.ChainControl,
                        new System.EventHandler(this.RaiseOptionsChanged), 'Ɲ', 391);
                    IxroLio.Strategy.Resources.Forms.
                        frmEnterWhatIfVolatilityMessage_it.
                        HookChainHandler<IxroLio.Chain.Controls.ctlChain,
                                System.EventHandler>(
                                this.ChainControl, new System.EventHandler(this.RaiseSettingsChanged), 287, 312);
                    IxroLio.Strategy.Resources.ctlGeneral.ReleaseChain(
                        this.ChainControl, 576, 529);
                    // Nulling the field makes INT_FullRedraw and any repeated Dispose skip the
                    // chain.
                    this.ChainControl = null;
                }
                if (this.SimpleChainControl != null)
                {
                    IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetControls(
                        this.basketEvents.chainPanel, 'ô', '\u0091').Remove(this.ChainControl);
                    // The simple chain is disposed through a helper and its field is cleared.
                    IxroLio.Strategy.Resources.Forms.
                        frmEnterWhatIfVolatilityMessage_it.
                        DisposeComponent(this.SimpleChainControl, 127, 32);
                    this.SimpleChainControl = null;
                }
                // The charts and properties parts are disposed and nulled the same way, each
                // guarded by its own null check.
                if (this.ChartsCompound != null)
                {
                    IxroLio.Strategy.Resources.Forms.
                        frmEnterWhatIfVolatilityMessage_it.
                        DisposeComponent(this.ChartsCompound, 470, 393);
                    this.ChartsCompound = null;
                }
                if (this.PropertiesPanel != null)
                {
                    IxroLio.Strategy.Resources.Forms.
                        frmEnterWhatIfVolatilityMessage_it.
                        DisposeComponent(this.PropertiesPanel, 201, 150);
                    this.PropertiesPanel = null;
                }
                if (this.StrategyDataControl != null)
                {
                    // Detaches the handlers the constructor attached to the data control before
                    // that control is disposed.
                    IxroLio.Strategy.Resources.ctlStrategyLegs.
                        DetachDataHandler(this.StrategyDataControl,
                            new System.EventHandler(this.LoadUnderlyingFromPortfolio),
                            339, 'Ĥ');
                    IxroLio.Strategy.Resources.ctlStrategyLegs.
                        DetachDataHandler(this.StrategyDataControl,
                            new System.EventHandler(this.RaiseBasketChanged),
                            595, 'ȫ');
                    IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.
                        RemoveEvaluatorHandler(this.StrategyDataControl,
                            new elbeRen.OptionCalc.
                                        OnCreateOptionsEvaluatorDelegate(
                                        this.InvokeOptionsEvaluator),
                            451, 'Ǭ');
                    IxroLio.Strategy.Resources.Forms.
                        frmPendingOrdersWarning_it.
                        RemoveRecalculatedHandler<IxroLio.Strategy.UI.CtlStrategyDataCompound,
                                System.EventHandler>(this.StrategyDataControl,
                                new System.EventHandler(this.RaiseBasketRefresh), 'Ť', 379);
                    // This one uses a direct -=, matching the += in the constructor.
                    this.StrategyDataControl.OnAddFuture -= this.ShowFuturesSelector;
                    IxroLio.Strategy.Resources.Forms.
                        frmEnterWhatIfVolatilityMessage_it.DisposeComponent(this.StrategyDataControl, 577,
                        542);
                    this.StrategyDataControl = null;
                }
                if (this.BasketControl != null)
                {
                    // Removes the four basket subscriptions made in the constructor, then disposes
                    // the basket.
                    this.BasketControl.OnVisibleRequired -= this.OnPanelShown;
                    this.BasketControl.OnResizeRequired -= this.OnPanelResized;
                    this.BasketControl.OnOrdersCompleted -= this.HandleStrategyChanged;
                    this.BasketControl.OnShowOrderManager -= this.OnBasketRedrawRequested;
                    this.BasketControl.Dispose();
                    this.BasketControl = null;
                }
                if (this.basketEvents.components != null)
                {
                    this.basketEvents.components.Dispose();
                }
                // Cleared whether or not it held a container.
                this.basketEvents.components = null;
                // Only the reference is dropped; StrategyControl is not disposed here.
                this.StrategyControl = null;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Redraws every part in a fixed order. It returns early when either helper check returns
        /// true or when no strategy is set.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (LoadFromPortfolioDialog.IsControlUsable(this, 'ɳ', 'ɳ'))
            {
                return;
            }
            if (global::StrategyHelpers.StrategyControl.IsControlReady(this, 581, 527))
            {
                return;
            }
            if (strategy == null)
            {
                return;
            }
            try
            {
                StrategyPanel2.RedrawPart(this.PropertiesPanel, 'ς', 'Ϻ');
                // Copies the field to a local, so the null check and the refresh act on the same
                // reference.
                ctlChain chainControl = this.ChainControl;
                if (chainControl != null)
                {
                    LoadFromPortfolioDialog.RefreshPart(chainControl, 690, 650);
                }
                CtlSimpleChain simpleChainControl = this.SimpleChainControl;
                if (simpleChainControl != null)
                {
                    LoadFromPortfolioDialog.RefreshPart(simpleChainControl, 467, 491);
                }
                StrategyPanel2.RedrawPart(this.ChartsCompound, '͡', '͙');
                // BasketControl and StrategyDataControl are not null-checked. If Dispose has
                // already cleared them, the resulting exception is caught below.
                this.BasketControl.FullRedraw();
                // AutoFinalize runs on the data control before its full redraw.
                this.StrategyDataControl.AutoFinalize();
                this.StrategyDataControl.FullRedraw();
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown. A failure in one part skips the
                // remaining parts for this pass, but the caller never sees it.
                Logger.Iceberg.Error(e);
            }
        }
    }
}
