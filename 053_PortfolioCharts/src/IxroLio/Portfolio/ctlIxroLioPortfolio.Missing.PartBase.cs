using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Controls;

namespace IxroLio.Portfolio
{
    // The base every piece of the control declares (the built pieces declared none, so 033's ribbon could not
    // dock it as the part control it is); taken from pieces that are not built: the enum of the views
    // the control tells its ribbon it shows (from ctlIxroLioPortfolio.PortfolioSaver.cs), the list of open controls, the state
    // holder with the portfolio and the properties and events 033's ribbon takes from it (Portfolio, ID, Title,
    // OnOpenPortfolioFile, from ctlIxroLioPortfolio.cs; OnOpenPortfolioObject, from ctlIxroLioPortfolio.Construction.cs) and the
    // chain reload its ribbon asks of each open control (ReloadEmptyChains, from ctlIxroLioPortfolio.TabActions.cs).
    public partial class ctlIxroLioPortfolio : IxroLio.UI.AbstractPartControl
    {
        // No file holds the control's static constructor, which sets up this list as its siblings' (ctlChart,
        // ctlScanner) do theirs; the constructor (.2) adds each control to it and Dispose removes it.
        public static List<ctlIxroLioPortfolio> instances;

        private EventHandler<PortfolioData> openPortfolioHandler;

        private ctlStrategiesQuickAlerts.FormState quickAlerts;

        static ctlIxroLioPortfolio()
        {
            instances = new List<ctlIxroLioPortfolio>();
        }

        /// <summary>
        /// Null when no portfolio is loaded, which ID and Title check for. Like the properties
        /// below, it is hidden from the designer, so runtime state is not serialized into designer
        /// code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return quickAlerts.Portfolio;
            }
        }

        /// <summary>
        /// With no portfolio, reads give Guid.Empty and writes are dropped without error.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Guid ID
        {
            get
            {
                if (quickAlerts.Portfolio == null)
                {
                    return Guid.Empty;
                }
                return quickAlerts.Portfolio.ID;
            }
            set
            {
                if (quickAlerts.Portfolio != null)
                {
                    quickAlerts.Portfolio.ID = value;
                }
            }
        }

        /// <summary>
        /// With no portfolio, reads give an empty string and writes are dropped without error.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Title
        {
            get
            {
                if (quickAlerts.Portfolio == null)
                {
                    return string.Empty;
                }
                return quickAlerts.Portfolio.Name;
            }
            set
            {
                if (quickAlerts.Portfolio != null)
                {
                    quickAlerts.Portfolio.Name = value;
                }
            }
        }

        /// <summary>
        /// Handlers are combined into openPortfolioHandler; removing a handler that was never added
        /// leaves it unchanged.
        /// </summary>
        public event EventHandler<PortfolioData> OnOpenPortfolioObject
        {
            add { openPortfolioHandler = (EventHandler<PortfolioData>)Delegate.Combine(openPortfolioHandler, value); }
            remove { openPortfolioHandler = (EventHandler<PortfolioData>)Delegate.Remove(openPortfolioHandler, value); }
        }

        /// <summary>
        /// Handlers are stored on quickAlerts.StatusChanged, not on this control, so they run
        /// whenever quickAlerts raises that delegate. StatusChanged must remain a field, because
        /// CompareExchange takes it by ref. The same retry loop as OnViewChanged guards against
        /// concurrent subscribers.
        /// </summary>
        public event EventHandler<string> OnOpenPortfolioFile
        {
            add
            {
                EventHandler<string> eventHandler = quickAlerts.StatusChanged;
                EventHandler<string> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref quickAlerts.StatusChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<string> eventHandler = quickAlerts.StatusChanged;
                EventHandler<string> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref quickAlerts.StatusChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        public void ReloadEmptyChains()
        {
            if (quickAlerts.Portfolio == null || quickAlerts.Portfolio.Strategies == null)
            {
                return;
            }
            // Loops over a copy, so the foreach does not throw if the portfolio's dictionary
            // changes while downloads are being started.
            Dictionary<string, StrategyContext> strategies = new Dictionary<string, StrategyContext>(quickAlerts.Portfolio.Strategies);
            foreach (KeyValuePair<string, StrategyContext> strategy in strategies)
            {
                if (strategy.Value == null)
                {
                    continue;
                }
                Underlying mainUnderlying = strategy.Value.MainUnderlying;
                // Skips chains that are already downloading, so a second download is not started
                // for the same underlying.
                if (mainUnderlying == null || mainUnderlying.IsDownloadingData)
                {
                    continue;
                }
                OptionChain chain = mainUnderlying.OptionsChain;
                // A chain with at least one expiry counts as loaded. A null chain or zero expiries
                // triggers a reload.
                if (chain != null && chain.ExpiriesCount >= 1)
                {
                    continue;
                }
                OptionsChainDownloadFlags optionsChainDownloadFlag = OptionsChainDownloadFlags.SourceIsInContinuousDownloadRun;
                // Only strategies in LimitIndividual chain view also get RaiseGuiErrors.
                if (strategy.Value.Settings != null && strategy.Value.Settings.ChainView == ChainViewMode.LimitIndividual)
                {
                    optionsChainDownloadFlag |= OptionsChainDownloadFlags.RaiseGuiErrors;
                }
                strategy.Value.MainUnderlying.StartDownloadChain(optionsChainDownloadFlag, null);
            }
        }

        public enum PortfolioViewType
        {
            
            PAYOFF,
            
            NORMAL,
            
            ANALYSIS_3D,
            
            ANALYSIS_SIMPLE_GRID,
        }
    }
}
