// The mode of the pair monitor form (Cointegration.CointegrationMonitorForm, left out) that its file, the pair settings
// (PairSettings.Apply) and its pairs grid (PairsGridControl.SetMode) name and that no file holds (M21), written from them:
// Apply switches on 0 (real-market trading off) and 1 (real-market trading as edited); the form starts in RealMarket and hands
// its mode to the grid's SetMode, which tests Pair and Durations and whose grid starts in Durations: read as the same two modes
// under the grid's names.
namespace Cointegration
{
    internal sealed partial class CointegrationMonitorForm
    {
        internal enum GridSettings
        {
            Simulation = 0,
            RealMarket = 1,
            Pair = Simulation,
            Durations = RealMarket
        }
    }
}
