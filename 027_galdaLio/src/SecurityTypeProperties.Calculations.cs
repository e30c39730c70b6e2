/*
 * Helpers that pick a result by XOR-ing two integer arguments and comparing the outcome with a
 * fixed value. They can concatenate three strings, set an OptionCalc's Exotic flag, read one of
 * several OptionCalc values, or read a bar series' last price. When the XOR does not match, each
 * one returns null, leaves the object unchanged or returns a fixed constant.
 */
using elbeRen;

namespace galdaLio
{
    public partial class SecurityTypeProperties
    {
        /// <summary>
        /// Each argument is cast with as, so an argument that is not a string adds nothing to the
        /// concatenation. The result is null unless key XOR selector is 121, for example key 120
        /// with selector 1.
        /// </summary>
        internal static string JoinThreeStrings<T0, T1, T2>(T1 symbol, T0 text, T2 suffix, int key, int selector)
            where T0 : class
            where T1 : class
            where T2 : class
        {
            string tooltip = null;

            if ((key ^ selector) == 121)
            {
                tooltip = (symbol as string) + (text as string) + (suffix as string);
            }

            return tooltip;
        }

        internal static void ApplyExoticFlag<T0>(T0 optionCalc, bool exotic, short key, int selector) where T0 : OptionCalc
        {
            if ((selector ^ key) == 82)
            {
                optionCalc.Exotic = exotic;
            }
        }

        internal static double ReadOptionRisk<T0>(T0 optionCalc, int selector, char key) where T0 : OptionCalc
        {
            double retVal;

            // Subtracting 73 maps an XOR result of 73, 74 or 75 onto the three readings. Any other
            // result, including one below 73, goes to the default constant.
            switch ((key ^ selector) - 73)
            {
                case 0:
                    retVal = optionCalc.UnderlyingPrice;
                    break;
                case 1:
                    retVal = optionCalc.Veta;
                    break;
                case 2:
                    retVal = optionCalc.LowerBarrier;
                    break;
                default:
                    retVal = 0.25443131549885223;
                    break;
            }

            return retVal;
        }

        internal static double ReadOptionMetric<T0>(T0 optionCalc, char key, int selector) where T0 : OptionCalc
        {
            double retVal;

            // This uses the same scheme with base 27: an XOR of 27 reads DaysToExpiry, 28 reads
            // Delta and 29 reads GammaUnderlyingRatio.
            switch ((selector ^ key) - 27)
            {
                case 0:
                    retVal = optionCalc.DaysToExpiry;
                    break;
                case 1:
                    retVal = optionCalc.Delta;
                    break;
                case 2:
                    retVal = optionCalc.GammaUnderlyingRatio;
                    break;
                default:
                    retVal = 0.018958404808629183;
                    break;
            }

            return retVal;
        }

        internal static double ReadLastPrice<T0>(T0 barSerie, char key, short selector) where T0 : DataFeed.BarSerieInterface
        {
            double retVal;

            if ((selector ^ key) - 9 == 0)
            {
                retVal = barSerie.GetLastPrice();
            }
            else
            {
                retVal = 0.4465621529598124;
            }

            return retVal;
        }
    } // SecurityTypeProperties
} // galdaLio
