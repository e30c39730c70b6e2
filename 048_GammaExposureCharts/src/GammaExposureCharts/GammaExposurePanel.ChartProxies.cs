// In no file of the source: the strikes chart (GammaExposureChartControl2) calls ChangeTimer; it does what its name and arguments say.
// The panel's other chart proxies stand in GammaExposurePanel.EventHandlers.cs.
namespace GammaExposureCharts
{
    internal sealed partial class GammaExposurePanel
    {
        internal static bool ChangeTimer<T0>(T0 timer, int dueTime, int period, char key1, int key2) where T0 : class { return ((System.Threading.Timer)(object)timer).Change(dueTime, period); }
    }
}
