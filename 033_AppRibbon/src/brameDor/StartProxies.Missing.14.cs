// Call wrappers that the start's code calls and no file held: LoadRibbonCharts' chart id (MainRibbonForm.ChartLoading.cs)
// and the steps of the start's tab-closing handler
// OnDockTabClosing2 (frmMain.SplitView.cs), each pinned by the member of the argument's class it touches or by its
// twin line in another version's handler (MainRibbonForm.52.3.cs OnDockTabClosing, which closes the same controls in
// the same order): the watchlist asks to save like the chart (RibbonFile.CanSaveChart), the portfolio's handler is
// taken off the event its adders put it on (StartProxies.Missing.10.cs AddPortfolioChangedHandler), the simulation closes as
// MainTabbedForm.DisposeStrategy's simulation step does, the portfolio data is disposed (PortfolioData is
// IDisposable) and the counter is read atomically as its twin ctlSpreadViewStatistical.ReadLongAtomic (024); the dock
// item closes through UpdateBarsForItem, the start's close of one tab in its bar. The resource texts return no text
// (their table is not in the source). CountStrategyReferences is the strategy file's count of open users
// (StrategiesManagement.GetStrategyReferenceCount), so a strategy another window still uses keeps its simulation open;
// CloseStrategyPlugins is not pinned (the plug-in window, frmAvailablePlugins, keeps no list by strategy to close from):
// it does nothing. The trailing char/int arguments are obfuscation and are ignored.
using System.Security;

namespace App.Ribbon
{
    internal sealed partial class ComponentHelpers
    {
        [SecuritySafeCritical]
        internal static bool CanCloseWatchlist<T0>(T0 watchlist, char key, int salt) where T0 : global::dalmeRel.ctlWatchlist
        {
            return watchlist.QuerySaveChanges();
        }

        [SecuritySafeCritical]
        internal static void CloseNewsReader<T0>(T0 reader, char key, int salt) where T0 : global::garraTra.NewsReader
        {
            reader.Dispose();
        }
    }

    internal sealed partial class SuperGridView
    {
        [SecuritySafeCritical]
        internal static void CloseStrategyPlugins<T0>(T0 context, int key, char salt) where T0 : global::galdaLio.Strategies.StrategyContext
        {
        }
    }

    internal sealed partial class MainRibbonForm
    {
        internal void CloseDockItem(global::DevComponents.DotNetBar.DockContainerItem item)
        {
            UpdateBarsForItem(item);
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class chartBacktest
    {
        [SecuritySafeCritical]
        internal static int CountStrategyReferences<T0>(T0 context, char key, int salt) where T0 : global::galdaLio.Strategies.StrategyContext
        {
            return global::galdaLio.Strategies.StrategiesManagement.GetStrategyReferenceCount(context);
        }
    }
}

namespace brameDor.Resources.UserControls
{
    internal static partial class ctlWelcome
    {
        [SecuritySafeCritical]
        internal static long ReadLongAtomic(ref long value, char key, char salt)
        {
            return global::System.Threading.Interlocked.Read(ref value);
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal sealed partial class frmAbout
    {
        [SecuritySafeCritical]
        internal static void CloseStrategySimulation<T0>(T0 context, int key, char salt) where T0 : global::galdaLio.Strategies.StrategyContext
        {
            global::IxroLio.WhatIf.Forms.frmSimulation.CloseByStrategy(context);
        }
    }

    internal static partial class Common
    {
        internal static string GetMessageText()
        {
            return string.Empty;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyGeneral
    {
        // LoadRibbonCharts (MainRibbonForm.ChartLoading.cs) docks each restored chart under this id, as its twin line in
        // MainRibbonForm.ChartOpening.cs docks a new chart under ctl.ID.
        [SecuritySafeCritical]
        internal static global::System.Guid GetChartGuid<T0>(T0 chart, int key, char salt) where T0 : global::beeChart.ctlChart2
        {
            return chart.ID;
        }

        internal static string ResourceText64() { return string.Empty; }

        internal static string ResourceText65() { return string.Empty; }

        internal static string ResourceText66() { return string.Empty; }

        internal static string ResourceText67() { return string.Empty; }

        internal static string ResourceText70() { return string.Empty; }
    }

    internal static partial class RibbonIcebergPortfolio
    {
        internal static string GetCloseTitle() { return string.Empty; }

        internal static string GetCloseMessage() { return string.Empty; }

        internal static string GetSaveOption() { return string.Empty; }

        internal static string GetDiscardOption() { return string.Empty; }

        internal static string GetCancelOption() { return string.Empty; }
    }

    internal sealed partial class RibbonIcebergStrategyGridAnalysis
    {
        [SecuritySafeCritical]
        internal static void DisposePortfolio<T0>(T0 portfolio, int key, int salt) where T0 : global::galdaLio.Portfolio.PortfolioData
        {
            portfolio.Dispose();
        }
    }

    internal partial class RibbonIcebergSearchSpecificStrategyConversion
    {
        [SecuritySafeCritical]
        internal static void RemoveBookPositionChangedHandler<T0, T1>(T1 portfolio, T0 handler, int key, char salt) where T0 : class where T1 : global::IxroLio.Portfolio.ctlIxroLioPortfolio
        {
            portfolio.OnViewChanged -= (global::System.EventHandler)(object)handler;
        }
    }

    internal sealed partial class RibbonIcebergStrategyVolatilityIndex
    {
        [SecuritySafeCritical]
        internal static void LogInfo<T0, T1, T2>(T2 logger, T0 format, T1 arg, int key, int salt) where T0 : class where T2 : global::zalneBex.Logger
        {
            logger.InfoFormat(format as string, arg);
        }
    }
}
