// Rounding used by the backtester (Calcoli.ArroundDecimal); not in the source. The other version of
// the same step (BackTester.2.cs) rounds the same value to 2 decimals.
using System;

namespace fenviLin
{
    internal static class Calcoli
    {
        internal static double ArroundDecimal(double value) => Math.Round(value, 2);
    }
}
