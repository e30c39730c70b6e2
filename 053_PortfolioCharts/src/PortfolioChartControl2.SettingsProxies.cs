/*
 * Static forwarders read or write single properties of grid, tab, legend, key-event, list and
 * portfolio settings objects in one call. Most ignore their two trailing key arguments. A few XOR
 * the two keys and use the result to choose which property to read or write. The nested
 * CachedDelegates class holds static delegate fields and instance methods with matching
 * signatures, which project strategy and history entries and filter chart points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.BloombergImport;
using galdaLio.Portfolio;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using galdaLio.Strategies;

namespace PortfolioCharts {
  internal sealed partial class PortfolioChartControl2:AbstractPartControl {
    /// <summary>
    /// The `as` cast yields null when the header is not a GridColumnHeader.
    /// </summary>
    internal static GridColumnHeader GetColumnHeader<T0>(T0 panel,int keyA,short keyB)where T0:GridPanel{
      return panel.ColumnHeader as GridColumnHeader;
    }
    /// <summary>
    /// The X coordinate is chosen only when keyA XOR keyB equals 24. For example, 16 and 8 give 24,
    /// so X is returned; any other result returns Y.
    /// </summary>
    internal static int GetPointAxis(ref Point point,short keyA,int keyB){
      return (keyA^keyB)-24 == 0 ? point.X : point.Y;
    }
    internal static void DisposeComponent<T0>(T0 component,char keyA,int keyB)where T0:System.ComponentModel.Component{
      component.Dispose();
    }
    internal static SuperTabMenuBox GetMenuBox<T0>(T0 controlBox,char keyA,char keyB)where T0:SuperTabControlBox{
      return controlBox.MenuBox as SuperTabMenuBox;
    }
    /// <summary>
    /// PositiveColor is returned only when keyA XOR keyB is 41; every other key pair yields
    /// GridColor.
    /// </summary>
    internal static Color PickColor<T0>(T0 settings,int keyA,char keyB)where T0:PortfolioViewHistoryDataSettings{
      return (keyA^keyB)-41 == 0 ? settings.PositiveColor : settings.GridColor;
    }
    internal static LegendCellCollection GetLegendCells<T0>(T0 item,int keyA,short keyB)where T0:LegendItem{
      return item.Cells;
    }
    internal static ElementStyle GetBackgroundStyle<T0>(T0 control,short keyA,char keyB)where T0:BaseItemControl{
      return control.BackgroundStyle;
    }
    internal static int GetNextPowerOfTwo(int value,char keyA,char keyB){
      return calneVo.Extensions.NextPow2(value);
    }
    internal static char GetKeyChar<T0>(T0 e,int keyA,int keyB)where T0:KeyPressEventArgs{
      return e.KeyChar;
    }
    /// <summary>
    /// The double cast through object succeeds only when currency is a string or null. Any other
    /// non-null type throws InvalidCastException at runtime.
    /// </summary>
    internal static void SetCurrency<T0,T1>(T0 currencies,T1 currency,int keyA,int keyB)
      where T0:DbBloombergCurrencies
      where T1:class{
      currencies.Currency=(string)(object)currency;
    }
    internal static void SetOptionPremiumConvention<T0>(T0 security,FXPremiumConvention convention,char keyA,int keyB)where T0:galdaLio.Security{
      security.OptionPremiumConvention=convention;
    }
    internal static int GetSelectedIndex<T0>(T0 list,short keyA,int keyB)where T0:ListControl{
      return list.SelectedIndex;
    }
    /// <summary>
    /// With XOR 40 the color goes to BackgroundTopColor, and with 41 it goes to GridColor. For
    /// example, keys 40 and 1 give 41, so GridColor is set. Any other value leaves the settings
    /// unchanged.
    /// </summary>
    internal static void SetCashFlowColors<T0>(T0 settings,Color color,short keyA,short keyB)where T0:PortfolioViewCashFlowSettings{
      switch((keyB^keyA)-40) {
        case 0: settings.BackgroundTopColor=color;
        break;
        case 1: settings.GridColor=color;
        break;
      }
    }
    internal static void SetForegroundColor<T0>(T0 settings,Color color,char keyA,int keyB)where T0:PortfolioViewExposureSettings{
      settings.ForegroundColor=color;
    }
    /// <summary>
    /// XOR 64 sets ForegroundColor and 65 sets TheoreticalColor. For example, 64 and 1 give 65. Any
    /// other value changes nothing.
    /// </summary>
    internal static void SetMarginsColors<T0>(T0 settings,Color color,short keyA,short keyB)where T0:PortfolioViewMarginsHistogramSettings{
      switch((keyA^keyB)-64) {
        case 0: settings.ForegroundColor=color;
        break;
        case 1: settings.TheoreticalColor=color;
        break;
      }
    }
    [Serializable]
    internal sealed partial class CachedDelegates {
      public static readonly CachedDelegates Instance = new CachedDelegates();
      public static Func<KeyValuePair<string,StrategyContext>,string> NameSelector;
      public static Func<DateTime,DateTime> DateIdentity;
      public static Func<KeyValuePair<DateTime,PortfolioHistoryData>,DateTime> EntryDate;
      public static Func<KeyValuePair<DateTime,PortfolioHistoryData>,PortfolioHistoryData> EntryData;
      public static Func<DataPoint,bool> NonZeroPointFilter;
      public static Func<KeyValuePair<DateTime,PortfolioHistoryData>,DateTime> EntryDateSecond;
      public static Func<KeyValuePair<DateTime,PortfolioHistoryData>,PortfolioHistoryData> EntryDataSecond;
      /// <summary>
      /// Only the StrategyContext value is used; the dictionary key is ignored.
      /// </summary>
      internal string SelectKey(KeyValuePair<string,StrategyContext> entry){
        return HedgeSettingsPanel2.GetStrategyName<StrategyContext>(entry.Value,(char)411,496);
      }
      internal DateTime SelectDate(DateTime date){
        return date;
      }
      internal DateTime SelectKeyDate(KeyValuePair<DateTime,PortfolioHistoryData> entry){
        return entry.Key;
      }
      internal PortfolioHistoryData SelectPortfolioData(KeyValuePair<DateTime,PortfolioHistoryData> entry){
        return entry.Value;
      }
      /// <summary>
      /// Only the first Y value is checked, after it passes through ComputeAbsoluteValue. The point
      /// counts as nonzero only when that result is strictly greater than double.Epsilon.
      /// </summary>
      internal bool IsNonZeroPoint(DataPoint point){
        return PortfolioSettingsForm.ComputeAbsoluteValue(PortfolioDashboard.GetYValues<DataPoint>(point,667,663)[0],505,500) > double.Epsilon;
      }
    }
  }
}
