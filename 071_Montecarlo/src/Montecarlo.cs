/*
 * Simulates many random price paths from one starting price and answers how often those paths end
 * above, below or between given levels, or pass them along the way. Each generator fills a fresh
 * MontecarloData and publishes it to m_data in one assignment. That snapshot holds a row-major
 * matrix of ys paths by xs steps, each path's last value, the extreme values and the parameters of
 * the run. Every query reads m_data.Value once into a local and works only on that snapshot. Paths
 * are built step by step through GetValore, which draws from one shared generator under mt_locker
 * because Parallel.For runs rows on many threads. SlideTo moves an existing snapshot by an
 * additive offset instead of regenerating it, and the sized Genera calls it when the variance and
 * sizes match the previous run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Numerics;
using System.Runtime.CompilerServices;
using calneVo;
using MersenneTwister;

namespace Montecarlo
{
    public class Montecarlo
    {
        #region Constants
        /// <summary>
        /// Serves three roles: the tolerance for "same variance" in Genera, the relative
        /// start-shift tolerance in SlideTo, and the factor for the lower price floor (start 100
        /// gives a floor of 100 * 0.00001 = 0.001).
        /// </summary>
        private const double MONTECARLO_RECALC_THRESHOLD = 0.00001; // when to recalc montecarlo part in slideTo()
        /// <summary>
        /// Only GeneraProgress applies this cap and MAX_DAYS_PER_SIMULATION; the sized Genera caps
        /// columns at 100 instead.
        /// </summary>
        public const int MAX_SIMULATIONS = 100_000;
        public const int MAX_DAYS_PER_SIMULATION = 2_500;
        /// <summary>
        /// GeneraProgress and the end-condition Genera clamp centerProb into [0.3, 0.7], so 0.9
        /// becomes 0.7 and 0.1 becomes 0.3.
        /// </summary>
        private const double MIN_DIRECTION_PROBABILITY = 0.3;
        private const double MAX_DIRECTION_PROBABILITY = 0.7;
        #endregion

        #region Private data
        /// <summary>
        /// One generator is shared by all threads of a run; it is only read inside GetValore under
        /// mt_locker.
        /// </summary>
        [NonSerialized] private System.Random mt;

        /// <summary>
        /// Creates a new generator with a fresh seed, in the same way as the constructor, because
        /// the NonSerialized field is not part of serialized state.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            // Takes bytes 12 to 15 of a new random Guid as an Int32 seed, so every instance draws
            // a different sequence and runs are not reproducible.
            int seed = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 12);

            mt = MersenneTwister.DsfmtRandom.Create(seed);
        }

        /// <summary>
        /// Starts as an empty MontecarloData whose arrays are null, so queries made before any
        /// generation fall into their null checks and return 0 or null. Generators replace the
        /// whole object and never edit a published one in place.
        /// </summary>
        private readonly ThreadSafeObject<MontecarloData> m_data = new ThreadSafeObject<MontecarloData>(new MontecarloData());
        /// <summary>
        /// Guards mt only; the bounds and the shared results of GeneraProgress use a separate local
        /// lock.
        /// </summary>
        private readonly object mt_locker = new object();
        #endregion

        #region Construction
        /// <summary>
        /// Seeds the generator from a random Guid, so two instances created together still produce
        /// different paths.
        /// </summary>
        public Montecarlo()
        {
            int seed = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 12);

            mt = MersenneTwister.DsfmtRandom.Create(seed);
        }
        #endregion

        #region Private classes
        #region Private classe contenente i dati aggiornabili
        /// <summary>
        /// Holds one immutable-once-published result. Value x of path y is stored at matrice[y *
        /// xsize + x], finalPrices[y] is the last value of path y, and the previous* fields record
        /// the start, variance and sizes that produced it.
        /// </summary>
        private sealed class MontecarloData
        {
            public double[] matrice;
            public double[] finalPrices;
            public int ysize;
            public int xsize;
            public double lowest, highest, finalLowest, finalHighest;

            /// <summary>
            /// The -1 defaults can never equal a positive size or variance, so a fresh snapshot
            /// never satisfies the reuse check in Genera.
            /// </summary>
            public double previousStart = -1.0;
            public double previousVar = -1.0;
            public int previousXSize = -1;
            public int previousYSize = -1;

            public MontecarloData() { }

            /// <summary>
            /// Copies the sizes, the previous-run parameters and both arrays, element by element.
            /// SlideTo relies on this to change a private copy while readers keep the published
            /// one. A null rhs leaves every field at its default.
            /// </summary>
            public MontecarloData(MontecarloData rhs)
            {
                if (rhs == null)
                    return;

                previousStart = rhs.previousStart;
                previousVar = rhs.previousVar;
                previousXSize = rhs.previousXSize;
                previousYSize = rhs.previousYSize;

                xsize = rhs.xsize;
                ysize = rhs.ysize;

                if (rhs.matrice != null)
                {
                    // Allocating new arrays keeps later edits to the copy from reaching rhs.
                    matrice = new double[rhs.matrice.Length];
                    Array.Copy(rhs.matrice, matrice, rhs.matrice.Length);
                }
                else
                {
                    matrice = null;
                }

                if (rhs.finalPrices != null)
                {
                    finalPrices = new double[rhs.finalPrices.Length];
                    Array.Copy(rhs.finalPrices, finalPrices, rhs.finalPrices.Length);
                }
                else
                {
                    finalPrices = null;
                }
            }
        }
        #endregion
        #endregion

        #region Public virtual methods
        #region Calcolo dell'index relativo alla riga e colonna della matrice
        /// <summary>
        /// Maps column ix and row iy to a row-major offset. With xsize 100, (5, 2) gives 2 * 100 +
        /// 5 = 205. Any coordinate outside the grid returns 0, which is also the offset of (0, 0),
        /// so callers cannot tell a miss from the first cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int CalcIndex(int ix, int iy, int xsize, int ysize)
        {
            if (ix < 0)
                return 0;

            if (ix >= xsize)
                return 0;

            if (iy < 0)
                return 0;

            if (iy >= ysize)
                return 0;

            return iy * xsize + ix;
        }

        /// <summary>
        /// Uses the sizes of the current snapshot; a later publish can change the answer between
        /// calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual int CalcIndex(int ix, int iy)
        {
            MontecarloData data = m_data.Value;

            return data != null ? CalcIndex(ix, iy, data.xsize, data.ysize) : 0;
        }
        #endregion

        #region Generazione delle matrici montecarlo
        /// <summary>
        /// Builds ys independent paths of xs steps each, all starting at start, with a symmetric
        /// step range of var per step. It reuses the previous result through SlideTo when the
        /// variance and sizes match, unless forceRecalc is set. nocheckXSize disables the
        /// 100-column cap.
        /// </summary>
        public virtual void Genera(double start, double var, int xs, int ys, bool forceRecalc = false, bool nocheckXSize = false)
        {
            MontecarloData data = m_data.Value;

            if (data == null)
                return;

            // This check runs before the inputs are validated. For any positive size the -1
            // defaults fail it, so the first call always generates. Later calls with the same var
            // (within 0.00001) and sizes only shift the old paths to the new start.
            if (Math.Abs(data.previousVar - var) < MONTECARLO_RECALC_THRESHOLD && data.previousXSize == xs && data.previousYSize == ys && !forceRecalc)
            {
                SlideTo(start);
                return;
            }

            // Invalid input returns without touching m_data, so the previous snapshot stays
            // readable.
            if (start <= 0.0 || var <= 0.0 || xs <= 0 || ys <= 0)
                return;

            double step = 1.0;

            // Any exception thrown inside is swallowed by the empty catch, and m_data then keeps
            // its previous snapshot.
            try
            {
                // Keeps at most 100 columns and widens each step to cover the skipped days. For
                // example, xs = 250 gives step 2.5, 100 columns, and a per-step range of var *
                // 2.5. previousXSize later records the capped 100, not the requested 250.
                if (!nocheckXSize && xs > 100)
                {
                    step = xs / 100.0;
                    xs = 100;
                }

                // A new object is filled here, so readers holding the old snapshot see no partial
                // data until the assignment at the end.
                data = new MontecarloData();

                data.xsize = xs;
                data.ysize = ys;

                data.matrice = new double[xs * ys];
                data.finalPrices = new double[data.ysize];

                // The bounds are fixed from the original start, not from each previous value. With
                // start 100, any step that would reach 0.001 or below, or 1,000,000 or above, is
                // rejected inside GetValore.
                double extremeMinimum = start * MONTECARLO_RECALC_THRESHOLD;
                double extremeMaximum = start * 10000.0;

                double lowest = double.PositiveInfinity;
                double highest = double.NegativeInfinity;
                double finalLowest = double.PositiveInfinity;
                double finalHighest = double.NegativeInfinity;

                // Each row writes only its own slot in these arrays, so the parallel loop needs no
                // lock; the slots are reduced after the loop.
                double[] rowLowest = new double[ys];
                double[] rowHighest = new double[ys];

                // Rows run in parallel, but the inner loop stays sequential because each value is
                // drawn from the previous one.
                Parallel.For(0, ys, y =>
                {
                    rowHighest[y] = double.NegativeInfinity;
                    rowLowest[y] = double.PositiveInfinity;

                    double v = 0.0;
                    int currentIndex = y * xs;
                    double previous = start;

                    for (int x = 0; x < xs; x++)
                    {
                        v = GetValore(previous, var * step, extremeMinimum, extremeMaximum);
                        data.matrice[currentIndex++] = v;
                        previous = v;

                        rowHighest[y] = Math.Max(rowHighest[y], v);
                        rowLowest[y] = Math.Min(rowLowest[y], v);
                    }

                    // Stores the last value of the row, which is the same value as the row's last
                    // matrix cell.
                    data.finalPrices[y] = v;
                });

                // Reduces the per-row extremes several lanes at a time. The condition i < ys -
                // count leaves the last chunk to the scalar tail loop. With ys = 10 and count = 4,
                // the vectors cover rows 0 to 7 and the tail covers rows 8 and 9. If ys is count
                // or less, the vectors stay at ±infinity and the tail handles every row.
                if (Vector.IsHardwareAccelerated)
                {
                    Vector<double> lowest4T = new Vector<double>(double.PositiveInfinity);
                    Vector<double> highest4T = new Vector<double>(double.NegativeInfinity);
                    Vector<double> finalLowest4T = new Vector<double>(double.PositiveInfinity);
                    Vector<double> finalHighest4T = new Vector<double>(double.NegativeInfinity);

                    int count = Vector<double>.Count;
                    int i = 0;

                    while (i < ys - count)
                    {
                        lowest4T = Vector.Min(lowest4T, new Vector<double>(rowLowest, i));
                        var hp = new Vector<double>(rowHighest, i);
                        highest4T = Vector.Max(highest4T, hp);
                        var flp = new Vector<double>(data.finalPrices, i);
                        finalLowest4T = Vector.Min(finalLowest4T, flp);
                        finalHighest4T = Vector.Max(finalHighest4T, flp);
                        i += count;
                    }

                    // Each lane holds a partial minimum or maximum, so the lanes are copied out
                    // and reduced once more.
                    double[] prices = new double[count];

                    lowest4T.CopyTo(prices, 0);
                    lowest = prices.Min();

                    highest4T.CopyTo(prices, 0);
                    highest = prices.Max();

                    finalLowest4T.CopyTo(prices, 0);
                    finalLowest = prices.Min();

                    finalHighest4T.CopyTo(prices, 0);
                    finalHighest = prices.Max();

                    for (; i < ys; i++)
                    {
                        lowest = Math.Min(lowest, rowLowest[i]);
                        highest = Math.Max(highest, rowHighest[i]);
                        finalLowest = Math.Min(finalLowest, data.finalPrices[i]);
                        finalHighest = Math.Max(finalHighest, data.finalPrices[i]);
                    }
                }
                else
                {
                    // This plain LINQ path gives the same four results when SIMD is unavailable.
                    lowest = rowLowest.Min();
                    highest = rowHighest.Max();
                    finalLowest = data.finalPrices.Min();
                    finalHighest = data.finalPrices.Max();
                }

                data.lowest = lowest;
                data.highest = highest;
                data.finalLowest = finalLowest;
                data.finalHighest = finalHighest;

                // These values feed the reuse check at the start of the next sized Genera call.
                data.previousStart = start;
                data.previousVar = var;
                data.previousXSize = xs;
                data.previousYSize = ys;

                m_data.Value = data;
            }
            catch { }
        }

        /// <summary>
        /// Like the sized Genera, it builds ys paths of xs days, but it biases the direction with
        /// centerProb, reports progress and can be cancelled. It never reuses the previous result.
        /// notifyProgress receives (completed rows, total rows) and is invoked on worker threads.
        /// </summary>
        public virtual void GeneraProgress(double start, double var, int xs, int ys, System.Action<int, int> notifyProgress, CancellationTokenSource cts, double centerProb = 0.5)
        {
            // ys = n.serie da generare
            // xs = n. giorni sul singolo grafico

            if (start <= 0.0 || var <= 0.0 || xs <= 0 || ys <= 0)
                return;

            // This snapshot is private until the final assignment; a cancelled or failed run never
            // publishes it.
            MontecarloData data = new MontecarloData();

            try
            {
                // D'ora in poi, ci mettiamo un limite per non rallentare troppo il processing
                centerProb = Math.Max(centerProb, MIN_DIRECTION_PROBABILITY);
                // Example: centerProb 0.5 stays 0.5 and 0.75 becomes 0.7, so an upward step is at
                // most 70% likely.
                centerProb = Math.Min(centerProb, MAX_DIRECTION_PROBABILITY);

                double step = 1.0;

                // Columns are capped with the step scaled to match. For example, xs = 5000 gives
                // step 2, 2500 columns, and a range of var * 2 per step.
                if (xs > MAX_DAYS_PER_SIMULATION)
                {
                    step = xs / (double)MAX_DAYS_PER_SIMULATION;
                    xs = MAX_DAYS_PER_SIMULATION;
                }

                // Rows are simply truncated, without scaling, because each row is an independent
                // path.
                if (ys > MAX_SIMULATIONS)
                    ys = MAX_SIMULATIONS;

                data.xsize = xs;
                data.ysize = ys;

                int size = xs * ys;
                int completed = 0;

                data.matrice = new double[size];
                data.finalPrices = new double[data.ysize];

                double extremeMinimum = start * MONTECARLO_RECALC_THRESHOLD;
                double extremeMaximum = start * 10000.0;

                double dLowest = double.PositiveInfinity;
                double dHighest = double.NegativeInfinity;
                double dFinalLowest = double.PositiveInfinity;
                double dFinalHighest = double.NegativeInfinity;

                // Running extremes are shared by every row here, so each update takes this lock.
                // The sized Genera avoids this cost with per-row arrays.
                object hlLocker = new object();

                if (notifyProgress != null)
                {
                    // Aims for about 200 notifications. With ys = 10000, notifyStep is 50, and
                    // calls come at 50, 100 and so on up to 10000. With ys = 150, notifyStep is 1,
                    // so every row is reported.
                    int notifyStep = Math.Max(1, ys / 200);

                    Parallel.For(0, ys, (y, state) =>
                    {
                        double v = 0.0;
                        int currentIndex = y * xs;
                        double previous = start;

                        for (int x = 0; x < xs; x++)
                        {
                            v = GetValore(previous, var * step, centerProb, extremeMinimum, extremeMaximum);
                            data.matrice[currentIndex++] = v;
                            previous = v;

                            // The lock is taken once per generated value, which serializes the
                            // extreme updates across all rows.
                            lock (hlLocker)
                            {
                                dLowest = Math.Min(dLowest, v);
                                dHighest = Math.Max(dHighest, v);
                            }
                        }

                        data.finalPrices[y] = v;

                        lock (hlLocker)
                        {
                            dFinalLowest = Math.Min(dFinalLowest, v);
                            dFinalHighest = Math.Max(dFinalHighest, v);
                        }

                        if (cts != null)
                        {
                            if (cts.IsCancellationRequested)
                            {
                                // Break lets rows already started finish but skips later ones;
                                // the partial snapshot is then discarded and never published.
                                state.Break();
                                return;
                            }
                        }

                        // Notifica al GUI lo stato di avanzamento
                        int completedLocal = Interlocked.Increment(ref completed);
                        // completedLocal counts rows in the order they finish, not by row index,
                        // so the numbers rise steadily. If ys is not a multiple of notifyStep, the
                        // final count is not reported.
                        if (completedLocal % notifyStep == 0)
                            notifyProgress(completedLocal, ys);
                    });
                }
                else
                {
                    // This is the same generation without progress reporting; a cancelled row
                    // still finishes before Break stops later rows.
                    Parallel.For(0, ys, (y, state) =>
                    {
                        double v = 0.0;
                        int currentIndex = y * xs;
                        double previous = start;

                        for (int x = 0; x < xs; x++)
                        {
                            v = GetValore(previous, var * step, centerProb, extremeMinimum, extremeMaximum);
                            data.matrice[currentIndex++] = v;
                            previous = v;

                            lock (hlLocker)
                            {
                                dLowest = Math.Min(dLowest, v);
                                dHighest = Math.Max(dHighest, v);
                            }
                        }

                        data.finalPrices[y] = v;

                        lock (hlLocker)
                        {
                            dFinalLowest = Math.Min(dFinalLowest, v);
                            dFinalHighest = Math.Max(dFinalHighest, v);
                        }

                        if (cts != null)
                        {
                            if (cts.IsCancellationRequested)
                                state.Break();
                        }
                    });
                }

                // Checked after the loop, so a cancellation raised at any point discards the whole
                // run and leaves the previous snapshot in m_data.
                if (cts != null && cts.IsCancellationRequested)
                    return;

                // These extremes come from the lock-protected running values, not from a reduction
                // after the loop.
                data.lowest = dLowest;
                data.highest = dHighest;
                data.finalLowest = dFinalLowest;
                data.finalHighest = dFinalHighest;

                // Only a complete run reaches this point, so these sizes match the filled rows.
                data.previousStart = start;
                data.previousVar = var;
                data.previousXSize = xs;
                data.previousYSize = ys;
                // Publishing in one assignment means readers see either the old run or the
                // complete new one.
                m_data.Value = data;
            }
            catch { }
        }

        /// <summary>
        /// Genera una serie montecarlo finché la funzione endCondition passata restituisce false
        /// </summary>
        public virtual void Genera(double start, double var, double centerProb, Func<double, bool> endCondition)
        {
            // A null condition returns at once, leaving the current snapshot in place.
            if (endCondition == null)
                return;

            // Creo una serie temporanea
            List<double> temp = new List<double>(1000);
            // Applies the same [0.3, 0.7] clamp as GeneraProgress; start is not validated here.
            centerProb = Math.Max(centerProb, MIN_DIRECTION_PROBABILITY);
            centerProb = Math.Min(centerProb, MAX_DIRECTION_PROBABILITY);

            double previous = start;
            double extremeMinimum = start * MONTECARLO_RECALC_THRESHOLD;
            double extremeMaximum = start * 10000.0;

            double lowest = double.PositiveInfinity;
            double highest = double.NegativeInfinity;

            double value;

            // The do-while always draws at least one value. It stops when endCondition returns
            // true for the latest value or when 20,000 values exist. For example, a condition of
            // value >= 110 from start 100 ends on the first step that reaches 110.
            do
            {
                value = GetValore(previous, var, centerProb, extremeMinimum, extremeMaximum);
                temp.Add(value);
                previous = value;

                lowest = Math.Min(lowest, value);
                highest = Math.Max(highest, value);
            } while (!endCondition(value) && temp.Count < 20_000);

            try
            {
                // Stores the path as one row of temp.Count columns, so the End queries see exactly
                // one final price. The previous* fields keep their -1 defaults, so the next sized
                // Genera with var > 0 differs by at least 1 in variance and regenerates.
                m_data.Value = new MontecarloData
                {
                    xsize = temp.Count,
                    ysize = 1,
                    lowest = lowest,
                    highest = highest,
                    finalLowest = previous,
                    finalHighest = previous,
                    matrice = temp.ToArray(),
                    finalPrices = new double[] { previous },
                };
            }
            catch { }
        }
        #endregion

        #region Ristima della serie
        /// <summary>
        /// Moves every stored value by newStart minus the recorded start, an additive shift rather
        /// than a proportional one. For example, with previousStart 100 and newStart 101, every
        /// path value and final price rises by 1.
        /// </summary>
        public virtual void SlideTo(double newStart)
        {
            // Works on a deep copy, so the published arrays are never modified in place.
            MontecarloData data = new MontecarloData(m_data?.Value);
            if (data == null)
                return;

            double diff = newStart - data.previousStart;
            double gap = Math.Abs(diff);
            // The same start, to within double.Epsilon, is a no-op.
            if (gap < double.Epsilon)
                return;

            if (double.IsNaN(data.previousStart) || double.IsInfinity(data.previousStart))
                return;

            // Shifts that are small relative to the old start are skipped. From 100, moving to
            // 100.0005 gives 0.0005 / 100 = 5e-6, which is below 1e-5, so nothing changes; moving
            // to 100.002 gives 2e-5, so the shift is applied.
            if (Math.Abs(data.previousStart) > double.Epsilon && Math.Abs(gap / data.previousStart) < MONTECARLO_RECALC_THRESHOLD)
                return;

            try
            {
                // Records the new start so the next SlideTo measures its difference from here.
                data.previousStart = newStart;
                data.highest += diff;
                data.lowest += diff;
                data.finalHighest += diff;
                data.finalLowest += diff;

                // Adds diff a whole vector at a time. Because of the strict < condition, the last
                // chunk is always left to the scalar loop, as in Genera.
                if (Vector.IsHardwareAccelerated)
                {
                    int vCount = Vector<double>.Count;
                    Vector<double> vDiff = new Vector<double>(diff);

                    if (data.matrice != null)
                    {
                        int j = 0;

                        while (j < data.matrice.Length - vCount)
                        {
                            var av = new Vector<double>(data.matrice, j) + vDiff;
                            av.CopyTo(data.matrice, j);
                            j += vCount;
                        }

                        for (; j < data.matrice.Length; j++)
                            data.matrice[j] += diff;
                    }

                    if (data.finalPrices != null)
                    {
                        int j = 0;

                        while (j < data.finalPrices.Length - vCount)
                        {
                            var av = new Vector<double>(data.finalPrices, j) + vDiff;
                            av.CopyTo(data.finalPrices, j);
                            j += vCount;
                        }

                        for (; j < data.finalPrices.Length; j++)
                            data.finalPrices[j] += diff;
                    }
                }
                else
                {
                    // Each index is written by exactly one iteration, so the parallel add needs no
                    // lock.
                    if (data.matrice != null)
                    {
                        Parallel.For(0, data.matrice.Length, i =>
                        {
                            data.matrice[i] += diff;
                        });
                    }

                    if (data.finalPrices != null)
                    {
                        Parallel.For(0, data.finalPrices.Length, i =>
                        {
                            data.finalPrices[i] += diff;
                        });
                    }
                }

                // Publishes the shifted copy in one assignment, like the generators do.
                m_data.Value = data;
            }
            catch { }
        }
        #endregion

        #region Conteggi
        #region Conteggio prezzi
        /// <summary>
        /// Counts paths whose final price is at or above upLimit. The bound is inclusive, so a
        /// price equal to upLimit counts.
        /// </summary>
        public virtual int CountEndUpper(double upLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0;

            if (data.finalPrices == null)
                return 0;

            int count = 0;

            if (Vector.IsHardwareAccelerated)
            {
                int vCount = Vector<double>.Count;

                var upLimitT = new Vector<double>(upLimit);
                long[] results = new long[vCount];

                int i;
                for (i = 0; i < data.finalPrices.Length - vCount; i += vCount)
                {
                    var v = new Vector<double>(data.finalPrices, i);
                    // Each lane of the comparison becomes -1 when true and 0 when false, as a
                    // long. Lanes are counted by testing for nonzero values after copying to
                    // results.
                    var resultsCmp = Vector.GreaterThanOrEqual(v, upLimitT);
                    resultsCmp.CopyTo(results, 0);

                    for (int j = 0; j < vCount; j++)
                        if (results[j] != 0)
                            count++;
                }

                for (; i < data.finalPrices.Length; i++)
                    if (data.finalPrices[i] >= upLimit)
                        count++;
            }
            else
            {
                // The captured local count is updated with Interlocked because many iterations may
                // hit at once.
                Parallel.For(0, data.finalPrices.Length, i =>
                {
                    if (data.finalPrices[i] >= upLimit)
                        Interlocked.Increment(ref count);
                });
            }

            return count;
        }

        /// <summary>
        /// Counts paths whose final price is at or below downLimit, inclusive.
        /// </summary>
        public virtual int CountEndLower(double downLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0;

            if (data.finalPrices == null)
                return 0;

            int count = 0;

            if (Vector.IsHardwareAccelerated)
            {
                int vCount = Vector<double>.Count;

                var downLimitT = new Vector<double>(downLimit);
                long[] results = new long[vCount];

                int i;
                for (i = 0; i < data.finalPrices.Length - vCount; i += vCount)
                {
                    var v = new Vector<double>(data.finalPrices, i);
                    var resultsCmp = Vector.LessThanOrEqual(v, downLimitT);
                    resultsCmp.CopyTo(results, 0);

                    for (int j = 0; j < vCount; j++)
                        if (results[j] != 0)
                            ++count;
                }

                for (; i < data.finalPrices.Length; i++)
                    if (data.finalPrices[i] <= downLimit)
                        ++count;
            }
            else
            {
                Parallel.For(0, data.finalPrices.Length, i =>
                {
                    if (data.finalPrices[i] <= downLimit)
                        Interlocked.Increment(ref count);
                });
            }

            return count;
        }
        #endregion

        #region Conteggio matrice
        /// <summary>
        /// Counts matrix cells, meaning every step of every path, at or above upLimit. It does not
        /// count paths, so one path can add many times.
        /// </summary>
        public virtual int CountUpper(double upLimit)
        {
            MontecarloData data = m_data.Value;

            if (data == null)
                return 0;

            if (data.matrice == null)
                return 0;

            int res = 0;

            if (Vector.IsHardwareAccelerated)
            {
                int vCount = Vector<double>.Count;
                var upLimitT = new Vector<double>(upLimit);
                long[] results = new long[vCount];
                int i;

                for (i = 0; i < data.matrice.Length - vCount; i += vCount)
                {
                    var result = Vector.GreaterThanOrEqual(new Vector<double>(data.matrice, i), upLimitT);
                    result.CopyTo(results, 0);

                    for (int j = 0; j < vCount; j++)
                        if (results[j] != 0)
                            ++res;
                }

                for (; i < data.matrice.Length; ++i)
                {
                    if (data.matrice[i] >= upLimit)
                        ++res;
                }
            }
            else
            {
                Parallel.For(0, data.matrice.Length, i =>
                {
                    if (data.matrice[i] >= upLimit)
                        Interlocked.Increment(ref res);
                });
            }

            return res;
        }

        /// <summary>
        /// Counts every matrix cell at or below downLimit, inclusive, across all steps of all
        /// paths.
        /// </summary>
        public virtual int CountLower(double downLimit)
        {
            MontecarloData data = m_data.Value;

            if (data == null)
                return 0;

            if (data.matrice == null)
                return 0;

            int res = 0;

            if (Vector.IsHardwareAccelerated)
            {
                int vCount = Vector<double>.Count;
                var downLimitT = new Vector<double>(downLimit);
                long[] results = new long[vCount];
                int i;

                for (i = 0; i < data.matrice.Length - vCount; i += vCount)
                {
                    var result = Vector.LessThanOrEqual(new Vector<double>(data.matrice, i), downLimitT);
                    result.CopyTo(results, 0);

                    for (int j = 0; j < vCount; j++)
                        if (results[j] != 0)
                            ++res;
                }

                for (; i < data.matrice.Length; ++i)
                {
                    if (data.matrice[i] <= downLimit)
                        ++res;
                }
            }
            else
            {
                Parallel.For(0, data.matrice.Length, i =>
                {
                    if (data.matrice[i] <= downLimit)
                        Interlocked.Increment(ref res);
                });
            }

            return res;
        }
        #endregion

        #region Conteggio limitato a due valori
        /// <summary>
        /// Counts final prices within [lowLimit, highLimit] with both ends inclusive. If lowLimit
        /// exceeds highLimit, no value can pass and the result is 0.
        /// </summary>
        public virtual int CountEndBetween(double lowLimit, double highLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0;

            if (data.finalPrices == null)
                return 0;

            int count = 0;

            if (Vector.IsHardwareAccelerated)
            {
                int vCount = Vector<double>.Count;
                Vector<double> lowLimitT = new Vector<double>(lowLimit);
                Vector<double> highLimitT = new Vector<double>(highLimit);
                long[] results = new long[vCount];
                int i;

                for (i = 0; i < data.finalPrices.Length - vCount; i += vCount)
                {
                    var v = new Vector<double>(data.finalPrices, i);
                    // Multiplying the two masks lane by lane gives (-1) * (-1) = 1 only where both
                    // tests hold, and 0 wherever either fails, so nonzero lanes mark values inside
                    // the range.
                    var result = Vector.GreaterThanOrEqual(v, lowLimitT) * Vector.LessThanOrEqual(v, highLimitT);
                    result.CopyTo(results, 0);

                    for (int j = 0; j < vCount; j++)
                        if (results[j] != 0)
                            ++count;
                }

                for (; i < data.finalPrices.Length; i++)
                {
                    double v = data.finalPrices[i];
                    if (v >= lowLimit)
                    {
                        if (v <= highLimit)
                            ++count;
                    }
                }
            }
            else
            {
                Parallel.For(0, data.finalPrices.Length, i =>
                {
                    double v = data.finalPrices[i];
                    if (v >= lowLimit && v <= highLimit)
                        Interlocked.Increment(ref count);
                });
            }

            return count;
        }

        /// <summary>
        /// Counts matrix cells within [lowLimit, highLimit], inclusive, using the same mask product
        /// as CountEndBetween.
        /// </summary>
        public virtual int CountBetween(double lowLimit, double highLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0;

            if (data.matrice == null)
                return 0;

            int res = 0;

            if (Vector.IsHardwareAccelerated)
            {
                int vCount = Vector<double>.Count;
                var lowLimitT = new Vector<double>(lowLimit);
                var highLimitT = new Vector<double>(highLimit);
                long[] results = new long[vCount];
                int i;

                for (i = 0; i < data.matrice.Length - vCount; i += vCount)
                {
                    var t = new Vector<double>(data.matrice, i);
                    var result = Vector.GreaterThanOrEqual(t, lowLimitT) * Vector.LessThanOrEqual(t, highLimitT);
                    result.CopyTo(results, 0);

                    for (int j = 0; j < vCount; j++)
                        if (results[j] != 0)
                            ++res;
                }

                double v;
                for (; i < data.matrice.Length; ++i)
                {
                    v = data.matrice[i];
                    if (v >= lowLimit)
                    {
                        if (v <= highLimit)
                            ++res;
                    }
                }
            }
            else
            {
                Parallel.For(0, data.matrice.Length, i =>
                {
                    double v = data.matrice[i];
                    if (v >= lowLimit && v <= highLimit)
                        Interlocked.Increment(ref res);
                });
            }

            return res;
        }
        #endregion

        #region Conteggio serie tutta tra due valori
        /// <summary>
        /// Counts paths that stay strictly inside the limits at every step. A value equal to either
        /// limit counts as leaving, unlike the inclusive Between counts. Scanning a row stops at
        /// its first exit.
        /// </summary>
        public virtual int CountSerieAlwaysBetween(double lowLimit, double highLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0;

            if (data.matrice == null)
                return 0;

            int res = 0;

            Parallel.For(0, data.ysize, y =>
            {
                bool within = true;
                // Row y starts at y * xsize and spans xsize cells.
                int currentIndex = CalcIndex(0, y, data.xsize, data.ysize);
                int endIndex = currentIndex + data.xsize;

                while (within && currentIndex < endIndex)
                {
                    var v = data.matrice[currentIndex];

                    // Controllo se almeno una volta il grafico va sotto il lowLimit
                    if (v <= lowLimit)
                        within = false;

                    // Controllo se almeno una volta il grafico va sopra il highLimit
                    if (v >= highLimit)
                        within = false;

                    ++currentIndex;
                }

                if (within)
                    Interlocked.Increment(ref res);
            });

            return res;
        }
        #endregion

        #region Conteggio serie che toccano entrambi i valori
        /// <summary>
        /// Counts paths that, at some steps and in either order, reach at or below lowLimit and
        /// also at or above highLimit. Each path is counted at most once.
        /// </summary>
        public virtual int CountSerieLowerAndHigher(double lowLimit, double highLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0;

            if (data.matrice == null)
                return 0;

            int res = 0;

            Parallel.For(0, data.ysize, y =>
            {
                bool touchedLow = false;
                bool touchedHigh = false;
                int currentIndex = CalcIndex(0, y, data.xsize, data.ysize);
                int endIndex = currentIndex + data.xsize;

                while (currentIndex < endIndex)
                {
                    var v = data.matrice[currentIndex];

                    // Controllo se almeno una volta il grafico va sotto il lowLimit
                    if (v <= lowLimit)
                        touchedLow = true;

                    // Controllo se almeno una volta il grafico va sopra il highLimit
                    if (v >= highLimit)
                        touchedHigh = true;

                    if (touchedLow && touchedHigh)
                    {
                        Interlocked.Increment(ref res);
                        // This return leaves only the current row's lambda, so the row is counted
                        // once and its remaining cells are skipped.
                        return;
                    }

                    ++currentIndex;
                }
            });

            return res;
        }
        #endregion
        #endregion

        #region Probabilità
        #region Probabilità prezzi
        /// <summary>
        /// Returns the fraction of paths ending at or above upLimit, for example 250 of 1000 rows
        /// gives 0.25. An empty snapshot gives 0.
        /// </summary>
        public virtual double ProbEndUpper(double upLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0.0;

            double res = CountEndUpper(upLimit);
            int c = data.ysize;
            return c != 0 ? res / c : 0.0;
        }

        /// <summary>
        /// Divides by the row count, the same way as ProbEndUpper; no rows gives 0.
        /// </summary>
        public virtual double ProbEndLower(double downLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0.0;

            double res = CountEndLower(downLimit);
            int c = data.ysize;
            return c != 0 ? res / c : 0.0;
        }
        #endregion

        #region Probabilità matrice
        /// <summary>
        /// Divides by the number of cells, not paths. For example, 1000 paths of 100 steps with
        /// 5000 cells at or above the limit give 0.05.
        /// </summary>
        public virtual double ProbUpper(double upLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0.0;

            if (data.matrice == null)
                return 0.0;

            double res = CountUpper(upLimit);
            int c = data.matrice.Length;
            return c != 0 ? res / c : 0.0;
        }

        /// <summary>
        /// Returns a fraction of all cells, the same way as ProbUpper, with 0 when there is no
        /// matrix.
        /// </summary>
        public virtual double ProbLower(double downLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0.0;

            if (data.matrice == null)
                return 0.0;

            double res = CountLower(downLimit);
            int c = data.matrice.Length;
            return c != 0 ? res / c : 0.0;
        }
        #endregion

        #region Probabilità limitato a due valori
        /// <summary>
        /// Returns the fraction of final prices inside the inclusive range, out of ysize paths.
        /// </summary>
        public virtual double ProbEndBetween(double lowLimit, double highLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0.0;

            double res = CountEndBetween(lowLimit, highLimit);
            int c = data.ysize;
            return c != 0 ? res / c : 0.0;
        }

        /// <summary>
        /// Returns the fraction of all matrix cells inside the inclusive range.
        /// </summary>
        public virtual double ProbBetween(double lowLimit, double highLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0.0;

            if (data.matrice == null)
                return 0.0;

            double res = CountBetween(lowLimit, highLimit);
            int c = data.matrice.Length;
            return c != 0 ? res / c : 0.0;
        }
        #endregion

        #region Probabilità serie tutta tra due valori
        /// <summary>
        /// Returns the fraction of paths that never touch or cross either limit.
        /// </summary>
        public virtual double ProbSerieAlwaysBetween(double lowLimit, double highLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0.0;

            double res = CountSerieAlwaysBetween(lowLimit, highLimit);
            int c = data.ysize;
            return c != 0 ? res / c : 0.0;
        }
        #endregion

        #region Probabilità serie che toccano entrambi i valori
        /// <summary>
        /// Returns the fraction of paths that touch both limits at some point.
        /// </summary>
        public virtual double ProbSerieLowerAndHigher(double lowLimit, double highLimit)
        {
            var data = m_data.Value;

            if (data == null)
                return 0.0;

            double res = CountSerieLowerAndHigher(lowLimit, highLimit);
            int c = data.ysize;
            return c != 0 ? res / c : 0.0;
        }
        #endregion
        #endregion

        #region Informazioni sulla serie
        /// <summary>
        /// Returns the stored extreme of the snapshot; the initial empty snapshot reports 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual double GetLowest()
        {
            var data = m_data.Value;

            if (data == null)
                return 0.0;

            return data.lowest;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual double GetHighest()
        {
            var data = m_data.Value;

            if (data == null)
                return 0.0;

            return data.highest;
        }

        /// <summary>
        /// Reports the stored column count, which is the value after any cap in Genera or
        /// GeneraProgress, not the requested xs.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual int XSize()
        {
            var data = m_data.Value;

            if (data == null)
                return 0;

            return data.xsize;
        }

        /// <summary>
        /// Reports the stored row count, after the MAX_SIMULATIONS cap in GeneraProgress.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual int YSize()
        {
            var data = m_data.Value;

            if (data == null)
                return 0;

            return data.ysize;
        }
        #endregion

        #region Accesso alle matrici montecarlo
        /// <summary>
        /// Returns a copy of the row-major matrix, so callers can change it without affecting the
        /// snapshot.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual double[] GetMatrice()
        {
            var data = m_data.Value;

            if (data == null)
                return null;

            if (data.matrice == null)
                return null;

            var result = new double[data.matrice.Length];
            Array.Copy(data.matrice, result, data.matrice.Length);
            return result;
        }

        /// <summary>
        /// Returns a copy; an empty array is reported as null, the same as no data.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual double[] GetFinalPrices()
        {
            var data = m_data.Value;

            if (data == null)
                return null;

            if (data.finalPrices == null)
                return null;

            if (data.finalPrices.Length < 1)
                return null;

            var result = new double[data.finalPrices.Length];
            Array.Copy(data.finalPrices, result, data.finalPrices.Length);

            return result;
        }

        /// <summary>
        /// An out-of-range index returns 0.0, which callers cannot tell apart from a stored price
        /// of 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual double GetFinalPriceAtIndex(int ix)
        {
            var data = m_data.Value;

            if (data == null)
                return 0.0;

            if (data.finalPrices == null)
                return 0.0;

            if (ix < 0)
                return 0.0;

            if (ix >= data.finalPrices.Length)
                return 0.0;

            return data.finalPrices[ix];
        }

        /// <summary>
        /// Without a snapshot, the out values stay at +infinity and -infinity, so lowest &gt;
        /// highest signals that no data exists. The initial empty snapshot yields 0 and 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void GetFinalPricesExtremes(out double lowest, out double highest)
        {
            lowest = double.PositiveInfinity;
            highest = double.NegativeInfinity;

            var data = m_data.Value;

            if (data == null)
                return;

            lowest = data.finalLowest;
            highest = data.finalHighest;
        }
        #endregion
        #endregion

        #region Private methods
        /// <summary>
        /// Takes one symmetric step: the new value is start + (0.5 - r) * var, with r drawn from
        /// [0, 1). For example, start 100, var 2 and r 0.25 give 100.5, and the step always lies in
        /// (-1, +1]. A non-positive start or var yields 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private double GetValore(double start, double var, double extremeMinimum, double extremeMaximum)
        {
            try
            {
                if (start <= 0.0 || var <= 0.0)
                    return 0.0;

                double randomize = 0.0;
                double startStoria = start;

                // Random is not thread-safe and Parallel.For calls this from many threads, so each
                // draw is serialized on mt_locker.
                lock (mt_locker)
                {
                    randomize = mt.NextDouble();
                }

                var storia = (0.5 - randomize) * var + startStoria;

                // A step that would leave the band keeps the previous value, so the path stays
                // flat for that step instead of being clipped.
                if (storia <= extremeMinimum)
                    storia = startStoria;
                else if (storia >= extremeMaximum)
                    storia = startStoria;

                return storia;
            }
            catch
            {
                // Any failure also leaves the path flat at the previous value.
                return start;
            }
        }

        /// <summary>
        /// Takes one biased step: the new value is start + (center - r) * var, which rises whenever
        /// r &lt; center, so the chance of an upward step is center.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private double GetValore(double start, double var, double center, double extremeMinimum, double extremeMaximum)
        {
            try
            {
                if (start <= 0.0 || var <= 0.0)
                    return 0.0;

                double randomize = 0.0;
                double startStoria = start;

                lock (mt_locker)
                {
                    randomize = mt.NextDouble();
                }

                // With center 0.6 and var 2, steps range over (-0.8, +1.2] and their mean is (0.6
                // - 0.5) * 2 = +0.2.
                var storia = (center - randomize) * var + startStoria;

                // Out-of-band steps are rejected in the same way as in the symmetric overload,
                // keeping the previous value.
                if (storia <= extremeMinimum)
                    storia = startStoria;
                else if (storia >= extremeMaximum)
                    storia = startStoria;

                return storia;
            }
            catch
            {
                return start;
            }
        }
        #endregion
    }
}
