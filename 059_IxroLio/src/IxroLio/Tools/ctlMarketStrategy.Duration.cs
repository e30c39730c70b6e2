using System;

namespace IxroLio.Tools
{
    // piece of ctlMarketStrategy.ControlProxies.cs: the duration proxy the option links call
    public partial class ctlMarketStrategy
    {
        /// <summary>
        /// The selector is the XOR of the two chars minus 26: 0 gives days, 1 milliseconds, 2
        /// minutes. For example, 'A' (65) XOR '[' (91) is 26, which selects days.
        /// </summary>
        internal static double GetDurationInUnit(ref TimeSpan duration, char unitA, char unitB)
        {
            switch ((unitB ^ unitA) - 26)
            {
                case 0:
                    return duration.TotalDays;
                case 1:
                    return duration.TotalMilliseconds;
                case 2:
                    return duration.TotalMinutes;
                // Any other pair returns this fixed constant instead of throwing, so callers must
                // pass a matching pair.
                default:
                    return 0.37628684045982375;
            }
        }
    }
}
