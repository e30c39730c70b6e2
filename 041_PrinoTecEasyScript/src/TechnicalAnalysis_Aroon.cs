using System.Collections.Concurrent;
using System.Threading.Tasks;
////////////////////////////////////////////////////////////////////////////////
// TechnicalAnalysis_Aroon.cs
// A trend is just beginning when the price hits a new 20-day high.
// An uptrend is underway as long as new 20-day highs occur frequently.
// In a downtrend, new 20-day lows are frequent.
// A trend reversal begins whenever the price fails to make a new high or
// low within a 20-day window.
// Tushar Chande formalized the notion of counting the number of periods
// since the last 20-day high or low with his Aroon Indicator.
////////////////////////////////////////////////////////////////////////////////
namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Calculate the Aroon (helps identify when trends are starting or
        /// ending) and the Utad (the period distance to the up data) and the
        /// UTdd (the period distance to the down date)
        /// </summary>
        /// <param name="high">The high data</param>
        /// <param name="low">The low data</param>
        /// <param name="periods">The number of periods to analyze</param>
        /// <returns>The Aroon result as TaSdkFields</returns>
        public static ConcurrentDictionary<string, TaSdkField> Aroon(TaSdkField high, TaSdkField low, int periods)
        {
            int size = GetSize(high);
            TaSdkField ARN = new TaSdkField(size, "ARN");
            TaSdkField UTAD = new TaSdkField(size, "UTAD");
            TaSdkField UTDD = new TaSdkField(size, "UTDD");

            ConcurrentDictionary<string, TaSdkField> response = new ConcurrentDictionary<string, TaSdkField>();
            response.AddOrUpdate(UTAD.Name, UTAD, (key, oldValue) => UTAD);
            response.AddOrUpdate(UTDD.Name, UTDD, (key, oldValue) => UTDD);
            response.AddOrUpdate(ARN.Name, ARN, (key, oldValue) => ARN);

            if ((periods < 1) || (periods > size)) return response;

            // Each bar reads only the inputs and writes only its own index, so bars can be
            // computed in parallel.
            Parallel.For(periods, size, i => {
                UTAD.Initialize(i);
                // The search starts at the oldest bar of the window and moves toward the current
                // bar, stopping at the first bar whose high beats the oldest high.
                int UTAD_High_StartItem = i - periods;
                for (int p = periods - 1; p > 0; p--)
                {
                    UTAD.Initialize(i, p - 1);
                    // Strict comparison: a high equal to the oldest one does not count, so a flat
                    // window leaves UTAD at its initialized value.
                    if (high.Data[i - p] > high.Data[UTAD_High_StartItem])
                    {
                        // p is the distance back from the current bar; the oldest bar itself (p =
                        // periods) is never stored.
                        UTAD.Data[i] = p;
                        UTAD_High_StartItem = i - p;
                        break;
                    }
                }

                UTDD.Initialize(i);
                int UTDD_Low_StartItem = i - periods;
                for (int p = periods - 1; p > 0; p--)
                {
                    UTDD.Initialize(i, p - 1);
                    // Mirrors the high search with a strict lower-than test on lows.
                    if (low.Data[i - p] < low.Data[UTDD_Low_StartItem])
                    {
                        UTDD.Data[i] = p;
                        UTDD_Low_StartItem = i - p;
                        break;
                    }
                }

                // Aroon
                ARN.Initialize(i);
                // Positive when the qualifying high is further back than the low. Example: UTAD 5
                // and UTDD 2 give ARN 3.
                ARN.Data[i] = (UTAD.Data[i] - UTDD.Data[i]);
            });

            return response;
        }
    }
}
