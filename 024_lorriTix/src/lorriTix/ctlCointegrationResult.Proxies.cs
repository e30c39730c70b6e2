// Obfuscation proxies and text getters that the ctlCointegrationResult/ctlCointegrationMonitor pieces name on other classes and
// that no file holds; the trailing key arguments are ignored.
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix
{
    public partial class ctlSpreadViewTechnical
    {
        // The designer-name decoder of this class under its obfuscated name (its keys lie in DecodeString's range).
        internal static string ႷႰ(int key1, int key2, int key3, object cache)
        {
            return DecodeString(key1, key2, key3, cache);
        }

        // Called on the result grid's primary panel with true; which panel flag it sets is not in the source, so it sets none.
        internal static void ႷႳ<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel
        {
        }
    }

    public partial class frmSpreadGridView
    {
        internal static string GetExceptionMessage<T0>(T0 exception, int level, char key1 = '\0', int key2 = 0) where T0 : System.Exception
        {
            return calneVo.Extensions.ExtendedMessage(exception, level);
        }
    }

    public partial class JohansenCointegrationResults
    {
        internal static string CombinePaths(string first, string second, string third, string fourth, char key1, int key2)
        {
            return Path.Combine(first, second, third, fourth);
        }
    }
}

namespace lorriTix.Resources.Classes
{
    internal sealed partial class AssetInternalPosition
    {
        internal static System.Exception GetLastLoadSaveException()
        {
            return calneVo.LoadSave.GetLastException();
        }

        // The column chooser counts the grid's frozen columns (ctlCointegrationResult.TimerRefresh.cs).
        internal static bool IsColumnFrozen(GridColumn column, int key1, char key2)
        {
            return column.Frozen;
        }
    }
}

namespace lorriTix.Resources.Forms.MainForm
{
    // The text getter callers name on this resource class; its table is not in the source, so it returns no text.
    internal sealed partial class Common
    {
        internal static string GetTooltipText()
        {
            return string.Empty;
        }
    }
}

namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewComplete
    {
        internal static string GetAppDataFolder(int key1, int key2)
        {
            return calneVo.UserFolders.AppData;
        }
    }
}

namespace App.Charting
{
    internal sealed partial class PairChartControl
    {
        // The scanner's message box: a title, a text, modal and an owner, as beeDialogs.ShowTaskMessage takes them.
        internal static Form CreateForm<T0, T1, T2>(T0 title, T1 text, bool modal, T2 owner, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return beeUI.beeDialogs.ShowTaskMessage(title as string, text as string, modal, owner as IWin32Window);
        }
    }

    sealed partial class CointegrationMonitorForm
    {
        internal static zalneBex.Logger OverspreadLogger
        {
            get { return zalneBex.Logger.Overspread; }
        }
    }
}

// More proxies the result/monitor pieces name and no file holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Forms.MainForm
{
    internal sealed partial class Scanner_it
    {
        // MergeHistoricalData (ctlCointegrationResult.DataImport.cs) stores the merged bars as the selection's history (read back by ChartSelection.LoadHistory).
        internal static void SaveSelectionHistory(DataFeed.ChartSelection selection, ref System.Collections.Generic.List<DataFeed.Bar> history, char key1, int key2)
        {
            selection.SaveHistory(ref history);
        }
    }
}

namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewTechnical_it
    {
        internal static long IncrementCounter(ref long counter, char key1, char key2)
        {
            return System.Threading.Interlocked.Increment(ref counter);
        }
    }

    internal partial class ctlSpreadViewStatistical
    {
        internal static long ReadLongAtomic(ref long value, char key1, int key2)
        {
            return System.Threading.Interlocked.Read(ref value);
        }
    }
}

namespace lorriTix
{
    // A proxy class no file holds: the scan's every-tenth-pair repaint (ctlCointegrationResult.ForcedPair.cs, ctlCointegrationMonitor.CointegrationJob.cs) names it.
    internal sealed partial class AssetActionsDialog
    {
        internal static void InvalidateControl<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.Invalidate();
        }
    }
}

namespace lorriTix.Resources.Forms
{
    // A proxy class no file holds (the form of its name is lorriTix.frmSpreadGridView): the same repaint names it.
    internal static partial class frmSpreadGridView
    {
        internal static void RefreshControl<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.Refresh();
        }
    }
}

namespace App.Charting
{
    internal partial class MarketOrderGrid
    {
        // The result grid's out-of-memory catch (ctlCointegrationResult.PairWorker.cs) prints the exception's message.
        internal static void PrintValue(string value, int key1, char key2)
        {
            System.Console.WriteLine(value);
        }
    }
}
