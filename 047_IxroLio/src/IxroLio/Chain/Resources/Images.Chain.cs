// Called by the chain rows (OptionChainRow): the volatility solve and the gamma read.
namespace IxroLio.Chain.Resources
{
    internal sealed partial class Images
    {
        internal static double ComputeVolatility<T0>(T0 calc, double targetPrice, bool autoSet, int precision, double minVolatility, double maxVolatility, double underlyingVolatility, int key, int salt) where T0 : elbeRen.OptionCalc
        {
            return calc.CalculateVolatility(targetPrice, autoSet, precision, minVolatility, maxVolatility, underlyingVolatility);
        }

        internal static double ComputeGamma<T0>(T0 calc, int key, char salt) where T0 : elbeRen.OptionCalc
        {
            return calc.Gamma;
        }
    }
}
