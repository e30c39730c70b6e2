// Not in the source: the program's current data feed, which the gamma scalping panel's underlying picker
// (GammaScalpingPanel.UnderlyingGrid.cs) reads as DataProvider.DataFeed; no file holds the class. It is 038's default feed.
namespace GammaScalpingControls
{
    internal static class DataProvider
    {
        internal static object DataFeed
        {
            get { return global::DataFeed.DataManager.GetDefaultDataFeed(); }
        }
    }
}
