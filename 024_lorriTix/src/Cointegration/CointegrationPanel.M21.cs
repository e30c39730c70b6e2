// One proxy of CointegrationPanel moved out of CointegrationPanel.cs (left out: it needs PairsGridControl.MonitorControls),
// because PairSettings.cs, in the build, calls it (M21).
namespace Cointegration
{
    sealed partial class CointegrationPanel
    {
        internal static double ConvertToDouble<T0>(T0 value, int key, char check)
        {
            return calneVo.Extensions.ConvertToDouble(value);
        }
    }
}
