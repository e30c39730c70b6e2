namespace PortfolioCharts
{
    // The administrator test that shows its advanced tab (as the twins in 009
    // and 015, calneVo.UserInfo.Admin) and the reset of the portfolio's chart view settings (their SetDefault; the
    // form's other version, PortfolioSettingsForm.2, resets the same settings), which no file holds.
    internal sealed partial class PortfolioLegColorsControl
    {
        internal static bool IsAdminUser()
        {
            return calneVo.UserInfo.Admin;
        }

        internal static void ResetViewSettings(galdaLio.Portfolio.PortfolioViewSettings settings)
        {
            settings.SetDefault();
        }
    }
}
