/*
 * Builds a market strategy control from saved workspace data, returning null unless the data is
 * present, the symbol check passes and the feed lookup yields a usable feed.
 */
using System.Windows.Forms;
using DataFeed;

namespace IxroLio.Tools
{
    public partial class ctlMarketStrategy : UserControl
    {
        public static ctlMarketStrategy CreateFromWorkspaceData(DpdWorkspaceData data, string imageFolder)
        {
            if (data == null)
            {
                return null;
            }
            if (IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.AreSymbolsEqual<SymbolSelection, SymbolSelection>(data.Symbol, null, '\u0360', 825))
            {
                return null;
            }
            // The lookup returns a plain object, and only an IDataFeed result builds a control;
            // null or any other type falls through to null.
            object obj = IxroLio.Tools.Forms.frmVolatilityCalculator.GetDataFeed<SymbolSelection>(data.Symbol, 993, 935);
            if (obj is IDataFeed)
            {
                // The symbol, strike step and image folder pass straight through to the
                // constructor along with the feed.
                return new ctlMarketStrategy((IDataFeed)obj, data.Symbol, data.StrikeStep, imageFolder);
            }
            return null;
        }
    }
}
