/*
 * A put calculator whose implied-volatility target is quoted relative to the underlying price: it
 * scales the target up before handing it to the inherited Black-Scholes search. Pricing and
 * sensitivities are inherited unchanged, while the constructors, CreateCopy and WriteState keep
 * this derived type and its own type code through copying and serialization. Two static helpers
 * run their real check only when a key/check XOR matches a fixed value.
 */
namespace elbeRen.BlackScholes
{
    using OptionPricing;
    using BlackScholes;
    using DataFeed;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Tracing;
    using System.Dynamic;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Security;

    public class OptionCalcBlackScholesPutFendetix : OptionCalcBlackScholesPut
    {
        public override double CalculateVolatility(double targetPrice, bool autoSet, int precision, double minVolatility, double maxVolatility, double underlyingVolatility)
        {
            double num = targetPrice;
            // A target of 0.05 with an underlying of 100 becomes 5; if IsValidInput rejects the
            // underlying price, the target is passed through unscaled.
            if (BarrierPricing2.IsValidInput(m_underlyingPrice, '\u0139', 291))
            {
                num = targetPrice * m_underlyingPrice;
            }
            return base.CalculateVolatility(num, autoSet, precision, minVolatility, maxVolatility, underlyingVolatility);
        }

        public OptionCalcBlackScholesPutFendetix()
        {
            m_class = OptionClass.OC_PUT;
            m_series = OptionSeries.OS_AMERICANSTYLE;
            m_method = OptionCalcMethod.OPTCALC_BLACKSCHOLES;
            m_futureOption = false;
        }

        public OptionCalcBlackScholesPutFendetix(OptionCalcBlackScholesPutFendetix rhs) : base(rhs)
        {
            m_class = OptionClass.OC_PUT;
            m_series = OptionSeries.OS_AMERICANSTYLE;
            m_method = OptionCalcMethod.OPTCALC_BLACKSCHOLES;
            m_futureOption = false;
        }

        public override OptionCalc CreateCopy()
        {
            // Building the derived type keeps copies using the scaled volatility search.
            OptionCalcBlackScholesPutFendetix fendetix = new OptionCalcBlackScholesPutFendetix(this);
            return fendetix;
        }

        internal override void WriteState(BinaryWriter binaryParam)
        {
            // The type code differs from the base put's, so the two classes are written
            // distinguishably.
            WriteTypeCode(binaryParam, 123983047);
        }

        [SecuritySafeCritical]
        internal static bool IsInfinite(double value, short key, char check)
        {
            // Returns true whenever key XOR check is not 73, without looking at value.
            if (((key ^ check) - 73) != 0)
            {
                return true;
            }
            return double.IsInfinity(value);
        }

        [SecuritySafeCritical]
        internal static NumberFormatInfo GetNumberFormat<T>(T culture, int key, short check) where T: CultureInfo
        {
            // Returns null unless check XOR key equals 2, so callers must handle a missing format.
            if (((check ^ key) - 2) != 0)
            {
                return null;
            }
            return culture.NumberFormat;
        }
    }
}
