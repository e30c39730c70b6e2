/*
 * Static helpers that each read or assign one member of the object passed in, or call one of its
 * methods, so the chart control reaches grid, chart, layout and security members through one call.
 * Most ignore their two trailing numeric or char arguments. Only ConfigureGridContainer and
 * GetOptionLevel combine them by XOR to pick which member is touched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar.SuperGrid;

using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart
    {
        internal static string ReadElementString<T0>(T0 element, char first, char second) where T0 : SnapshotPropertyElement
        {
            return element.ElementString;
        }

        internal static void SetControlHeight<T0>(T0 control, int height, int first, int second) where T0 : Control
        {
            control.Height = height;
        }

        /// <summary>
        /// The text is cast with as, so any argument that is not a string sets NoRowsText to null.
        /// </summary>
        internal static void SetGridNoRowsText<T0, T1>(T1 panel, T0 text, int first, int second) where T0 : class where T1 : GridPanel
        {
            panel.NoRowsText = text as string;
        }

        internal static void ConfigureGridContainer<T0>(T0 container, bool value, int first, short second) where T0 : GridContainer
        {
            // The XOR of the two arguments minus 80 chooses the action: first 0 with second 80
            // gives 0 and sets ShowCheckBox, second 81 gives 1 and sets Expanded, and any other
            // result leaves the container unchanged.
            int selector = (second ^ first) - 80;
            if (selector == 0)
            {
                container.ShowCheckBox = value;
            }
            else if (selector == 1)
            {
                container.Expanded = value;
            }
        }

        internal static void SetControlVisible<T0>(T0 control, bool visible, char first, short second) where T0 : Control
        {
            control.Visible = visible;
        }

        internal static Guid GetSecurityId<T0>(T0 security, short first, char second) where T0 : Security
        {
            return security.ID;
        }

        internal static bool IsTradeListDisabled<T0>(T0 tradeList, short first, char second) where T0 : TradeList
        {
            return tradeList.Disabled;
        }

        internal static double GetOptionLevel<T0>(T0 option, short first, short second) where T0 : Option
        {
            // ThresholdON is returned only when the XOR equals 95, for example first 0 and second
            // 95; every other pair yields Strike.
            if ((second ^ first) - 94 == 1)
            {
                return option.ThresholdON;
            }
            return option.Strike;
        }

        internal static void AssignMainUnderlying<T0, T1>(T1 context, T0 underlying, short first, char second) where T0 : Underlying where T1 : StrategyContext
        {
            context.SetMainUnderlying(underlying);
        }

        internal static int AddRowStyle<T0, T1>(T0 rowStyles, T1 rowStyle, short first, char second) where T0 : TableLayoutRowStyleCollection where T1 : RowStyle
        {
            // Returns the index the collection gives to the newly added style.
            return rowStyles.Add(rowStyle);
        }

        internal static void SetTitleText<T0, T1>(T0 title, T1 text, char first, int second) where T0 : Title where T1 : class
        {
            // As with the grid text, an argument that is not a string sets the title text to null.
            title.Text = text as string;
        }

        internal static double GetXValue<T0>(T0 point, short first, int second) where T0 : DataPoint
        {
            return point.XValue;
        }

        internal static void SetSeriesYAxisType<T0>(T0 series, AxisType axisType, int first, int second) where T0 : Series
        {
            series.YAxisType = axisType;
        }

        internal static GridTitle GetGridPanelTitle<T0>(T0 panel, int first, short second) where T0 : GridPanel
        {
            return panel.Title;
        }

        internal static double GetEtfFactor<T0>(T0 etf, char first, short second) where T0 : UnderlyingETF
        {
            return etf.ETFFactor;
        }
    }
}
