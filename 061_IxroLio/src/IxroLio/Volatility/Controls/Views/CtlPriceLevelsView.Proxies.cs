// Proxies the trigger-levels view (CtlPriceLevelsView) calls and no file holds: written from its calls. The two
// multi-member readers pick the calculator's value by their key pair, as UiPropertyHelpers.GetTriggerDelta does for the
// deltas: each label shows one expiry leg's volatility and delta (first call, first put, second call, second put) and
// then the weighted call and put volatilities.
using IxroLio.Tools;

namespace IxroLio.Volatility.Controls.Charts
{
    public static partial class IVCompareDataSerializationSupport
    {
        internal static double GetTriggerVolatility<T0>(T0 calculator, char key1, int key2) where T0 : TriggerLevelsCalculator
        {
            switch ((key1 ^ key2) - 95)
            {
                case 0:
                    return calculator.Call1Volatility;
                case 1:
                    return calculator.PutWeightedVolatility;
                default:
                    return 0;
            }
        }
    }
}

namespace VolatilityCharts
{
    internal partial class ColorPickerForm
    {
        internal static double GetTriggerVolatility<T0>(T0 calculator, int key1, char key2) where T0 : TriggerLevelsCalculator
        {
            switch ((key2 ^ key1) - 45)
            {
                case 0:
                    return calculator.Put1Volatility;
                case 1:
                    return calculator.Put1Delta;
                case 2:
                    return calculator.Call2Volatility;
                case 3:
                    return calculator.Put2Volatility;
                case 4:
                    return calculator.CallWeightedVolatility;
                default:
                    return 0;
            }
        }
    }
}

namespace IxroLio.Volatility.Resources
{
    internal partial class ctlImpliedVolatilityStandard
    {
        internal static void RecalculateTriggerLevels<T0>(T0 calculator, char key1, int key2) where T0 : TriggerLevelsCalculator => calculator.ForceRecalculate();
    }
}

internal static partial class StringTable
{
    internal static void SetAutoSetIncrement<T0>(T0 input, bool value, char key1, int key2) where T0 : beeUI.beeDoubleInput => input.AutoSetIncrement = value;
    internal static string GetExpiry<T0>(T0 calculator, int key1, int key2) where T0 : TriggerLevelsCalculator => calculator.Expiry2;
}
