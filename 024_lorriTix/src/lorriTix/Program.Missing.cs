// lorriTix.Program, which the manual pair dialog (Cointegration/PairSettingsForm.cs) names and no file holds: the
// feed of the program's current data feed setting, as the connected feeds hold it (DataManager keys them by DataFeedName).
using DataFeed;

namespace lorriTix
{
    internal static class Program
    {
        internal static readonly ProgramSettings Settings = new ProgramSettings();

        internal static IDataFeed GetDataFeed(string dataFeedName)
        {
            IDataFeed df;
            if (dataFeedName == null || DataManager.ConnectedDataFeeds == null || !DataManager.ConnectedDataFeeds.TryGetValue(dataFeedName, out df))
                return null;
            return df;
        }

        internal sealed class ProgramSettings
        {
            // The current data feed is the one the data manager uses by default.
            internal string Current_DataFeed
            {
                get
                {
                    IDataFeed df = DataManager.GetDefaultDataFeed();
                    return df == null ? null : df.DataFeedName;
                }
            }
        }
    }
}

namespace lorriTix.Resources.Forms
{
    // The two texts of the manual pair dialog's missing-instrument message (PairSettingsForm.cs), looked up like the
    // class's other texts; their resource is not in the source, so they read as null.
    partial class frmManualPair
    {
        internal static string MissingInstrumentText
        {
            get { return ResourceManager.GetString(nameof(MissingInstrumentText), resourceCulture); }
        }

        internal static string MissingInstrumentCaption
        {
            get { return ResourceManager.GetString(nameof(MissingInstrumentCaption), resourceCulture); }
        }
    }
}
