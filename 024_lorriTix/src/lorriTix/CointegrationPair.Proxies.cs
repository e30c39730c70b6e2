extern alias DataFeed038;

// Obfuscation proxy helpers that CointegrationPair's pieces and their helper files name on these classes and that no file of the tree holds; the trailing key arguments are ignored.
// Colour proxies whose keys select different colours at their call sites (background and foreground of one cell) return Color.Empty: the keys can't be pinned.
// Decoders here have no table in the source and return no text.
using System;
using System.Drawing;
using System.Threading;

namespace lorriTix
{
    // The cell colour kinds CointegrationPair.GetCellColors switches on (CointegrationPair.10.cs).
    public enum CellColumnKind
    {
        Default,
        StaticWarning,
        LastBarFlagged,
        ActionsActive,
        RealMarket
    }

    public partial class ZScoreBacktestResult
    {
        internal static Color Ⴅ(char key1, int key2)
        {
            return Color.Empty;
        }
    }

    public partial class TALNOTIXResult
    {
        // The current time: GetTimeSpanBetween(Ⴄ(..), LastUpdate.Value) measures since LastUpdate, which CointegrationPair.3 sets from DateTime.UtcNow.
        internal static DateTime Ⴄ(int key1, int key2)
        {
            return DateTime.UtcNow;
        }

        internal static DateTime GetCurrentTime(int key1, int key2)
        {
            return DateTime.UtcNow;
        }
    }

    public partial class JohansenCointegrationResults
    {
        internal static bool StringsEqual(string first, string second, int key1, char key2)
        {
            return string.Equals(first, second);
        }
    }

    public partial class TradeOrder
    {
        internal static bool WaitFor<T0>(T0 handle, int timeout, int key1, int key2) where T0 : WaitHandle
        {
            return handle.WaitOne(timeout);
        }
    }

    public partial class frmSpreadGridView
    {
        internal static Color ResolveStatusColor(int key1, char key2)
        {
            return Color.Empty;
        }
    }

    public partial class ctlSpreadViewStategy
    {
        internal static DateTime GetBarDate<T0>(T0 bar, char key1, int key2) where T0 : DataFeed.BarInterface
        {
            return bar.Date;
        }

        // A key type: decoder calls name it only in typeof.
        internal sealed class RedrawContext
        {
        }
    }

    public partial class ctlSpreadViewTechnical
    {
        // Writes the symbol as CointegrationResultForm.ReadSelection (SerializationSupport.ReadSymbolSelection) reads it back.
        internal static void Save(System.IO.BinaryWriter writer, DataFeed.SymbolSelection symbol)
        {
            DataFeed038::DataFeed.SerializationSupport.Write(writer, symbol);
        }
    }

    // Types that decoder calls name only as keys (typeof) and that no file holds.
    public partial class CointegrationPair
    {
        internal sealed class CallbackCache
        {
        }
    }

    internal sealed class SpreadStatistics
    {
    }
}

namespace lorriTix.Resources.Classes
{
    internal sealed partial class AssetInternalPosition
    {
        internal static object GetLastBarItem<T0>(T0 series, char key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return series.Count > 0 ? series.GetItem(series.Count - 1) : null;
        }

        internal static string GetPeriodicityName(DataFeed.Periodicity periodicity, int interval, int key1, int key2)
        {
            return DataFeed.ChartSelection.GetPeriodicityTitle(periodicity, interval);
        }
    }
}

namespace lorriTix.Resources.Controls
{
    internal partial class ctlSpreadViewStatistical
    {
        internal static double GetTotalMilliseconds(ref TimeSpan span, char key1, int key2)
        {
            return span.TotalMilliseconds;
        }
    }
}

namespace lorriTix.Resources.Forms
{
    internal sealed partial class frmNotifyOutOfMemory
    {
        internal static void RunDelayed<T0>(int delay, T0 action) where T0 : Delegate
        {
            new Thread(() =>
            {
                Thread.Sleep(delay);
                action.DynamicInvoke();
            }) { IsBackground = true }.Start();
        }
    }
}

namespace App.Charting
{
    internal sealed partial class SpreadChartControl4
    {
        internal static void YieldAndCheck(int key1, int key2)
        {
            Thread.Yield();
        }
    }

    internal sealed partial class SpreadChartControl2
    {
        internal static string FormatValue<T0>(ref DateTime value, T0 format, char key1, int key2) where T0 : class
        {
            return value.ToString(format as string);
        }
    }

    internal sealed partial class CointegrationMonitorView
    {
        internal static void ResetWaitHandle<T0>(T0 handle, int key1, int key2) where T0 : EventWaitHandle
        {
            handle.Reset();
        }
    }

    internal sealed partial class CointegrationResultForm
    {
        // The progress callbacks Filters.Calculate takes; their shapes are those of the handlers the form hands it (UpdateStatus, UpdateProgress, EnableControls, SetStatusText).
        internal delegate void CalculateStartHandler(string text, int count);
        internal delegate void CalculateEndHandler(int progress);
        internal delegate void CalculateFilterHandler();
        internal delegate void CalculateStepHandler(string text);
    }

    internal sealed partial class CointegrationMonitorView2
    {
        internal sealed class PairUpdateState
        {
        }
    }
}
