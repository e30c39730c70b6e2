// Proxy wrappers ctlChartsCompound's pieces call on the child views it builds (missing from the tree); each does what its name
// and arguments say, the trailing char/int arguments are obfuscation (CtlPortfolioHistoryDataChart is sealed, so it is no constraint). ConfigureChart and HandleChartCommand stand where
// InitRiskRewardChart, the twin of those create methods, calls ApplyTemplate on its chart.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using galdaLio.Portfolio;
using IxroLio.GammaExposure.Views;
using IxroLio.OpenInterest.Views;
using IxroLio.UI.Controls;

namespace IxroLio.Payoff.Forms
{
    public partial class frmComparisonPayoffSettings
    {
        internal static CtlViewOpenInterest.SelectedViewEnum GetSelectedView<T0>(T0 view, int a, char b) where T0 : CtlViewOpenInterest { return view.SelectedView; }
    }

    // ctlPortfolioHistoryDataColors.GetSelectedView stands in Forms/ctlPortfolioHistoryDataColors.StaticProxies.cs (in the build).

    public partial class frmPayoffTemplateSettings
    {
        internal static void ConfigureChart<T0>(CtlPortfolioHistoryDataChart chart, char a, char b) { chart.ApplyTemplate(); }
    }
}

namespace IxroLio.Payoff.Resources
{
    internal static partial class ctlSimplePayoff
    {
        internal static void HandleChartCommand<T0>(T0 chart, int a, char b) where T0 : CtlStrategyGreeksChart { chart.ApplyTemplate(); }
    }
}

namespace IxroLio.Payoff.Controls
{
    // (.3 names this class, .2 the one of IxroLio.Payoff.Resources)
    public partial class ctlSimplePayoff
    {
        internal static void HandleChartCommand<T0>(T0 chart, int a, char b) where T0 : CtlStrategyGreeksChart { chart.ApplyTemplate(); }
    }

    public partial class ctlXHistoryRiskReward
    {
        internal static void SetStateImage<T0>(T0 table, System.Drawing.Color color, int a, char b) where T0 : SuperTabControlBoxStateColorTable { table.Image = color; }
    }
}

namespace Support
{
    internal sealed partial class ColorSettingsPanel
    {
        internal static void SetChartPortfolio<T0, T1>(CtlPortfolioHistoryDataChart chart, T0 portfolio, int a, int b) where T0 : PortfolioData { chart.Portfolio = portfolio; }

        internal static void SetDrawingMode<T0>(CtlPortfolioHistoryDataChart chart, CtlPortfolioHistoryDataChart.ChartType mode, int a, char b) { chart.DrawingMode = mode; }

        internal static CtlPortfolioHistoryDataChart.ChartStatus GetChartStatus(CtlPortfolioHistoryDataChart chart, int a, char b) { return chart.GetCurrentStatus(); }

        internal static void RestoreChartStatus<T0, T1>(CtlPortfolioHistoryDataChart chart, T0 status, char a, char b) where T0 : CtlPortfolioHistoryDataChart.ChartStatus { chart.RestoreStatus(status); }
    }

    internal sealed partial class PayoffSettingsControl
    {
        internal static void SetDisplayType<T0>(T0 chart, CtlStrategyGreeksChart.ChartType type, int a, int b) where T0 : CtlStrategyGreeksChart { chart.DisplayType = type; }
    }

    sealed partial class PayoffTemplateControl
    {
        internal static void DetachEditHandler<T0, T1>(CtlPortfolioHistoryDataChart chart, T1 handler, int a, int b) where T1 : Delegate { chart.OnEditValues -= handler as EventHandler; }
    }
}
