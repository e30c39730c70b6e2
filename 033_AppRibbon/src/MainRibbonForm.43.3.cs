/*
 * Gives callers typed access to whatever control the form currently shows. Each Get method calls
 * ResolveContent and casts the result with `as` to one view type, so callers receive null when a
 * different view, or none, is active. Panel and state objects are kept in internal fields, and
 * SessionId reads and writes a stored Guid.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using IxroLio.Portfolio;
using lorriTix;
using DataFeed;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Fields
        internal MainRibbonForm.ChartPanel3 ChartHost;

        internal MainRibbonForm.ChartTabState ComparisonPanel;

        internal MainRibbonForm.WatchlistPanel AccountsPanel;

        internal MainRibbonForm.VolatilityPanelState ToolbarItems;

        internal MainRibbonForm.ConnectionState AccountPanel;

        internal MainRibbonForm.ExportPanel2 ExportHost;

        private MainRibbonForm.AlertPanel2 activePanel;

        internal MainRibbonForm.AlertBarState LayoutPanel;

        /// <summary>
        /// Backing store for SessionId; it stays Guid.Empty until the setter is called.
        /// </summary>
        private Guid instanceId;

        private Int32 retryCount;
        #endregion

        #region Methods
        /// <summary>
        /// Like the other accessors, this calls ResolveContent on every call rather than caching,
        /// so the result follows whichever view is active at that moment.
        /// </summary>
        internal ctlBaseOrderManager GetOrderManager()
        {
            return this.ResolveContent() as ctlBaseOrderManager;
        }

        internal garraTra.ctlScanner GetScanner()
        {
            return this.ResolveContent() as garraTra.ctlScanner;
        }

        internal velroLio.TPOChart GetTpoChart()
        {
            return this.ResolveContent() as velroLio.TPOChart;
        }

        internal garraTra.NewsReader GetNewsReader()
        {
            return this.ResolveContent() as garraTra.NewsReader;
        }

        /// <summary>
        /// Rejects a ctlCointegrationMonitor before the cast, so a monitor is never returned here
        /// as a result view, even if the cast would succeed. Callers wanting the monitor use
        /// GetCointegrationMonitor.
        /// </summary>
        internal lorriTix.ctlCointegrationResult GetCointegrationResult()
        {
            Control local = this.ResolveContent();

            if (local is ctlCointegrationMonitor)
                return null;

            // Reached for any other content; `as` gives null when the control is not a
            // ctlCointegrationResult.
            return (local as ctlCointegrationResult);
        }

        internal lorriTix.ctlCointegrationMonitor GetCointegrationMonitor()
        {
            return this.ResolveContent() as ctlCointegrationMonitor;
        }

        internal lorriTix.ctlSpreadViewControl GetSpreadView()
        {
            return this.ResolveContent() as ctlSpreadViewControl;
        }

        internal ctlIxroLioPortfolio GetPortfolio()
        {
            return this.ResolveContent() as ctlIxroLioPortfolio;
        }

        internal IxroLio.Volatility.Controls.Charts.ctlImpliedCompare GetImpliedCompare()
        {
            return this.ResolveContent() as IxroLio.Volatility.Controls.Charts.ctlImpliedCompare;
        }

        internal IxroLio.Strategy.Controls.ctlStrategy GetStrategy()
        {
            return this.ResolveContent() as IxroLio.Strategy.Controls.ctlStrategy;
        }

        internal IxroLio.Tools.ctlOptionEvaluator GetOptionEvaluator()
        {
            return this.ResolveContent() as IxroLio.Tools.ctlOptionEvaluator;
        }

        internal IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList GetSimpleResultsList()
        {
            return this.ResolveContent() as IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList;
        }

        internal IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison GetHistoricalImpliedComparison()
        {
            return this.ResolveContent() as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison;
        }

        /// <summary>
        /// A plain get/set pair over instanceId with no validation, so any Guid, including
        /// Guid.Empty, is accepted and returned unchanged.
        /// </summary>
        internal Guid SessionId
        {
            get
            {
                return this.instanceId;
            }
            set
            {
                this.instanceId = value;
            }
        }
        #endregion
    }
}
