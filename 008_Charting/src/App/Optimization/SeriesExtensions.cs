/*
 * Turns chart periodicity settings into TimeFrame values and copies a bar series into a Serie
 * whose bars are keyed by unique timestamps. ToSerie and ToSerieFromSource first resolve a
 * TimeFrame through the matching ToTimeFrame overload. They then read the bar count and each bar,
 * shift repeated timestamps until each key is free, and pass the sorted bars with symbol data into
 * the Serie constructor. The rest are one-line forwarders over control, chart, file and order
 * members, plus a nested class that only declares UI fields. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using DataFeed;
using fenviLin;
using brameDor;
using PrinoTec.EasyScript;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Instrumentation;
using Nevron.UI.WinForm.Controls;

namespace App.Optimization
{
    internal static class SeriesExtensions
    {
        #region Methods

        /// <summary>
        /// Minute bars map straight from the interval, and hourly bars are scaled to minutes. For
        /// example, Hourly with Interval 4 yields TimeFrame 240. Any periodicity without a case
        /// falls through and returns TimeFrame 0.
        /// </summary>
        public static TimeFrame ToTimeFrame(this ChartSelection c)
        {
            switch (c.Periodicity)
            {
                case Periodicity.Minutely: // this version names the minute bars Minutely (009's twin ToTimeFrame)
                    return ((TimeFrame)c.Interval);
                case Periodicity.Hourly:
                    return ((TimeFrame)(c.Interval * 60));
                case Periodicity.Daily:
                    return (TimeFrame.d_1_days);
                case Periodicity.Weekly:
                    return (TimeFrame.d_7_days);
                case Periodicity.Monthly:
                    return (TimeFrame.mo_1_Month);
            }
            return 0;
        }

        /// <summary>
        /// Has the same mapping as the ChartSelection overload, but reads the periodicity and
        /// interval from the pair through helper calls. The Hourly case multiplies the fetched
        /// interval by 60.
        /// </summary>
        public static TimeFrame ToTimeFrame(this PeriodicityPair c)
        {
            switch (beeChart.Resources.beeAnalyzerDialogManager.GetPeriodicity<PeriodicityPair>(c, 344, 351))
            {
                case Periodicity.Minutely: // this version names the minute bars Minutely (009's twin ToTimeFrame)
                    return ((TimeFrame)beeChart.Resources.ctlOptimizationEstimate.GetInterval<PeriodicityPair>(c, 831, 794));
                case Periodicity.Hourly:
                    return ((TimeFrame)(beeChart.Resources.ctlOptimizationEstimate.GetInterval<PeriodicityPair>(c, 646, 675) * 60));
                case Periodicity.Daily:
                    return (TimeFrame.d_1_days);
                case Periodicity.Weekly:
                    return (TimeFrame.d_7_days);
                case Periodicity.Monthly:
                    return (TimeFrame.mo_1_Month);
            }
            return 0;
        }

        /// <summary>
        /// The TimeFrame comes only from the selection, and the symbol and name come from
        /// e.SymbolSelection, so c supplies nothing but the bars. The SortedList keeps the output
        /// in date order whatever order the source uses.
        /// </summary>
        public static Serie ToSerie(this BarSerieInterface c, ChartSelection e)
        {
            TimeFrame tf = e.ToTimeFrame();
            var bars = new SortedList<DateTime, DataFeed.Bar>();
            var count = beeChart.Resources.ctlOptimizationEstimate.GetCount<BarSerieInterface>(c, '\u0008', 102);
            for (int index = 0; index < count; index++)
            {
                object bar = beeChart.Resources.frmSelectChartGroup.GetItem<BarSerieInterface>(c, index, 812, '\u0301');
                DateTime date = NumericHelpers.GetDate<BarInterface>(bar as BarInterface, 355, 285);

                bool adjusted = false;
                // SortedList.Add throws on a duplicate key, so colliding dates are advanced until
                // free. If three bars share one stamp, the first keeps it, the second is shifted
                // once and the third is shifted twice.
                while (bars.ContainsKey(date))
                {
                    date = beeChart.beeAnalyzerDialogManager.AddMilliseconds(ref date, 10d, 841, 886);
                    adjusted = true;
                }
                if (adjusted)
                {
                    // Only shifted bars are passed to SetDate with their new date, so unshifted
                    // bars are never touched.
                    OptimizationEstimatePanel.SetDate(bar as BarInterface, date, 741, 705);
                }

                bars.Add(date, new DataFeed.Bar((BarInterface)bar));
            }
            return new Serie(e.SymbolSelection.Symbol, e.SymbolSelection.Name, e.SymbolSelection.Symbol, bars, tf);
        }

        /// <summary>
        /// Returns null when the source is missing or has no periodicity, before any bar is read.
        /// </summary>
        public static Serie ToSerieFromSource(this BarSerieInterface c, IChartSource e)
        {
            if (e == null)
            {
                return null;
            }
            object periodicity = ParameterDialog.GetPeriodicity(e, 870, 825);
            if (periodicity == null)
            {
                return null;
            }
            // A non-null periodicity must be a PeriodicityPair, or this unboxing cast throws
            // InvalidCastException.
            TimeFrame tf = ((PeriodicityPair)periodicity).ToTimeFrame();
            SortedList<DateTime, DataFeed.Bar> bars = new SortedList<DateTime, DataFeed.Bar>();
            int count = beeChart.Resources.ctlOptimizationEstimate.GetCount<BarSerieInterface>(c, '\u01B7', 473);
            for (int index = 0; index < count; index++)
            {
                object bar = beeChart.Resources.frmSelectChartGroup.GetItem<BarSerieInterface>(c, index, 676, '\u0289');
                DateTime date = NumericHelpers.GetDate<BarInterface>(bar as BarInterface, 274, 364);

                bool adjusted = false;
                while (bars.ContainsKey(date))
                {
                    date = beeChart.beeAnalyzerDialogManager.AddMilliseconds(ref date, 10d, 234, 213);
                    adjusted = true;
                }
                if (adjusted)
                {
                    OptimizationEstimatePanel.SetDate((BarInterface)bar, date, 942, 906);
                }

                // Each bar is read and deduplicated the same way as in ToSerie.
                bars.Add(date, new DataFeed.Bar(bar as BarInterface));
            }
            object symbolKey = e.GetChartSymbolKey();
            // The direct (string) cast throws if the key is not a string, so the later "as string"
            // can only repeat that same value or null.
            return new Serie((string)symbolKey, e.GetChartName(false), symbolKey as string, bars, tf);
        }

        internal static void SetRowHeight<T0>(T0 c, int e, char p, char x) where T0 : GridTextRow
        {
            c.RowHeight = e;
        }

        internal static void SetReadOnly<T0>(T0 c, bool e, char p, char x) where T0 : GridColumn
        {
            c.ReadOnly = e;
        }

        internal static void SetBackColor<T0>(T0 c, Color e, char p, int x) where T0 : Control
        {
            c.BackColor = e;
        }

        internal static void SetMinValue<T0>(T0 c, int e, int p, int x) where T0 : IntegerInput
        {
            c.MinValue = e;
        }

        internal static void BeginListViewUpdate<T0>(T0 c, char e, char p) where T0 : ListView
        {
            c.BeginUpdate();
        }

        internal static int GetIdealWidth<T0>(T0 c, int e, short p) where T0 : IChartSourceAssetsSettingsControl
        {
            return c.IdealWidth;
        }

        internal static void SetGaugeStyle<T0>(T0 c, GaugeFrameStyle e, int p, short x) where T0 : GaugeFrame
        {
            c.Style = e;
        }

        internal static double GetTickSpacing<T0>(T0 c, double e, int p, char x) where T0 : IChartSource
        {
            return c.GetMinTick(e);
        }

        /// <summary>
        /// c must be a string at run time, or the cast throws. Only the directory and the last
        /// extension are dropped, so "a/b.tar.gz" gives "b.tar".
        /// </summary>
        internal static string GetBaseName<T0>(T0 c, int e, int p) where T0 : class
        {
            return Path.GetFileNameWithoutExtension((string)(object)c);
        }

        internal static void ClearStrategyCalculations<T0>(T0 c, int e, int p) where T0 : StrategyStatus
        {
            c.ClearCalculations();
        }

        /// <summary>
        /// e must be a delegate of the ItemRightClick handler type, or the cast throws before the
        /// handler is attached.
        /// </summary>
        internal static void AddItemRightClickHandler<T0, T1>(T1 c, T0 e, short p, int x) where T0 : class where T1 : AxStockChartX
        {
            c.ItemRightClick += (_DStockChartXEvents_ItemRightClickEventHandler)(object)e;
        }

        /// <summary>
        /// Blocks the calling thread for c milliseconds. On the UI thread, the window stops
        /// repainting for that time.
        /// </summary>
        internal static void Pause(int c, int e, char p)
        {
            Thread.Sleep(c);
        }

        internal static string GetOutputName<T0>(T0 c, int e, bool p, bool x, int y, int z) where T0 : ScriptedIndicator
        {
            return c.GetOutputName(e, p, x);
        }

        /// <summary>
        /// e must be a string at run time, or the cast throws.
        /// </summary>
        internal static void SetFilter<T0, T1>(T1 c, T0 e, int p, short x) where T0 : class where T1 : FileDialog
        {
            c.Filter = (string)(object)e;
        }

        internal static RealMarketOrder GetOrderById(Guid c, short e, int p)
        {
            return RealMarketOrder.GetByID(c);
        }

        internal static void NotifyOrder<T0>(T0 c, Guid e, int p, short x) where T0 : ChartTrailingStop
        {
            c.NotifyOrder(e);
        }

        /// <summary>
        /// Returns -1 when the character does not occur. A non-string c throws at the cast.
        /// </summary>
        internal static int IndexOfChar<T0>(T0 c, char e, short p, int x) where T0 : class
        {
            return ((string)(object)c).IndexOf(e);
        }

        internal static void SetMinimum<T0>(T0 c, double e, char p, short x) where T0 : NRangeSlider
        {
            c.Minimum = e;
        }

        internal static char[] GetInvalidFileNameChars(short c, short e)
        {
            return Path.GetInvalidFileNameChars();
        }

        #endregion

        #region Classes

        /// <summary>
        /// Holds references to a period combo with daily, weekly and monthly items, a bar count
        /// input and an enable check box.
        /// </summary>
        internal sealed class SettingsPanel
        {
            #region Fields

            internal IContainer components;
            internal Label TitleLabel;
            internal Label HintLabel;
            internal ComboBoxEx PeriodComboBox;
            internal ComboItem DailyItem;
            internal ComboItem WeeklyItem;
            internal ComboItem MonthlyItem;
            internal IntegerInput BarCountInput;
            internal CheckBoxX EnableCheckBox;

            #endregion

            /// <summary>
            /// The constructor assigns no field, so every reference stays null until it is set.
            /// </summary>
            internal SettingsPanel()
            {
            }
        }

        #endregion

    }
}
