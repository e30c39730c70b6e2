// Copy of one proxy of CointegrationPanel (CointegrationPanel.cs, left out: it needs PairsGridControl.MonitorControls) that
// PairSettings.cs, in the build, calls (M21); drop this copy when CointegrationPanel.cs comes in.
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
