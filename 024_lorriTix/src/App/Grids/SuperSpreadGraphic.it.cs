/*
 * Aligns two bar series on a shared time grid so their values can be compared point by point.
 * TryAlignSeries reads each series' open times and v values, floors each time to a multiple of the
 * periodicity in seconds, and keys each bar into the caller's dictionaries. Keys found in both
 * series become value pairs, which are sorted by time and copied into three arrays of equal
 * length. It also reports whether any kept bar index falls in a window near the end of either
 * series. LastValueOrDefault and CreateFilledArray are helpers that return a fallback value in
 * place of failing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using zalneBex;

namespace App.Grids
{
    internal static partial class AngleHelper
    {
        /// <summary>
        /// Returns false on null inputs, a PeriodInt below 10, fewer than three shared time keys,
        /// or any exception, which is logged. pairs_b and pairs_q are cleared and refilled, so the
        /// caller's earlier entries are lost. On success the three ref arrays are replaced by new
        /// arrays of length N.
        /// </summary>
        public static bool TryAlignSeries(BarSerieInterface serie_b, BarSerieInterface serie_q, PeriodicityPair periodicity_q, ref double[] values_b, ref double[] values_q, ref double[] dates, ref Dictionary<long, Tuple<int, double>> pairs_b, ref Dictionary<long, Tuple<int, double>> pairs_q, out bool barByBar_analysis, ref double step)
        {
            bool res;
            int period;

            barByBar_analysis = false;
            try
            {
                if (serie_b == null || serie_q == null)
                {
                    return false;
                }
                if (serie_b.PeriodInt < 10 | serie_q.PeriodInt < 10)
                {
                    return false;
                }
                if (pairs_b == null || pairs_q == null)
                {
                    return false;
                }
                if (periodicity_q == null)
                {
                    return false;
                }

                // The periodicity in seconds is the bucket size; anything below 1 becomes 1, so
                // the modulo used for flooring never divides by zero.
                period = periodicity_q.GetSeconds();
                if (period < 1)
                {
                    period = 1;
                }

                pairs_b.Clear();
                pairs_q.Clear();

                double[] oi = null, h = null, l = null, c = null, v = null, oi1 = null;
                serie_b.GetSeries(serie_b.PeriodInt, ref oi, ref h, ref l, ref c, ref v, ref oi1);

                var len = oi.Length;
                var len_1 = len - 1;


                for(int i=0; i< len; i++)
                {
                    // Bars whose previous v is near zero are skipped to avoid dividing by it. Each
                    // other bar, except the last, that moves more than 30% from the previous one
                    // doubles step; for example, 100 followed by 140 gives 140, so step doubles.
                    if (i > 0 && Math.Abs(v[i - 1]) > double.Epsilon)
                    {
                        var change = v[i] * 100d / v[i - 1];
                        if ((change < 70d || change > 130d) && i != len_1)
                            step = step * 2d;
                    }

                    var timeValue_floor = TicksToUnixSeconds(oi[i]);
                    // Floors to the bucket start: with period 300, a time of 1000 gives 1000 - 100
                    // = 900.
                    timeValue_floor = timeValue_floor - timeValue_floor % period;

                    // When several bars fall into one bucket, the later bar replaces the earlier
                    // one, keeping its index and v.
                    if (pairs_b.ContainsKey(timeValue_floor))
                        pairs_b.Remove(timeValue_floor);
                    pairs_b.Add(timeValue_floor, new Tuple<int, double>(i, v[i]));
                }

                // Repeats the same bucketing for the second series, reusing the local arrays.
                serie_q.GetSeries(serie_q.PeriodInt, ref oi, ref h, ref l, ref c, ref v, ref oi1);
                len = oi.Length;
                len_1 = len - 1;


                for (int i = 0; i < len; i++)
                {
                    if (i > 0 && Math.Abs(v[i - 1]) > double.Epsilon)
                    {
                        var change = v[i] * 100d / v[i - 1];
                        if ((change < 70d || change > 130d) && i != len_1)
                            step = step * 2d;
                    }

                    var timeValue_floor = TicksToUnixSeconds(oi[i]);
                    timeValue_floor = timeValue_floor - timeValue_floor % period;

                    if (pairs_q.ContainsKey(timeValue_floor))
                        pairs_q.Remove(timeValue_floor);
                    pairs_q.Add(timeValue_floor, new Tuple<int, double>(i, v[i]));
                }

                var pairs_cl = new Dictionary<long, Tuple<double, double>>();

                // Only buckets present in both series are paired; pairs_cl maps each one to its (b
                // value, q value).
                var ls = pairs_b.Keys.Intersect(pairs_q.Keys).ToList();

                foreach (var key in ls)
                {
                    Tuple<int, double> bo;
                    pairs_b.TryGetValue(key, out bo);
                    
                    Tuple<int, double> qo;
                    pairs_q.TryGetValue(key, out qo);

                    if (bo == null || qo == null)
                    {
                        pairs_b.Remove(key);
                        pairs_q.Remove(key);
                    }

                    var d = new Tuple<double, double>(bo.Item2, qo.Item2);
                    if(pairs_cl.ContainsKey(key))
                        pairs_cl.Remove(key);

                    pairs_cl.Add(key, d);
                }

                // With a PeriodInt of 100 the window is indices 89 to 98. The flag becomes true if
                // any kept bar of b lies in that window; otherwise q is checked the same way.
                var index_min = serie_b.PeriodInt - 11;
                var index_max = serie_b.PeriodInt - 2;

                foreach (var pair in pairs_b)
                {
                    var index = pair.Value.Item1;

                    if (index >= index_min && index <= index_max)
                    {
                        barByBar_analysis = true;
                        break;
                    }
                }

                if (!barByBar_analysis)
                {
                    index_min = serie_q.PeriodInt - 11;
                    index_max = serie_q.PeriodInt - 2;

                    foreach (var pair in pairs_q)
                    {
                        var index = pair.Value.Item1;

                        if (index >= index_min && index <= index_max)
                        {
                            barByBar_analysis = true;
                            break;
                        }
                    }
                }

                // Keeps the last 1500 keys in pairs_cl's enumeration order and then sorts them
                // ascending by time. For example, 1600 keys skip the first 100.
                var pairs_cl_list1 = pairs_cl.Keys.Skip(Math.Max(0, pairs_cl.Keys.Count - 1500)).OrderBy(x => x).ToList();
                    
                var N = pairs_cl_list1.Count;

                // The ref arrays are left untouched on this path.
                if (N < 3)
                {
                    return false;
                }

                values_b = CreateFilledArray(N);
                values_q = CreateFilledArray(N);
                dates = CreateFilledArray(N);

                int zzx = 0;
                foreach (var timeValue1 in pairs_cl_list1)
                {
                    if (!pairs_cl.TryGetValue(timeValue1, out var values)) continue; 

                    // Stores the ticks of the bucket start, not the bar's original time.
                    dates[zzx] = UnixSecondsToDateTime(timeValue1).Ticks;

                    values_b[zzx] = values.Item1;
                    values_q[zzx] = values.Item2;
                    zzx++;
                }
                res = true;
 
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
                return false;
            }
            return res;
        }

        public static double LastValueOrDefault(double[] v, double _default = double.NaN) 
        {
            double value;
            try
            {
                // Null or empty input returns _default, which is NaN unless the caller passes a
                // value. The exception path returns 0 instead.
                if (v == null || v.Length < 1) return _default;

                value = v[v.Length - 1];
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
                return 0;
            }
            return value;
        }
        public static double[] CreateFilledArray(int N, double _default = double.NaN) 
        {
            double[] values;
            try
            {
                // A count below 1 yields null. Otherwise every slot starts at _default, so any
                // slot a caller never writes stays NaN.
                if (N < 1) return null;

                values = new double[N];

                for (int i = 0; i < N; i++)
                {
                    values[i] = _default;
                }
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
                return null;
            }
            return values;
        }
    }
}
