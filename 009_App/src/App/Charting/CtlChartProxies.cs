// Proxy wrappers that miraFen.ctlChart and the chart dialogs it opens call and that no class held, written
// from their calls (names and arguments); the trailing key arguments are obfuscation and are ignored
// unless a comment says the keys pick the behaviour. Resource texts (the parameterless string getters and
// string properties of the resource classes) return no text: their resources are not in the source.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using StockChartDX;

namespace App.Charting
{
    // ShowAnalyzer's mode (BacktestController2): its one caller passes the default; its other values are not in the
    // source.
    internal enum OrderSide2
    {
    }

    internal sealed partial class TpoPriceStyleEditor
    {
        internal static bool HasUserPermission(calneVo.UserPermissions permission, int key1, int key2)
        {
            return calneVo.UserInfo.HasPermission(permission);
        }

        // Its colour table is not in the source; the keys can't be pinned to colours.
        internal static Color ResolveColor(char key1, int key2)
        {
            return Color.Empty;
        }

        // Copies the second settings into the first (ApplyTemplate copies a template's into the strategy's).
        internal static void CopyStrategySettings<T0, T1>(T0 target, T1 source, int key1, int key2) where T0 : calneVo.StrategySettings where T1 : calneVo.StrategySettings
        {
            target.CopyFrom(source);
        }

        // The keys pick the colour: 93 UpColor, 94 LastPriceLineColor (ReadParameters writes the two pickers
        // back to these).
        internal static unvell.D2DLib.D2DColor GetOhlcColor<T0>(T0 parameters, int key1, int key2) where T0 : OHLCParameters
        {
            return (key1 ^ key2) - 93 == 0 ? parameters.UpColor : parameters.LastPriceLineColor;
        }
    }

    internal partial class CancelOrderDialog
    {
        // The keys pick the coordinate: the drag handler subtracts one result from Left, the other from Top.
        internal static int GetPointCoordinate(ref Point point, int key1, int key2)
        {
            return ((key1 ^ key2) - 87) == 0 ? point.X : point.Y;
        }

        internal static void SetShowCheckBox<T0>(T0 panel, bool value, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ShowCheckBox = value;
        }

        // The keys pick the event: 65 MouseDown, 66 MouseMove (the handlers the two calls pass).
        internal static void AttachMouseHandlers<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : class where T1 : Control
        {
            switch ((key1 ^ key2) - 65)
            {
                case 0:
                    control.MouseDown += (MouseEventHandler)(object)handler;
                    break;
                case 1:
                    control.MouseMove += (MouseEventHandler)(object)handler;
                    break;
            }
        }
    }

    internal sealed partial class LineOnCloseSettingsForm
    {
        internal static bool GetSplitLetters<T0>(T0 parameters, char key1, int key2) where T0 : StockChartDX.TPOParameters
        {
            return parameters.SplitLetters;
        }

        internal static void SetGlobalItem<T0>(T0 item, bool value, char key1, int key2) where T0 : DevComponents.DotNetBar.BaseItem
        {
            item.GlobalItem = value;
        }

        internal static void UpdateChart<T0>(T0 chart, char key1, int key2) where T0 : StockChartControl
        {
            chart.Update();
        }
    }

    internal static partial class KagiStyleForm
    {
        // Key-switched by its calls: BacktestController2 compares the result with a script's user id, StrategyEditorPanel
        // selects a combo item with it. Neither key (956/914, 136/167) is pinned: it gives 0 (no user, the first item).
        internal static int GetChartMode(int key1, int key2)
        {
            return 0;
        }

        internal static void LogMessage<T0, T1>(T1 logger, T0 message, int key1, int key2) where T1 : zalneBex.Logger
        {
            logger.Info(message);
        }

        internal static TableLayoutControlCollection GetControls<T0>(T0 panel, int key1, int key2) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }

        // Its colour table is not in the source; the key can't be pinned to a colour.
        internal static Color GetDefaultColor(int key1, char key2)
        {
            return Color.Empty;
        }

        internal static SubItemsCollection GetTabItems<T0>(T0 tabControl, int key1, char key2) where T0 : SuperTabControl
        {
            return tabControl.Tabs;
        }
    }

    internal sealed partial class ChartSettingsPanel2
    {
        // The unit of the offset is not pinned by its call (bars sharing a date are moved apart by "10"); milliseconds, the
        // least shift, keeps each bar in its second.
        internal static System.DateTime OffsetTime(ref System.DateTime date, double offset, char key1, int key2)
        {
            return date.AddMilliseconds(offset);
        }

        internal static bool IsPriceStyleValid(PriceStyleEnum priceStyle, int key1, int key2)
        {
            return priceStyle.CanChangeTimeframe();
        }

        internal static Color GetInverseColor(Color color, int key1, char key2)
        {
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }

        internal static void SetBackColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control
        {
            control.BackColor = color;
        }

        internal static void SetForeColor<T0>(T0 control, Color color, int key1, char key2) where T0 : Control
        {
            control.ForeColor = color;
        }

        internal static int GetSlippageTicks<T0>(T0 settings, char key1, int key2) where T0 : calneVo.StrategySettings
        {
            return settings.SlippageTicks;
        }

        internal static System.IntPtr ToIntPtr(int value, int key1, int key2)
        {
            return new System.IntPtr(value);
        }

        internal static Color GetPocVolumeLineColor<T0>(T0 parameters, int key1, char key2) where T0 : TPOParameters
        {
            return parameters.POCVolumeLineColor;
        }
    }

    internal sealed partial class SelectChartGroupForm
    {
        internal static void SetFormIcon<T0, T1>(T0 form, T1 icon, char key1, int key2) where T0 : System.Windows.Forms.Form where T1 : class
        {
            form.Icon = icon as System.Drawing.Icon;
        }

        internal static MetroColorGeneratorParameters GetMetroColorParameters(int key1, int key2)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        internal static ImageList.ImageCollection GetImages<T0>(T0 imageList, int key1, char key2) where T0 : System.ComponentModel.Component
        {
            return ((ImageList)(object)imageList).Images;
        }

        internal static bool ChangeTimer(System.Threading.Timer timer, int dueTime, int period, int key1, char key2)
        {
            return timer.Change(dueTime, period);
        }

        // RibbonVZoomOut's call: zooms the panel's Y axis out.
        internal static void ZoomOutStockChart<T0>(T0 chart, int panelIndex, int key1, int key2) where T0 : StockChartControl
        {
            chart.ZoomOutYAxis(panelIndex);
        }
    }

    internal sealed partial class OptimizationProgressPanel
    {
        // Not pinned: its one call (ctlChart.RibbonHandlers) reads the next bar boundary from the last bar time, but the step is not
        // shown; it gives the time unchanged.
        internal static System.DateTime GetDateTimeValue(System.DateTime value, int key1, int key2)
        {
            return value;
        }

        internal static DataFeed.PeriodicityPair GetPeriodicity(PriceStyleEnum priceStyle, char key1, int key2)
        {
            return priceStyle.GetDefaultTimeframe();
        }

        internal static void InitializeOrderParameters<T0>(T0 parameters, DataFeed.SymbolSelection symbol, DataFeed.Side side, double price, double quantity, bool withBrackets, double lastPrice, int key1, int key2) where T0 : DataFeed.ChartOrderParameters
        {
            parameters.Initialize(symbol, side, price, quantity, withBrackets, lastPrice);
        }

        internal static void ApplyComboItem(DevComponents.DotNetBar.Controls.ComboBoxEx combo, int id, int key1, int key2)
        {
            beeUI.ComboItem.SetComboItem(combo, id);
        }

        // Its colour table is not in the source; the keys can't be pinned to colours.
        internal static Color PickColor(char key1, int key2)
        {
            return Color.Empty;
        }
    }

    internal sealed partial class SignalColorSettingsPanel
    {
        // BacktestController2 hands the report window the charts' dialog manager (as App.PriceStyles.ChartGroupForm's copy does).
        internal static void AssignDialogManager<T0, T1>(T1 analyzerUI, T0 dialogManager, char key1, short key2) where T0 : beeAnalyzer.IDialogManager where T1 : beeAnalyzer.beeAnalyzerUI
        {
            analyzerUI.myIDialogManager = dialogManager;
        }

        // The pair of CtlPriceStyleTPOView.ComputeFirstLetterIndex (OptimizeParameterForm2's load and save).
        internal static void SetFirstLetterStart<T0>(T0 parameters, double value, int key1, int key2) where T0 : StockChartDX.TPOParameters
        {
            parameters.FirstLetterStartAt = (int)value;
        }

        internal static double ComputeNetDividend<T0>(T0 entry, int key1, int key2) where T0 : renlaVel.DividendEntry
        {
            return renlaVel.Dividends.GetNetDividend(entry);
        }

        internal static int ComputeLeftPosition<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            return control.Left;
        }

        internal static string GetSelectedKey<T0>(T0 chart, char key1, int key2) where T0 : StockChartControl
        {
            return chart.SelectedKey;
        }

        internal static System.DateTime AddMinutesTo(ref System.DateTime date, double minutes, int key1, int key2)
        {
            return date.AddMinutes(minutes);
        }

        internal static void LogError<T0, T1>(T0 logger, T1 exception, int key1, char key2) where T0 : zalneBex.Logger where T1 : System.Exception
        {
            logger.Error(exception);
        }
    }

    internal sealed partial class StrategySettingsDialog
    {
        internal static void SetUpColor<T0>(T0 parameters, unvell.D2DLib.D2DColor color, int key1, char key2) where T0 : OHLCParameters
        {
            parameters.UpColor = color;
        }

        internal static int GetLuminance(Color color, char key1, int key2)
        {
            return calneVo.Extensions.Luminance(color);
        }

        internal static System.DateTime AddSecondsTo(ref System.DateTime date, double seconds, char key1, int key2)
        {
            return date.AddSeconds(seconds);
        }

        internal static string GetSymbolName<T0>(T0 symbol, char key1, int key2) where T0 : DataFeed.SymbolSelection
        {
            return symbol.Name;
        }
    }

    internal static partial class CandlesStyleEditor
    {
        internal static object GetOrderById(System.Guid orderId, char key1, int key2)
        {
            return DataFeed.RealMarketOrder.GetByID(orderId);
        }

        internal static double GetTrailingAmount<T0>(T0 trailingStop, int key1, char key2) where T0 : DataFeed.ChartTrailingStop
        {
            return trailingStop.Amount;
        }

        // Its colour table is not in the source; the keys can't be pinned to colours.
        internal static Color GetNamedColor(int key1, int key2)
        {
            return Color.Empty;
        }

        // The keys pick the value: one less the first visible record gives the visible count (the last
        // visible record), the other is the visible count itself.
        internal static int GetChartMetric<T0>(T0 chart, int key1, int key2) where T0 : StockChartControl
        {
            return ((key1 ^ key2) - 94) == 0 ? chart.LastVisibleRecord : chart.VisibleRecordCount;
        }

        internal static void LogFormatted<T0, T1, T2, T3>(T3 logger, T0 format, T1 arg0, T2 arg1, int key1, char key2) where T0 : class where T3 : zalneBex.Logger
        {
            logger.DebugFormat((string)(object)format, arg0, arg1);
        }
    }

    internal partial class IntrabarsVolumeEditor
    {
        internal static bool IsPriceValid(double value, int key1, char key2)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value) && value > 0d;
        }

        // Not pinned: the grid option the flag sets is not shown by its call (TpoReferenceLinesForm); it does nothing.
        internal static void SetGridShadow<T0>(T0 grid, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
        }

        // 34 DefaultRowHeight (the one number between ColumnHeader and ExpandButtonType in the designer's list);
        // 35 is not pinned and does nothing.
        internal static void ConfigureGridPanel<T0>(T0 panel, int value, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            switch ((key1 ^ key2) - 34)
            {
                case 0:
                    panel.DefaultRowHeight = value;
                    break;
            }
        }

        internal static object GetOutputName<T0>(T0 output, char key1, int key2) where T0 : beeScripts.TIndicatorOutput
        {
            return output.Name;
        }

        // The order line (or session line) keyed by the id comes off the chart; true when one was there.
        internal static bool ExecuteChartAction<T0, T1>(T1 chart, T0 key, char key1, char key2) where T0 : class where T1 : StockChartControl
        {
            return chart.RemoveOrder(key as string);
        }

        internal static void SetDoubleInputValue<T0>(T0 input, double value, char key1, char key2) where T0 : DevComponents.Editors.DoubleInput
        {
            input.Value = value;
        }
    }

    internal sealed partial class OptimizeParameterForm2
    {
        internal static int GetScriptCombinationCount<T0>(T0 script, int key1, int key2) where T0 : beeScripts.ScriptBase
        {
            return beeOptimizer.beeOptimizerBase.GetCombinationCount(script);
        }

        // Two grid flags of the designer's list (keys 12 and 13); neither is pinned by its place: it does nothing.
        internal static void SetGridPanelOptions<T0>(T0 panel, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
        }

        internal static DataFeed.StrategyEngineType GetStrategyEngineType<T0>(T0 status, int key1, int key2) where T0 : PrinoTec.EasyScript.StrategyStatus
        {
            return status.EngineType;
        }

        internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, int key1, char key2) where T0 : Control
        {
            control.AccessibleRole = role;
        }

        internal static bool IsControlVisible<T0>(T0 control, char key1, char key2) where T0 : Control
        {
            return control.Visible;
        }

        internal static void SetDisplayFormat<T0, T1>(T1 input, T0 format, int key1, int key2) where T0 : class where T1 : DevComponents.Editors.NumericInputBase
        {
            input.DisplayFormat = format as string;
        }

        internal static void SetThreadSafeValue<T0>(T0 holder, double value, char key1, int key2) where T0 : calneVo.ThreadSafeDouble
        {
            holder.Value = value;
        }

        internal static void SetYScaleMinTick<T0>(T0 chart, double value, char key1, int key2) where T0 : StockChartControl
        {
            chart.YScaleMinTick = value;
        }
    }

    internal sealed partial class VolumeOverlaySettingsForm
    {
        internal static bool HasChartParameters(PriceStyleEnum priceStyle, int key1, char key2)
        {
            return priceStyle.HasParameters();
        }

        // PriceStyleForm's designer: the Name of the tab strip's boxes and tab (a decoded name).
        internal static void SetName<T0>(T0 item, string name, char key1, char key2) where T0 : DevComponents.DotNetBar.BaseItem
        {
            item.Name = name;
        }

        internal static double GetPositionAmount<T0>(T0 symbol, double quantity, double entryPrice, double exitPrice, char key1, int key2) where T0 : DataFeed.SymbolSelection
        {
            return symbol.GetProfitLoss(quantity, entryPrice, exitPrice);
        }

        internal static DataFeed.SymbolSelection GetOrderSymbol<T0>(T0 order, char key1, int key2) where T0 : DataFeed.SingleRealMarketOrder
        {
            return order.Symbol;
        }
    }

    internal sealed partial class LastPriceLineSettingsForm
    {
        internal static System.Guid GetOrderId<T0>(T0 trailingStop, int key1, char key2) where T0 : DataFeed.ChartTrailingStop
        {
            return trailingStop.OrderID;
        }

        internal static ColorEx GetForeColor<T0>(T0 style, char key1, int key2) where T0 : ItemStyle
        {
            return style.ForeColor;
        }

        internal static double GetQuantity<T0>(T0 order, int key1, int key2) where T0 : fenviLin.TradingObjects.Order
        {
            return order.Quantita;
        }
    }

    internal static partial class BinaryExtensions
    {
        internal static string GetBaseDirectory<T0>(T0 domain, int key1, int key2) where T0 : System.MarshalByRefObject
        {
            return ((System.AppDomain)(object)domain).BaseDirectory;
        }
    }

    internal partial class BacktestController2
    {
        internal static System.Drawing.Color GetPocColor<T0>(T0 parameters, int key1, char key2) where T0 : TPOParameters
        {
            return parameters.POCColor;
        }

        internal static int GetOutputWidth<T0>(T0 output, int key1, int key2) where T0 : beeScripts.TIndicatorOutput
        {
            return output.Width;
        }

        internal static int GetPanelCount<T0>(T0 chart, int key1, char key2) where T0 : StockChartControl
        {
            return chart.PanelCount;
        }

        internal static char[] GetInvalidChars(int key1, int key2)
        {
            return System.IO.Path.GetInvalidPathChars();
        }

        // The keys pick the width: 1 the crosshair line weight, 2 the text-area font size (their places in
        // the designer's list).
        internal static void ApplyChartLineStyle<T0>(T0 chart, float value, int key1, char key2) where T0 : StockChartControl
        {
            switch ((key1 ^ key2) - 1)
            {
                case 0:
                    chart.CrossHairLineWeight = value;
                    break;
                case 1:
                    chart.TextAreaFontSize = value;
                    break;
            }
        }

        internal static void SetStyleClass<T0, T1>(T1 style, T0 styleClass, int key1, int key2) where T0 : class where T1 : ElementStyle
        {
            style.Class = (string)(object)styleClass;
        }
    }

    // No file holds this class: only the proxies its calls name are here. (The price-style dialog ctlChart.RibbonEvents and
    // ChartSettingsForm open is App.ChartSettings.EditDataForm.)
    internal sealed partial class OptimizationDialog
    {
        internal static void SetMinPriceStep<T0>(T0 parameters, double value, int key1, int key2) where T0 : TPOParameters
        {
            parameters.MinPriceStep = value;
        }

        internal static DataFeed.SymbolSelection CloneSymbolSelection<T0>(T0 selection, char key1, char key2) where T0 : DataFeed.SymbolSelection
        {
            return selection.CreateCopy();
        }

        internal static void SetEnabledAndTabStop<T0>(T0 control, bool value, int key1, char key2) where T0 : Control
        {
            control.Enabled = value;
            control.TabStop = value;
        }

        internal static DataFeed.BarInterface GetBarItem<T0>(T0 series, int index, int key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return series.GetItem(index);
        }

        internal static double RoundValue(double value, int digits, char key1, int key2)
        {
            return System.Math.Round(value, digits);
        }

        internal static bool GetIsLong<T0>(T0 order, char key1, int key2) where T0 : DataFeed.RealMarketOrder
        {
            return order.IsLong;
        }

        internal static void SetMaxDisplayRecords<T0>(T0 chart, int count, int key1, char key2) where T0 : StockChartControl
        {
            chart.MaxDisplayRecords = count;
        }

        internal static void SetIncrement<T0>(T0 input, double increment, int key1, char key2) where T0 : DevComponents.Editors.DoubleInput
        {
            input.Increment = increment;
        }

        internal static void SetReorderTabsEnabled<T0>(T0 tabControl, bool value, char key1, int key2) where T0 : SuperTabControl
        {
            tabControl.ReorderTabsEnabled = value;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0>(T0 cells, DevComponents.DotNetBar.SuperGrid.GridColumn column, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCellCollection
        {
            return cells[column];
        }

        internal static int GetSelectedTabIndex<T0>(T0 tabControl, int key1, int key2) where T0 : SuperTabControl
        {
            return tabControl.SelectedTabIndex;
        }
    }

    // No file holds this class: the proxies its calls name are here, and VolumeOverlayPanel.CreateForOverlay creates it as
    // the real-time (volume bars) overlay's editor panel. Its controls and parameters are not in the source, so it shows
    // nothing and reports what the base panel reports (no parameters).
    internal sealed partial class VolumeOverlaySettingsForm2 : VolumeOverlayPanel
    {
        internal static unvell.D2DLib.D2DColor GetDownColor<T0>(T0 parameters, int key1, char key2) where T0 : OHLCParameters
        {
            return parameters.DownColor;
        }

        internal static void SelectTabIndex<T0>(T0 tabControl, int index, int key1, int key2) where T0 : SuperTabControl
        {
            tabControl.SelectedTabIndex = index;
        }

        internal static void GetBarHighLow<T0>(T0 bar, ref double high, ref double low, char key1, char key2) where T0 : DataFeed.BarInterface
        {
            high = bar.High;
            low = bar.Low;
        }

        // Its colour table is not in the source; the keys can't be pinned to colours.
        internal static Color GetDefaultColor(int key1, int key2)
        {
            return Color.Empty;
        }

        // The keys pick the call: the designers suspend layout with one, key 32 (ResumeLayout(false)
        // closes it). The other, key 31, is called by ctlChart's constructor right after
        // InitializeComponent (ctlChart.Construction.cs), and no call site pins what it does: it does nothing here.
        internal static void RefreshControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            if (((key1 ^ key2) - 32) == 0)
                control.SuspendLayout();
        }

        // 68 SplitLetters (TpoPriceStyleEditor's legend check box, saved by ApplyTpoOptions); 66 and 67 are
        // saved through proxies that are not pinned and read false.
        internal static bool GetTpoFlag<T0>(T0 parameters, int key1, int key2) where T0 : TPOParameters
        {
            if ((key1 ^ key2) - 68 == 0)
            {
                return parameters.SplitLetters;
            }
            return false;
        }
    }

    internal sealed partial class PriceStyleForm
    {
        internal static DataFeed.BarInterface GetLastBar<T0>(T0 series, int key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return series.GetLastItem();
        }

        internal static object GetFirstBar<T0>(T0 series, int key1, int key2) where T0 : DataFeed.BarSerie
        {
            return series.GetFirstItem();
        }

        // Its colour table is not in the source; the keys can't be pinned to colours.
        internal static Color GetTitleColor(int key1, char key2)
        {
            return Color.Empty;
        }

        internal static Color GetHeaderColor(int key1, char key2)
        {
            return Color.Empty;
        }

        internal static Color GetDefaultBackColor(int key1, char key2)
        {
            return Color.Empty;
        }

        internal static System.TimeSpan GetTimeOfDay(ref System.DateTime date, int key1, int key2)
        {
            return date.TimeOfDay;
        }

        internal static string GetCurrencyCode(DataFeed.SymbolSelection symbol, char key1, int key2)
        {
            return symbol.Currency;
        }
    }

    internal sealed partial class ChartSeriesStyle
    {
        internal static void ShowParameters2<T0>(T0 editor, DataFeed.BrokerOrderParameters parameters, int key1, int key2) where T0 : DataFeed.StrategyOrderParameters
        {
            editor.ShowParameters(parameters);
        }

        internal static int GetIntegerValue<T0>(T0 input, char key1, int key2) where T0 : DevComponents.Editors.IntegerInput
        {
            return input.Value;
        }

        internal static void SetAmount<T0>(T0 trailingStop, double amount, char key1, int key2) where T0 : DataFeed.ChartTrailingStop
        {
            trailingStop.Amount = amount;
        }

        // The keys pick the colour: the callers set PanelBackground on one and PanelBackground2 on the other.
        internal static ColorEx GetItemColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle
        {
            return ((key1 ^ key2) - 32) == 0 ? style.BackColor1 : style.BackColor2;
        }
    }

    internal sealed partial class IndexRangeEventArgs
    {
        internal static void SetIntegerInputMaxValue<T0>(T0 input, int value, int key1, char key2) where T0 : DevComponents.Editors.IntegerInput
        {
            input.MaxValue = value;
        }

        internal static void SetTabItemColor<T0>(T0 tab, eTabItemColor color, int key1, char key2) where T0 : SuperTabItem
        {
            tab.PredefinedColor = color;
        }
    }

    internal sealed partial class AreaStyleEditor
    {
        // The administrator flag's source is not in the source; it never grants.
        internal static bool GetAdminFlag(char key1, int key2)
        {
            return false;
        }

        // Not pinned: what the flag sets on the input is not shown by its calls (TpoPriceStyleEditor, ChartSettingsPanel3);
        // it does nothing.
        internal static void ConfigureDoubleInput<T0>(T0 input, bool value, int key1, int key2) where T0 : beeUI.beeDoubleInput
        {
        }

        internal static void SetButtonColor<T0>(T0 button, eButtonColor color, char key1, int key2) where T0 : ButtonX
        {
            button.ColorTable = color;
        }
    }

    internal sealed partial class TpoReferenceLinesForm
    {
        // Key-switched like ReadTpoFlag/ApplyTpoParameters (one TPO flag per key); the flag of ShowWickCheck has no TPO
        // property in this version: not pinned, it does nothing.
        internal static void ApplyTpoFlag<T0>(T0 parameters, bool value, char key1, int key2) where T0 : StockChartDX.TPOParameters
        {
        }

        // Not pinned: the selection holds no compression of its own and its one call (ctlChart.ChartSettings) does not show which
        // value it reads; it gives 0, which prepends the older history to the series as it stands.
        internal static int GetCompressionFactor<T0>(T0 selection, int key1, int key2) where T0 : DataFeed.ChartSelection
        {
            return 0;
        }

        // Its name is obfuscated and its call (StrategyRunner.TradeSignal: the status, a trade, the bars, -1) does not show what it
        // does with the trade: not pinned, it does nothing.
        internal static void ႭႼ<T0, T1, T2>(T2 status, T1 trade, T0 bars, int index, char key1, int key2)
        {
        }

        // PriceStyleForm's designer: the panel's CanvasColor (set just before its ColorSchemeStyle, as the designer writes a PanelEx).
        internal static void ႳႳ<T0>(T0 panel, Color color, int key1, int key2) where T0 : DevComponents.DotNetBar.PanelEx
        {
            panel.CanvasColor = color;
        }

        // The bar length in seconds (ctlChart waits at least a minute, or one bar, for a tick).
        internal static int GetBarInterval<T0>(T0 selection, int key1, int key2) where T0 : DataFeed.ChartSelection
        {
            return selection.GetPeriodicity();
        }

        // The one ChartSelection member that takes the bar list by reference: it caches the merged history.
        internal static void ApplyBarRange<T0>(T0 selection, ref System.Collections.Generic.List<DataFeed.Bar> bars, char key1, int key2) where T0 : DataFeed.ChartSelection
        {
            selection.SaveHistory(ref bars);
        }

        internal static void SetCanvasColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx
        {
            panel.CanvasColor = color;
        }

        internal static PriceStyleEnum GetPriceStyle<T0>(T0 chart, char key1, int key2) where T0 : StockChartControl
        {
            return chart.PriceStyle;
        }

        internal static bool PostMessage(System.Runtime.InteropServices.HandleRef hWnd, uint msg, System.IntPtr wParam, System.IntPtr lParam, char key1, int key2)
        {
            return beeUI.UIExtensions.PostMessage(hWnd, msg, wParam, lParam);
        }

        internal static string CombinePath(string path1, string path2, int key1, int key2)
        {
            return System.IO.Path.Combine(path1, path2);
        }

        internal static void ApplyTransparentColor<T0>(T0 imageList, Color color, char key1, int key2) where T0 : System.ComponentModel.Component
        {
            ((ImageList)(object)imageList).TransparentColor = color;
        }
    }

    internal sealed partial class FootprintSettingsPanel
    {
        // A TPO flag by key (112 TpoReferenceLinesForm's grid box, 113 TpoPriceStyleEditor's fill box); neither
        // key is pinned: it does nothing.
        internal static void ApplyPocParameters<T0>(T0 parameters, bool value, int key1, int key2) where T0 : StockChartDX.TPOParameters
        {
        }

        internal static bool IsSymbolInSession<T0>(T0 symbol, System.DateTime date, int key1, int key2) where T0 : DataFeed.SymbolSelection
        {
            return symbol.IsInSession(date);
        }

        internal static void SetItemBorder<T0>(T0 style, eBorderType border, char key1, int key2) where T0 : ItemStyle
        {
            style.Border = border;
        }

        internal static void SetDrawLastPriceLine<T0>(T0 parameters, bool value, int key1, int key2) where T0 : OHLCParameters
        {
            parameters.DrawLastPriceLine = value;
        }
    }

    internal sealed partial class HeikinAshiStyleEditor
    {
        internal static void SetSuperTabAttachedControl<T0, T1>(T0 tab, T1 panel, char key1, char key2) where T0 : SuperTabItem where T1 : SuperTabControlPanel
        {
            tab.AttachedControl = panel;
        }

        internal static object GetResourceObject<T0, T1>(T1 resources, T0 name, int key1, int key2) where T0 : class where T1 : System.Resources.ResourceManager
        {
            return resources.GetObject(name as string);
        }

        internal static void CloseForm<T0>(T0 form, char key1, int key2) where T0 : Form
        {
            form.Close();
        }

        internal static DataFeed.IDataFeed GetDataFeedByName<T0>(T0 name, int key1, int key2) where T0 : class
        {
            return DataFeed.AvailableDataFeeds.GetByName(name as string);
        }

        internal static void SetBarStartTime<T0>(T0 chart, double value, char key1, char key2) where T0 : StockChartControl
        {
            chart.BarStartTime = value;
        }

        // The keys pick the value: 81 MinValue (between MaxValue and Name in the designer), 80 Value (after
        // ShowUpDown there; the reset restores it).
        internal static void SetIntegerInputRange<T0>(T0 input, int value, int key1, int key2) where T0 : DevComponents.Editors.IntegerInput
        {
            switch ((key1 ^ key2) - 80)
            {
                case 0:
                    input.Value = value;
                    break;
                case 1:
                    input.MinValue = value;
                    break;
            }
        }

        // ctlChart.TemplateProperties calls it without keys.
        internal static string GetSymbolName(DataFeed.SymbolSelection selection, int key1 = 0, int key2 = 0)
        {
            return selection.Name;
        }

        // RibbonVZoomIn's call: zooms the panel's Y axis in.
        internal static void ZoomYAxis<T0>(T0 chart, int panelIndex, int key1, char key2) where T0 : StockChartControl
        {
            chart.ZoomInYAxis(panelIndex);
        }
    }

    internal sealed partial class SelectChartGroupForm2
    {
        internal static object GetDataFeed<T0>(T0 symbol, int key1, char key2) where T0 : DataFeed.SymbolSelection
        {
            return DataFeed.AvailableDataFeeds.GetBySymbolSelection(symbol);
        }

        internal static void LogDebugMessage<T0, T1, T2>(T2 logger, T1 format, T0 arg0, int key1, int key2) where T1 : class where T2 : zalneBex.Logger
        {
            logger.DebugFormat((string)(object)format, arg0);
        }

        internal static DataFeed.OrderStatus GetOrderStatus<T0>(T0 order, int key1, char key2) where T0 : DataFeed.RealMarketOrder
        {
            return order.Status;
        }
    }

    internal partial class ImbalanceStyleEditor
    {
        internal static int GetTpoTimeFrame<T0>(T0 parameters, int key1, int key2) where T0 : TPOParameters
        {
            return parameters.TpoTimeFrame;
        }

        // The keys pick the call: the designers suspend their own layout with one (base.ResumeLayout(false)
        // closes it), the settings holder brings its form to the front with the other.
        internal static void SuspendAndBringToFront<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            if (((key1 ^ key2) - 111) == 0)
                control.SuspendLayout();
            else
                control.BringToFront();
        }
    }

    internal sealed partial class EquiVolumeStyleForm
    {
        internal static string TrimText(string text, int key1, char key2)
        {
            return text.Trim();
        }

        internal static bool FileExists(string path, int key1, int key2)
        {
            return System.IO.File.Exists(path);
        }
    }

    // No file holds this class: only the proxies its calls name are here.
    internal sealed partial class AlertSettingsForm
    {
        // The saved style of an object kind: no file saves one (the callers treat a missing record as the chart's own
        // defaults), so there is none.
        internal static object LoadAlertRecord(ObjectType objectType)
        {
            return null;
        }

        // The plain event wired between OnMouseOver and OnItemRightClick (see ChartSelectionExtensions.AddChartEventHandler).
        internal static void AddChartHandler<T0>(T0 chart, System.EventHandler handler, int key1, int key2) where T0 : StockChartDX.StockChartControl
        {
            chart.OnScroll += handler;
        }

        // The fill price: ctlChart books it as the trade's price and shows it after the filled quantity.
        internal static double GetOrderPrice<T0>(T0 order, int key1, int key2) where T0 : DataFeed.RealMarketOrder
        {
            return order.FilledPrice;
        }

        internal static string FormatText<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, char key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return string.Format(format as string, arg0, arg1);
        }

        internal static void CancelSource(System.Threading.CancellationTokenSource source, int key1, char key2)
        {
            source.Cancel();
        }
    }

    // No file holds this class: only the proxies its calls name are here. ctlChart also opens it as the
    // volume-overlay dialog (new ChartSelectionDialog(panel)); that part is not in the source.
    internal sealed partial class ChartSelectionDialog
    {
        internal static void AddUserSymbol<T0>(T0 chart, ObjectType objectType, string key, string text, char key1, int key2) where T0 : StockChartControl
        {
            chart.AddUserSymbolObject(objectType, key, text);
        }

        // SelectChartGroupForm2 lists a coloured area only when both its edge series are set; this is the
        // first of the two lookups there (ChartOptionsPanel.GetSeriesIdentifier the second).
        internal static AreaSeriesIdentifier GetSeriesIdentifier<T0>(T0 area, int key1, int key2) where T0 : ColoredAreaData
        {
            return area.Series1;
        }

        internal static string AddIndicatorLine2<T0>(T0 chart, string group, string name, string title, unvell.D2DLib.D2DColor color, int width, LineStyle lineStyle, int key1, char key2) where T0 : StockChartControl
        {
            return chart.AddIndicatorLine(group, name, title, color, width, lineStyle);
        }

        internal static void SetGridReadOnly<T0>(T0 panel, bool value, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ReadOnly = value;
        }

        internal static System.IO.DirectoryInfo EnsureDirectory<T0>(T0 folder, int key1, char key2) where T0 : class
        {
            return System.IO.Directory.CreateDirectory(folder as string);
        }

        internal static void SetRejectedReason<T0, T1>(T1 order, T0 reason, char key1, int key2) where T0 : class where T1 : DataFeed.RealMarketOrder
        {
            order.RejectedReason = reason as string;
        }
    }

    // No file holds this class: only the proxies its calls name are here.
    internal sealed partial class PointAndFigureSettingsPanel
    {
        internal static object RunBackTest<T0, T1, T2>(T0 tester, T1 name, T2 symbol, fenviLin.TimeFrame timeFrame, fenviLin.ItaretionMethod method, System.Guid chartId, fenviLin.BeckTestEngineOptions options, char key1, int key2) where T0 : fenviLin.BackTester
        {
            return tester.Calcola(name as string, symbol as string, timeFrame, method, chartId, options);
        }

        // A cursor by key alone (ctlChart's designer, keys 802/816): not pinned, it gives no cursor (the control's default).
        internal static System.Windows.Forms.Cursor GetCursor(int key1, int key2)
        {
            return null;
        }

        internal static bool GetDrawLastPriceLine<T0>(T0 parameters, int key1, int key2) where T0 : OHLCParameters
        {
            return parameters.DrawLastPriceLine;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridCellCollection GetRowCells<T0>(T0 row, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridRow
        {
            return row.Cells;
        }

        internal static object GetCellValue<T0>(T0 cell, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.Value;
        }

        // Key 120 sets MinValue (after Increment and before Name in the designer); key 121 (TpoPriceStyleEditor,
        // the step read from the parameters) is not pinned and changes nothing.
        internal static void SetInputRange<T0>(T0 input, double value, int key1, int key2) where T0 : DevComponents.Editors.DoubleInput
        {
            if ((key1 ^ key2) - 120 == 0)
            {
                input.MinValue = value;
            }
        }

        internal static bool GetKeepUpToDate<T0>(T0 parameters, int key1, int key2) where T0 : DataFeed.CtlHistoryParameters
        {
            return parameters.KeepUpToDate;
        }
    }

    internal sealed partial class StrategyOrderPanel
    {
        internal static void DisplayChartParameters<T0>(T0 control, DataFeed.ChartSelection selection, int key1, char key2) where T0 : DataFeed.CtlHistoryParameters
        {
            control.DisplayParameters(selection);
        }

        internal static double GetInitialCapital<T0>(T0 settings, char key1, int key2) where T0 : calneVo.StrategySettings
        {
            return settings.InitialCapital;
        }
    }

    // The designer (ctlChart.InitializeComponent.cs) sets the chart's properties in name order, as the Windows Forms
    // designer writes them, so each key's property is the one whose name falls at its place in that list
    // (the written SetChartDisprinoTec, ApplyChartText and ApplyStockChartViewSettings keys fall the same way).
    internal partial class TradeState
    {
        internal static double GetTradeQuantity<T0>(T0 trade, int key1, int key2) where T0 : PrinoTec.EasyScript.Trade
        {
            return trade.TradeQuantity;
        }

        // The keys pick the option: 57 brackets batch edits (the useFreeze callers), 58 ThreeDStyle and
        // 59 DisplayTitles, 61 AntialiasLines (their places in the designer's list); 60 has no call.
        internal static void ApplyChartOptions<T0>(T0 chart, bool value, int key1, char key2) where T0 : StockChartControl
        {
            switch ((key1 ^ key2) - 57)
            {
                case 0:
                    chart.Freeze(value);
                    break;
                case 1:
                    chart.ThreeDStyle = value;
                    break;
                case 2:
                    chart.DisplayTitles = value;
                    break;
                case 4:
                    chart.AntialiasLines = value;
                    break;
            }
        }

        internal static void SetFlagValue<T0>(T0 flag, bool value, char key1, int key2) where T0 : calneVo.ThreadSafeBool
        {
            flag.Value = value;
        }

        internal static void ApplySelectedColor<T0>(T0 picker, Color color, int key1, int key2) where T0 : ColorPickerButton
        {
            picker.SelectedColor = color;
        }

        internal static string FormatValue<T0>(ref double value, T0 format, int key1, int key2) where T0 : class
        {
            return value.ToString((string)(object)format);
        }

        // The chart posts its own messages with the value in WParam (ctlChart.RibbonEvents, ctlChart.OrderProcessing).
        internal static System.IntPtr ReadMessageParam(ref Message message, int key1, int key2)
        {
            return message.WParam;
        }

        internal static DataFeed.Side GetRequestSide<T0>(T0 order, char key1, char key2) where T0 : DataFeed.RealMarketOrder
        {
            return order.RequestSide;
        }

        internal static bool IsInfiniteValue(double value, int key1, int key2)
        {
            return double.IsInfinity(value);
        }
    }

    internal partial class BacktestController
    {
        // The metro parameters' other colour (CandlesFootprintEditor pairs it, as the selected back colour, with the
        // CanvasColor frmSelectChartGroup.GetCanvasColor reads; ctlChart.AreaParameters pairs CanvasColor and BaseColor so).
        internal static Color GenerateMetroColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, int key1, int key2)
        {
            return parameters.BaseColor;
        }

        // ChartSettingsForm's fourth colour picker: the grid colour (its reset takes template.GridColor, its save writes
        // the options' grid border colour).
        internal static unvell.D2DLib.D2DColor GetChartColor<T0>(T0 chart, int key1, int key2) where T0 : StockChartControl
        {
            return chart.GridColor;
        }

        internal static DevComponents.DotNetBar.SuperTabMenuBox GetMenuBox<T0>(T0 box, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperTabControlBox
        {
            return box.MenuBox;
        }

        internal static string GetAppDataFolder(char key1, int key2)
        {
            return calneVo.UserFolders.AppData;
        }

        internal static object GetChartSelectionTitle<T0>(T0 selection, int key1, int key2) where T0 : DataFeed.ChartSelection
        {
            return selection.GetTitle();
        }

        // The keys pick the record: 12 the first visible one (the scroll callers pass firstRecord), 13 the last
        // (after FirstVisibleRecord and before MaxDisplayRecords in the designer's list).
        internal static void SetVisibleRecordRange<T0>(T0 chart, int value, int key1, char key2) where T0 : StockChartControl
        {
            switch ((key1 ^ key2) - 12)
            {
                case 0:
                    chart.FirstVisibleRecord = value;
                    break;
                case 1:
                    chart.LastVisibleRecord = value;
                    break;
            }
        }

        // The keys pick the value: 92 the scale precision (ctlChart.BarsApplying passes the decimal digits), 93 the
        // visible record count (after Version in the designer's list).
        internal static void SetScaleAndRecordCount<T0>(T0 chart, int value, int key1, int key2) where T0 : StockChartControl
        {
            switch ((key1 ^ key2) - 92)
            {
                case 0:
                    chart.ScalePrecision = value;
                    break;
                case 1:
                    chart.VisibleRecordCount = value;
                    break;
            }
        }

        internal static void SetPanelHeaderColor<T0>(T0 chart, unvell.D2DLib.D2DColor color, char key1, int key2) where T0 : StockChartControl
        {
            chart.PanelHeaderColor = color;
        }
    }

    internal sealed partial class BarGridForm
    {
        // Wired by the constructor to the grid's BeginEdit; its body is not in the source (EndEdit's handler is), so it
        // does nothing.
        private void MySuperGrid_BeginEdit(object sender, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e)
        {
        }

        internal static string GetFootprintStyleText(StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyle style, int key1, int key2)
        {
            return style.ToString();
        }

        // ctlChart's designer sets a string property 080's StockChartControl lacks and no call pins: it does nothing.
        internal static void SetStockId<T0, T1>(T1 chart, T0 value, int key1, int key2) where T1 : StockChartControl
        {
        }

        internal static DataFeed.IDataFeed FindDataFeed<T0>(T0 selection, int key1, int key2) where T0 : DataFeed.ChartSelection
        {
            return DataFeed.AvailableDataFeeds.GetByChartSelection(selection);
        }
    }

    internal partial class ChartOptionsPanel
    {
        internal static DevComponents.DotNetBar.Rendering.SuperTabColorTable GetTabStripColorTable<T0>(T0 tabControl, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            return tabControl.TabStripColor;
        }

        internal static AreaSeriesIdentifier GetSeriesIdentifier<T0>(T0 area, char key1, int key2) where T0 : ColoredAreaData
        {
            return area.Series2;
        }

        internal static Form ShowTaskErrorForm<T0, T1, T2>(T1 title, T2 message, bool modal, T0 owner, char key1, int key2) where T0 : IWin32Window where T1 : class where T2 : class
        {
            return beeUI.beeDialogs.ShowTaskError((string)(object)title, (string)(object)message, modal, owner);
        }

        internal static double RoundValue(double value, char key1, int key2)
        {
            return System.Math.Round(value);
        }

        internal static Point GetCursorPosition(char key1, int key2)
        {
            return Cursor.Position;
        }

        internal static void SetTpoTimeFrame<T0>(T0 parameters, int value, char key1, char key2) where T0 : TPOParameters
        {
            parameters.TpoTimeFrame = value;
        }

        internal static void SetGradientAngle<T0>(T0 style, int angle, int key1, char key2) where T0 : ItemStyle
        {
            style.GradientAngle = angle;
        }

        internal static void SetBarDate<T0>(T0 bar, System.DateTime date, int key1, char key2) where T0 : DataFeed.BarInterface
        {
            bar.Date = date;
        }
    }

    // The TPO editors load each check box from a flag and save it back to the same flag, so a key is
    // pinned where the other side of the pair is a written switch (Common.GetTpoFlag,
    // frmStrategySettings.ApplyTpoVisibility, frmEditData.ApplyTpoOptions, ctlChart.GetInitialBalance3Visible).
    internal sealed partial class ChartSettingsControl2
    {
        internal static void AddEditChartGroupHandler<T0>(T0 header, System.EventHandler handler, char key1, int key2) where T0 : StockChartDX.Headers.CtlHisoricalSeriesHeader
        {
            header.OnOpenChartGroupSettings += handler;
        }

        // The one block flag of the TPO parameters.
        internal static bool ReadBlockFlag<T0>(T0 parameters, int key1, int key2) where T0 : TPOParameters
        {
            return parameters.DrawBlockInsteadOfLetters;
        }

        // 25 IsReferenceLineTextLabelsVisible (TpoReferenceLinesForm's toggle), 28 IsInitialBalance2Visible
        // (OptimizeParameterForm2's second check box); 26 and 27 are saved through proxies that are not
        // pinned and read false.
        internal static bool ReadTpoFlag<T0>(T0 parameters, char key1, int key2) where T0 : TPOParameters
        {
            switch ((key1 ^ key2) - 25)
            {
                case 0:
                    return parameters.IsReferenceLineTextLabelsVisible;
                case 3:
                    return parameters.IsInitialBalance2Visible;
                default:
                    return false;
            }
        }
    }

    internal sealed partial class ObjectPropertiesDialog
    {
        // The series colour of a new load goes on each style's shadow, outline or line (ctlChart.BarsApplying); for candles the
        // shadow, as for Heikin Ashi, candle volume and EquiVolume shadow.
        internal static void SetCandleColors<T0>(T0 parameters, unvell.D2DLib.D2DColor color, char key1, int key2) where T0 : CandlesParameters
        {
            parameters.ShadowColor = color;
        }

        // ctlChart's PriceElement setter calls it without key arguments; GetProfitLossPrice reads it back.
        internal static void SetProfitLossPriceType(System.Guid id, DataFeed.ProfitLossPrice priceType)
        {
            DataFeed.HistoryContextManager.SetProfitLossPriceType(id, priceType);
        }

        internal static DataFeed.BrokerOrderParameters GetBrokerOrderParameters<T0>(T0 editor, char key1, int key2) where T0 : DataFeed.StrategyOrderParameters
        {
            return editor.GetParameters();
        }

        internal static System.Drawing.Color GetReferenceLinesColor<T0>(T0 parameters, int key1, int key2) where T0 : TPOParameters
        {
            return parameters.ReferenceLinesColor;
        }

        internal static object LoadChartTemplate(string fileName, char key1, int key2)
        {
            return miraFen.ChartTemplate.Load(fileName);
        }

        internal static string GetMessageText<T0>(T0 args, int key1, int key2) where T0 : PrinoTec.EasyScript.ScriptMessageEventArgs
        {
            return args.Message;
        }
    }

    internal sealed partial class MainTabsControl
    {
        // Not pinned: what the flag asks of the rounding is not shown by its one call (TpoPriceStyleEditor, a price
        // step times 1000); it rounds to the nearest whole number.
        internal static double RoundPrice(double value, bool flag, char key1, char key2)
        {
            return System.Math.Round(value);
        }

        // The order's other date (its open and close times read Data_Esecuzione_Segnale): the signal's generation time.
        internal static System.DateTime GetOrderTime<T0>(T0 order, int key1, char key2) where T0 : fenviLin.TradingObjects.Order
        {
            return order.Data_Generazione_Segnale;
        }

        internal static void InitializeMarketOrder<T0, T1, T2>(T0 parameters, T1 symbol, T2 symbol2, DataFeed.Side side, int key1, char key2) where T0 : DataFeed.ChartMarketOrderParameters where T1 : DataFeed.SymbolSelection where T2 : DataFeed.SymbolSelection
        {
            parameters.Initialize(symbol, symbol2, side);
        }

        internal static void SetDisabledBackColor<T0>(T0 panel, System.Drawing.Color color, int key1, int key2) where T0 : DevComponents.DotNetBar.PanelEx
        {
            panel.DisabledBackColor = color;
        }

        internal static string GetChartTitle(string symbol, DataFeed.Periodicity periodicity, int barSize, int key1, char key2)
        {
            return DataFeed.ChartSelection.GetChartTitle(symbol, periodicity, barSize);
        }
    }

    internal sealed partial class StrategyRunner
    {
        // Its body is not in the source: the settings of the chart's strategy, as ChartStrategySettings holds them.
        internal calneVo.StrategySettings GetStrategySettings()
        {
            return GetChart()?.StrategySettings?.Settings;
        }

        // 1 SeriesCount (ctlChart.BarsApplying walks the series by index up to it), 2 CurrentPanel (ctlChart.ContextMenu: the series of
        // the current panel).
        internal static int GetPanelIndex<T0>(T0 chart, int key1, int key2) where T0 : StockChartControl
        {
            switch (key1 ^ key2)
            {
                case 1:
                    return chart.SeriesCount;
                case 2:
                    return chart.CurrentPanel;
                default:
                    return 0;
            }
        }

        internal static void SetGridExpandButton<T0>(T0 grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType type, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            grid.ExpandButtonType = type;
        }
    }

    internal partial class RenkoStyleEditor
    {
        internal static string GetSeriesNameAt<T0>(T0 chart, int index, char key1, int key2) where T0 : StockChartControl
        {
            return chart.GetSeriesNameAt(index);
        }

        internal static DevComponents.DotNetBar.SuperTabCloseBox GetCloseBox<T0>(T0 box, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperTabControlBox
        {
            return box.CloseBox;
        }

        internal static char[] GetInvalidFileChars(int key1, char key2)
        {
            return System.IO.Path.GetInvalidFileNameChars();
        }

        internal static int CountDecimalDigits(double tick, int key1, char key2)
        {
            int digits = 0;
            while (digits < 10 && System.Math.Abs(tick - System.Math.Round(tick)) > 1e-9)
            {
                tick *= 10;
                digits++;
            }
            return digits;
        }

        internal static void SetControlCursor<T0, T1>(T1 control, T0 cursor, char key1, int key2) where T0 : class where T1 : Control
        {
            control.Cursor = cursor as Cursor;
        }

        internal static void SetVolumeOverlay<T0>(T0 chart, VolumeOverlay overlay, int key1, char key2) where T0 : StockChartControl
        {
            chart.VolumeOverlay = overlay;
        }

        internal static string GetErrorText<T0>(T0 args, int key1, int key2) where T0 : PrinoTec.EasyScript.BacktestErrorArgs
        {
            return args.Text;
        }

        internal static double ReadDoubleValue<T0>(T0 input, int key1, int key2) where T0 : DevComponents.Editors.DoubleInput
        {
            return input.Value;
        }

        internal static void SetCornerType<T0>(T0 style, eCornerType cornerType, int key1, int key2) where T0 : ElementStyle
        {
            style.CornerType = cornerType;
        }

        internal static long GetLongValue<T0>(T0 value, int key1, char key2) where T0 : calneVo.ThreadSafeLong
        {
            return value.Value;
        }
    }

    internal static partial class OptimizationEstimateControl
    {
        internal static int GetMinBarsCount(PriceStyleEnum priceStyle, int key1, int key2)
        {
            return priceStyle.MinBarsCount();
        }

        internal static int CompareSymbolSelections<T0, T1>(T0 first, T1 second, char key1, char key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            return first.CompareForOrders(second);
        }

        internal static void AssignImageStream<T0, T1>(T0 imageList, T1 stream, char key1, int key2) where T0 : class where T1 : class
        {
            ((ImageList)(object)imageList).ImageStream = stream as ImageListStreamer;
        }
    }

    internal static partial class ChartSelectionExtensions
    {
        // ctlChart.Initialization wires the chart's events in the order StockChartControl declares them, and the six proxies
        // that wire a plain EventHandler take the six plain events it does not wire directly: 22 OnZoom (OnZoomReset,
        // between OnItemDoubleClick and OnLButtonDown), 23 OnTradingButtonClicked (RaiseLineStudyChanged, which
        // raises the click handler).
        internal static void AddChartEventHandler<T0>(T0 chart, System.EventHandler handler, char key1, int key2) where T0 : StockChartDX.StockChartControl
        {
            switch ((key1 ^ key2) - 22)
            {
                case 0:
                    chart.OnZoom += handler;
                    break;
                case 1:
                    chart.OnTradingButtonClicked += handler;
                    break;
            }
        }
    }

    internal sealed partial class CandlesFootprintEditor
    {
        // The handler goes on the input's ValueChanged (its ValueChangedTrigger is set just before).
        internal static void AttachInputHandler<T0, T1>(T0 input, T1 handler, char key1, char key2) where T0 : DevComponents.Editors.NumericInputBase where T1 : class
        {
            input.ValueChanged += (System.EventHandler)(object)handler;
        }

        // OnShowInfoPanel or OnHideInfoPanel (see ChartSelectionExtensions.AddChartEventHandler); which one is not
        // pinned, so it wires nothing (ctlChart's handler is empty).
        internal static void AddIdleTickHandler<T0>(T0 chart, System.EventHandler handler, int key1, char key2) where T0 : StockChartDX.StockChartControl
        {
        }
    }

    internal static class ColorContrastExtensions
    {
        // No class holds these: the luminance and contrast colour the colored-area editors ask a colour for,
        // the same formulas as FootprintSettingsForm.GetLuminance and CandlesPriceStyleForm.GetContrastColor.
        internal static int GetLuminance(this Color color)
        {
            return (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
        }

        internal static Color GetContrastColor(this Color color)
        {
            return color.GetBrightness() > 0.5f ? Color.Black : Color.White;
        }
    }

    // DatafeedFeatures has no free bit for the three features the chart asks a feed about (UseDefinedSignalForTrades,
    // RangeBars, atSecondsHistory; its last free bit is OpenInterest's): each is given every bit at once, which no feed's
    // features fill, so every feed reports them off and the calling lines take their "not supported" branch.
    internal static class DatafeedFeaturesOff
    {
        internal const DataFeed.DatafeedFeatures UseDefinedSignalForTrades = (DataFeed.DatafeedFeatures)(-1);
        internal const DataFeed.DatafeedFeatures RangeBars = (DataFeed.DatafeedFeatures)(-1);
        internal const DataFeed.DatafeedFeatures atSecondsHistory = (DataFeed.DatafeedFeatures)(-1);
    }

    internal partial class ValueEventArgs
    {
        // The progress value BacktestController2 raises and StrategyEditorPanel reads; the class held only proxies.
        private readonly int value;

        internal ValueEventArgs(int value)
        {
            this.value = value;
        }

        internal int Value()
        {
            return value;
        }
    }

    internal sealed partial class OptimizationForm
    {
        // StrategyRunner.OrderPreparing calls the backtest step in its proxy form (type arguments and keys); the same step.
        internal static PrinoTec.EasyScript.Trade RunBackTest<T0, T1, T2>(T0 script, T1 status, T2 serie, bool getOrders, int maxOrders, char key1, char key2) where T0 : PrinoTec.EasyScript.Script where T1 : PrinoTec.EasyScript.StrategyStatus where T2 : DataFeed.BarSerie
        {
            return RunBackTest(script, status, serie, getOrders, maxOrders);
        }
    }

    internal sealed partial class EquiVolumeShadowOptionsPanel
    {
        // The strategy runner's notice (StrategyRunner.Nested ShowNotification): the chart's title and the signal's caption
        // go to the notification window's strategy line.
        internal static void SetFrameSigma<T0, T1, T2>(T2 form, T0 title, T1 caption, char key1, char key2) where T0 : class where T1 : class where T2 : jallaLix.frmSignalNotification
        {
            form.Strategy(title as string, caption as string);
        }
    }

    internal sealed partial class DoubleInputPanel
    {
        // Set to zero by the constructor (the initial value goes to the input only); nothing reads it.
        public double Value { get; set; }
    }
}

namespace App.ChartSettings
{
    // ChartTextStyle reads its colour back with it (the pair of OptimizeParameterForm.ColorToInt); no file holds the class.
    internal static partial class TpoParametersEditor
    {
        internal static unvell.D2DLib.D2DColor ColorFromInt(int value, int key1, char key2)
        {
            return unvell.D2DLib.D2DColor.FromInt(value);
        }
    }

    internal sealed partial class OptimizeParameterForm
    {
        internal static int ColorToInt(ref unvell.D2DLib.D2DColor color, int key1, char key2)
        {
            return color.ToInt();
        }
    }

    // Its string table is not in the source: the texts it decodes are empty.
    internal sealed partial class OptimizationTimeControl
    {
        internal static string ResolveString(int index, object context, int length, int key)
        {
            return string.Empty;
        }
    }

    internal sealed partial class ControllerSelectionForm
    {
        internal static System.TimeSpan GetElapsed(System.DateTime end, System.DateTime start, int key1, int key2)
        {
            return end - start;
        }

        internal static System.Delegate DelegateCombiner<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : System.Delegate where T1 : System.Delegate
        {
            return System.Delegate.Combine(first, second);
        }
    }

    internal sealed partial class ChartSettings2
    {
        internal static string GetBaseDirectory<T0>(T0 domain, char key1, char key2) where T0 : class
        {
            return (domain as System.AppDomain).BaseDirectory;
        }

        // EditDataForm's first step after InitializeComponent; its twin ChartDialogs.ChartGroupForm2 does
        // this.SuspendLayout() in the same place.
        internal static void RedrawControl<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            control.SuspendLayout();
        }

        // EditDataForm's Apply: the parameters of the editor's style for the chart (none: the style's defaults), as
        // StrategySettingsControl.GetPriceStyleParameters (the same call in ChartSettingsForm).
        internal static StockChartDX.PriceStyleParameters GetPriceStyleParameters(StockChartDX.PriceStyleEnum style, StockChartDX.StockChartControl chart, int key1, char key2)
        {
            return StockChartDX.PriceStyleParameters.GetDefault(style, chart);
        }
    }

    internal sealed partial class StrategySettingsPanel
    {
        // ControllerSelectionForm's icon path (the base folder, a folder and a file name, as 038's BaseOrderManager.Combine).
        internal static System.IEquatable<string> Combine<T0, T1, T2>(T0 first, T1 second, T2 third, char key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return System.IO.Path.Combine(first as string, second as string, third as string);
        }
    }

    internal static partial class ThreeLineBreakStyleForm
    {
        // Its string table is not in the source.
        internal static string DecodeString(int length, int key, int salt)
        {
            return string.Empty;
        }
    }

    internal static partial class StatusEventArgs
    {
        internal static bool Exists<T0>(T0 path, int key1, char key2) where T0 : class
        {
            return System.IO.File.Exists(path as string);
        }
    }

    internal static partial class ChartGroupPanel
    {
        // Its colour table is not in the source.
        internal static System.Drawing.Color GetColorFromCode(char key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }

    internal static partial class TpoStylePage
    {
        // Its string table is not in the source.
        internal static string LookupString(int length, int key, int salt, long seed)
        {
            return string.Empty;
        }
    }

    internal static partial class ComboBoxHelper
    {
        internal static class ResourceTypeLookup
        {
            // Its string table is not in the source.
            internal static string Ⴍ(int key, object owner, int length, System.Type keyType)
            {
                return string.Empty;
            }
        }
    }

    internal sealed partial class ChartSelectionPanel
    {
        // Named only as the key of ControllerSelectionForm's resource lookup.
    }
}

namespace miraFen.Resources
{
    // Same as TradeState.ApplyChartOptions: the keys pick the option by its place in the designer's list.
    internal static partial class ctlSidebarBacktest
    {
        internal static void SetOpenRangeColor<T0>(T0 parameters, System.Drawing.Color color, int key1, int key2) where T0 : StockChartDX.TPOParameters
        {
            parameters.OpenRangeColor = color;
        }

        internal static void ResetEditorInputPosition<T0>(T0 input, int key1, char key2) where T0 : DevComponents.Editors.VisualControlBase
        {
            input.ResetInputPosition();
        }

        internal static void WriteFlag<T0>(T0 writer, bool value, char key1, int key2) where T0 : System.IO.BinaryWriter
        {
            writer.Write(value);
        }

        internal static string GetFirstString()
        {
            return string.Empty;
        }

        internal static string GetSecondString()
        {
            return string.Empty;
        }

        internal static string GetThirdString()
        {
            return string.Empty;
        }

        // 78 AlwaysShowLastTick, 79 HorizontalSeparators (ctlChart.BarsApplying turns it on after a load); 80 falls
        // between ShowFps and ShowRecordsForXLabels, where ShowIndicatorsInPanelTitle and
        // ShowIndicatorsLongNames both stand: not pinned, it changes nothing.
        internal static void ApplyChartOptions<T0>(T0 chart, bool value, char key1, char key2) where T0 : StockChartControl
        {
            switch ((key1 ^ key2) - 78)
            {
                case 0:
                    chart.AlwaysShowLastTick = value;
                    break;
                case 1:
                    chart.HorizontalSeparators = value;
                    break;
            }
        }
    }

    // The images are resources, which are not in the source.
    internal static partial class Images
    {
        internal static string ValidateFunction<T0>(T0 validator, string source, beeUserFunctionManager.UserFunctionManager manager, int key1, char key2) where T0 : PrinoTec.EasyScript.Validator
        {
            return validator.Validate(source, manager);
        }

        internal static bool TryPlaceOrder<T0>(T0 request, ref System.Guid orderId, ref string errorMessage, int key1, int key2) where T0 : DataFeed.OrderRequest
        {
            return DataFeed.DataManager.PlaceOrder(request, out orderId, out errorMessage);
        }

        internal static bool AreSymbolSelectionsEqual<T0, T1>(T0 left, T1 right, char key1, int key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            return left == right;
        }

        internal static Control.ControlCollection GetChildControls<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            return control.Controls;
        }

        internal static Image GridBitmap() => null;
        internal static Image ArrowBitmap() => null;
        internal static Image ChartBitmap() => null;
        internal static Image ToolbarBitmap() => null;
        internal static Image FolderBitmap() => null;
        internal static Image SignalBitmap() => null;
        internal static Image CandleBitmap() => null;
    }

    internal static partial class frmOrderCancelOrder
    {
        // ctlChart_dx's locked request: the user draws a line study of the kind under the key.
        internal static void DrawLineStudyOnChart<T0>(T0 chart, StockChartDX.ObjectType type, string key, int key1, char key2) where T0 : StockChartDX.StockChartControl
        {
            chart.DrawLineStudy(type, key);
        }

        internal static double GetTotalNetProfit<T0>(T0 status, int key1, int key2) where T0 : PrinoTec.EasyScript.StrategyStatus
        {
            return PrinoTec.EasyScript.TechnicalAnalysis.TotalNetProfit(status);
        }

        internal static double GetAveragePrice<T0, T1>(T0 position, T1 symbol, int key1, int key2) where T0 : DataFeed.OpenPosition where T1 : DataFeed.SymbolSelection
        {
            return position.GetRealAveragePrice(symbol);
        }

        internal static System.Drawing.Color GetDefaultColor<T0>(T0 output, char key1, int key2) where T0 : beeScripts.TIndicatorOutput
        {
            return output.DefaultColor;
        }

        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int key1, int key2) where T0 : ColorEx
        {
            color.ColorSchemePart = part;
        }

        internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 input, char key1, int key2) where T0 : DevComponents.Editors.NumericInputBase
        {
            return input.ButtonFreeText;
        }
    }

    internal static partial class frmOptimizeParameter
    {
        internal static object CreateDefaultTemplate(char key1, int key2)
        {
            return new miraFen.ChartTemplate();
        }

        internal static int GetScrollBarWidth(char key1, int key2)
        {
            return SystemInformation.VerticalScrollBarWidth;
        }

        internal static void SetLongValue<T0>(T0 target, long value, int key1, int key2) where T0 : calneVo.ThreadSafeLong
        {
            target.Value = value;
        }

        internal static int ReadComboValue(DevComponents.DotNetBar.Controls.ComboBoxEx combo, int defaultValue, int key1, int key2)
        {
            return beeUI.ComboItem.GetComboValue(combo, defaultValue);
        }

        internal static int GetItemIndex<T0>(T0 e, char key1, char key2) where T0 : DrawItemEventArgs
        {
            return e.Index;
        }
    }

    internal sealed partial class CtlPriceSyleTPOOther
    {
        internal static void AddParametersChangedHandler<T0>(T0 control, System.EventHandler handler, char key1, char key2) where T0 : DataFeed.CtlHistoryParameters
        {
            control.OnSettingsChanged += handler;
        }

        // The embedded-assembly table ResolveAssembly reads is not in the source: no assembly is found.
        private static object LoadEmbeddedAssembly(string id, int size, System.ResolveEventArgs args, int key1, System.Type key2)
        {
            return null;
        }
    }

    internal static partial class ctlSidebarAlerts
    {
        internal static bool IsGroupEmpty<T0>(T0 group, int key1, char key2) where T0 : calneVo.ChartGroup
        {
            return group.IsEmpty();
        }

        internal static int GetLineStyle<T0>(T0 output, char key1, int key2) where T0 : beeScripts.TIndicatorOutput
        {
            return output.LineStyle;
        }

        internal static void InvokeDelegate<T0, T1>(T0 control, T1 method, char key1, int key2) where T0 : Control where T1 : System.Delegate
        {
            control.Invoke(method);
        }

        internal static calneVo.StrategyExecMode GetExecMode<T0>(T0 settings, int key1, char key2) where T0 : calneVo.StrategySettings
        {
            return settings.ExecMode;
        }

        // The keys pick the text: 107 Trademark, 108 VolumePostfixLetter (their places in the designer's list).
        internal static void SetChartTexts<T0, T1>(T1 chart, T0 text, int key1, int key2) where T0 : class where T1 : StockChartControl
        {
            switch ((key1 ^ key2) - 107)
            {
                case 0:
                    chart.Trademark = (string)(object)text;
                    break;
                case 1:
                    chart.VolumePostfixLetter = (string)(object)text;
                    break;
            }
        }
    }

    internal sealed partial class frmEditData
    {
        internal static Font CloneFont(Font font, int key1, char key2)
        {
            return (Font)font.Clone();
        }
    }

    internal sealed partial class ctlOptimizationEstimate
    {
        internal static void SetBackColorGradientAngle<T0>(T0 style, int angle, char key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BackColorGradientAngle = angle;
        }

        internal static void StartAction(System.Action action, int key1, char key2)
        {
            System.Threading.Tasks.Task.Run(action);
        }

        internal static void AddSelectedIndexChangedHandler<T0>(T0 combo, System.EventHandler handler, int key1, int key2) where T0 : ComboBox
        {
            combo.SelectedIndexChanged += handler;
        }

        internal static string OptimizationEstimate
        {
            get { return string.Empty; }
        }

        internal static string CountOfBlocks
        {
            get { return string.Empty; }
        }

        internal static string TimeEstimator
        {
            get { return string.Empty; }
        }

        // The keys pick the check: one is followed by CreateHandle when false (handle created), one sits
        // between IsDisposed and the Closing flag (disposing), one is paired with IsControlDisposing
        // (disposed). The fourth, key 119, is called as a statement on the chart after a text object is
        // placed (ctlChart_dx.cs), and nothing pins what it does: it does nothing and gives false.
        internal static bool IsControlReady<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            switch ((key1 ^ key2) - 116)
            {
                case 0:
                    return control.IsHandleCreated;
                case 1:
                    return control.Disposing;
                case 2:
                    return control.IsDisposed;
                default:
                    return false;
            }
        }
    }

    internal sealed partial class beeAnalyzerDialogManager
    {
        // Its colour parameters are not in the source: the default (empty) parameters.
        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters Ⴜ(char key1, int key2)
        {
            return default(DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters);
        }

        internal static string GetPriceString<T0>(T0 symbol, double price, int key1, int key2) where T0 : DataFeed.SymbolSelection
        {
            return symbol.GetPriceString(price);
        }

        // ChartStrategySettings holds no enabled state in this version (its live flag is RealMarket, set by
        // chartSignal.ApplyRealMarket): it does nothing.
        internal static void ApplyStrategyEnabled<T0>(T0 settings, bool enabled, char key1, int key2) where T0 : miraFen.ChartStrategySettings
        {
        }

        internal static StockChartDX.PriceStyleParameters GetChartStyleParameters<T0>(T0 chart, StockChartDX.PriceStyleEnum priceStyle, int key1, int key2) where T0 : StockChartDX.StockChartControl
        {
            return chart.GetPriceStyleParam(priceStyle);
        }

        internal static void AddVolumeOverlaySettingsHandler<T0>(T0 header, System.EventHandler handler, char key1, int key2) where T0 : StockChartDX.Headers.CtlHisoricalSeriesHeader
        {
            header.OnOpenVolumeOverlaySettings += handler;
        }

        internal static bool IsOverlayScript<T0>(T0 script, char key1, int key2) where T0 : beeScripts.IndicatorScript
        {
            return script.Overlay;
        }

        internal static System.Reflection.Assembly GetTypeAssembly<T0>(T0 type, char key1, char key2) where T0 : System.Type
        {
            return type.Assembly;
        }

        // Resource texts: their resources are not in the source, so they return no text.
        internal static string SaveReportOkButton()
        {
            return string.Empty;
        }

        internal static string SaveReportNoButton()
        {
            return string.Empty;
        }

        internal static string SaveReportCancelButton()
        {
            return string.Empty;
        }

        internal static string NewReportOkButton()
        {
            return string.Empty;
        }

        internal static string NewReportNoButton()
        {
            return string.Empty;
        }

        internal static string NewReportCancelButton()
        {
            return string.Empty;
        }

        internal static string SaveErrorFirstButton()
        {
            return string.Empty;
        }

        internal static string SaveErrorSecondButton()
        {
            return string.Empty;
        }
    }

    internal sealed partial class beeOptimizationDialogManager
    {
        // 71 PanLowYAxis (RibbonScrollBottom; RibbonScrollTop pans the high end through FrmColoredAreas'
        // key 69); 70 (the zoom and scroll resets) is not pinned and does nothing.
        internal static void ApplyYAxisAction<T0>(T0 chart, int panelIndex, int key1, int key2) where T0 : StockChartDX.StockChartControl
        {
            switch ((key1 ^ key2) - 71)
            {
                case 0:
                    chart.PanLowYAxis(panelIndex);
                    break;
            }
        }

        internal static System.DateTime GetDate(ref System.DateTime date, char key1, int key2)
        {
            return date.Date;
        }

        internal static string SubstringFrom(string text, int startIndex, int key1, int key2)
        {
            return text.Substring(startIndex);
        }
    }

    internal static partial class chartSignal
    {
        internal static System.Windows.Forms.Control.ControlCollection GetControls<T0>(T0 control, char key1, int key2) where T0 : System.Windows.Forms.Control
        {
            return control.Controls;
        }

        internal static void ApplyRealMarket<T0>(T0 settings, bool value, int key1, int key2) where T0 : miraFen.ChartStrategySettings
        {
            settings.RealMarket = value;
        }

        internal static string GetSidebarStrategyLabel()
        {
            return string.Empty;
        }

        internal static string GetChartTypeLabel()
        {
            return string.Empty;
        }

        internal static string GetSelectChartGroupHint()
        {
            return string.Empty;
        }

        internal static string GetOptimizerLabel()
        {
            return string.Empty;
        }

        internal static string GetBackTestLabel()
        {
            return string.Empty;
        }

        internal static string GetStrategyLabel()
        {
            return string.Empty;
        }

        internal static string GetOptimizationLabel()
        {
            return string.Empty;
        }
    }

    internal static partial class CtlPriceStyleTPOView
    {
        internal static int ComputeFirstLetterIndex<T0>(T0 parameters, int key1, int key2) where T0 : StockChartDX.TPOParameters
        {
            return parameters.FirstLetterStartAt;
        }

        internal static string GetLocalizedTooltip()
        {
            return string.Empty;
        }

        internal static string GetLocalizedPrompt()
        {
            return string.Empty;
        }

        internal static string GetLocalizedText()
        {
            return string.Empty;
        }

        internal static string GetLocalizedMessage()
        {
            return string.Empty;
        }
    }

    internal sealed partial class frmStrategySettings
    {
        internal static string TrailingModeNone
        {
            get { return string.Empty; }
        }

        internal static string TrailingModeOnClose
        {
            get { return string.Empty; }
        }

        internal static string TrailingModeIntrabar
        {
            get { return string.Empty; }
        }

        internal static string TrailingModeCaption
        {
            get { return string.Empty; }
        }

        internal static string ExecModeNone
        {
            get { return string.Empty; }
        }

        internal static string ExecModeOncePerBar
        {
            get { return string.Empty; }
        }
    }

    internal sealed partial class ctlChart
    {
        // 91 BorderLeftWidth, 92 BorderTopWidth (their places in the designer's property order of the group's style).
        internal static void ႤႣ<T0>(T0 style, int width, int key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            switch (key1 ^ key2)
            {
                case 91:
                    style.BorderLeftWidth = width;
                    break;
                case 92:
                    style.BorderTopWidth = width;
                    break;
            }
        }

        // Resource text: its key is not in the source, so it returns no text.
        internal static string ConfirmYesText()
        {
            return string.Empty;
        }
    }

    // No file in this part holds this class: only the proxies ctlChart's calls name are here.
    internal static partial class ctlSidebarExpert
    {
        internal static void SetCrossHairsEnabled(bool enable, int key1, int key2)
        {
            StockChartDX.StockChartControl.HasCrossHairs = enable;
        }

        // The tab strip colour table's background (PriceStyleForm sets its colours).
        internal static DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable BuildLinearGradientTable<T0>(T0 colorTable, int key1, char key2) where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable
        {
            return colorTable.Background;
        }

        internal static void ApplyRowSpan<T0, T1>(T1 table, T0 control, int span, char key1, int key2) where T0 : Control where T1 : TableLayoutPanel
        {
            table.SetRowSpan(control, span);
        }

        // 108 IgnoreSeriesLengthErrors, 109 YGrid, 110 DarvasBoxes, 111 ExtraTimePrecision.
        internal static void ApplyChartOptions<T0>(T0 chart, bool value, char key1, int key2) where T0 : StockChartControl
        {
            switch ((key1 ^ key2) - 108)
            {
                case 0:
                    chart.IgnoreSeriesLengthErrors = value;
                    break;
                case 1:
                    chart.YGrid = value;
                    break;
                case 2:
                    chart.DarvasBoxes = value;
                    break;
                case 3:
                    chart.ExtraTimePrecision = value;
                    break;
            }
        }

        internal static double GetBarHigh<T0>(T0 bar, int key1, int key2) where T0 : DataFeed.BarInterface
        {
            return bar.High;
        }
    }

    // Its string table is not in the source: the texts it decodes are empty.
    internal sealed partial class FrmColoredAreas
    {
        internal static void SetBorderRightWidth<T0>(T0 style, int width, int key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderRightWidth = width;
        }

        // Called after the held copy of a panel's coloured areas is emptied (ctlChart.TemplateApplying), with the chart and the panel
        // but no area: what it adds is not shown, so it does nothing.
        internal static void AddToColoredAreas<T0>(T0 chart, int panelIndex) where T0 : StockChartControl
        {
        }

        internal static string Ⴃ(int index, object context, int length, int key)
        {
            return string.Empty;
        }

        internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, int key1, int key2) where T0 : ComboBox
        {
            comboBox.DropDownStyle = style;
        }
    }

    internal sealed partial class chartBacktest
    {
        // 43 IsYZABCEnabled (OptimizeParameterForm2's mode combo, loaded by Common.GetTpoFlag); 41 and 42
        // are loaded through proxies that are not pinned and change nothing.
        internal static void ApplyTpoParameters<T0>(T0 parameters, bool value, char key1, char key2) where T0 : StockChartDX.TPOParameters
        {
            if ((key1 ^ key2) - 43 == 0)
            {
                parameters.IsYZABCEnabled = value;
            }
        }
    }

    internal static partial class CtlPriceStyleCandlesFootprint
    {
        // The strategy's figures go back to zero (the runner's reset and restart paths).
        internal static void ResetStrategyStatus<T0>(T0 status, int key1, int key2) where T0 : PrinoTec.EasyScript.StrategyStatus
        {
            status.ClearCalculations();
        }

        // The keys pick the colour, as DoubleInputPanel.ApplyChartColors' do: 121 UpColor (the constructor sets it
        // green next to DownColor red; UpdateChartColors passes the template's UpTickColor), 122 ChartForeColor
        // (the template's ForeColor; the crosshair then follows the fore colour), 123 BackGradientBottom (the
        // template's GradientBottomColor; 63 of ApplyChartColors sets the top).
        internal static void ApplyColorScheme<T0>(T0 chart, unvell.D2DLib.D2DColor color, int key1, int key2) where T0 : StockChartDX.StockChartControl
        {
            switch ((key1 ^ key2) - 121)
            {
                case 0:
                    chart.UpColor = color;
                    break;
                case 1:
                    chart.ChartForeColor = color;
                    break;
                case 2:
                    chart.BackGradientBottom = color;
                    break;
            }
        }

        internal static void ApplyRequiredBars<T0>(T0 script, bool value, int key1, int key2) where T0 : PrinoTec.EasyScript.Script
        {
            script.UseRequiredBars = value;
        }
    }

    // No file holds this class: only the proxies its calls name are here.
    internal static partial class DataManager
    {
        // A TPO flag by key (85-88: TpoReferenceLinesForm's labels box, TpoPriceStyleEditor's price mode, border
        // and volume boxes); their saves go through keys that are not pinned either, so no key is pinned: it reads false.
        internal static bool ReadTpoFlag<T0>(T0 parameters, int key1, int key2) where T0 : StockChartDX.TPOParameters
        {
            return false;
        }

        internal static string GetFileBaseName<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return System.IO.Path.GetFileNameWithoutExtension((string)(object)path);
        }

        internal static void ShowMessage<T0>(T0 text, char key1, int key2) where T0 : class
        {
            System.Windows.Forms.MessageBox.Show((string)(object)text);
        }

        internal static void ApplyDownColor<T0>(T0 parameters, unvell.D2DLib.D2DColor color, char key1, int key2) where T0 : StockChartDX.OHLCParameters
        {
            parameters.DownColor = color;
        }
    }

    internal sealed partial class frmSelectChartGroup
    {
        // OnShowInfoPanel or OnHideInfoPanel (see ChartSelectionExtensions.AddChartEventHandler); which one is not
        // pinned, so it wires nothing (ctlChart's handler is empty).
        internal static void AddChartIdleHandler<T0>(T0 chart, System.EventHandler handler, int key1, int key2) where T0 : StockChartDX.StockChartControl
        {
        }
    }

    internal sealed partial class frmSelectChart
    {
        // The plain event wired just before OnEndPanelResize: OnBeginPanelResize (MarkDirty sets the busy flag that
        // the end-of-resize handler clears).
        internal static void AddDirtyHandler<T0>(T0 chart, System.EventHandler handler, char key1, int key2) where T0 : StockChartDX.StockChartControl
        {
            chart.OnBeginPanelResize += handler;
        }
    }

    internal static partial class ctlSidebarStrategy
    {
        // Its colour table is not in the source.
        internal static System.Drawing.Color Ⴄ(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }

    internal sealed partial class frmObjectProperties
    {
        // After ApplyResources, as the other controls' Name lines (SidebarPanel).
        internal static void SetName<T0, T1>(T0 control, T1 name, int key1, char key2) where T0 : System.Windows.Forms.Control where T1 : class
        {
            control.Name = name as string;
        }
    }

    internal static partial class ctlSidebarChartOptimize
    {
        // The names OptimizationTimeControl gives its two labels; its resources are not in the source.
        internal static string OptimizationTimeEstimate
        {
            get { return string.Empty; }
        }

        internal static string TimeEstimate
        {
            get { return string.Empty; }
        }
    }
}

namespace miraFen
{
    // ImportDataFromFile (ctlChart.DataImport) reads a file written by RibbonExportData through these.
    internal static class ChartImportExtensions
    {
        // The file is a bar series saved by BarSerie.SaveToFile (the chart's export): it is read back by its pair.
        internal static object FromSerializedJsonValue(this string fileName)
        {
            return DataFeed.BarSerieInterface.LoadFromFile(fileName);
        }

        // The time setting it converts by is not in the source: the bar's time is kept as it is.
        internal static System.DateTime ConvertTimeBySettings(this System.DateTime value)
        {
            return value;
        }
    }

    // ctlChart.TemplateApplying reads an indicator's "Market" value through another version's script properties; this version's
    // ScriptedIndicator holds none and its indicators are on the chart's own market: the properties are the indicator
    // itself, the value is its name, and no indicator is skipped.
    internal static class ScriptedIndicatorProperties
    {
        internal static brameDor.ScriptedIndicator GetProperties<T>(this brameDor.ScriptedIndicator indicator)
        {
            return indicator;
        }

        internal static object ParseStringValue(this brameDor.ScriptedIndicator indicator, string name, ref string value)
        {
            return indicator.Name;
        }
    }

    // The order panels' gate (ctlChart.OrderEntry) and the title suffix (ctlChart.Properties); no file holds the class. What the
    // warnings test (a trading session, a licence state) is not in the source, so the gate never lets an order panel
    // open: each warning is non-empty (only its emptiness is tested; it is never shown). The title has no suffix.
    internal static class BookNavigator
    {
        private const string Unavailable = nameof(Unavailable);

        internal static class Session
        {
            internal static string GetWarning()
            {
                return Unavailable;
            }
        }

        internal static class LocalizedText
        {
            internal static string GetWarning()
            {
                return Unavailable;
            }

            internal static string GetTitleSuffix()
            {
                return string.Empty;
            }
        }
    }

    public partial class ctlStrategySettingsBrokerCosts
    {
        internal static double CalculateCosts(calneVo.StrategySettings settings, double quantity, double price, double pointValue, double lotSize, int key1, int key2)
        {
            return settings.CalculateBrokerCosts(quantity, price, pointValue, lotSize);
        }

        // ctlChart.ChartState skips the dates before the start date with it (and those after the end with KagiStyleForm.IsEarlier).
        internal static bool IsStartAfterEnd(System.DateTime date, System.DateTime startDate, char key1, int key2)
        {
            return startDate > date;
        }

        internal static void SetShowFps<T0>(T0 control, bool value, int key1, int key2) where T0 : unvell.D2DLib.WinForm.D2DControl
        {
            control.ShowFps = value;
        }

        // ctlChart.MouseEvents calls it without the key arguments.
        internal static double CalculateExitPrice<T0>(T0 symbol, double profitLossTarget, double quantity, double entryPrice, bool roundToNearestTick, int key1 = 0, int key2 = 0) where T0 : DataFeed.SymbolSelection
        {
            return symbol.GetTakeProfitStopLossPrice(profitLossTarget, quantity, entryPrice, roundToNearestTick);
        }

        internal static void SetName<T0, T1>(T0 settings, T1 name, char key1, int key2) where T0 : ChartBacktestSettings where T1 : class
        {
            settings.Name = name as string;
        }

        // 44 AutomaticPriceStep (TpoPriceStyleEditor's ratio mode, loaded by Common.GetTpoFlag), 45
        // IsInitialBalance3Visible (OptimizeParameterForm2, loaded by GetInitialBalance3Visible); 43 is
        // loaded through a proxy that is not pinned and changes nothing.
        internal static void SetTpoDisprinoTec<T0>(T0 parameters, bool value, char key1, int key2) where T0 : StockChartDX.TPOParameters
        {
            switch ((key1 ^ key2) - 44)
            {
                case 0:
                    parameters.AutomaticPriceStep = value;
                    break;
                case 1:
                    parameters.IsInitialBalance3Visible = value;
                    break;
            }
        }

        internal static void SetAllowEdit<T0>(T0 panel, bool value, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.AllowEdit = value;
        }

        // 59 POCVolumeLineColor (TpoPriceStyleEditor's wick picker, loaded by GetPocVolumeLineColor), 60
        // ValueAreaVolumeColor (its fill button, loaded from that property).
        internal static void SetTpoColors<T0>(T0 parameters, Color color, int key1, char key2) where T0 : StockChartDX.TPOParameters
        {
            switch ((key1 ^ key2) - 59)
            {
                case 0:
                    parameters.POCVolumeLineColor = color;
                    break;
                case 1:
                    parameters.ValueAreaVolumeColor = color;
                    break;
            }
        }

        internal static int GetManagedThreadId<T0>(T0 thread, char key1, int key2) where T0 : class
        {
            return ((System.Threading.Thread)(object)thread).ManagedThreadId;
        }
    }

    // The string decoders 009's dialogs name in miraFen.frmSelectChartGroup. They stood beside the chart group dialog,
    // which moved to 010 as beeChart.frmSelectChartGroup; their table is not in the source, so they return no text.
    internal static partial class frmSelectChartGroup
    {
        internal static string ႭႥ(int id, object unused, int salt)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, object unused, int salt)
        {
            return string.Empty;
        }
    }

    public partial class beeAnalyzerDialogManager
    {
        // The corner type in the designer's property order of a group's styles (SidebarPanel).
        internal static void SetCornerType<T0>(T0 style, DevComponents.DotNetBar.eCornerType corner, char key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.CornerType = corner;
        }
    }
}

namespace miraFen.Properties
{
    internal sealed partial class Resources
    {
        // Resource texts: their resources are not in the source, so they return no text.
        internal static string Loading
        {
            get { return string.Empty; }
        }

        internal static string PortfolioPosition
        {
            get { return string.Empty; }
        }
    }
}

namespace miraFen.Forms
{
    public partial class FormOpenPositionSettings
    {
        internal static System.AppDomain GetCurrentDomain(int key1, char key2)
        {
            return System.AppDomain.CurrentDomain;
        }

        // After CanvasColor, ColorSchemeStyle and the controls in the designer's property order of the group panel.
        internal static void SetDisabledBackColor<T0>(T0 panel, System.Drawing.Color color, char key1, char key2) where T0 : DevComponents.DotNetBar.Controls.GroupPanel
        {
            panel.DisabledBackColor = color;
        }

        // A permission-looking proxy gives the empty value (no function manager), so the
        // script check that takes it refuses the user functions it cannot find.
        internal static beeUserFunctionManager.UserFunctionManager GetUserFunctionManager(int key1, char key2)
        {
            return null;
        }

        internal static string FormatGuid(ref System.Guid guid, string format, int key1, int key2)
        {
            return guid.ToString(format);
        }

        internal static void SetInitialBalance1Percent<T0>(T0 parameters, int value, char key1, char key2) where T0 : StockChartDX.TPOParameters
        {
            parameters.InitialBalance1Percent = value;
        }

        internal static string ToLowerText(string text, char key1, char key2)
        {
            return text.ToLower();
        }

        internal static bool TryYield(int key1, int key2)
        {
            return System.Threading.Thread.Yield();
        }
    }
}

namespace miraFen.Forms.SubViews
{
    public partial class ctlObjectPropertiesAlert
    {
        // Not pinned: it is called with a container and a colour of the (encoded) colour table before the layout is
        // filled; which colour of the control it sets is not shown, so it does nothing.
        internal static void ႷႥ<T0>(T0 control, System.Drawing.Color color, int key1, char key2) where T0 : System.Windows.Forms.Control
        {
        }

        internal static Color GetSelectedColor<T0>(T0 picker, int key1, int key2) where T0 : ColorPickerButton
        {
            return picker.SelectedColor;
        }

        internal static Point GetMouseLocation<T0>(T0 e, int key1, char key2) where T0 : MouseEventArgs
        {
            return e.Location;
        }
    }
}

namespace App.PriceStyles
{
    internal sealed partial class StrategySettingsControl
    {
        // Read only by StrategySettingsDialog.IsSettingsReady, which nothing calls; what it reports is not in the source
        // (the control holds no enabled state): false.
        internal bool SettingsEnabled => false;

        internal static void CreateComboItem(DevComponents.DotNetBar.Controls.ComboBoxEx combo, string text, int value, int key1, int key2)
        {
            beeUI.ComboItem.AddComboItem(combo, text, value);
        }

        internal static double GetFilledQuantity<T0>(T0 order, int key1, int key2) where T0 : DataFeed.RealMarketOrder
        {
            return order.FilledQuantity;
        }

        // The defaults of a style, which ChartSettingsForm falls back on when the chart holds none.
        internal static PriceStyleParameters GetPriceStyleParameters(PriceStyleEnum style, StockChartControl chart, char key1, int key2)
        {
            return PriceStyleParameters.GetDefault(style, chart);
        }
    }
}

namespace ChartDialogs
{

    internal sealed partial class ObjectStyleEditor
    {
        // SidebarPanel's layout (and its twin ParameterOptionsPanel's): each container is suspended before it is filled
        // and resumed at the end of InitializeComponent.
        internal static void PrepareControl<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.SuspendLayout();
        }

        internal static System.Windows.Forms.TableLayoutControlCollection GetControls<T0>(T0 panel, int key1, int key2) where T0 : System.Windows.Forms.TableLayoutPanel
        {
            return panel.Controls;
        }
    }

    internal static partial class ControlHelper
    {
        internal static void SuspendLayout<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.SuspendLayout();
        }

        // The type the string table of SidebarPanel names as its key.
        internal sealed class TypeRef2
        {
        }

        internal static class ႰႨႣ
        {
            // After TextAlignment in the designer's property order of the group's style: the vertical alignment.
            internal static void SetTextLineAlignment<T0>(T0 style, DevComponents.DotNetBar.eStyleTextAlignment alignment, int key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
            {
                style.TextLineAlignment = alignment;
            }
        }
    }

    internal static partial class ResourceApplier
    {
        internal static void ApplyResources<T0, T1, T2>(T1 resources, T0 target, T2 name, int key1, int key2) where T1 : System.ComponentModel.ComponentResourceManager where T2 : class
        {
            resources.ApplyResources(target, name as string);
        }
    }

    internal sealed partial class VolumeOverlayForm
    {
        // Its string table is not in the source.
        internal static string ResolveResourceString(int index, object owner, int length, int key)
        {
            return string.Empty;
        }

        internal static void SetBackColor2Part<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, char key1, char key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BackColor2SchemePart = part;
        }
    }

    internal sealed partial class ChartDescriptor
    {
        internal static void AddControlToLayout<T0, T1>(T0 controls, T1 control, int column, int row, int key1, char key2) where T0 : System.Windows.Forms.TableLayoutControlCollection where T1 : System.Windows.Forms.Control
        {
            controls.Add(control, column, row);
        }
    }

    internal sealed partial class ChartStyleData
    {
        // Its colour table is not in the source.
        internal static System.Drawing.Color BuildColor(char key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }

        internal static void SetBorderBottomWidth<T0>(T0 style, int width, char key1, char key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderBottomWidth = width;
        }
    }

    internal sealed partial class TpoSettingsForm
    {
        internal static void SetCanvasColor<T0>(T0 panel, System.Drawing.Color color, int key1, int key2) where T0 : DevComponents.DotNetBar.PanelControl
        {
            panel.CanvasColor = color;
        }
    }

    internal static partial class ColorPickerPanel
    {
        // Its colour table is not in the source.
        internal static System.Drawing.Color PickDefaultColor(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }

        // 39 BorderLeft, 40 BorderRight (their places in the designer's property order of the group's style).
        internal static void SetElementBorders<T0>(T0 style, DevComponents.DotNetBar.eStyleBorderType border, int key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            switch (key1 ^ key2)
            {
                case 39:
                    style.BorderLeft = border;
                    break;
                case 40:
                    style.BorderRight = border;
                    break;
            }
        }
    }

    internal sealed partial class ChartGroupForm
    {
        internal static void SetColorSchemeStyle<T0>(T0 panel, DevComponents.DotNetBar.eDotNetBarStyle style, int key1, int key2) where T0 : DevComponents.DotNetBar.PanelControl
        {
            panel.ColorSchemeStyle = style;
        }
    }

    internal sealed partial class ProgressPanel
    {
        internal static void SetControlSpan<T0, T1>(T0 table, T1 control, int span, int key1, char key2) where T0 : System.Windows.Forms.TableLayoutPanel where T1 : System.Windows.Forms.Control
        {
            table.SetColumnSpan(control, span);
        }
    }

    internal sealed partial class HeatmapSettingsForm
    {
        internal static DevComponents.DotNetBar.ElementStyle GetStyle<T0>(T0 panel, int key1, int key2) where T0 : DevComponents.DotNetBar.PanelControl
        {
            return panel.Style;
        }
    }

    internal sealed partial class PriceStyleSettingsPanel
    {
        internal static void SetElementStyleColorPart<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, char key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BackColorSchemePart = part;
        }
    }

    internal sealed partial class SignalStylePanel
    {
        // 27 BorderBottom, 28 BorderTop (their places in the designer's property order of the group's style).
        internal static void SetBorderStyle<T0>(T0 style, DevComponents.DotNetBar.eStyleBorderType border, int key1, char key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            switch (key1 ^ key2)
            {
                case 27:
                    style.BorderBottom = border;
                    break;
                case 28:
                    style.BorderTop = border;
                    break;
            }
        }
    }

    internal static partial class ListControlHelper
    {
        internal static void SetBorderColorSchemePart<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, char key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderColorSchemePart = part;
        }
    }

    internal sealed partial class PriceStyleSettingsForm
    {
        internal static void SetCornerRadius<T0>(T0 style, int diameter, char key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.CornerDiameter = diameter;
        }
    }

    internal sealed partial class ChartGroupPickerForm
    {
        internal static void SetTextAlignment<T0>(T0 style, DevComponents.DotNetBar.eStyleTextAlignment alignment, char key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.TextAlignment = alignment;
        }
    }

    internal sealed partial class CandlePriceStyleEditor
    {
        internal static void SetTextColorSchemePart<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, int key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.TextColorSchemePart = part;
        }
    }

    internal static partial class ColoredAreaEditor
    {
        // 33 StyleMouseDown, 34 StyleMouseOver (the designer's property order, after Style).
        internal static DevComponents.DotNetBar.ElementStyle GetPanelStyle<T0>(T0 panel, int key1, int key2) where T0 : DevComponents.DotNetBar.PanelControl
        {
            switch (key1 ^ key2)
            {
                case 33:
                    return panel.StyleMouseDown;
                case 34:
                    return panel.StyleMouseOver;
                default:
                    return null;
            }
        }
    }

    internal sealed partial class MainForm
    {
        // Its string table is not in the source.
        internal static string DecodeString(object owner, int length, int key, System.Type keyType)
        {
            return string.Empty;
        }
    }

    internal sealed partial class PriceStyleSettingsPanel2
    {
        // Its string table is not in the source.
        internal static string ResolveCachedString(int key, char key2, object owner, int length)
        {
            return string.Empty;
        }
    }

    internal static partial class TpoPriceStyleSettings
    {
        // Called by SidebarPanel's static constructor, as the other dialogs' static constructors register the resource
        // resolver.
        internal static void RegisterResourceResolve()
        {
            miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
        }
    }
}
