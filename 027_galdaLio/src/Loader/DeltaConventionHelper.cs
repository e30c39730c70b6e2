/*
 * Copies values from option and dividend objects only when two key arguments satisfy an XOR check,
 * after a resolver is registered once in the static constructor.
 */
using DataFeed;
using System;
using elbeRen;
using galdaLio.Options.FX;
using renlaVel;
using System.Security;

namespace Loader
{
    internal sealed class DeltaConventionHelper
    {
        [SecuritySafeCritical]
        static DeltaConventionHelper()
        {
            // Runs once before the type is first used, so registration precedes either static
            // method.
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        public double Strike;
        public double Volatility;
        public double Multiplier = 1.0;

        [SecuritySafeCritical]
        internal static void ApplyDeltaConvention<T>(T calc, FXDeltaConvention 
            convention, short key1, short key2) where T : OptionCalc
        {
            // Example: key1 60 and key2 0 give 60, so the convention is set; otherwise calc is
            // left unchanged.
            if ((key1 ^ key2) - 60 == 0)
            {
                calc.DeltaConvention = convention;
            }
        }

        [SecuritySafeCritical]
        internal static DateTime GetNextDividendDate<T>(T dividends, short key1, char key2) where 
            T : Dividends 
        {
            DateTime nextDate = default(DateTime);

            // The char is widened to int; a mismatch returns default(DateTime).
            if ((key2 ^ key1) - 77 == 0)
            {
                nextDate = dividends.NextDividendDate;
            }

            return nextDate;
        }
    }
}
