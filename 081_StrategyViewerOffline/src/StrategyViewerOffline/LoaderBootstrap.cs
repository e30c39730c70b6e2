using galdaLio.Strategies;

namespace StrategyViewerOffline
{
    // Not in the source: opens and closes the strategy files the viewer shows, through the strategies manager.
    internal static class LoaderBootstrap
    {
        internal static StrategyContext OpenStrategy(string fileName, bool offline, int key1, int key2)
        {
            return StrategiesManagement.OpenStrategyFile(fileName, offline);
        }

        internal static bool TryCloseStrategy(StrategyContext strategy, char key1, int key2)
        {
            return StrategiesManagement.CloseStrategyFile(strategy);
        }
    }
}
