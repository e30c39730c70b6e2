/*
 * Supplies ctlMarketStrategy with small nested types and static generic helpers that each read or
 * assign one property, or forward one call, on a chart, grid or editor object. Each helper acts
 * only on its leading arguments; the trailing keyA/keyB values do not change what it returns or
 * sets. OptionRow keeps one option's symbol, expiry text, chain element, strike and premium
 * together. DelegateCache holds a shared instance and delegate fields beside small lambda-style
 * methods, ChartUpdateContext stores one captured object, and UiControls groups the control's
 * events, timer, thread-shared state and child controls.
 */
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using beeUI;
using DataFeed;
using IxroLio.Tools.LongShortPremiumIntelligence;
using Nevron.GraphicsCore;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace IxroLio.Tools
{
    public partial class ctlMarketStrategy : UserControl
    {
        /// <summary>
        /// Mutable record for one option; every field starts at its default (null or 0) until a
        /// caller assigns it.
        /// </summary>
        internal sealed class OptionRow
        {
            internal string OptionSymbol;

            internal string ExpirationText;

            internal OptionChainElement ChainElement;

            internal double StrikePrice;

            internal double Premium;

            internal OptionRow()
            {
            }
        }

        /// <summary>
        /// Assigns the date to the input's Value property; the constraint admits DateTimeInput or
        /// any subclass of it.
        /// </summary>
        internal static void SetDateInputValue<T0>(
          T0 input,
          DateTime value,
          short keyA,
          int keyB)
          where T0 : DateTimeInput
        {
            input.Value = value;
        }

        /// <summary>
        /// Returns the input's LockUpdateChecked flag without changing it.
        /// </summary>
        internal static bool ReadLockUpdate<T0>(
          T0 input,
          char keyA,
          int keyB)
          where T0 : NumericInputBase
        {
            return input.LockUpdateChecked;
        }

        /// <summary>
        /// Returns the secondary Y axis (AxisY2) of the chart area, not the primary one.
        /// </summary>
        internal static Axis GetChartAxis<T0>(
          T0 area,
          int keyA,
          char keyB)
          where T0 : ChartArea
        {
            return area.AxisY2;
        }

        /// <summary>
        /// Casts the argument to string before lowering it, so a non-string T0 throws
        /// InvalidCastException and a null argument throws NullReferenceException; ToLower follows
        /// the current culture's casing rules.
        /// </summary>
        internal static string ConvertToLower<T0>(
          T0 text,
          char keyA,
          char keyB)
          where T0 : class
        {
            return ((string)(object)text).ToLower();
        }

        /// <summary>
        /// Sets whether users may edit the cells of this grid column.
        /// </summary>
        internal static void SetAllowEdit<T0>(
          T0 column,
          bool allowEdit,
          int keyA,
          short keyB)
          where T0 : GridColumn
        {
            column.AllowEdit = allowEdit;
        }

        internal static void SetBackGradientStyle<T0>(
          T0 properties,
          System.Windows.Forms.DataVisualization.Charting.GradientStyle style,
          char keyA,
          char keyB)
          where T0 : DataPointCustomProperties
        {
            properties.BackGradientStyle = style;
        }

        internal static void SetMarkerBorderWidth<T0>(
          T0 properties,
          int width,
          char keyA,
          short keyB)
          where T0 : DataPointCustomProperties
        {
            properties.MarkerBorderWidth = width;
        }

        internal static NBackgroundStyle GetBackgroundStyle<T0>(
          T0 chartControl,
          int keyA,
          char keyB)
          where T0 : NChartControl
        {
            return chartControl.BackgroundStyle;
        }

        /// <summary>
        /// Uses as rather than a cast, so it returns null instead of throwing whenever the ruler's
        /// border style is not an NStrokeStyle.
        /// </summary>
        internal static NStrokeStyle GetStrokeStyle<T0>(
          T0 rulerStyle,
          short keyA,
          int keyB)
          where T0 : NRulerStyle
        {
            return rulerStyle.BorderStyle as NStrokeStyle;
        }

        /// <summary>
        /// Appends the value after the last element of the series.
        /// </summary>
        internal static void AddValue<T0>(
          T0 series,
          double value,
          char keyA,
          int keyB)
          where T0 : NDataSeriesDouble
        {
            series.Add(value);
        }

        internal static float GetZoom<T0>(
          T0 projection,
          char keyA,
          char keyB)
          where T0 : NProjection
        {
            return projection.Zoom;
        }

        /// <summary>
        /// Sets how many Y values each data point of the series holds.
        /// </summary>
        internal static void SetYValuesPerPoint<T0>(
          T0 series,
          int count,
          int keyA,
          short keyB)
          where T0 : Series
        {
            series.YValuesPerPoint = count;
        }

        /// <summary>
        /// Adds one value-to-color stop to the palette.
        /// </summary>
        internal static void AddColor<T0>(
          T0 palette,
          double value,
          Color color,
          short keyA,
          int keyB)
          where T0 : NPalette
        {
            palette.Add(value, color);
        }

        /// <summary>
        /// Holds one shared Instance together with static delegate fields and the methods they can
        /// point at.
        /// </summary>
        [Serializable]
        internal sealed class DelegateCache
        {
            public static readonly ctlMarketStrategy.DelegateCache Instance;

            public static Func<object, bool> ObjectPredicate;

            public static Func<KeyValuePair<double, double>, double> PairKeySelector;

            public static Func<double, double, double> DoubleCombiner;

            public static Func<KeyValuePair<double, double>, double> PairKeyProjector;

            public static Func<double, double, double> SumCombiner;

            public static Func<double, double, double> ProductCombiner;

            public static Func<KeyValuePair<double, double>, double> PairValueSelector;

            public static Func<double, double, double> DifferenceCombiner;

            public static Func<KeyValuePair<double, double>, double> PairWeightSelector;

            public static Func<double, double, double> RatioCombiner;

            public static Func<double, double, double> MaxCombiner;

            public static Func<double, double, double> MinCombiner;

            public static Func<double, double, double> AverageCombiner;

            public static Func<double, double, double> ScaleCombiner;

            public static Func<KeyValuePair<double, double>, double> PairMagnitudeSelector;

            /// <summary>
            /// The static constructor runs before the type is first used, so Instance is already
            /// set whenever it is read.
            /// </summary>
            static DelegateCache()
            {
                Instance = new ctlMarketStrategy.DelegateCache();
            }

            public DelegateCache()
            {
            }

            /// <summary>
            /// Predicate that accepts every item, null included.
            /// </summary>
            internal bool AlwaysTrue(object item) => true;

            /// <summary>
            /// Projects a pair to its Key without reading its Value, so pairs (2.5, 9) and (2.5, 1)
            /// both give 2.5.
            /// </summary>
            internal double KeyOfPair(KeyValuePair<double, double> pair) => pair.Key;

            /// <summary>
            /// Returns its second argument whatever the first is; used as a combiner, a later value
            /// replaces an earlier one, so combining 3.0 with 5.0 yields 5.0.
            /// </summary>
            internal double TakeSecond(double first, double second) => second;

            internal double PairKey(KeyValuePair<double, double> pair) => pair.Key;

            internal double TakeSecondOfDoubles(double first, double second) => second;

            /// <summary>
            /// Gives the same result as TakeSecond: always the second argument.
            /// </summary>
            internal double KeepSecond(double first, double second) => second;

            internal double PairKeyWithCache(KeyValuePair<double, double> pair) => pair.Key;

            internal double ReturnSecondWithChars(double first, double second) => second;

            internal double PairKeyOnly(KeyValuePair<double, double> pair) => pair.Key;

            internal double ReturnSecondAfterScan(double first, double second) => second;

            internal double ReturnSecondFromBytes(double first, double second) => second;

            internal double PassSecond(double first, double second) => second;

            internal double PassSecondThrough(double first, double second) => second;

            internal double ForwardSecond(double first, double second) => second;

            internal double PairKeyAssigned(KeyValuePair<double, double> pair) => pair.Key;
        }

        internal sealed class ChartUpdateContext
        {
            public object Value;

            public ChartUpdateContext()
            {
            }

            /// <summary>
            /// Stores the argument in Value and always returns null, so callers read Value to get
            /// the captured object back.
            /// </summary>
            internal object CaptureValue(object value)
            {
                this.Value = value;
                return null;
            }
        }

        /// <summary>
        /// Plain holder for the control's event handlers, refresh timer, thread-shared state and
        /// child controls; every field starts null or default until assigned.
        /// </summary>
        internal sealed class UiControls
        {
            internal EventHandler Changed;

            internal EventHandler<string> StatusChanged;

            internal EventHandler<IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs> OptionAdded;

            /// <summary>
            /// System.Threading.Timer runs its callback on a thread-pool thread, so work it
            /// triggers must be marshalled to the UI thread before it touches any control.
            /// </summary>
            internal System.Threading.Timer RefreshTimer;

            internal string SymbolText;

            /// <summary>
            /// HandleRef pairs a native handle with a managed object so that object is not
            /// collected while the handle is passed to native code.
            /// </summary>
            internal HandleRef WindowHandle;

            internal ThreadSafeBool IsRunning;

            internal ThreadSafeObject<string> CurrentSymbol;

            internal ThreadSafeObject<Tuple<int, int>> RangeBounds;

            /// <summary>
            /// Concurrent dictionary keyed by string, so entries can be added and read from several
            /// threads without an outside lock.
            /// </summary>
            internal ConcurrentDictionary<string, PremiumIntelligenceData> PremiumData;

            internal PanelEx mainPanel;

            internal beeUI.beeTableLayoutPanel buttonLayout;

            internal SplitContainer splitContainer;

            internal ButtonX chartsButton;

            internal DevComponents.DotNetBar.Controls.ProgressBarX progressBar;

            internal ButtonX signalsButton;

            internal UiControls()
            {
            }
        }
    }
}
