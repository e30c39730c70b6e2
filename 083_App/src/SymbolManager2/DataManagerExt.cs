/*
 * Initialize registers five data feed instances with DataManager, then runs the history context
 * setup; Terminate calls a grid-editing helper for datafeed teardown before shutting DataManager
 * down.
 */
namespace SymbolManager2
{
    using DataFeed;

    public static partial class DataManagerExt
    {
        public static void Initialize()
        {
            DataManager.AddDataFeed(new BarChart.BarChart());
            DataManager.AddDataFeed(new IB.IBDataFeed());
            DataManager.AddDataFeed(new LannoVia.LannoVia());
            DataManager.AddDataFeed(new Obbeno.Obbeno());
            DataManager.AddDataFeed(new OblaRel.OblaRel());
            // Runs only after all five feeds have been added.
            HistoryContextManager.InitializeDatafeeds();
        }

        public static void Terminate()
        {
            global::App.GridEditing.ComboBoxHelpers.TerminateDatafeeds(786, 'ͮ');
            DataManager.Terminate();
        }
    }
}
