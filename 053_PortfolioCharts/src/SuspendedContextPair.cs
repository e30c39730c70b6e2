/*
 * Pairs a StrategyContext with its SuspendedStrategyData under a display title, and adds static
 * helpers that mostly perform one property read, one property write or one method call on
 * settings, grid, chart, logger or control objects. Three helpers differ: they XOR a selector with
 * a key, subtract a fixed offset, and use the result to choose which color member to read or
 * write. The static constructor calls ChartPartControl.AttachResourceResolver once, before the
 * type is first used. The nested ChartViewState class holds the series, colors, controls and busy
 * flag of one chart view.
 */
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools;
using Nevron.Chart;
using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Charting = System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    /// <summary>
    /// Tuple stores the pair read-only: Item1 is the strategy context and Item2 is the suspended
    /// data, and neither can be replaced after construction.
    /// </summary>
    internal sealed class SuspendedContextPair : Tuple<StrategyContext, SuspendedStrategyData>
    {
        /// <summary>
        /// Unlike the tuple items, Title is a public writable field; the initializer only matters
        /// if a constructor ever skips the assignment.
        /// </summary>
        public string Title = string.Empty;

        public SuspendedContextPair(string title, StrategyContext context, SuspendedStrategyData data) : base(context, data)
        {
            this.Title = title;
        }

        [SecuritySafeCritical]
        static SuspendedContextPair()
        {
            ChartPartControl.AttachResourceResolver();
        }

        public StrategyContext GetContext()
        {
            return this.Item1;
        }

        public SuspendedStrategyData GetSuspendedData()
        {
            return this.Item2;
        }

        [SecuritySafeCritical]
        internal static int ReadChartsWidth<T0>(T0 settings, short key1, short key2) where T0 : FrmExportSettings
        {
            return settings.ChartsWidth;
        }

        [SecuritySafeCritical]
        internal static void SetTickVisible<T0>(T0 tickStyle, bool visible, int key1, char key2) where T0 : NScaleTickStyle
        {
            tickStyle.Visible = visible;
        }

        [SecuritySafeCritical]
        internal static void SetRowHeaderWidth<T0>(T0 panel, int width, char key1, char key2) where T0 : GridPanel
        {
            panel.RowHeaderWidth = width;
        }

        [SecuritySafeCritical]
        internal static ItemStyle GetPanelItemStyle<T0>(T0 panel, short key1, int key2) where T0 : PanelEx
        {
            // The as cast returns null rather than throwing when the panel's Style is not an
            // ItemStyle, so callers must check the result for null.
            return panel.Style as ItemStyle;
        }

        [SecuritySafeCritical]
        internal static int GetColorLuminance(Color color, char key1, short key2)
        {
            return color.Luminance();
        }

        [SecuritySafeCritical]
        internal static void AttachControl<T0, T1>(T1 tabItem, T0 control, int key1, char key2) where T0 : Control where T1 : SuperTabItem
        {
            tabItem.AttachedControl = control;
        }

        [SecuritySafeCritical]
        internal static void SetBackGradientStyle<T0>(T0 chart, Charting.GradientStyle style, char key1, int key2) where T0 : Charting.Chart
        {
            chart.BackGradientStyle = style;
        }

        [SecuritySafeCritical]
        internal static void SetSeriesXAxisType<T0>(T0 series, Charting.AxisType axisType, int key1, short key2) where T0 : Charting.Series
        {
            series.XAxisType = axisType;
        }

        [SecuritySafeCritical]
        internal static int GetBorderWidth<T0>(T0 properties, char key1, char key2) where T0 : Charting.DataPointCustomProperties
        {
            return properties.BorderWidth;
        }

        [SecuritySafeCritical]
        internal static Underlying GetMainUnderlying<T0>(T0 context, short key1, short key2) where T0 : StrategyContext
        {
            return context.MainUnderlying;
        }

        [SecuritySafeCritical]
        internal static Color GetCashFlowColor<T0>(T0 settings, int selector, char key) where T0 : PortfolioViewCashFlowSettings
        {
            // The XOR result minus 24 picks the member. For example, key 32 and selector 56 give
            // 32 ^ 56 = 24, which is case 0 and returns BackgroundTopColor; a result of 25 returns
            // GridColor. Every other value returns default(Color), the empty color.
            switch ((key ^ selector) - 24)
            {
                case 0:
                    return settings.BackgroundTopColor;
                case 1:
                    return settings.GridColor;
                default:
                    return default(Color);
            }
        }

        [SecuritySafeCritical]
        internal static Color GetHistoryDataColor<T0>(T0 settings, short selector, short key) where T0 : PortfolioViewHistoryDataSettings
        {
            // Same scheme with an offset of 67: selector 67 and key 0 give 0 and return
            // Commitment, and 68 returns GridColor. Any other combination yields the empty color.
            switch ((selector ^ key) - 67)
            {
                case 0:
                    return settings.Commitment;
                case 1:
                    return settings.GridColor;
                default:
                    return default(Color);
            }
        }

        [SecuritySafeCritical]
        internal static Color GetCommitmentColor<T0>(T0 settings, int key1, short key2) where T0 : PortfolioViewCommitmentSettings
        {
            return settings.ForegroundColor;
        }

        [SecuritySafeCritical]
        internal static void SetBreakDownColors<T0>(T0 settings, Color color, short selector, int key) where T0 : PortfolioViewBreakDownSettings
        {
            // With an offset of 114, only XOR results 114 and 115 write anything. For example,
            // selector 115 and key 0 set UnderlyingsIncomeColor. Any other value leaves the
            // settings unchanged and raises no error.
            switch ((selector ^ key) - 114)
            {
                case 0:
                    settings.BackgroundTopColor = color;
                    break;
                case 1:
                    settings.UnderlyingsIncomeColor = color;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void LogDebug<T0, T1, T2, T3, T4>(T0 logger, T3 format, T2 arg0, T4 arg1, T1 arg2, char key1, int key2) where T0 : Logger where T3 : class
        {
            // Format is cast to string by way of object, so a non-string argument throws
            // InvalidCastException at run time even though the generic constraint accepts any
            // class.
            logger.DebugFormat((string)((object)format), arg0, arg1, arg2);
        }

        [SecuritySafeCritical]
        internal static GridColumn GetGridColumn<T0>(T0 columnTag, int key1, int key2) where T0 : GenericColumnTag
        {
            // The as cast yields null when GetColum returns something that is not a GridColumn.
            return (object)columnTag.GetColum() as GridColumn;
        }

        [SecuritySafeCritical]
        internal static void HideControl<T0>(T0 control, int key1, short key2) where T0 : Control
        {
            control.Hide();
        }

        [SecuritySafeCritical]
        internal static void SetButtonImage<T0, T1>(T1 button, T0 image, short key1, char key2) where T0 : Image where T1 : ButtonX
        {
            button.Image = image;
        }

        /// <summary>
        /// The constructor sets no fields, so every reference here starts as null and IsBusy and
        /// the colors start at their defaults until the code that creates the state fills them in.
        /// </summary>
        internal sealed class ChartViewState
        {
            internal PortfolioData portfolio;

            internal Charting.Series ReturnSeries;

            internal Charting.Series DrawdownSeries;

            internal Charting.Series BenchmarkSeries;

            internal Charting.Series CashSeries;

            internal ThreadSafeBool IsBusy;

            internal Color HighlightColor;

            internal Color LowlightColor;

            internal Charting.Chart ResultChart;

            internal ToolTip HintTip;

            internal PanelEx HostPanel;

            internal ChartViewState()
            {
            }
        }
    }
}
