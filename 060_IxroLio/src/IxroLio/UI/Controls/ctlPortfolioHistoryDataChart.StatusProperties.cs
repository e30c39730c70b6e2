/*
 * Keeps two chart status settings, the periodicity pair exposed as TimeFrame and the enabled
 * series, as plain get/set properties with no checks.
 */
namespace IxroLio.UI.Controls
{
    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
    {
        public partial class ChartStatus
        {

            private DataFeed.PeriodicityPair Periodicity = null;



            /// <summary>
            /// TimeFrame returns null until something assigns it.
            /// </summary>
            public DataFeed.PeriodicityPair TimeFrame { get => Periodicity; set => Periodicity = value; }
            public HistoryChartSeries EnabledSeries { get => enabledSeries; set => enabledSeries = value; }


            private HistoryChartSeries enabledSeries;
        }
    }
}
