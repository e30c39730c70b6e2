using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The strategy amount ChartPartControl.GreeksLoading plots before the maximum
    // risk (both calls' keys XOR to 56: one getter; reading: the strategy's total amount), the filter level GridPartControl.ControlBuilding's
    // designer sets, and HedgeHistoryPanel.PeriodicityMenu's names for the periodicity items, which no file holds: each returns the item in
    // the same place of HedgeHistoryPanel.cs's list (one minute, ten minutes, two hours, four hours, daily, weekly).
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        internal static double GetStrategyAmount<T0>(T0 strategy, char key1, char key2) where T0 : StrategyContext => strategy.TotalAmount;

        internal static void SetFilterLevel<T0>(T0 panel, FilterLevel level, char key1, int key2) where T0 : GridPanel => panel.FilterLevel = level;

        internal sealed partial class ColorScheme
        {
            internal ToolStripMenuItem dailyBtn => OneMinuteItem;
            internal ToolStripMenuItem weeklyBtn => TenMinuteItem;
            internal ToolStripMenuItem monthlyBtn => TwoHourItem;
            internal ToolStripMenuItem squareBarsBtn => FourHourItem;
            internal ToolStripMenuItem squareDaysBtn => DailyItem;
            internal ToolStripMenuItem squareWeeksBtn => WeeklyItem;
        }
    }
}
