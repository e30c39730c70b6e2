/*
 * Chooses a date for a strategy, falling back to a caller default, and picks one Greek curve array
 * out of chart data by matching a property code against five constants. On a full redraw it hands
 * an EventWaitHandle to a helper. The methods share only the strategy field and the j member.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;
using beeUI;
using calneVo;
using galdaLio;
using beeHistoricalData;

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// The five codes are cast into StrategyContext.Properties so they can serve as case labels
        /// in GetSelectedGreekCurve; any other code selects no curve.
        /// </summary>
        private const StrategyContext.Properties DeltaCurveProperty = (StrategyContext.Properties)105;
        private const StrategyContext.Properties GammaCurveProperty = (StrategyContext.Properties)106;
        private const StrategyContext.Properties ThetaCurveProperty = (StrategyContext.Properties)107;
        private const StrategyContext.Properties VegaCurveProperty = (StrategyContext.Properties)108;
        private const StrategyContext.Properties RhoCurveProperty = (StrategyContext.Properties)109;

        /// <summary>
        /// Returns defaultDate for a null context. It also returns defaultDate when the stored date
        /// fails either helper check or lies before DateTime.Now; for example, a stored date of
        /// yesterday yields defaultDate.
        /// </summary>
        private DateTime GetStrategyDate(galdaLio.StrategyContext strategyContext, DateTime requestedDate, DateTime defaultDate)
        {
            DateTime date;
            if (strategyContext == null)
            {
                return defaultDate;
            }
            // When this check passes, the requested date wins over anything stored in the context.
            if (IxroLio.Payoff.Controls.ctlChartsCompound.ႭႳ(requestedDate, DateTime.MinValue, 217, 181))
            {
                return requestedDate;
            }

            date = ႣႨ<StrategyContext>(strategyContext, 526, 527);

            if (IxroLio.Payoff.Controls.ctlChartsCompound.ႭႳ(date, DateTime.MinValue, 779, 864))
            {
                return defaultDate;
            }

            if (IxroLio.Payoff.Controls.ctlChartsCompound.ႭႳ(date, DateTime.MaxValue, 711, 684))
            {
                return defaultDate;
            }

            // DateTime.Now includes the time of day, so a date from earlier today already counts
            // as past and yields defaultDate.
            if (date < DateTime.Now)
            {
                return defaultDate;
            }

            return date;
        }

        /// <summary>
        /// Returns null when the strategy lookup yields null, chartData is null, the template check
        /// fails, or the selected property matches none of the five curve codes.
        /// </summary>
        private double[] GetSelectedGreekCurve(galdaLio.PayoffChartData chartData)
        {
            if (global::ႳႨ.ႼႣ.ႭႠ<galdaLio.StrategyContext>(strategy, 833, 868) == null)
            {
                return null;
            }

            if (chartData == null)
            {
                return null;
            }

            if (global::ႳႨ.ႼႰ.ႳႥ<galdaLio.PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<galdaLio.StrategyContext>(strategy, 737, 708), 265, 'œ'))
            {

                switch (global::ႳႨ.ႭႤ.ႣႷ<galdaLio.PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<galdaLio.StrategyContext>(strategy, 943, 906), 447, 406))
                {
                    case DeltaCurveProperty:
                        return chartData.DeltaCurve;

                    case GammaCurveProperty:
                        return chartData.GammaCurve;

                    case ThetaCurveProperty:
                        return chartData.ThetaCurve;

                    case VegaCurveProperty:
                        return chartData.VegaCurve;

                    case RhoCurveProperty:
                        return chartData.RhoCurve;

                }
            }

            return null;
        }

        public override void FullRedraw()
        {
            // The helper is called only with a non-null handle; otherwise a full redraw does
            // nothing.
            if (this.j.ႷႠ != null)
            {
                global::ႳႨ.ႼႣ.ႳႼ<EventWaitHandle>(this.j.ႷႠ, 389, 'ǿ');
            }
        }
    }
}
