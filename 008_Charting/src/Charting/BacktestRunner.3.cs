/*
 * Formats backtest trades as CSV rows joined with their bar's open, high and low, and refreshes
 * the panel's net and open profit from the strategy status. FormatTrade looks up the bar at the
 * trade's record index and hands the fields to FormatCsvRow. UpdateValues zeroes both profit
 * values, returns early while the chart control is missing, disposing, disposed or closing, the
 * symbol is empty or the closing flag is set, then copies the strategyStatus figures and raises
 * OnValuesChanged only when either value moved.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using PrinoTec.EasyScript;
using calneVo;

namespace Charting
{
    internal sealed partial class BacktestRunner : ChartPanelBase
    {
        #region Methods

        /// <summary>
        /// Fields are joined by commas in a fixed order: date, record, mode, price, quantity, open,
        /// high, low; no header or quoting is added.
        /// </summary>
        private static String FormatCsvRow(DateTime date, Int32 record, String mode, Double price, Double quantity, Double barOpen, Double barHigh, Double barLow)
        {
            var builder = new StringBuilder();
            // The date uses the current culture's default text, while each Double below is written
            // with the invariant culture, so its decimal separator is always a period.
            builder.Append(date);
            builder.Append(',').Append(record);
            builder.Append(',').Append(mode);
            builder.Append(',').Append(price.ToString(CultureInfo.InvariantCulture));
            builder.Append(',').Append(quantity.ToString(CultureInfo.InvariantCulture));
            builder.Append(',').Append(barOpen.ToString(CultureInfo.InvariantCulture));
            builder.Append(',').Append(barHigh.ToString(CultureInfo.InvariantCulture));
            builder.Append(',').Append(barLow.ToString(CultureInfo.InvariantCulture));
            return builder.ToString();
        }

        public static string FormatTrade(Trade trade, BarSerie serie)
        {
            if (trade == null || serie == null)
            {
                return string.Empty;
            }

            // A bar that isn't a BarInterface gives an empty string, the same result as a null
            // trade or series.
            BarInterface bar = serie[trade.Record] as BarInterface;
            if (bar == null)
            {
                return string.Empty;
            }

            return FormatCsvRow(trade.Date, trade.Record, trade.Mode, trade.Price, trade.Quantity, bar.Open, bar.High, bar.Low);
        }

        protected override void UpdateValues()
        {
            Double previousOpenProfit = OpenProfit.Value;
            Double previousTotalProfit = TotalProfit.Value;
            Double totalProfit;
            Double openProfit;

            // Double.Epsilon is the smallest positive double, so any nonzero difference counts as
            // a change; 10.5 followed by 10.5 gives a difference of 0 and no event.
            const Double epsilon = Double.Epsilon;

            // Zeroing before the guards means every early return leaves both values at zero
            // without raising OnValuesChanged.
            OpenProfit.Value = 0d;
            TotalProfit.Value = 0d;

            if (GetChartControl() == null)
            {
                return;
            }
            
            if (GetChartControl().Disposing)
            {
                return;
            }
            
            if (GetChartControl().IsDisposed)
            {
                return;
            }
            
            if (GetChartControl().Closing.Value)
            {
                return;
            }

            if (string.IsNullOrEmpty(Symbol.Value))
            {
                return;
            }

            if (ClosingFlag.Value)
            {
                return;
            }
            
            if (Items.Count < 0)
            {
                return;
            }

            TotalProfit.Value = totalProfit = strategyStatus.NetProfit;
            OpenProfit.Value = openProfit = strategyStatus.OpenPositionProfit;
            
            if (Math.Abs(previousTotalProfit - totalProfit) > epsilon || Math.Abs(previousOpenProfit - openProfit) > epsilon)
            {
                OnValuesChanged();
            }
        }

        #endregion Methods
    }
}
