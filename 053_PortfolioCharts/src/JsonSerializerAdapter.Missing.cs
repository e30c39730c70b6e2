using System;
using System.Windows.Forms;
using galdaLio;

namespace PortfolioCharts
{
    // The wrappers the importers (BloombergImportApplier.SecurityCreation,
    // BloombergUnderlyingFactory.SecurityCreation), ChartDashboardControl.Nested and SeriesPartControl_2 call on this class, which no file holds
    // (as StrategyChartPart.GetPriceDecimalDigits, PortfolioWorkspaceControl.FormatDate and Proxies.Missing.2's twins).
    internal sealed partial class JsonSerializerAdapter
    {
        internal static int GetPriceDecimalDigits<T0>(T0 security, int key1, int key2) where T0 : Security => security.PriceDecimalDigits;

        internal static string FormatDate<T0>(ref DateTime date, T0 format, int key1, int key2) where T0 : class => date.ToString((string)(object)format);

        internal static string GetSecurityName<T0>(T0 security, int key1, int key2) where T0 : Security => security.Name;

        internal static bool IsControlDisposed<T0>(T0 control, int key1, int key2) where T0 : Control => control.IsDisposed;
    }
}
