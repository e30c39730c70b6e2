extern alias DataFeed038;

// Obfuscation proxy helpers that CointegrationPair's pieces and their helper files name on these classes and that no file of the tree holds; the trailing key arguments are ignored.
// Colour proxies whose keys select different colours at their call sites (background and foreground of one cell) return Color.Empty: the keys can't be pinned.
// Decoders here have no table in the source and return no text.
using System;
using System.Drawing;
using System.Threading;

namespace lorriTix
{
    // The cell colour kinds CointegrationPair.GetCellColors switches on (CointegrationPair.Constructor.cs).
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
        // The current time: GetTimeSpanBetween(Ⴄ(..), LastUpdate.Value) measures since LastUpdate, which CointegrationPair.PairUpdates.cs sets from DateTime.UtcNow.
        internal static DateTime GetUtcNow(int key1, int key2)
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
        // frmOverspreadNotification formats the leg quantities with it, as AssetsActionsClass formats the same quantities: invariant.
        internal static IFormatProvider GetFormatProvider(int key1, int key2)
        {
            return System.Globalization.CultureInfo.InvariantCulture;
        }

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

    public partial class ctlCointegrationResult
    {
        internal sealed class ColumnChooseContext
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

        internal static string GetPeriodicityName(DataFeed.Periodicity periodicity, int interval, int key1 = 0, int key2 = 0)
        {
            return DataFeed.ChartSelection.GetPeriodicityTitle(periodicity, interval);
        }

        // Its keys select the note colour of a light or a dark theme (frmOverspreadNotification.ShowNotification): not pinned.
        internal static Color ChooseColor(char key1, int key2)
        {
            return Color.Empty;
        }
    }
}

namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewStatistical_it
    {
        // The holder of frmOverspreadNotification's controls, which its designer code names here (the other ViewControls holders of
        // the tree hold other forms' controls).
        internal sealed class ViewControls
        {
            internal System.ComponentModel.IContainer components;
            internal DevComponents.DotNetBar.ButtonX ActionButton;
            internal beeUI.beeTableLayoutPanel TableLayout;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label UnitLabel;
            internal System.Windows.Forms.Label NoteLabel;
        }
    }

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
        internal static void RunDelayed<T0>(int delay, T0 action, char key1, char key2) where T0 : Delegate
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
    // Types that frmOverspreadNotification's decoder calls name only as keys (typeof) and that no file holds.
    internal sealed partial class CointegrationMonitorForm
    {
        internal sealed class SettingsUpdateContext
        {
        }
    }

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
        // OrdersSymbolSettings.Read calls it without keys; the keyed form is in CointegrationResultForm.cs.
        internal static DataFeed.SymbolSelection ReadSelection(System.IO.BinaryReader reader, bool flag)
        {
            return DataFeed038::DataFeed.SerializationSupport.ReadSymbolSelection(reader, flag);
        }

        // The progress callbacks Filters.Calculate takes; their shapes are those of the handlers the form hands it (UpdateStatus, UpdateProgress, EnableControls, SetStatusText).
        internal delegate void CalculateStartHandler(string text, int count);
        internal delegate void CalculateEndHandler(int progress);
        internal delegate void CalculateFilterHandler();
        internal delegate void CalculateStepHandler(string text);
    }

    internal sealed partial class RealMarketSettingsView
    {
        // A key type: AssetsActionsClass's decoder call names it only in typeof.
        internal sealed class DelegateCache
        {
        }

        internal static void LogInfo<T0, T1>(T1 logger, T0 message, char key1, int key2) where T1 : zalneBex.Logger
        {
            logger.Info(message);
        }
    }

    internal sealed partial class CointegrationMonitorView2
    {
        internal sealed class PairUpdateState
        {
        }
    }
}

// Members of built resource classes that only left-out files call (Filters.cs, SpreadGridPanel, CointegrationResultForm,
// ctlCointegrationResult, frmOverspreadNotification, ...): they move into those classes' built files when their callers come in.
namespace lorriTix.Resources.Classes
{
    internal sealed partial class Filters
    {
        internal static string GetLocalizedText()
        {
            return string.Empty;
        }

        internal static string GetLocalizedCaption()
        {
            return string.Empty;
        }

        internal static object InvokeOnControl<T0, T1>(T1 control, T0 method, char key1, int key2) where T0 : System.Delegate where T1 : System.Windows.Forms.Control
        {
            return control.Invoke(method);
        }
    }
}

namespace lorriTix.Resources.Forms
{
    internal sealed partial class frmSpreadSymbols
    {
        internal static string DecodeSymbolKeyAlt(object cache, int key1, object key2, int key3)
        {
            return string.Empty;
        }
    }
}
