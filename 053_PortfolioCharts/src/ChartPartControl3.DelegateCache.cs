/*
 * Thin static wrappers pass values to members of Bloomberg rates headers, portfolio view settings
 * and portfolio data, and forward a power-of-two calculation to calneVo.Extensions. Each one does
 * a single delegation with no other logic. Two nested classes run a resource-resolver hook in
 * their static constructors before they are first used. DelegateCache holds a singleton and a
 * label-formatter delegate slot, and PriceAverage measures squared distance from a stored center.
 */
using calneVo;
using galdaLio;
using System;
using System.Security;
using System.Text.RegularExpressions;
using IxroLio.UI;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl3 : AbstractPartControl
    {
        [SecuritySafeCritical]
        internal static void ApplyBenchmark<T0, T1>(T0 header, T1 benchmark, char seed, int token) where T0 : galdaLio.BloombergImport.DbBloombergRatesHeader where T1 : class
        {
            // The cast through object throws InvalidCastException for a non-string benchmark,
            // while null passes through unchanged.
            header.Benchmark = (string)(object)benchmark;
        }

        [SecuritySafeCritical]
        internal static int ComputeNextPowerOfTwo(int value, char seed, char token)
        {
            // The result comes entirely from NextPow2, so its handling of zero, negative or
            // overflowing input is decided there.
            return calneVo.Extensions.NextPow2(value);
        }

        [SecuritySafeCritical]
        internal static void ApplyDefaultSettings<T0>(T0 settings, short seed, int token) where T0 : galdaLio.Portfolio.PortfolioViewSettings
        {
            settings.SetDefault();
        }

        [SecuritySafeCritical]
        internal static void ApplyBondsDeltaRatio<T0>(T0 data, bool useRatio, char seed, char token) where T0 : galdaLio.Portfolio.PortfolioData
        {
            data.UseBondsDeltaRatio = useRatio;
        }

        [SecuritySafeCritical]
        internal static Regex GetRegex<T0>(T0 header, int seed, short token) where T0 : galdaLio.BloombergImport.DbBloombergRatesHeader
        {
            return header.Regex;
        }

        [Serializable]
        internal sealed class DelegateCache
        {
            public static readonly DelegateCache Instance;

            /// <summary>
            /// Starts as null, so it must be assigned before anything invokes it.
            /// </summary>
            public static Func<StrategyContext, string> LabelFormatter;

            [SecuritySafeCritical]
            static DelegateCache()
            {
                // Registration runs before Instance is built, so the resolver is in place by the
                // time the singleton is first read.
                SimulationOptions.RegisterResourceResolver();
                Instance = new DelegateCache();
            }

            public DelegateCache()
            {
            }

            internal string FormatLabel(galdaLio.Strategies.StrategyContext context)
            {
                // The result comes from TextDecoder.GetStrategyName, called with these fixed
                // arguments.
                return TextDecoder.GetStrategyName<galdaLio.Strategies.StrategyContext>(context, 619, 'ɲ');
            }
        }

        internal sealed class PriceAverage
        {
            public double Center;

            public PriceAverage()
            {
            }

            internal double SquaredDeviation(double value)
            {
                // With Center 10, an input of 13 gives 9, and so does 7, because squaring removes
                // the sign.
                return (value - Center) * (value - Center);
            }

            [SecuritySafeCritical]
            static PriceAverage()
            {
                // The runtime runs this once, before the first instance or static access.
                ChartPartControl.AttachResourceResolver();
            }
        }
    }
}
