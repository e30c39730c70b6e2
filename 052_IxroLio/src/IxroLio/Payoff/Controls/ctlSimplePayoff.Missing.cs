// Members that ctlSimplePayoff and the classes it uses call and no
// file holds. Each says what it is; the README names the ones that do the least their callers need.
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.GammaExposure.Classes;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff
    {
        // Its body is in no file, and what it computes from the strategy and the price (ctlSimplePayoff.InfoBar, the info bar's
        // Offset) can't be worked out: the least its caller needs.
        private double IVAdjustedByTimeToExpiration(StrategyContext strategy, double price)
        {
            return 0d;
        }
    }

    public partial class ctlChartsCompound
    {
        // Key-switched on a ^ b. 37 and 38 are the Monte Carlo simulation's lowest and highest final prices
        // (ctlXHistoryRiskReward.PayoffRendering's simulated lower/upper level lines, which the left-out other version draws from
        // MontecarloSimulation.GetFinalPricesExtremes). 40 (INT_FullRedraw's isSpotInvariant, which shows Titles[4]) and 36
        // (ctlXHistoryRiskReward.Overrides: tints the payoff area when above zero) are not pinned by their call sites: 0.
        internal static double GetStrategyValue(StrategyContext strategy, int a, int b)
        {
            int key = a ^ b;
            if ((key == 37 || key == 38) && strategy.MontecarloSimulation != null)
            {
                double lowest, highest;
                strategy.MontecarloSimulation.GetFinalPricesExtremes(out lowest, out highest);
                return key == 37 ? lowest : highest;
            }
            return 0d;
        }
    }
}

namespace IxroLio.Payoff.Forms
{
    public partial class frmPayoffTemplateSettings
    {
        // Key-switched on a ^ b: 26 (InfoBarData.GetGammaValue) and 27 (GetGammaLevel) take two different figures of the
        // gamma exposure that their callers do not pin: not pinned, so 0.
        internal static double GetGammaExposureValue<T0>(T0 data, int a, int b) where T0 : GammaExposureData
        {
            return 0d;
        }
    }
}

namespace Support
{
    internal sealed partial class PayoffSettingsControl
    {
        // 027's Underlying.ReCalculateStdDev (the other version's panel calls underlying.RecalculateStdDev() at the same place).
        internal static void RecalculateStdDev<T0>(T0 underlying, int a, int b) where T0 : Underlying
        {
            underlying.ReCalculateStdDev();
        }
    }

    // The loggers PayoffTemplateControl (Program.Logger.Log) and PayoffSettingsPanel2 (static Logger.Debug) name; no file
    // holds them. Nested in their callers (a Support.Logger would clash with zalneBex.Logger where both are imported); they
    // write to the program's main log, as 059's written Logger does.
    sealed partial class PayoffTemplateControl
    {
        private static class Program
        {
            internal static class Logger
            {
                internal static void Log(string message)
                {
                    zalneBex.Logger.Main.Debug(message);
                }
            }
        }
    }

    internal sealed partial class PayoffSettingsPanel2
    {
        private static class Logger
        {
            internal static void Debug(string message)
            {
                zalneBex.Logger.Main.Debug(message);
            }
        }
    }
}
