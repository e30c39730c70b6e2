// Proxy wrappers that the volatility calculator (and the option evaluator beside it) call, in the classes the calls name;
// no file of the part holds them. Each does what its name and arguments say; where one name sets several inputs, the
// keys (key1 ^ key2) choose the input, and only the cases that a call with named inputs pins are written.
using System;
using elbeRen;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluator
    {
        // ctlOptionEvaluatorStandAlone.Properties called the same proxy (key 13) GetDatePart; its calls are pointed here.
        internal static DateTime ႥႠ(ref DateTime date, int key1, char key2)
        {
            return date.Date;
        }
    }

    public partial class DpdCalculator
    {
        internal static DateTime GetNextExpiryDate(DateTime startDate, Expiries.ExpiryMode mode, int key1, char key2)
        {
            return Expiries.GetNextExpiry(startDate, mode);
        }

        internal static double GetTotalHours(ref TimeSpan span, int key1, int key2)
        {
            // Key 30: the result goes to AddSeconds (ctlVolatilityCalculator.Calculate) and AddSecondsTo
            // (ctlOptionEvaluatorStandAlone.SaveCalcInputs), so it is the span in seconds. Any other key: the hours the name says.
            if ((key1 ^ key2) == 30)
                return span.TotalSeconds;
            return span.TotalHours;
        }
    }

    public partial class ProbabilityMapCalculator
    {
        internal static void SetOptionParameters<T0>(T0 calculator, double value, int key1, char key2) where T0 : OptionCalc
        {
            // ctlOptionEvaluatorStandAlone.OptionResults (ApplyOptionSettings) pins the keys: it hands OptionSettings.Strike with
            // key 70, OptionSettings.RiskFreeRate with 71 and OptionSettings.ForeignRiskFreeRate with 72.
            switch ((key1 ^ key2) - 70)
            {
                case 0:
                    calculator.Strike = value;
                    break;
                case 1:
                    calculator.RiskFreeRate = value;
                    break;
                case 2:
                    calculator.ForeignRiskFreeRate = value;
                    break;
            }
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class PIEntry
    {
        internal static void SetCalcEnabled<T0>(T0 calculator, bool enabled, int key1, char key2) where T0 : OptionCalc
        {
            calculator.CalcEnabled = enabled;
        }
    }

    public partial class CtlPremiumIntelligence
    {
        internal static void SetAnalysisDate<T0>(T0 calculator, DateTime analysisDate, int key1, char key2) where T0 : OptionCalc
        {
            calculator.AnalysisDate = analysisDate;
        }
    }
}
