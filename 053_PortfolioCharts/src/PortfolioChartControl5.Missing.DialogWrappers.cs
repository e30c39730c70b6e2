using System;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    // The clone's name dialog ctlIxroLioPortfolio.Strategies opens: the application folder its
    // icon path starts from and the panel's colour scheme style its designer sets, which no file holds.
    internal sealed partial class PortfolioChartControl5
    {
        internal static string GetBaseDirectory<T0>(T0 domain, int key1, int key2) where T0 : class
        {
            return (domain as AppDomain).BaseDirectory;
        }

        internal static void SetColorSchemeStyle(PanelEx panel, eDotNetBarStyle style, char key1, char key2)
        {
            panel.ColorSchemeStyle = style;
        }
    }
}
