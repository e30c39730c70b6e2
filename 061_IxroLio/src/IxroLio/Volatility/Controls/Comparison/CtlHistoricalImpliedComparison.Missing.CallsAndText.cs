// Members the comparison view (CtlHistoricalImpliedComparison) and ComparisonRunner call that no file holds.
// The LocalizedTextNN readers are string-table decoders whose table is not in the source: they return no text.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Volatility.Resources
{
    internal partial class CtlHistoricalImpliedComparison
    {
        internal static string LocalizedText01() => "";
        internal static string LocalizedText02() => "";
        internal static string LocalizedText03() => "";
        internal static string LocalizedText04() => "";
        internal static string LocalizedText05() => "";
        internal static string LocalizedText06() => "";
        internal static string LocalizedText07() => "";
        internal static string LocalizedText08() => "";
        internal static string LocalizedText09() => "";
        internal static string LocalizedText10() => "";
        internal static string LocalizedText11() => "";
        internal static string LocalizedText12() => "";
        internal static string LocalizedText13() => "";
        internal static string LocalizedText14() => "";
        internal static string LocalizedText15() => "";
        internal static string LocalizedText16() => "";
        internal static string LocalizedText17() => "";
        internal static string LocalizedText18() => "";
        internal static string LocalizedText19() => "";
        internal static string LocalizedText20() => "";
        internal static string LocalizedText21() => "";
        internal static string LocalizedText22() => "";
        internal static string LocalizedText23() => "";
        internal static string LocalizedText24() => "";
        internal static string LocalizedText25() => "";
        internal static string LocalizedText26() => "";
        internal static string LocalizedText27() => "";
        internal static string LocalizedText28() => "";
        internal static string LocalizedText29() => "";
        internal static string LocalizedText30() => "";
        internal static string LocalizedText31() => "";
        internal static string LocalizedText32() => "";
        internal static string LocalizedText33() => "";
        internal static string GetFileNameOf<T0>(T0 path, char key1, int key2) where T0 : class => Path.GetFileName(path as string);
    }

    internal partial class ctlImpliedRealTime
    {
        internal static void AddKeyUpHandler<T0, T1>(T1 control, T0 handler, char key1, int key2) where T0 : Delegate where T1 : Control => control.KeyUp += (KeyEventHandler)(object)handler;
    }

    internal partial class CtlRealTimeImpliedVolatility
    {
        internal static void SetProgressMaximum<T0>(T0 bar, int maximum, int key1, int key2) where T0 : DevComponents.DotNetBar.Controls.ProgressBarX => bar.Maximum = maximum;
        internal static void WriteDouble<T0>(T0 writer, double value, int key1, int key2) where T0 : BinaryWriter => writer.Write(value);
    }
}

namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlSkewnessSimplifiedView
    {
        internal static int GetTickCount(int key1, char key2) => Environment.TickCount;
    }
}

namespace IxroLio.Volatility.Controls
{
    public partial class VolatilityViewSettings
    {
        internal static void PauseThread(int milliseconds, char key1, int key2) => Thread.Sleep(milliseconds);
    }

    public partial class ctlVolatility
    {
        internal static void SetControlVisibility<T0>(T0 control, bool visible, char key1, int key2) where T0 : Control => control.Visible = visible;
        internal static double ReadDoubleValue<T0>(T0 reader, int key1, int key2) where T0 : BinaryReader => reader.ReadDouble();
    }
}

namespace IxroLio.Volatility.Forms
{
    public partial class FrmTriggerLevels
    {
        internal static DirectoryInfo CreateDirectoryInfo<T0>(T0 path, int key1, int key2) where T0 : class => Directory.CreateDirectory(path as string);
        internal static void SetControlEnabled<T0>(T0 control, bool enabled, int key1, int key2) where T0 : Control => control.Enabled = enabled;
        internal static void SetTag<T0, T1>(T1 element, T0 tag, char key1, char key2) where T0 : class where T1 : GridElement => element.Tag = tag;
    }
}

internal static partial class StringTable
{
    internal static bool ReadFlag(ref bool flag, char key1, int key2) => Volatile.Read(ref flag);
}

namespace VolatilityCharts
{
    internal partial class ColorPickerForm
    {
        internal static void WriteValue<T0>(T0 writer, int value, int key1, char key2) where T0 : BinaryWriter => writer.Write(value);
    }
}

namespace IxroLio.Volatility.Resources
{
    internal partial class ctlImpliedVolatilityStandard
    {
        internal static object ShowSaveDialog<T0, T1, T2>(T0 filter, T1 folder, T2 fileName, int key1, int key2) where T0 : class where T1 : class where T2 : class => beeUI.Globals.SaveDialog(filter as string, folder as string, fileName as string);
    }
}

namespace IxroLio.Volatility.Properties
{
    internal partial class Resources
    {
        // Which line pattern of the grid panel style this sets can't be worked out from its two designer calls: it does nothing.
        internal static void SetLinePattern<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle { }
    }
}

namespace IxroLio.Volatility.Controls
{
    public partial class VolatilityViewSettings
    {
        internal static string GetConnectedFeeds(int key1, int key2) => DataFeed.DataManager.GetConnectedDataFeeds();
    }
}

namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlPriceLevelsView
    {
        internal static object SelectDataFeedByName(string name, int key1, int key2) => DataFeed.DataManager.SelectDataFeed(name);
        internal static object LoadChartSelections<T0>(T0 fileName, char key1, int key2) where T0 : class => DataFeed.ChartSelectionList.LoadFromFile(fileName as string);
    }

    public partial class CtlSkewnessSimplifiedView
    {
        internal static GridRow GetGridRow(GridCell cell, int key1, char key2) => cell.GridRow;
    }
}

namespace IxroLio.Volatility.Controls.Charts
{
    public static partial class IVCompareDataSerializationSupport
    {
        internal static void SetFilterImageVisibility<T0>(T0 row, ImageVisibility visibility, char key1, char key2) where T0 : GridGroupByRow => row.FilterImageVisibility = visibility;
        internal static string GetSymbolName<T0>(T0 selection, int key1, char key2) where T0 : DataFeed.SymbolSelection => selection.Identifier;
    }
}

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart
    {
        internal static object FindGridColumn<T0, T1, T2>(T0 grid, T1 id, T2 panel, int key1, int key2) where T0 : beeUI.beeSuperGrid where T2 : GridPanel => grid.FindColumnById(id, panel);
    }
}

// ComparisonRunner's calls (its run over the data feed, the underlying's history and the put-call parity of its chain).
namespace IxroLio.Volatility.Resources
{
    internal partial class CtlHistoricalImpliedComparison
    {
        internal static double GetHistoricalVolatility<T0>(T0 underlying, int key1, int key2) where T0 : galdaLio.Underlyings.Underlying => underlying.HistoricalVolatility;
    }

    internal partial class CtlRealTimeImpliedVolatility
    {
        internal static object GetUnderlying<T0, T1>(T1 feed, T0 selection, char key1, int key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.IDataFeed => galdaLio.Strategies.StrategyContext.CreateUnderlying(feed, selection);
        internal static bool CompareDates(DateTime first, DateTime second, int key1, int key2) => first < second;
        internal static double GetBidPrice<T0>(T0 tick, int key1, int key2) where T0 : DataFeed.Tick => tick.BidPrice;

        internal static void SetSecurityPrices<T0>(T0 security, double price, int key1, int key2) where T0 : galdaLio.Security
        {
            // Pinned by its call sites in ComparisonRunner: 0 takes the tick's bid, 1 its ask.
            switch ((key1 ^ key2) - 107)
            {
                case 0:
                    security.Bid = price;
                    break;
                case 1:
                    security.Ask = price;
                    break;
            }
        }
    }

    internal sealed partial class CtlSkewness
    {
        internal static void RunDelayed<T0>(int milliseconds, T0 action, char key1, int key2) where T0 : Delegate => System.Threading.Tasks.Task.Delay(milliseconds).ContinueWith(t => ((Action)(object)action)());
    }

    internal partial class ctlImpliedRealTime
    {
        internal static object GetPutCallParity<T0>(T0 underlying, int key1, int key2) where T0 : galdaLio.Underlyings.Underlying => underlying.PutCallParityCalculator;
    }

    internal partial class ctlImpliedVolatilityStandard
    {
        internal static bool GetPutCallParityValues<T0, T1>(T0 parity, T1 tradingClass, DateTime expiry, ref double value, ref double difference, ref bool filtered, char key1, int key2) where T0 : galdaLio.Options.PutCallParity.PutCallParity where T1 : class => parity.GetValues(tradingClass as string, expiry, out value, out difference, out filtered);
        internal static object CreateOptionFromChain<T0, T1, T2>(T1 context, T2 underlying, T0 element, bool autoStartRealTime, bool hidden, int key1, int key2) where T0 : DataFeed.OptionChainElement where T1 : galdaLio.Strategies.StrategyContext where T2 : galdaLio.Underlyings.Underlying => context.CreateOption(underlying, element, autoStartRealTime, hidden);
    }
}

namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlSkewnessSimplifiedView
    {
        internal static object GetSnapshotTick<T0>(T0 selection, int key1, int key2) where T0 : DataFeed.SymbolSelection => DataFeed.TickCache.GetCurrentSnapshot(selection);
    }
}

internal static partial class StringTable
{
    internal static object GetDefaultTradingClass<T0>(T0 chain, int key1, char key2) where T0 : DataFeed.OptionChain => chain.GetDefaultTradingClass();
}
