namespace Cointegration {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using lorriTix.Resources.Forms;
    using lorriTix.Resources.Controls;
    using lorriTix.Resources.Forms.MainForm;
    using global::DataFeed;

    internal static partial class AngleMath {
        /// <summary>
        /// Convert two series in two arrays with point scaled to target period defined by gapmin
        /// </summary>
        /// <param name="datesAndPricesCur">Map periodID-reducedDate -> (index-in-serieCur, price)</param>
        /// <param name="datesAndPricesBase">Map periodID-reducedDate -> (index-in-serieBase, price)</param>
        public static bool AlignSeries(BarSerieInterface serieCur, BarSerieInterface serieBase, PeriodicityPair @base, ref double[] alignedPricesForNumerator, ref double[] alignedPricesForDenominator, ref double[] commons, 
            ref Dictionary<long/*date reduced to period*/, Tuple<int/*index in data*/, double/*price*/>> datesAndPricesCur,
            ref Dictionary<long/*date reduced to period*/, Tuple<int/*index in data*/, double/*price*/>> datesAndPricesBase, out bool common, ref double minGap) {

            // This stays false on every early return and on exceptions, so callers only see true
            // when a recent bar was found.
            common = false;

            try {
                // Check if there is enough bars in both series 
                if (serieCur == null || serieBase == null || serieCur.Count < 10 || serieBase.Count < 10) return false;

                if (datesAndPricesCur == null || datesAndPricesBase == null) return false;

                if (@base == null) return false;

                // The result is forced to at least 1 because it is used as a modulus below, and a
                // zero or negative value would throw or misplace buckets.
                int gapmin = Views.GetPeriodGap(@base, 571, 628);
                if (gapmin < 1)
                    gapmin = 1;

                // Clear the maps
                datesAndPricesCur.Clear();
                datesAndPricesBase.Clear();


                // Declare arrays
                double[] d0 = null;
                double[] op = null;
                double[] hi = null;
                double[] lo = null;
                double[] cl = null;
                double[] vo = null;

                // Get series data
                PairSettings.FillBarArrays(serieCur, serieCur.Count, ref d0, ref op, ref hi, ref lo, ref cl, ref vo, '\u0097', 136);

                int x = d0.Length;
                int ind = x - 1;

                for (int i = 0; i < x; i++) {

                    // The previous close must be nonzero so the ratio never divides by zero. The
                    // ratio is a percentage of the previous close: 80 to 100 gives 125, which is
                    // inside the 70..130 band.
                    if (i > 0 && Math.Abs(cl[i - 1]) > double.Epsilon) {
                        double ch = cl[i] * 100 / cl[i - 1];

                        // Abnormal price jump before the last bar: double the minimum gap
                        if ((ch < 70 || ch > 130) && i != ind)
                            minGap *= 2;
                    }

                    long da = TicksToEpochSeconds(d0[i]);
                    // Rounds the epoch seconds down to the bucket start. With gapmin 300, a bar at
                    // 1000 s gives a remainder of 100 and falls into bucket 900.
                    long defa = da % gapmin;
                    da -= defa;

                    // When several bars fall into the same bucket, the later one replaces the
                    // earlier, so each bucket keeps the last bar's index and close.
                    if (datesAndPricesCur.ContainsKey(da))
                        datesAndPricesCur.Remove(da);
                    datesAndPricesCur.Add(da, new Tuple<int, double>(i, cl[i])); // current
                }

                // Same for base asset 
                PairSettings.FillBarArrays(serieBase, serieBase.Count, ref d0, ref op, ref hi, ref lo, ref cl, ref vo, 'ǣ', 508);

                x = d0.Length;
                ind = x - 1;

                for (int i = 0; i < x; i++) {

                    if (i > 0 && Math.Abs(cl[i - 1]) > double.Epsilon) {
                        double ch = cl[i] * 100 / cl[i - 1];

                        // Abnormal price jump before the last bar: double the minimum gap
                        if ((ch < 70 || ch > 130) && i != ind)
                            minGap *= 2;
                    }

                    long da = TicksToEpochSeconds(d0[i]);
                    long defa = da % gapmin;
                    da -= defa;

                    if (datesAndPricesBase.ContainsKey(da))
                        datesAndPricesBase.Remove(da);
                    datesAndPricesBase.Add(da, new Tuple<int, double>(i, cl[i])); // Base asset
                }

                // Create a dictionary to store intersections
                var seriesAssetIntersect = new Dictionary<long, Tuple<double, double>>();
                
                // Only time buckets present in both maps are paired. Keys are bucket starts, so
                // bars of the two assets at slightly different times within one bucket still
                // match.
                var keys = datesAndPricesCur.Keys.Intersect(datesAndPricesBase.Keys).ToList();

                foreach (long d in keys) { // in key is a time associated to a Price Current Asset and Price Base Asset
                    datesAndPricesCur.TryGetValue(d, out var itm); // for each companion day retrieves prices named ondexes
                    datesAndPricesBase.TryGetValue(d, out var ibm);

                    // A null entry in either map drops the bucket from both maps, so it can never
                    // count toward the recent-bar check.
                    if (itm == null || ibm == null) {
                        datesAndPricesCur.Remove(d);
                        datesAndPricesBase.Remove(d);
                    } else {
                        var ime = new Tuple<double, double>(itm.Item2, ibm.Item2);
                        if (seriesAssetIntersect.ContainsKey(d)) {
                            seriesAssetIntersect.Remove(d);
                        }

                        seriesAssetIntersect.Add(d, ime); // for this d value, retrieves prices
                    }
                }

                // Check whether a series has a bar among its last bars
                int i_min = serieCur.Count - 11;
                int i_max = serieCur.Count - 2;

                // The current map only holds surviving, deduplicated buckets, so this looks at
                // each bucket's last bar index, not at every bar.
                foreach (var curData in datesAndPricesCur) {
                    var index = curData.Value.Item1;
                    if (index >= i_min && index <= i_max) {
                        common = true;
                        break;
                    }
                }

                // The base series is only checked when the current series has no recent bar;
                // either one is enough to set the flag.
                if (common == false) {
                    i_min = serieBase.Count - 11;
                    i_max = serieBase.Count - 2;

                    foreach (var curData in datesAndPricesBase) {
                        var index = curData.Value.Item1;
                        if (index >= i_min && index <= i_max)
                        {
                            common = true;
                            break;
                        }
                            
                    }
                }

                // Keep only recent bars
                var dates = seriesAssetIntersect.Keys
                    .Skip(Math.Max(0, seriesAssetIntersect.Keys.Count - 1500))
                    .OrderBy(new Func<long, long>(ConverterHolder.Instance.ConvertTicks))
                    .ToList();

                int count = dates.Count;
                // At least three shared buckets are needed. Before this point the ref output
                // arrays are left untouched, but both maps have already been cleared and refilled.
                if (count < 3) return false;

                // OK, prepare data for cointegration
                alignedPricesForNumerator = CreateFilled(count, double.NaN); // Numerator, current asset
                alignedPricesForDenominator = CreateFilled(count, double.NaN); // Base Asset
                commons = CreateFilled(count, double.NaN);

                int it = 0;

                // Every date comes from the intersection's keys, so the lookup always succeeds and
                // it ends at count. Any unwritten slots would stay NaN.
                foreach (long dr in dates) {// for each companion day retrives prices named indexes
                    if (!seriesAssetIntersect.TryGetValue(dr, out var prices)) {
                        continue;
                    }
                    // commons holds .NET ticks converted back from the epoch-second bucket key, so
                    // it matches the bucket start rather than the original bar time.
                    commons[it] = FromEpochTicks(dr).Ticks;
                    alignedPricesForNumerator[it] = prices.Item1; // filli the two arrays with prices
                    alignedPricesForDenominator[it] = prices.Item2;
                    it++;
                }

                return true;

            } catch (Exception ex) {
                zalneBex.Logger.Overspread.Error(ex);
            }

            return false;
        }
        /// <summary>
        /// Returns the last element of <see cref="c"/>, if no values return <see cref="e"/>
        /// </summary>
        public static double LastValueOrDefault(double[] c, double e = double.NaN) {
            double rv;
            try {
                if (c == null)
                    rv = e;
                else if (c.Length < 1)
                    rv = e;
                else
                    rv = c[c.Length - 1];
            } catch (Exception ex) {
                PairSettings.GetLogger(498, 'ǂ').Error(ex);
                // On the error path the result is 0, not the default value e.
                rv = 0;
            }
            return rv;
        }
        /// <summary>
        /// Creates a <see cref="Double"/> array with length <see cref="c"/> 
        /// and sets each array position to value <see cref="e"/>
        /// </summary>
        /// <param name="c">the desired array length</param>
        /// <param name="e">the value to set the array positions</param>
        public static double[] CreateFilled(int c, double e = double.NaN) {
            double[] rv;
            try {
                // For a zero or negative length this returns null, not an empty array, so callers
                // must check for null.
                if (c < 1) return null;
                Array values = new double[c];
                for (int i = 0; i < c; i++) {
                    (values as double[])[i] = e;
                }

                rv = (double[])values;
            } catch (Exception ex) {
                PairSettings.GetLogger(945, '\u0381').Error(ex);
                rv = null;
            }
            return rv;
        }
    }
}
