/*
 * Holds small per-date value transforms for the series control. DayAccumulator adds one of its
 * stored amounts to a value, and DailyTotals gives the gap between two stored totals. Every method
 * takes a date and a value, so each fits Func<DateTime, double, double> and can be passed wherever
 * that delegate type is expected.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using calneVo;
using beeHistoricalData;
using beeNetwork;
using galdaLio.Analysis;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI;
namespace PortfolioCharts
{
    internal sealed partial class SeriesPartControl : AbstractPartControl
    {
        private sealed class DayAccumulator
        {
            public double Offset;
            public double Bias;
            public double Margin;
            public Func<DateTime, double, double> Projector;
            /// <summary>
            /// The date is ignored. For example, value 10 with Offset 2.5 gives 12.5.
            /// </summary>
            internal double AddOffset(DateTime date, double value)
            {
                return value + this.Offset;
            }
            internal double AddBias(DateTime date, double value)
            {
                return value + this.Bias;
            }
            internal double AddMargin(DateTime date, double value)
            {
                return value + this.Margin;
            }
            internal double AddMarginChecked(DateTime date, double value)
            {
                return value + this.Margin;
            }
            internal double AddMarginPlain(DateTime date, double value)
            {
                return value + this.Margin;
            }
        }
        internal sealed class DailyTotals
        {
            public double Start;
            public double End;
            /// <summary>
            /// Both arguments are ignored. With Start 100 and End 80 it returns 20, and the result
            /// is negative whenever End exceeds Start.
            /// </summary>
            internal double Difference(DateTime date, double value)
            {
                return this.Start - this.End;
            }
        }
    }
}
