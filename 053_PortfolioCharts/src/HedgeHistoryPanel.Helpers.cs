/*
 * Thin static wrappers return a Bloomberg data object's rates headers, the cursor position and a
 * portfolio's correlation reference volatility, with the char and short arguments left unread. A
 * nested serializable view model supplies a date key selector and a chart point filter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.BloombergImport;
using galdaLio.Portfolio;
using DataFeed;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryPanel : AbstractPartControl
    {
        internal static DbBloombergRatesHeader[] GetRatesHeaders<T0>(T0 data, char check, short code) where T0 : DbBloombergData
        {
            return data.BloombergRatesHeader;
        }

        internal static Point GetCursorLocation(char check, char code)
        {
            // Cursor.Position is in screen coordinates, not relative to this panel.
            return System.Windows.Forms.Cursor.Position;
        }

        internal static double GetReferenceVolatility<T0>(T0 portfolio, char check, char code) where T0 : PortfolioData
        {
            return portfolio.GetCorrelationReferenceVolatility();
        }

        [Serializable]
        internal sealed class MeshViewModel
        {
            public static readonly MeshViewModel Instance = new MeshViewModel();
            /// <summary>
            /// These delegate types match the signatures of SelectDate and HasValue below.
            /// </summary>
            public static Func<KeyValuePair<DateTime, PortfolioHedgeHistoryData>, DateTime> DateSelector;
            public static Func<DataPoint, bool> PointFilter;

            internal DateTime SelectDate(KeyValuePair<DateTime, PortfolioHedgeHistoryData> entry)
            {
                return entry.Key;
            }

            internal bool HasValue(DataPoint point)
            {
                // Only the first value returned for the point is tested, and the comparison is
                // strict, so zero or negative results give false.
                return PortfolioPanel.ApplyMathFunction(HedgeSummaryPanel.GetPointValues<DataPoint>(point, 845, 782)[0], 'ǚ', 445) > double.Epsilon;
            }
        }
    }
}
