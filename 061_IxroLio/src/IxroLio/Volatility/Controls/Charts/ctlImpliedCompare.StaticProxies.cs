/*
 * Static generic helpers that each forward to one property read, property write or method call on
 * their first argument, plus small nested holder classes the control uses while charting.
 * ChartUpdateContext starts bar-series loads for the chart state's symbol picker, the owner's
 * symbol selection, or both, depending on its mode. It stores each result on the owner through a
 * handler and blocks until the started loads finish. HistoryLoader asks a data feed for bars and
 * wraps them in a BarSerie only when at least one bar comes back. Callers must set the public
 * fields before calling these methods.
 */
#nullable disable
using calneVo;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Volatility.Controls.Views;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Charts
{
  public partial class ctlImpliedCompare : UserControl
  {
    internal static LegendCellCollection GetLegendCells<T>(T item, char key, int salt) where T : LegendItem
    {
      return item.Cells;
    }

    internal static int GetProgressMaximum<T>(T progressBar, int key, short salt) where T : ProgressBarX
    {
      return progressBar.Maximum;
    }

    internal static void SetControlHeight<T>(T control, int height, short key, char salt) where T : Control
    {
      control.Height = height;
    }

    internal static double ReadLastPrice<T>(T series, int key, short salt) where T : BarSerieInterface
    {
      return series.GetLastPrice();
    }

    internal static double ToDoubleValue<T>(T value, int key, char salt)
    {
      return value.ConvertToDouble();
    }

    internal static int ReadYValuesPerPoint<T>(T series, int key, int salt) where T : Series
    {
      return series.YValuesPerPoint;
    }

    internal static void SetWatermarkText<TText, TRow>(TRow row, TText text, char key, int salt)
      where TText : class
      where TRow : GridGroupByRow
    {
      // The cast through object treats text as a string, so any non-string TText throws
      // InvalidCastException at run time, while null passes through.
      row.WatermarkText = (string) (object) text;
    }

    internal static BarSerie GetHistoricalBarSerie<T>(T underlying, short key, int salt) where T : Underlying
    {
      return underlying.HistoricalData;
    }

    internal static bool LoadChainElements<TParity, TSymbol>(
      TParity parity,
      TSymbol symbol,
      DateTime expiration,
      ref OptionChainElement callElement,
      ref OptionChainElement putElement,
      short key,
      int salt)
      where TParity : galdaLio.Options.PutCallParity.PutCallParity
      where TSymbol : class
    {
      // Symbol gets the same cast as a string; callElement and putElement are overwritten by the
      // out arguments whatever the call returns.
      return parity.GetChainElements((string) (object) symbol, expiration, out callElement, out putElement);
    }

    internal static void SetSelectedIndex<T>(T listControl, int index, char key, int salt) where T : ListControl
    {
      listControl.SelectedIndex = index;
    }

    internal static MouseButtons ReadMouseButtons(short key, short salt)
    {
      // Control.MouseButtons is static, so this reports the buttons pressed right now, not the
      // state of any particular control.
      return Control.MouseButtons;
    }

    internal static void SetTopPosition<T>(T thickness, int top, char key, int salt) where T : DevComponents.DotNetBar.SuperGrid.Style.Thickness
    {
      thickness.Top = top;
    }

    internal static DevComponents.DotNetBar.SuperGrid.Style.TreeButtonVisualStyle SelectTreeButtonStyle<T>(
      T style,
      short key,
      int salt)
      where T : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle
    {
      return style.CircleTreeButtonStyle;
    }

    /// <summary>
    /// One timestamped sample; nothing here derives Mid from Bid and Ask or checks the values.
    /// </summary>
    internal sealed class ImpliedPoint
    {
      public DateTime Timestamp;
      public double Amount;
      public double Bid;
      public double Ask;
      public double Mid;
    }

    internal sealed partial class ChartUpdateContext
    {
      public ChartMode mode;
      public ctlImpliedCompare owner;
      public Action<BarSerie> primaryBarHandler;
      public Action<BarSerie> secondaryBarHandler;

      /// <summary>
      /// With Both, the two loads are started before either wait, so they can run at the same time.
      /// A null handler is replaced by the matching setter and kept on the context for later calls.
      /// </summary>
      internal void RunChartUpdate()
      {
        Task primaryTask = null;
        Task secondaryTask = null;
        if (mode == ChartMode.Both || mode == ChartMode.Primary)
        {
          if (primaryBarHandler == null)
            primaryBarHandler = SetPrimaryBar;
          primaryTask = owner.LoadBarSeriesAsync(owner.chartState.SymbolPicker, primaryBarHandler);
        }
        if (mode == ChartMode.Both || mode == ChartMode.Secondary)
        {
          if (secondaryBarHandler == null)
            secondaryBarHandler = SetSecondaryBar;
          secondaryTask = owner.LoadBarSeriesAsync(owner.symbolSelection, secondaryBarHandler);
        }
        // Waiting happens only after every load has started; if mode selects neither chart, the
        // method returns at once.
        if (primaryTask != null)
          CtlSkewnessSimplifiedView.WaitTask(primaryTask, 'ϻ', 'υ');
        if (secondaryTask != null)
          secondaryTask.Wait();
      }

      internal void SetPrimaryBar(BarSerie bar)
      {
        owner.barSeries = bar;
      }

      internal void SetSecondaryBar(BarSerie bar)
      {
        owner.chartState.BarData = bar;
      }

      /// <summary>
      /// The task argument is ignored; the Action&lt;Task&gt; shape lets this serve as a
      /// continuation that redraws once loading ends.
      /// </summary>
      internal void DrawChartCompleted(Task task)
      {
        owner.DrawChartAsync();
      }
    }

    internal sealed class HistoryLoader
    {
      public IDataFeed dataFeed;
      public ChartSelection chartSelection;
      public BarSerie loadedSeries;

      /// <summary>
      /// On a null or empty result, loadedSeries keeps its previous value, which is null on the
      /// first call.
      /// </summary>
      internal void LoadHistory()
      {
        string message;
        List<Bar> bars = dataFeed.GetHistory(chartSelection, out message, Guid.Empty);
        if (bars == null || bars.Count < 1)
          return;
        loadedSeries = new BarSerie();
        loadedSeries.SetFromList(bars);
      }
    }

    internal sealed partial class ImpliedDataBuilder
    {
      public ctlImpliedCompare Owner;
      public List<ImpliedPoint> Entries;
    }
  }
}
