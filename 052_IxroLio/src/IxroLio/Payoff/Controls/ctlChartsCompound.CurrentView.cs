/*
 * Nests in the partial control class an enumeration of view identifiers, ending with a None entry.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlChartsCompound : AbstractPartControl
    {
        /// <summary>
        /// Members have no explicit values, so each is numbered by position from zero; inserting or
        /// reordering entries renumbers those after it.
        /// </summary>
        public enum CurrentViewEnum
        {
            /// <summary>
            /// Payoff is zero, so it, not None, is the default of an unset field of this type.
            /// </summary>
            Payoff,
            Vertical,
            GreeksAtNow,
            GreeksRealized,
            GreeksTotals,
            HistoryStrategy,
            HistoryGreeks,
            OpenInterestStrikes,
            OpenInterestExpiries,
            OpenInterestThreeD,
            OpenInterestMaxPain,
            OpenInterestPutCallRatio,
            OpenInterestDistribution,
            GammaExposureStrikes,
            GammaExposureExpiries,
            GammaExposureHistory,
            TermStructure,
            // Missing member: 056 ctlStrategy.CurrentChartView reports it when there is no charts panel.
            None,
        }
    }
}
