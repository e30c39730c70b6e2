/*
 * Builds and manages a strategy panel that combines an option chain, a properties panel, a charts
 * compound, a basket and the strategy data view, wiring their events into this control's own
 * handlers. The constructor chooses between a simple chain and a full chain, subscribes to the
 * basket and strategy data events, and may override the split ratio from a text file. The handler
 * add and remove methods update shared delegate fields with a lock-free compare-and-swap loop.
 * Dispose unsubscribes the same handlers before disposing each child, and the two redraw overrides
 * push full or fast redraws to every child that still exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using elbeRen;
using galdaLio;
using galdaLio.Analysis;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Chain;
using IxroLio.Chain.Controls;
using IxroLio.Payoff;
using IxroLio.Payoff.Controls;
using IxroLio.Strategy;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Controls;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Strategy.Forms;
using IxroLio.Strategy.Forms.Basket;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.Strategy.Resources;
using IxroLio.Strategy.UI;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using IxroLio.Workflow.Core;
using Nevron.UI.WinForm.Controls;

namespace StrategyPanels
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        /// <summary>
        /// When e is true, a CtlSimpleChain is placed in a collapsed layout with the top panel and
        /// bottom splitter docked right and the center panel and top splitter docked top; otherwise
        /// a fully configured ctlChain is used, and only its events are wired to this control.
        /// </summary>
        public StrategyPartControl(bool e = false)
        {
            // The default split ratio is set before the layout is built and may be replaced
            // further down by the value read from RiskFreeRate.txt.
            splitRatio = 0.55;
            InitializeLayout();
            // These basket subscriptions are matched one for one by the unsubscriptions in
            // Dispose, which keeps the basket from holding references to this control afterwards.
            Basket.OnVisibleRequired += OnControlClosed;
            Basket.OnResizeRequired += OnControlLoad;
            Basket.OnOrdersCompleted += OnSettingsChanged;
            Basket.OnShowOrderManager += OnRedrawRequested;
            if (e)
            {
                eventSlots.IsCollapsed = true;
                eventSlots.TopPanel.Dock = DockStyle.Right;
                eventSlots.BottomSplitter.Dock = DockStyle.Right;
                eventSlots.CenterPanel.Dock = DockStyle.Top;
                eventSlots.TopSplitter.Dock = DockStyle.Top;
                CtlSimpleChain obj = new CtlSimpleChain
                {
                    Dock = DockStyle.Fill
                };
                // Only the control's Dock is set in the initializer; TabIndex is set right after
                // and matches the full chain's value of 7.
                obj.TabIndex = 7;
                SimpleChainControl = obj;
                eventSlots.BottomPanel.Controls.Add(SimpleChainControl);
            }
            else
            {
                ctlChain obj2 = new ctlChain
                {
                    Dock = DockStyle.Fill
                };
                obj2.TabIndex = 7;
                ChainControl = obj2;
                eventSlots.BottomPanel.Controls.Add(ChainControl);
                // The chain shows at most 4 expiries and 9 strikes from the at-the-money strike,
                // with editing and real-time enabled and the book, what-if mode and legend turned
                // off.
                ChainControl.BookAvailable = false;
                ChainControl.CanEdit = true;
                ChainControl.CanHaveRealTime = true;
                ChainControl.ControlMode = ctlChain.ChainControlMode.Normal;
                ChainControl.NumExpiries = 4;
                ChainControl.NumStrikesFromATM = 9;
                ChainControl.SelectedExpiry = null;
                ChainControl.WhatIf = false;
                ChainControl.LegendVisible = false;
                ChainControl.DefaultLayout = ctlChain.ChainInitialLayout.Calendar;
                // Each handler added here is removed in the same order in Dispose, so a new
                // subscription must also be added there.
                ChainControl.OnAddOption += AddOption;
                ChainControl.OnSetOptionQuantity += AddOptionTrade;
                ChainControl.OnSetCustomExpiriesFilter += SetCustomExpiries;
                ChainControl.OnSetCustomStrikesFilter += SetCustomStrikes;
                ChainControl.OnSetNumExpiriesFilter += SetNumExpiries;
                ChainControl.OnSetNumStrikesFilter += SetNumStrikes;
                ChainControl.OnAfterFullRedraw += NotifyFilterChanged;
                ChainControl.DateChanged += RaisePriceChanged;
                ChainControl.SettingsChanged += RaiseSettingsChanged;
                ChainControl.OnFiltersChanged += RaiseFiltersChanged;
            }
            StrategyData.IsLegendVisible = true;
            // These strategy data handlers are detached in Dispose before StrategyData is
            // disposed.
            StrategyData.OnSecurityEdited += RefreshChain;
            StrategyData.OnRequestOpenStrategySettings += RaiseLayoutChanged;
            StrategyData.OnCreateOptionsEvaluator += RaiseOptionsEvaluator;
            StrategyData.OnOptionRecalculated += RaiseRedrawRequested;
            StrategyData.OnAddFuture += ShowFuturesSelector;
            ChartsCompound.PagerAlignment = eTabStripAlignment.Left;
            CreateDefaultLayout();
            // The file text loses its line breaks and outer whitespace and is parsed with the
            // invariant culture; only values strictly between 0 and 1 are accepted, so "0.4" gives
            // a ratio of 0.4, while "1", "0" or text that doesn't parse keep the default 0.55.
            string text = Path.Combine(UserFolders.Documents, "RiskFreeRate.txt");
            if (File.Exists(text) && double.TryParse(File.ReadAllText(text).Replace(Environment.NewLine, string.Empty).Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var result) && result > 0.0 && result < 1.0)
            {
                splitRatio = result;
            }
            // Auto-sizing is turned on only after every child control and the layout exist.
            m_autoSize = true;
        }

        /// <summary>
        /// Combines e into eventSlots.LayoutHandler without a lock: the current delegate is read, a
        /// combined copy is built, and CompareExchange swaps it in only if the field still holds
        /// the value read, otherwise the loop retries with the newer value so no concurrent
        /// addition is lost.
        /// </summary>
        public void AddSecurityEditedHandler(EventHandler e)
        {
            EventHandler eventHandler = eventSlots.LayoutHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler eventHandler3 = (EventHandler)Delegate.Combine(eventHandler2, e);
                eventHandler = Interlocked.CompareExchange(ref eventSlots.LayoutHandler, eventHandler3, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Uses the same compare-and-swap retry loop as AddSecurityEditedHandler to append e to
        /// optionsEvaluatorFactory; combining with a null field yields e alone.
        /// </summary>
        public void AddOptionsEvaluatorHandler(elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate e)
        {
            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate onCreateOptionsEvaluatorDelegate = optionsEvaluatorFactory;
            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate onCreateOptionsEvaluatorDelegate2;
            do
            {
                onCreateOptionsEvaluatorDelegate2 = onCreateOptionsEvaluatorDelegate;
                elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate value = (elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate)Delegate.Combine(onCreateOptionsEvaluatorDelegate2, e);
                onCreateOptionsEvaluatorDelegate = Interlocked.CompareExchange(ref optionsEvaluatorFactory, value, onCreateOptionsEvaluatorDelegate2);
            }
            while (onCreateOptionsEvaluatorDelegate != onCreateOptionsEvaluatorDelegate2);
        }

        /// <summary>
        /// Removes e from optionsEvaluatorFactory with the compare-and-swap retry loop;
        /// Delegate.Remove leaves the list unchanged if e was never added, and the field becomes
        /// null once the last handler is removed.
        /// </summary>
        public void RemoveOptionsEvaluatorHandler(elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate e)
        {
            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate onCreateOptionsEvaluatorDelegate = optionsEvaluatorFactory;
            elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate onCreateOptionsEvaluatorDelegate2;
            do
            {
                onCreateOptionsEvaluatorDelegate2 = onCreateOptionsEvaluatorDelegate;
                elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate value = (elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate)Delegate.Remove(onCreateOptionsEvaluatorDelegate2, e);
                onCreateOptionsEvaluatorDelegate = Interlocked.CompareExchange(ref optionsEvaluatorFactory, value, onCreateOptionsEvaluatorDelegate2);
            }
            while (onCreateOptionsEvaluatorDelegate != onCreateOptionsEvaluatorDelegate2);
        }

        /// <summary>
        /// Runs the managed disposal path of Dispose.
        /// </summary>
        public void ReleaseResources()
        {
            Dispose(true);
        }

        /// <summary>
        /// With e true, each child is detached from its events, disposed and set to null, so later
        /// null checks skip it; base.Dispose runs whether or not e is true.
        /// </summary>
        protected override void Dispose(bool e)
        {
            if (e)
            {
                if (ChainControl != null)
                {
                    // The chain is removed from the bottom panel before being disposed so the
                    // panel no longer holds the disposed control.
                    eventSlots.BottomPanel.Controls.Remove(ChainControl);
                    ChainControl.OnAddOption -= AddOption;
                    ChainControl.OnSetOptionQuantity -= AddOptionTrade;
                    ChainControl.OnSetCustomExpiriesFilter -= SetCustomExpiries;
                    ChainControl.OnSetCustomStrikesFilter -= SetCustomStrikes;
                    ChainControl.OnSetNumExpiriesFilter -= SetNumExpiries;
                    ChainControl.OnSetNumStrikesFilter -= SetNumStrikes;
                    ChainControl.OnAfterFullRedraw -= NotifyFilterChanged;
                    ChainControl.DateChanged -= RaisePriceChanged;
                    ChainControl.SettingsChanged -= RaiseSettingsChanged;
                    ChainControl.OnFiltersChanged -= RaiseFiltersChanged;
                    ChainControl.Dispose();
                    ChainControl = null;
                }
                if (SimpleChainControl != null)
                {
                    eventSlots.BottomPanel.Controls.Remove(SimpleChainControl);
                    SimpleChainControl.Dispose();
                    SimpleChainControl = null;
                }
                if (ChartsCompound != null)
                {
                    ChartsCompound.Dispose();
                    ChartsCompound = null;
                }
                if (PropertiesPanel != null)
                {
                    PropertiesPanel.Dispose();
                    PropertiesPanel = null;
                }
                if (StrategyData != null)
                {
                    StrategyData.OnSecurityEdited -= RefreshChain;
                    StrategyData.OnRequestOpenStrategySettings -= RaiseLayoutChanged;
                    StrategyData.OnCreateOptionsEvaluator -= RaiseOptionsEvaluator;
                    StrategyData.OnOptionRecalculated -= RaiseRedrawRequested;
                    StrategyData.OnAddFuture -= ShowFuturesSelector;
                    StrategyData.Dispose();
                    StrategyData = null;
                }
                if (Basket != null)
                {
                    Basket.OnVisibleRequired -= OnControlClosed;
                    Basket.OnResizeRequired -= OnControlLoad;
                    Basket.OnOrdersCompleted -= OnSettingsChanged;
                    Basket.OnShowOrderManager -= OnRedrawRequested;
                    Basket.Dispose();
                    Basket = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                // StrategyControl is only cleared, not disposed, here.
                StrategyControl = null;
            }
            base.Dispose(e);
        }

        /// <summary>
        /// Returns without work if the control is disposed, is being disposed, or has no strategy
        /// loaded; otherwise asks every child for a full redraw and logs any exception instead of
        /// letting it escape.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (IsDisposed)
            {
                return;
            }
            if (Disposing)
            {
                return;
            }
            if (strategy == null)
            {
                return;
            }
            try
            {
                PropertiesPanel.FullRedraw();
                // Only one of the two chain controls is created by the constructor, so each is
                // redrawn only when present.
                ChainControl?.FullRedraw();
                if (SimpleChainControl != null)
                {
                    SimpleChainControl.FullRedraw();
                }
                ChartsCompound.FullRedraw();
                Basket.FullRedraw();
                // AutoFinalize runs before StrategyData redraws itself, so its redraw reflects the
                // finalized state.
                StrategyData.AutoFinalize();
                ((AbstractPartControl)StrategyData).FullRedraw();
            }
            catch (Exception e)
            {
                zalneBex.Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Uses the same disposal and strategy guards as INT_FullRedraw but requests fast redraws,
        /// except for the properties panel, which always gets a full redraw; null-conditional calls
        /// skip children that were cleared, and exceptions are not caught here.
        /// </summary>
        protected override void INT_Redraw()
        {
            if (IsDisposed)
            {
                return;
            }
            if (Disposing)
            {
                return;
            }
            if (strategy == null)
            {
                return;
            }
            PropertiesPanel?.FullRedraw();
            ChainControl?.FastRedraw();
            if (SimpleChainControl != null)
            {
                SimpleChainControl.FastRedraw();
            }
            ChartsCompound?.FastRedraw();
            Basket?.FastRedraw();
            ((AbstractPartControl)StrategyData)?.FastRedraw();
        }
    }
}
