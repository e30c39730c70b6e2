using System.Windows.Forms;

namespace PortfolioCharts
{
    // The control name setter SimulationAnalysisView's designer calls, which no
    // file holds.
    internal sealed partial class PortfolioColorSettingsControl2
    {
        internal static void SetControlName<T0, T1>(T0 control, T1 name, int key1, int key2) where T0 : Control => control.Name = name as string;
    }
}
