using System;

namespace PortfolioCharts
{
    // The dates BloombergImportApplier.SecurityCreation, BloombergUnderlyingFactory.SecurityCreation and
    // ChartDashboardControl.Nested read as CharConverter (today, as their twins in 027's PortfolioViewMarginsPieChartSettings give), which no file holds.
    internal static partial class CharConverter
    {
        internal static DateTime GetToday(char key1, int key2) => DateTime.Today;
        internal static DateTime GetReferenceDate(char key1, int key2) => DateTime.Today;
        internal static DateTime GetCurrentDate(char key1, int key2) => DateTime.Today;
    }
}
