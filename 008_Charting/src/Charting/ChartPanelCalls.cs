using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;

// Not in the source: call wrappers that ctlChart2 and its panels call in these holder
// classes, which the source lacks; each does what its name and arguments say. The trailing key
// arguments are obfuscation and are ignored.
namespace Charting
{
    internal static partial class LogHelper
    {
        /// <summary>Four of SignalColorPanel's colour pickers (the panel keeps the others as its own fields).</summary>
        internal sealed class SignalPickers
        {
            internal ColorPickerButton longPrimaryPicker;
            internal ColorPickerButton exitPrimaryPicker;
            internal ColorPickerButton entryExactPicker;
            internal ColorPickerButton stopLossPicker;
        }
    }

    internal partial class BacktestChartPanel
    {
        internal static void EditRecordValue<T0, T1>(T1 chart, T0 name, int record, double value, int key1, int key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.EditValueByRecord(name as string, record, value);
        }

        internal static void EditRecordValue(AxSTOCKCHARTXLib.AxStockChartX chart, string name, int record, double value)
        {
            chart.EditValueByRecord(name, record, value);
        }

        internal static void SleepWithBackoff(int milliseconds, char key1, int key2)
        {
            Thread.Sleep(milliseconds);
        }

        internal static int GetSelectedTabIndex<T0>(T0 tabControl, int key1, int key2) where T0 : SuperTabControl
        {
            return tabControl.SelectedTabIndex;
        }

        internal static Color GetObjectColor(AxSTOCKCHARTXLib.AxStockChartX chart, string key, char key1, char key2)
        {
            return ColorTranslator.FromOle((int)chart.get_SelectedObjectColor(key));
        }
    }

    internal static partial class ChartExtensions
    {
        /// <summary>Appends text between a prefix and a suffix (ExportHelpers quotes its CSV fields with it).</summary>
        internal static System.Text.StringBuilder AppendSurround(this System.Text.StringBuilder builder, string text, string prefix, string suffix)
        {
            return builder.Append(prefix).Append(text).Append(suffix);
        }

        internal static int GetStockChartIndex<T0>(T0 chart, int key1, char key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            // Key-switched (the two keys XORed): its callers pin 81 to the series count (a loop over
            // the series names) and 82 to the last visible record (the scroll range's end, after
            // the first visible record as its begin).
            switch (key1 ^ key2)
            {
                case 81:
                    return chart.SeriesCount;
                case 82:
                    return chart.LastVisibleRecord;
                default:
                    return 0;
            }
        }

        internal static int GetStockChartIndex(AxSTOCKCHARTXLib.AxStockChartX chart)
        {
            // Called without keys where ctlChart2.IndicatorAdding.cs loops over the series names.
            return chart.SeriesCount;
        }

        internal static double GetStockChartValue(AxSTOCKCHARTXLib.AxStockChartX chart, string name, int record, char key1, int key2)
        {
            return chart.GetValue(name, record);
        }

        internal static void SetRangeMinimum<T0>(T0 slider, double minimum, int key1, int key2) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider
        {
            slider.Minimum = minimum;
        }

        internal static int GetControlHeight<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Height;
        }

        internal static void HideControl<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            control.Hide();
        }

        internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, int key1, int key2) where T0 : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }

        internal static void SetForeColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control
        {
            control.ForeColor = color;
        }

        internal static SuperTabItem GetSelectedTab<T0>(T0 tabControl, char key1, int key2) where T0 : SuperTabControl
        {
            return tabControl.SelectedTab;
        }

        internal static void SetShortcut<T0>(T0 settings, eShortcut shortcut, int key1, int key2) where T0 : InputButtonSettings
        {
            settings.Shortcut = shortcut;
        }
    }

    internal sealed partial class ChartGroupForm
    {
        internal static string TrimString<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).Trim();
        }

        internal static DataFeed.BarInterface GetBarInterface<T0>(T0 bars, int index, int key1, char key2) where T0 : DataFeed.BarSerieInterface
        {
            return bars.GetItem(index);
        }

        internal static void SetSeriesWeight<T0, T1>(T0 chart, T1 name, int weight, char key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX where T1 : class
        {
            chart.set_SeriesWeight((string)(object)name, weight);
        }

        internal static void RemoveSeries2<T0, T1>(T0 chart, T1 name, char key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX where T1 : class
        {
            chart.RemoveSeries((string)(object)name);
        }

        internal static DataFeed.ChartSelection GetSelection<T0>(T0 source, char key1, int key2) where T0 : DataFeed.ChartSources.SingleAsset
        {
            return source.Selection;
        }

        /// <summary>A colour proxy whose key no caller pins: no colour.</summary>
        internal static Color ChooseColor(char key1, char key2)
        {
            return Color.Empty;
        }

        internal static string GetIndicatorName<T0>(T0 indicator, int key1, int key2) where T0 : brameDor.ScriptedIndicator
        {
            return indicator.Name;
        }
    }

    internal sealed partial class ChartOptionsForm
    {
        internal static bool FileExists<T0>(T0 path, char key1, int key2) where T0 : class
        {
            return File.Exists((string)(object)path);
        }

        internal static bool IsValidFile<T0>(T0 path, char key1, int key2) where T0 : class
        {
            return File.Exists((string)(object)path);
        }

        internal static double AbsValue(double value, char key1, int key2)
        {
            return Math.Abs(value);
        }

        /// <summary>The size of a position whatever its side (guess from its callers: a short's negative size compared with a cover quantity).</summary>
        internal static double NormalizeQuantity(double quantity, char key1, int key2)
        {
            return Math.Abs(quantity);
        }
    }

    internal sealed partial class ChartSelectionForm
    {
        internal static int GetVerticalScrollBarWidth(int key1, char key2)
        {
            return SystemInformation.VerticalScrollBarWidth;
        }

        internal static void SetButtonColorTable<T0>(T0 button, eButtonColor colorTable, int key1, int key2) where T0 : ButtonX
        {
            button.ColorTable = colorTable;
        }

        internal static int GetStockChartValue(AxSTOCKCHARTXLib.AxStockChartX chart, int key1, char key2)
        {
            return chart.RecordCount;
        }

        internal static void SetQuantityAmount(calneVo.StrategySettings settings, double amount, char key1, int key2)
        {
            settings.QuantityAmount = amount;
        }

        internal static int GetIdealWidth<T0>(T0 control, char key1, int key2) where T0 : DataFeed.IChartSourceAssetsSettingsControl
        {
            return control.IdealWidth;
        }
    }

    internal sealed partial class ChartSettingsPanel
    {
        internal static void SetLinePrice<T0>(T0 line, double price, double tickPrice, int key1, char key2) where T0 : beeChart.ChartHLine
        {
            line.ChangePrice(price, tickPrice);
        }

        internal static void SetSeriesColor<T0, T1>(T1 chart, T0 name, int record, int color, char key1, int key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.SetSeriesCustomColor(name as string, record, color);
        }

        internal static Size GetFormSize<T0>(T0 form, int key1, int key2) where T0 : Form
        {
            return form.Size;
        }

        internal static void RunInBackground<T0>(T0 action, int key1, int key2) where T0 : class
        {
            Task.Factory.StartNew((Action)(object)action);
        }

        internal static void DisposeSource<T0>(T0 source, char key1, int key2) where T0 : DataFeed.IChartSource
        {
            source.Dispose();
        }
    }

    internal sealed partial class ControllerSelectionForm
    {
        internal static void SetEndValue<T0>(T0 param, double value, int key1, int key2) where T0 : beeScripts.Param
        {
            param.EndValue = value;
        }

        internal static void GetChartDefaultColors(bool isLong, ref Color primaryColor, ref Color secondaryColor, ref Color extendedColor, int key1, char key2)
        {
            beeChart.ChartSignalsStyle.GetDefaultColors(isLong, ref primaryColor, ref secondaryColor, ref extendedColor);
        }

        internal static DateTime GetDate(ref DateTime dateTime, int key1, int key2)
        {
            return dateTime.Date;
        }

        internal static string GetLowerFileName<T0>(T0 fileName, int key1, char key2) where T0 : class
        {
            return ((string)(object)fileName).ToLower();
        }

        internal static void SetIncrement<T0>(T0 input, double increment, int key1, int key2) where T0 : DoubleInput
        {
            input.Increment = increment;
        }

        internal static void SetValueChangedTrigger<T0>(T0 input, eTriggerType trigger, int key1, char key2) where T0 : NumericInputBase
        {
            input.ValueChangedTrigger = trigger;
        }

        internal static Control.ControlCollection GetControls<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Controls;
        }

        internal static double GetBarClose<T0>(T0 bar, int key1, int key2) where T0 : DataFeed.BarInterface
        {
            return bar.Close;
        }

        internal static STOCKCHARTXLib.SeriesType GetSeriesType<T0, T1>(T1 chart, T0 name, int key1, int key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.get_SeriesType((string)(object)name);
        }

        internal static GridPanel GetPrimaryGridPanel<T0>(T0 grid, char key1, char key2) where T0 : SuperGridControl
        {
            return grid.PrimaryGrid;
        }
    }

    internal sealed partial class DataEditorControl
    {
        internal static TimeSpan DiffTime(DateTime end, DateTime start, char key1, char key2)
        {
            return end - start;
        }

        internal static int IndexOfText<T0, T1>(T0 text, T1 value, int key1, char key2) where T0 : class where T1 : class
        {
            return ((string)(object)text).IndexOf((string)(object)value, StringComparison.Ordinal);
        }

        internal static void SetFormIcon<T0, T1>(T0 form, T1 icon, char key1, int key2) where T0 : Form where T1 : class
        {
            form.Icon = (Icon)(object)icon;
        }

        internal static void SetIcon<T0, T1>(T0 form, T1 icon, char key1, int key2) where T0 : Form where T1 : class
        {
            form.Icon = (Icon)(object)icon;
        }

        internal static void SetInitialDirectory<T0, T1>(T1 dialog, T0 directory, int key1, int key2) where T0 : class where T1 : FileDialog
        {
            dialog.InitialDirectory = (string)(object)directory;
        }

        internal static void NotifyOrder<T0>(T0 trailingStop, Guid orderId, char key1, char key2) where T0 : DataFeed.ChartTrailingStop
        {
            trailingStop.NotifyOrder(orderId);
        }

        internal static void ApplyGradientAngle<T0>(T0 style, int angle, char key1, int key2) where T0 : ItemStyle
        {
            style.GradientAngle = angle;
        }

        internal static string GetAppDataFolder(char key1, int key2)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        internal static DataFeed.OrderStatus GetOrderStatus<T0>(T0 order, char key1, int key2) where T0 : DataFeed.RealMarketOrder
        {
            return order.Status;
        }
    }

    internal sealed partial class ExportHelpers
    {
        internal static object GetSeriesName<T0>(T0 chart, int index, int key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.get_SeriesName(index);
        }

        internal static string GetSeriesName(AxSTOCKCHARTXLib.AxStockChartX chart, int index)
        {
            return chart.get_SeriesName(index);
        }

        internal static Point ToClientPoint<T0>(T0 control, Point point, char key1, int key2) where T0 : Control
        {
            return control.PointToClient(point);
        }

        internal static void SetPointY(ref Point point, int y, char key1, int key2)
        {
            point.Y = y;
        }

        internal static bool ApplySettingsTo<T0, T1>(T0 control, T1 source, char key1, char key2) where T0 : DataFeed.IChartSourceAssetsSettingsControl where T1 : DataFeed.IChartSource
        {
            return control.ApplyTo(source);
        }
    }

    internal sealed partial class IndexRangeEventArgs
    {
        internal static string GetParamText<T0>(T0 param, char key1, char key2) where T0 : beeScripts.Param
        {
            // Key-switched (the two keys XORed): the optimizer's copy of a parameter pins 415 to
            // its value and 83 to its group (the last two of Param's name, description, range,
            // optimize flag, value and group).
            switch (key1 ^ key2)
            {
                case 415:
                    return param.Value;
                case 83:
                    return param.Group;
                default:
                    return null;
            }
        }

        internal static void RemoveChartObject(AxSTOCKCHARTXLib.AxStockChartX chart, STOCKCHARTXLib.ObjectType type, string key, int key1, int key2)
        {
            chart.RemoveObject(type, key);
        }

        internal static Point ToClientPoint<T0>(T0 control, Point point, char key1, char key2) where T0 : Control
        {
            return control.PointToClient(point);
        }

        internal static bool StartsWithText<T0, T1>(T0 text, T1 prefix, int key1, char key2) where T0 : class where T1 : class
        {
            return ((string)(object)text).StartsWith((string)(object)prefix, StringComparison.Ordinal);
        }

        internal static SuperTabLinearGradientColorTable GetBackgroundGradient<T0>(T0 colorTable, int key1, int key2) where T0 : SuperTabColorTable
        {
            return colorTable.Background;
        }

        internal static int GetBarCount<T0>(T0 source, int key1, char key2) where T0 : DataFeed.IChartSource
        {
            return source.GetBarsCount();
        }

        internal static void SetObjectWeight<T0, T1>(T1 chart, T0 key, int weight, int key1, int key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.set_ObjectWeight((string)(object)key, weight);
        }

        internal static string GetSymbol(AxSTOCKCHARTXLib.AxStockChartX chart, int key1, int key2)
        {
            return chart.Symbol;
        }

        internal static bool SetProfitLossType<T0>(T0 source, DataFeed.ProfitLossPrice priceType, int key1, int key2) where T0 : DataFeed.IChartSource
        {
            return source.SetProfitLossPriceType(priceType);
        }
    }

    internal sealed partial class OptimizationEstimateControl
    {
        internal static int GetControlWidth<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            return control.Width;
        }

        internal static void SetThreadSafeValue(calneVo.ThreadSafeObject<int> target, int value, int key1, int key2)
        {
            target.Value = value;
        }
    }

    internal sealed partial class OrderSignalHandler
    {
        internal static double GetJulianDate<T0>(T0 chart, string name, int record, int key1, char key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.GetJDate(name, record);
        }

        internal static double GetJulianDate(AxSTOCKCHARTXLib.AxStockChartX chart, string name, int record)
        {
            return chart.GetJDate(name, record);
        }

        internal static void AddClickHandler<T0, T1>(T1 control, T0 handler, char key1, char key2) where T0 : class where T1 : Control
        {
            control.Click += (EventHandler)(object)handler;
        }

        internal static string FormatDate<T0>(ref DateTime dateTime, T0 format, int key1, int key2) where T0 : class
        {
            return dateTime.ToString((string)(object)format);
        }

        internal static void SetControlWidth<T0>(T0 control, int width, int key1, int key2) where T0 : Control
        {
            control.Width = width;
        }

        internal static void SetFullRedrawOnce<T0>(T0 indicator, bool value, char key1, char key2) where T0 : brameDor.ScriptedIndicator
        {
            indicator.FullRedrawOnce = value;
        }

        internal static void SetLineStudyParam<T0, T1>(T0 chart, T1 key, short paramNum, double value, int key1, char key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX where T1 : class
        {
            chart.set_LineStudyParam((string)(object)key, paramNum, value);
        }

        internal static bool SetTimeFrame<T0, T1>(T0 source, T1 timeFrame, char key1, char key2) where T0 : DataFeed.IChartSource where T1 : DataFeed.PeriodicityPair
        {
            return source.SetTimeFrame(timeFrame);
        }
    }

    internal sealed partial class ProgressPanel2
    {
        internal static void ApplyPopupStyle<T0>(T0 control, eDotNetBarStyle style, int key1, int key2) where T0 : PopupItemControl
        {
            control.Style = style;
        }

        internal static AppDomain GetAppDomain(int key1, char key2)
        {
            return AppDomain.CurrentDomain;
        }

        internal static void SelectAllText<T0>(T0 textBox, int key1, char key2) where T0 : TextBoxBase
        {
            textBox.SelectAll();
        }
    }

    internal sealed partial class StrategySettingsForm
    {
        internal static bool TryAddOrder<T0, T1, T2>(T1 chart, T0 key, T2 header, double price, double quantity, STOCKCHARTXLib.OrderSide side, int key1, int key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX where T2 : class
        {
            return chart.AddOrder(key as string, header as string, price, quantity, side);
        }

        internal static DateTime GetBarDate<T0>(T0 bar, int key1, int key2) where T0 : DataFeed.BarInterface
        {
            return bar.Date;
        }

        internal static void SetObjectFont2(AxSTOCKCHARTXLib.AxStockChartX chart, string key, string fontName, int fontSize, bool bold, bool italic, bool underline, bool strikeOut, char key1, char key2)
        {
            chart.SetObjectFont(key, fontName, fontSize, bold, italic, underline, strikeOut);
        }
    }

    internal sealed partial class DataEditForm
    {
        /// <summary>The sell-side marker's bar value: the bar's high (the buy side's is the low, ComputeBarValue 101), as OrderSignalHandler.SignalProcessing.cs places its short and long markers.</summary>
        internal static double ReadBarValue<T0>(T0 bar, int key1, int key2) where T0 : DataFeed.BarInterface
        {
            return bar.High;
        }

        internal static string GetParamLabel<T0>(T0 param, int key1, int key2) where T0 : beeScripts.Param
        {
            return param.Description;
        }

        internal static double GetRoundedTick<T0>(T0 source, double price, int key1, int key2) where T0 : DataFeed.IChartSource
        {
            return source.RoundTick(price);
        }

        internal static int GetControlDimension<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            // Key-switched like the other proxies of this kind (the two keys XORed); its callers pin
            // 13 to the left edge and 11 to the width (left + width gives the right edge).
            switch (key1 ^ key2)
            {
                case 13:
                    return control.Left;
                case 11:
                    return control.Width;
                default:
                    return 0;
            }
        }

        internal static bool AreSymbolsEqual<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
        {
            return Equals(first, second);
        }
    }

    internal sealed partial class OptimizeParameterForm
    {
        internal static void AddSelectionChangedHandler<T0, T1>(T0 comboBox, T1 handler, int key1, int key2) where T0 : ComboBox where T1 : class
        {
            comboBox.SelectedIndexChanged += (EventHandler)(object)handler;
        }
    }

    internal sealed partial class ChartSettingsPanel2
    {
        internal static int GetThreadId<T0>(T0 thread, char key1, char key2) where T0 : class
        {
            return ((Thread)(object)thread).ManagedThreadId;
        }
    }

    /// <summary>Holder of the bar accessors ChartExtensions.ToSerie calls.</summary>
    internal static class BarAccessor
    {
        internal static DataFeed.BarInterface GetItem<T0>(T0 bars, int index, int key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return bars.GetItem(index);
        }

        internal static DateTime GetDate<T0>(T0 bar, int key1, int key2) where T0 : DataFeed.BarInterface
        {
            return bar.Date;
        }
    }

    internal sealed partial class ChartSettingsForm
    {
        internal static void SetBarDate<T0>(T0 bar, DateTime date, int key1, int key2) where T0 : DataFeed.BarInterface
        {
            bar.Date = date;
        }

        /// <summary>A colour proxy whose key no caller pins: no colour.</summary>
        internal static Color GetFallbackColor(int key1, int key2)
        {
            return Color.Empty;
        }
    }
}

namespace beeChart.Resources
{
    internal sealed partial class frmSelectChartGroup
    {
        /// <summary>A colour proxy whose key no caller pins: no colour.</summary>
        internal static Color GetColor(int key1, int key2)
        {
            return Color.Empty;
        }
    }

    internal sealed partial class chartBacktest
    {
        /// <summary>A colour proxy whose key no caller pins: no colour.</summary>
        internal static Color GetColor(char key1, char key2)
        {
            return Color.Empty;
        }
    }

    internal sealed partial class chartStrategy
    {
        /// <summary>Designer controls of ColorSchemePanel (the panel keeps its other labels as its own fields).</summary>
        internal sealed class ControlSet
        {
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel TableLayout;
            internal Label AxisColorLabel;
            internal Label LegendColorLabel;
            internal Label TitleColorLabel;
            internal Label UpColorLabel;
        }
    }

    internal static partial class frmSelectChart
    {
        /// <summary>Subscribes the chart's scroll handler (its one caller passes OnChartScroll).</summary>
        internal static void AttachChartHandler(AxSTOCKCHARTXLib.AxStockChartX chart, EventHandler handler, int key1, int key2)
        {
            chart.Scroll += handler;
        }

        /// <summary>Moves a clashing bar time on by the given milliseconds (009's ChartExtensions does the same with AddMilliseconds(10.0)).</summary>
        internal static DateTime AddMilliseconds(ref DateTime dateTime, double milliseconds, char key1, int key2)
        {
            return dateTime.AddMilliseconds(milliseconds);
        }

        internal static DataFeed.IChartSourceAssetsSettingsControl GetAssetsSettings<T0>(T0 source, int key1, int key2) where T0 : DataFeed.IChartSource
        {
            return source.GetAssetsSettingsControl();
        }

        internal static void SetCancelFlag<T0>(T0 e, bool cancel, char key1, char key2) where T0 : CancelEventArgs
        {
            e.Cancel = cancel;
        }

        internal static int FindBarIndexByDate<T0>(T0 bars, DateTime date, char key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return bars.FindIndexByExactDate(date);
        }
    }

    internal static partial class ctlSidebarAlerts
    {
        internal static void SetDisplayMember<T0, T1>(T1 listControl, T0 member, int key1, char key2) where T0 : class where T1 : ListControl
        {
            listControl.DisplayMember = (string)(object)member;
        }

        internal static bool SetBarCount<T0>(T0 source, int count, char key1, int key2) where T0 : DataFeed.IChartSource
        {
            return source.SetBarsCount(count);
        }

        internal static void CancelToken<T0>(T0 source, int key1, int key2) where T0 : CancellationTokenSource
        {
            source.Cancel();
        }

        internal static int GetWidth(ref Size size, char key1, char key2)
        {
            return size.Width;
        }

        internal static string ToText<T0>(T0 value, char key1, int key2)
        {
            return value.ToString();
        }
    }

    internal sealed partial class beeOptimizationDialogManager
    {
        /// <summary>Adds a panel to the chart and returns its index (the last panel).</summary>
        internal static int ResolvePanelSize(AxSTOCKCHARTXLib.AxStockChartX chart)
        {
            chart.AddPanel();
            return chart.PanelCount - 1;
        }

        internal static int ResolvePanelSize<T0>(T0 chart, int key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return ResolvePanelSize(chart);
        }

        internal static DateTime GetFirstBarDate<T0>(T0 source, int key1, int key2) where T0 : DataFeed.IChartSource
        {
            return source.GetFirstBarDateTime();
        }
    }

    internal sealed partial class frmOptimizeParameter
    {
        internal static object ReadChartSubName<T0>(T0 source, bool displaySymbol, bool displayAccount, char key1, char key2) where T0 : DataFeed.IChartSource
        {
            return source.GetChartSubName(displaySymbol, displayAccount);
        }

        internal static double ReadStartValue<T0, T1>(T1 chart, T0 key, char key1, int key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.get_SelectedObjectStartValue((string)(object)key);
        }
    }

    internal static partial class ctlSidebarBacktest
    {
        internal static void SetDialogTitle<T0, T1>(T1 dialog, T0 title, char key1, char key2) where T0 : class where T1 : FileDialog
        {
            dialog.Title = (string)(object)title;
        }
    }

    internal static partial class DataManager
    {
        /// <summary>A resource text (its table is not in the source): no text.</summary>
        internal static string LookupText()
        {
            return string.Empty;
        }

        /// <summary>A colour proxy whose key no caller pins: no colour.</summary>
        internal static Color GetColor(char key1, char key2)
        {
            return Color.Empty;
        }

        internal static void SetVisible<T0>(T0 item, bool visible, int key1, int key2) where T0 : ToolStripItem
        {
            item.Visible = visible;
        }

        internal static void ApplyPanelsHeaderFont(AxSTOCKCHARTXLib.AxStockChartX chart, string fontName, int fontSize, bool bold, bool italic, bool underline, bool strikeOut, int key1, char key2)
        {
            chart.SetPanelsHeaderFont(fontName, fontSize, bold, italic, underline, strikeOut);
        }

        internal static long GetTicks(ref DateTime dateTime, int key1, int key2)
        {
            return dateTime.Ticks;
        }
    }

    internal static partial class frmOrderCancelOrder
    {
        internal static int GetPrecision<T0>(T0 source, int key1, char key2) where T0 : DataFeed.IChartSource
        {
            return source.GetDecimalDigits();
        }

        internal static double GetParamValue<T0>(T0 param, int key1, char key2) where T0 : beeScripts.Param
        {
            // Key-switched (the two keys XORed): the parameter range dialog pins 99 to the end
            // value and 100 to the step (its end and step boxes, after the start value).
            switch (key1 ^ key2)
            {
                case 99:
                    return param.EndValue;
                case 100:
                    return param.ParamStep;
                default:
                    return 0d;
            }
        }

        internal static object GetCellValue<T0>(T0 cell, int key1, char key2) where T0 : GridCell
        {
            return cell.Value;
        }

        internal static string OpenDialogText<T0, T1, T2>(T0 first, T1 second, T2 third, char key1, int key2)
        {
            // Key-switched (the two keys XORed): its callers pin 97 to joining the three texts (a
            // number format and its '#' digits, a trade label and its bar index) and 98 to the open
            // dialog (filter, folder, default extension; they test the returned path for empty).
            switch (key1 ^ key2)
            {
                case 97:
                    return string.Concat(first, second, third);
                case 98:
                    return beeUI.Globals.OpenDialog(first as string, second as string, third as string);
                default:
                    return null;
            }
        }
    }

    internal static partial class frmEditData
    {
        internal static double RoundValue(double value, int key1, char key2)
        {
            return Math.Round(value);
        }

        internal static double GetPortfolioQty<T0>(T0 status, int key1, char key2) where T0 : PrinoTec.EasyScript.StrategyStatus
        {
            return status.PortfolioQty;
        }
    }
}

namespace beeChart
{
    internal sealed partial class frmSelectChartGroup
    {
        internal static ColorEx GetItemStyleBackColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle
        {
            return style.BackColor;
        }

        internal static bool GetScriptedRedrawFlag<T0>(T0 indicator, char key1, int key2) where T0 : brameDor.ScriptedIndicator
        {
            // Key-switched (the two keys XORed): 45 reads FullRedraw, 46 FullRedrawOnce (its callers
            // OR the two together).
            switch (key1 ^ key2)
            {
                case 45:
                    return indicator.FullRedraw;
                case 46:
                    return indicator.FullRedrawOnce;
                default:
                    return false;
            }
        }

        internal static int GetStockObjectStyle(AxSTOCKCHARTXLib.AxStockChartX chart, string key, char key1, int key2)
        {
            // Key-switched (the two keys XORed); its callers pin 40 to the line style and 41 to the
            // line width of the drawing.
            switch (key1 ^ key2)
            {
                case 40:
                    return chart.get_SelectedObjectLineStyle(key);
                case 41:
                    return chart.get_SelectedObjectLineWidth(key);
                default:
                    return 0;
            }
        }

        internal static string GetTradeSignalText(PrinoTec.EasyScript.Trade trade)
        {
            return trade.Signal.ToString();
        }
    }

    public partial class beeOptimizationDialogManager
    {
        internal static bool ResolveItemFlag<T0, T1>(T1 chart, T0 key, int key1, int key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
        {
            // Key-switched (the two keys XORed); its callers pin 39 to the item's italic flag, 40 to
            // its underline flag and 41 to removing the order line of that key.
            switch (key1 ^ key2)
            {
                case 39:
                    return chart.GetItemFontItalic((string)(object)key);
                case 40:
                    return chart.GetItemFontUnderline((string)(object)key);
                case 41:
                    return chart.RemoveOrder((string)(object)key);
                default:
                    return false;
            }
        }

        internal static int GetPanelY1<T0>(T0 chart, int panel, int key1, char key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.get_PanelY1(panel);
        }

        internal static void SetDownColor<T0>(T0 chart, Color color, int key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.DownColor = color;
        }

        internal static void CreateDirectoryFrom(string folder, int key1, int key2)
        {
            Directory.CreateDirectory(folder);
        }

        internal static char[] GetInvalidPathChars(int key1, int key2)
        {
            return Path.GetInvalidPathChars();
        }

        internal static void LogError<T0, T1>(T1 logger, T0 exception, int key1, int key2) where T0 : Exception where T1 : zalneBex.Logger
        {
            logger.Error(exception);
        }
    }
}

namespace beeChart.Properties
{
    internal static partial class Resources
    {
        internal static bool TryNotifyPrice<T0>(T0 line, double tickPrice, int key1, char key2) where T0 : beeChart.ChartHLine
        {
            return line.NotifyPrice(tickPrice);
        }

        internal static STOCKCHARTXLib.SelectedObjectType GetSelectedObjectType(AxSTOCKCHARTXLib.AxStockChartX chart, string key, int key1, char key2)
        {
            return chart.GetObjectTypeByName(key);
        }

        internal static void ResetStrategyStatus<T0>(T0 status, int key1, int key2) where T0 : PrinoTec.EasyScript.StrategyStatus
        {
            status.ClearCalculations();
        }
    }
}
