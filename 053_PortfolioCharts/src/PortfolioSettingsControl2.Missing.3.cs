using System.Drawing;
using galdaLio.Portfolio;
using galdaLio;

namespace PortfolioCharts
{
    // The disposed test ChartSettingsHelper.SecurityCreation makes on the
    // underlying before it adds a security to it, which no file holds.
    internal sealed partial class PortfolioSettingsControl2
    {
        internal static bool IsSecurityDisposed<T0>(T0 security, char key1, int key2) where T0 : Security
        {
            return security.IsDisposed;
        }
    }

    // The breakdown chart's colour accessors HedgeSettingsPanel2 loads its
    // five upper colour pickers from (UpdatePortfolio) and saves them back through (ApplySettings), which no file holds.
    // The pickers are rows 1 to 5 of its layout and, as the panel says, carry breakdown colours despite their names; the
    // accessors' own names give rows 1 and 2 (BackgroundTopColor, BackgroundBottomColor), and rows 3 to 5 follow the
    // settings' declaration order after them (ForegroundColor, GridColor, CashColor) - a reading, check it.
    internal sealed partial class PortfolioSettingsControl2
    {
        internal static void SetBackgroundBottomColor(PortfolioViewBreakDownSettings settings, Color color, int key1, char key2)
        {
            settings.BackgroundBottomColor = color;
        }
    }
}

namespace PortfolioCharts
{
    // The corner type its designer sets on the name box's border, which no file holds.
    internal sealed partial class PortfolioSettingsControl2
    {
        internal static void SetCornerType(DevComponents.DotNetBar.ElementStyle style, DevComponents.DotNetBar.eCornerType cornerType, int key1, char key2)
        {
            style.CornerType = cornerType;
        }
    }
}
