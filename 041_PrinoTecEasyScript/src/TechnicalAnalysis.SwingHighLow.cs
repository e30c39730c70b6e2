/*
 * Builds bar-by-bar series for price analysis: running same-day open, high, low and close values
 * grouped by a date series, a moving variance around a selectable moving average, and swing-low
 * and swing-high detectors that search back for pivot bars. Each method reads TaSdkField series,
 * allocates its own outputs of the input length and fills them index by index, keeping no state
 * between calls. Variance hands its work to VarianceCore, which relies on TryCompareBars for
 * validation and GetMAByType for the average.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Each bar receives the open of the first bar of its date, the highest high and lowest low
        /// so far that date, and its own close, so the values reset whenever the date changes.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> TodayOHLC(TaSdkField date, TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close)
        {
            var result = new ConcurrentDictionary<string, TaSdkField>();
            int Size = GetSize(date);

            TaSdkField OtpValue = new TaSdkField(Size, "OTP", 0d);
            TaSdkField HgpValue = new TaSdkField(Size, "HGP", 0d);
            TaSdkField LwpValue = new TaSdkField(Size, "LWP", 0d);
            TaSdkField ClpValue = new TaSdkField(Size, "CLP", 0d);

            // The four series are placed in the result before validation, so a caller always gets
            // the keys OTP, HGP, LWP and CLP, zero-filled if any input is null.
            result.AddOrUpdate("OTP", OtpValue, (key, oldValue) => OtpValue);
            result.AddOrUpdate("HGP", HgpValue, (key, oldValue) => HgpValue);
            result.AddOrUpdate("LWP", LwpValue, (key, oldValue) => LwpValue);
            result.AddOrUpdate("CLP", ClpValue, (key, oldValue) => ClpValue);

            if (date == null || open == null || high == null || low == null || close == null) return result;
            double otps = open.Data[0];
            double hgps = high.Data[0];
            double lwps = low.Data[0];
            double clps = close.Data[0];
            OtpValue.Data[0] = otps;
            HgpValue.Data[0] = hgps;
            LwpValue.Data[0] = lwps;
            ClpValue.Data[0] = clps;
            // Dates are compared after truncation to long, so bars whose date values differ only
            // in the fractional part count as the same day.
            long curDate = (long)date.Data[0];
            for (int i = 1; i < Size; i++)
            {
                long tempDate = (long)date.Data[i];
                if (tempDate != curDate)
                {
                    curDate = tempDate;
                    otps = open.Data[i];
                    hgps = high.Data[i];
                    lwps = low.Data[i];
                    clps = close.Data[i];
                }
                else
                {
                    // Same day: for highs 10, 12, 11 the running high goes 10, 12, 12, while the
                    // close simply follows the current bar.
                    clps = close.Data[i];
                    hgps = Math.Max(hgps, high.Data[i]);
                    lwps = Math.Min(lwps, low.Data[i]);
                }

                OtpValue.Data[i] = otps;
                HgpValue.Data[i] = hgps;
                LwpValue.Data[i] = lwps;
                ClpValue.Data[i] = clps;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField Variance(TaSdkField source, int periods, int matype)
        {
            return VarianceCore(source, periods, matype);
        }

        private static TaSdkField VarianceCore(TaSdkField source, int periods, int matype)
        {
            var Vein = source;
            var Period = periods;
            int Size = Vein.DataLength;
            TaSdkField myOutput = new TaSdkField(Size);

            //pre-processing.
            if (!TryCompareBars(Period, 1d, Size, true))
                return myOutput;

            // The deviations are measured from the chosen moving average, not necessarily the
            // simple mean of the window.
            TaSdkField sma = GetMAByType(Vein, Period, matype);

            double mult = 1.0 / Period;

            // Each iteration writes only its own output slot, so the parallel loop needs no
            // locking; indices below Period are never written. Example with Period 3: values 1, 2,
            // 3 and average 2 give (1 + 0 + 1) / 3 = 0.667.
            Parallel.For(Period, Size, i =>
            {
                for (int j = 0; j < Period; j++)
                {
                    double diff = Vein.Data[i - j] - sma.Data[i];
                    myOutput.Data[i] += diff * diff;
                }
                myOutput.Data[i] *= mult;
            });
            return myOutput;
        }

        /// <summary>
        /// For each bar, walks candidates from Strength to Length - 1 bars back and returns the
        /// value of the Occur-th qualifying swing low counting backward, or 0 if none is found or
        /// Strength is not positive.
        /// </summary>
        public static TaSdkField SwingLow(TaSdkField source, int Occur, int Strength, int Length)
        {
            int size = source.DataLength;
            TaSdkField values = new TaSdkField(size);

            double close1 = source.Data[0];

            for (int i = 0; i < size; i++)
            {
                bool isOk = false;
                if (Strength > 0)
                {
                    int outCount = 0;
                    // Starting at Strength guarantees that the Strength newer neighbours of a
                    // candidate all lie at or before bar i.
                    for (int loop = Strength; loop < Length && !isOk; loop++)
                    {
                        int index = i - loop;
                        if (index < 0)
                            break;
                        close1 = source.Data[index];

                        bool isSwing = true;
                        // Older neighbours may equal the candidate, but the newer ones checked
                        // below must be strictly higher. Example, Strength 1, data 5, 3, 4 at bar
                        // 2: candidate 3 is not above 5 and is below 4, so it counts.
                        for (int j = loop + 1; isSwing && j - loop <= Strength; j++)
                        {
                            index = i - j;
                            if (index < 0)
                                break;
                            if (close1 > source.Data[index])
                                isSwing = false;
                        }

                        // Running out of older history ends the whole search for this bar, since
                        // every further candidate lies even earlier.
                        if (index < 0)
                            break;

                        for (int j = loop - 1; isSwing && loop - j <= Strength; j--)
                        {
                            index = i - j;
                            if (index < 0)
                                break;
                            if (close1 >= source.Data[index])
                                isSwing = false;
                        }

                        if (index < 0)
                            break;

                        if (isSwing)
                            outCount += 1;

                        // With Occur of zero or less this is true after the first candidate,
                        // whether it was a swing or not.
                        if (outCount >= Occur)
                            isOk = true;
                    }
                }

                if (isOk)
                    values.Data[i] = close1;
                else
                    values.Data[i] = 0;
            }

            return values;
        }

        /// <summary>
        /// Mirrors SwingLow: a swing high must be at least its Strength older neighbours and
        /// strictly above its Strength newer ones.
        /// </summary>
        public static TaSdkField SwingHigh(TaSdkField source, int Occur, int Strength, int Length)
        {
            int size = source.DataLength;
            TaSdkField values = new TaSdkField(size);

            double close1 = source.Data[0];

            for (int i = 0; i < size; i++)
            {
                bool isOk = false;
                if (Strength > 0)
                {
                    int outCount = 0;
                    for (int loop = Strength; loop < Length && !isOk; loop++)
                    {
                        int index = i - loop;
                        if (index < 0)
                            break;
                        close1 = source.Data[index];

                        bool isSwing = true;
                        for (int j = loop + 1; isSwing && j - loop <= Strength; j++)
                        {
                            index = i - j;
                            if (index < 0)
                                break;
                            if (close1 < source.Data[index])
                                isSwing = false;
                        }

                        if (index < 0)
                            break;

                        for (int j = loop - 1; isSwing && loop - j <= Strength; j--)
                        {
                            index = i - j;
                            if (index < 0)
                                break;
                            if (close1 <= source.Data[index])
                                isSwing = false;
                        }

                        if (index < 0)
                            break;

                        if (isSwing)
                            outCount += 1;

                        if (outCount >= Occur)
                            isOk = true;
                    }
                }

                // When no swing qualifies the bar gets 0, not the last value seen.
                values.Data[i] = isOk ? close1 : 0;
            }

            return values;
        }
    }
}
