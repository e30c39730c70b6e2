// The SaxoBank.Resources.Forms classes that the files name and the tree does not hold, written from
// their callers: the SQL texts of the bar store and the obfuscator's helper calls that stood in them.
using System;
using System.Threading.Tasks;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;

namespace SaxoBank.Resources.Forms
{
    using SymbolSelection = DataFeed.SymbolSelection;

    /// <summary>
    /// LookupText reads a resource table that is not in the source, so it returns no text.
    /// </summary>
    internal static class FrmSymbolSelection
    {
        // {0} = symbol, {1} = number of newest bars; columns in the order LoadBars reads them.
        internal const string SelectBarsFormat = "SELECT `OpenTime`,`Open`,`High`,`Low`,`Close`,`Volume`,`TickCount` FROM (SELECT * FROM `BarSaxo` WHERE `Symbol`='{0}' ORDER BY `OpenTime` DESC LIMIT {1}) ORDER BY `OpenTime`;";

        internal sealed class DisplayDescriptor
        {
            public string Text;
            public double Weight;
        }

        internal static object LookupText()
        {
            return "";
        }

        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, int keyA, char keyB) where T0 : GridPanel
        {
            panel.AllowRowResize = value;
        }

        internal static void ConfigureRowSelection<T0>(T0 panel, bool value, int keyA, int keyB) where T0 : GridPanel
        {
            panel.MultiSelect = value;
        }

        internal static Task CreateDelayTask(int milliseconds, char keyA, char keyB)
        {
            return Task.Delay(milliseconds);
        }

        internal static string FormatText<T0, T1, T2>(T2 format, T0 first, T1 second, int keyA, int keyB) where T2 : class
        {
            return string.Format(format as string, first, second);
        }

        internal static SymbolSelection GetSymbolSelection(OrderRequest request)
        {
            return request.SymbolSelection;
        }

        internal static void LogDebug<T0, T1, T2>(T1 logger, T0 format, T2 arg, char keyA, char keyB) where T1 : Logger
        {
            logger.DebugFormat(format as string, arg);
        }

        internal static void LogWarning<T0, T1, T2, T3>(T2 logger, T1 format, T0 first, T3 second, int keyA, int keyB) where T2 : Logger
        {
            logger.WarnFormat(format as string, first, second);
        }
    }

    internal static class FrmSaxoAccount
    {
        // {0} = symbol whose stored bars are dropped.
        internal const string DeleteBarsFormat = "DELETE FROM `BarSaxo` WHERE `Symbol`='{0}';";
        internal const string DeleteSymbolQuery = "DELETE FROM `SymbolSaxo` WHERE `Symbol`=@Symbol;";
        internal const string SymbolParameterName = "@Symbol";
    }
}
