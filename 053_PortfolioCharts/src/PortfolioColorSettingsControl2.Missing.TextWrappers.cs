using System.Text;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The text appends ixrolio.portfolio_decompiled and GridPartControl.Export chain,
    // the grid's check-box switch GridPartControl.ControlBuilding sets (as OptionsDialog.SetShowCheckBox) and the hedge history values
    // ChartPartControl2.Redraw plots (the keys' xor 94 the price series, 95 the volume, 96 the drawdown: the non-hedge series and the
    // hedge drawdown, paired by colour with the mark-to-market and unrealized settings as ChartPartControl2.HedgeSettings says); no file holds them.
    sealed internal partial class PortfolioColorSettingsControl2
    {
        internal static T1 AppendText<T0, T1>(T1 builder, T0 text, char key1, char key2) where T1 : class => (builder as StringBuilder).Append(text) as T1;

        internal static void SetShowCheckBox<T0>(T0 container, bool show, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer => container.ShowCheckBox = show;

        internal static double GetHedgeValue(PortfolioHedgeHistoryData data, char key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 94:
                    return data.NonHedgeMarkToMarket;
                case 95:
                    return data.NonHedgeUnRealized;
                default:
                    return data.HedgeUnRealized;
            }
        }
    }
}
