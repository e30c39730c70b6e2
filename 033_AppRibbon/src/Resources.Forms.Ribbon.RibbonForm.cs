using DevComponents.DotNetBar;
using System;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// The raw argument is stored before the caption is built, so the stored status text keeps
        /// the bare value without the " :: IxroLio" suffix.
        /// </summary>
        internal void SetCaption(string p)
        {
            statusText = p;
            // Null and empty both fall back to the bare product name; for "Portfolio" the caption
            // becomes "Portfolio :: IxroLio".
            if (string.IsNullOrEmpty(p)) this.Text = "IxroLio";
            else Text = string.Format("{0} :: IxroLio", p);
        }

        /// <summary>
        /// Returns only the value last stored by SetWindowTitle; it does not read the window's
        /// Text, so it can differ from the caption shown.
        /// </summary>
        internal string GetWindowTitle() => pendingTitle;

        /// <summary>
        /// Stores the title without touching Text; the visible caption changes only through
        /// SetCaption.
        /// </summary>
        internal void SetWindowTitle(string p) => pendingTitle = p;

        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un ctlChart2,altrimenti null.
        /// </summary>
        internal beeChart.ctlChart2 GetChartControl() => ResolveActiveControl() as beeChart.ctlChart2;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un ctlWatchlist,altrimenti null.
        /// </summary>
        internal dalmeRel.ctlWatchlist GetWatchlistControl() => ResolveActiveControl() as dalmeRel.ctlWatchlist;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un ctlBaseOrderManager,altrimenti null.
        /// </summary>
        internal DataFeed.ctlBaseOrderManager GetOrderManagerControl() => ResolveActiveControl() as DataFeed.ctlBaseOrderManager;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un ctlScanner,altrimenti null.
        /// </summary>
        internal garraTra.ctlScanner GetScannerControl() => ResolveActiveControl() as garraTra.ctlScanner;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un TPOChart,altrimenti null.
        /// </summary>
        internal velroLio.TPOChart GetPriceDistributionControl() => ResolveActiveControl() as velroLio.TPOChart;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un NewsReader,altrimenti null.
        /// </summary>
        internal garraTra.NewsReader GetNewsReaderControl() => ResolveActiveControl() as garraTra.NewsReader;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un ctlCointegrationResult che non sia un ctlCointegrationMonitor,altrimenti null.
        /// </summary>
        internal lorriTix.ctlCointegrationResult GetCointegrationResultControl()
        {
            // The monitor check must come first: the cointegration result getter returns null for
            // a monitor even though the cast to the result type would be tried after it, so a
            // monitor is never returned as a plain result view.
            var control = ResolveActiveControl();
            // Without this early return, a monitor that derives from or converts to the result
            // type would reach the result getter's callers; reordering the two lines changes which
            // views they see.
            if (control is lorriTix.ctlCointegrationMonitor) return null;
            return control as lorriTix.ctlCointegrationResult;
        }
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un ctlCointegrationMonitor,altrimenti null.
        /// </summary>
        internal lorriTix.ctlCointegrationMonitor GetCointegrationMonitorControl() => ResolveActiveControl() as lorriTix.ctlCointegrationMonitor;
        /// <summary>
        ///Restitusce l'UI se l'istanza nella finestra corrente è un ctlSpreadViewControl,altrimenti null.
        /// </summary>
        internal lorriTix.ctlSpreadViewControl GetSpreadViewControl() => ResolveActiveControl() as lorriTix.ctlSpreadViewControl;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un ctlIxroLioPortfolio,altrimenti null.
        /// </summary>
        internal IxroLio.Portfolio.ctlIxroLioPortfolio GetPortfolioControl() => ResolveActiveControl() as IxroLio.Portfolio.ctlIxroLioPortfolio;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un ctlImpliedCompare,altrimenti null.
        /// </summary>
        internal IxroLio.Volatility.Controls.Charts.ctlImpliedCompare GetImpliedCompareControl() => ResolveActiveControl() as IxroLio.Volatility.Controls.Charts.ctlImpliedCompare;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un ctlStrategy,altrimenti null.
        /// </summary>
        internal IxroLio.Strategy.Controls.ctlStrategy GetStrategyControl() => ResolveActiveControl() as IxroLio.Strategy.Controls.ctlStrategy;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un ctlOptionEvaluator,altrimenti null.
        /// </summary>
        internal IxroLio.Tools.ctlOptionEvaluator GetOptionEvaluatorControl() => ResolveActiveControl() as IxroLio.Tools.ctlOptionEvaluator;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un ctlSimpleResultsList,altrimenti null.
        /// </summary>
        internal IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList GetSimpleResultsListControl() => ResolveActiveControl() as IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList;
        /// <summary>
        /// Restitusce l'UI se l'istanza nella finestra corrente è un CtlHistoricalImpliedComparison,altrimenti null.
        /// </summary>
        internal IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison GetHistoricalImpliedComparisonControl() => ResolveActiveControl() as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison;
        /// <summary>
        /// Restitusce l'Id dell'istanza nella finestra corrente
        /// </summary>
        internal Guid GetSessionId() => ActiveGroupState.currentId;

        /// <summary>
        /// Writes straight into the shared ActiveGroupState, so every later GetSessionId call sees
        /// this value; Guid.Empty is stored as given.
        /// </summary>
        internal void SetSessionId(Guid p) => ActiveGroupState.currentId = p;
    }
}
