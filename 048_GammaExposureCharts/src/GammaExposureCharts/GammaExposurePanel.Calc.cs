using elbeRen;
using DataFeed;
using System.Security;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;

namespace GammaExposureCharts
{
    // pieces of GammaExposurePanel.StyleProxies.cs and .EventHandlers.cs: the proxies the gamma exposure calculator and charts call (ColorWithAlpha and
    // ApplyMathOperation stand in GammaExposurePanel.EventHandlers.cs)
    internal sealed partial class GammaExposurePanel
    {
        [SecuritySafeCritical]
        internal static OptionCalc GetOptionCalc<T0>(T0 chainElement, char key1, int key2) where T0 : OptionChainElement
        {
            // OptionCalc.CreateOptionCalc (023's chain-element factory, OptionPricing/OptionCalcHelpers.cs) is left out of
            // that part: the Black-Scholes calculator of the element's series, at its expiry and strike.
            if (chainElement == null)
                return null;
            OptionCalc calc = chainElement.Series == OptionSeries.CALL ? new OptionCalcBlackScholesCall() : new OptionCalcBlackScholesPut();
            calc.ExpiryDate = chainElement.Expiry;
            calc.Strike = chainElement.Strike;
            return calc;
        }

        [SecuritySafeCritical]
        internal static bool NeedsFullRecalc<T>(T context, int keyA, char keyB) where T : StrategyContext
        {
            // A key mismatch reports that a full recalculation is needed, so a wrong pair costs
            // extra work but never skips a recalculation.
            if ((keyB ^ keyA) - 20 != 0)
            {
                return true;
            }
            return context.FullRecalcFromCalendar;
        }

        [SecuritySafeCritical]
        internal static void SetDataPointLabel<TValue, TTarget>(TTarget target, TValue value, char keyA, short keyB) where TValue : class where TTarget : DataPointCustomProperties
        {
            // A key result of 0, 1 or 2 picks the axis label, custom properties or legend text.
            // Any other result leaves the target unchanged. The value is cast to string, so it
            // must be a string or null.
            switch ((keyB ^ keyA) - 29)
            {
                case 0:
                    target.AxisLabel = (string)(object)value;
                    break;
                case 1:
                    target.CustomProperties = (string)(object)value;
                    break;
                case 2:
                    target.LegendText = (string)(object)value;
                    break;
            }
        }
    }
}
