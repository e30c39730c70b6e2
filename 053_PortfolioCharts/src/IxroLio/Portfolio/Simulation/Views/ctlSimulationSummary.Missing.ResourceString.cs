using System.Drawing;
using System.Globalization;
using System.Resources;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Simulation.Views
{
    // The resource lookup IxroLio.Portfolio.Resources.Import's
    // designer reads its texts through, which no file holds: the manager's string for the name in the culture.
    public partial class ctlSimulationSummary
    {
        internal static string GetResourceString<T0, T1, T2>(T2 manager, T0 name, T1 culture, char key1, int key2) where T0 : class where T1 : CultureInfo where T2 : ResourceManager
        {
            return manager.GetString(name as string, culture);
        }
    }

    // The breakdown chart's colour accessors HedgeSettingsPanel2 loads its
    // five upper colour pickers from (UpdatePortfolio) and saves them back through (ApplySettings), which no file holds.
    // The pickers are rows 1 to 5 of its layout and, as the panel says, carry breakdown colours despite their names; the
    // accessors' own names give rows 1 and 2 (BackgroundTopColor, BackgroundBottomColor), and rows 3 to 5 follow the
    // settings' declaration order after them (ForegroundColor, GridColor, CashColor) - a reading, check it.
    // The key pair picks the row: 117 row 2, 118 row 3, 113 row 5.
    public partial class ctlSimulationSummary
    {
        internal static Color GetBreakDownColor(PortfolioViewBreakDownSettings settings, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 117: return settings.BackgroundBottomColor;
                case 118: return settings.ForegroundColor;
                default: return settings.CashColor;
            }
        }
    }
}
