namespace PortfolioCharts
{
    // The wrappers the importers, SecurityFactory/SecurityPricer, the
    // dashboard, the strategy part's tooltip and the portfolio grid's comparer call on this class and no file holds (the
    // trailing keys are obfuscation and are not read): the Bloomberg multipliers, the invalid-price test (not
    // calneVo.Extensions.IsValidPrice), the fixed price digits (as the twin's SetFixedPriceDecimalDigits), the history's last
    // bar date, the grid's tooltip info (as .10 reads it) and the price cell's value.
    internal sealed partial class PayoffSettingsPanel
    {
        internal static object GetBloombergMultipliers<T0>(T0 data, int key1, int key2) where T0 : galdaLio.BloombergImport.DbBloombergData => data.BloombergMultipliers;
        internal static bool IsInvalidPrice(double price, int key1, int key2) => !calneVo.Extensions.IsValidPrice(price);
        internal static void SetPriceDecimals<T0>(T0 security, int digits, char key1, char key2) where T0 : galdaLio.Security => security.SetFixedPriceDecimalDigits(digits);
        internal static System.DateTime GetLastDate(DataFeed.BarSerieInterface series, int key1, char key2) => series.LastBarDateTime;
        internal static object GetSuperTooltipInfo<T0, T1>(T0 tooltip, T1 control, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperTooltip where T1 : System.ComponentModel.IComponent => tooltip.GetSuperTooltip(control);
        internal static decimal GetCurrentDecimalValue<T0>(T0 cell, char key1, int key2) where T0 : beeUI.PriceGridCell2 => cell.GetCurrentValue();
    }
}
