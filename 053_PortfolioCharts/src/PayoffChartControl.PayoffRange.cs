/*
 * Holds the chart control's PayoffRange in a private field that every part of the partial class
 * shares.
 */
using System.Windows.Forms;

using galdaLio.Analysis;

namespace PortfolioCharts
{
    internal sealed partial class PayoffChartControl : UserControl
    {
        PayoffRange payoffRange;
    }
}
