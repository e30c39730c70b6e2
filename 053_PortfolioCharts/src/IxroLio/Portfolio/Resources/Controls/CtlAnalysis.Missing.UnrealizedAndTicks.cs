using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The unrealized percent and the axis tick mark PortfolioChartControl3.2 and PortfolioChartControl5.ViewSettings call; no file holds them. The tick mark: its designer colours it where the twin
    // PortfolioChartControl's colours MajorTickMark.
    internal static partial class CtlAnalysis
    {
        internal static double GetUnrealizedPercent<T0>(T0 security, int key1, char key2) where T0 : galdaLio.Security => security.UnRealizedPercent;

        internal static Grid GetMinorGrid<T0>(T0 axis, char key1, int key2) where T0 : Axis => axis.MajorTickMark;

        internal static TickMark GetMajorTickMark<T0>(T0 axis, char key1, int key2) where T0 : Axis => axis.MajorTickMark;
    }
}
