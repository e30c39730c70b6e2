using System;
using System.Collections.Generic;
using System.IO;
using calneVo;
using DataFeed;

namespace beeTheoreticals
{
    /// <summary>
    /// Value holders the theoretical quotation, curve and acquisition keep their state in, and the
    /// application data folder the surfaces collection stores its databases under.
    /// </summary>
    internal sealed class BinaryHelpers
    {
        /// <summary>The curve's points (strike to value) and its timestamp, series and spot.</summary>
        internal struct SeriesSnapshot
        {
            public SortedDictionary<double, double> CallPrices;
            public SortedDictionary<double, double> PutPrices;
            public DateTime Timestamp;
            public OptionSeries Series;
            public double UnderlyingPrice;
        }

        /// <summary>The quotation's seven greeks and prices, one field each.</summary>
        internal sealed class PricingInputs
        {
            public double Spot;
            public double Strike;
            public double Rate;
            public double Expiry;
            public double Bid;
            public double Ask;
            public double Mid;
        }

        internal static string GetAppDataFolder(int key1, char key2)
        {
            return UserFolders.AppData;
        }
    }

    internal static class NumberChecks
    {
        public static bool IsInvalidNumber(this double value) => double.IsNaN(value) || double.IsInfinity(value);

        public static bool IsNegative(this double value) => value < 0.0;
    }

    /// <summary>Copies the length-prefixed block a quotation was written in into a memory stream.</summary>
    internal static class ChainHtmlAnalyzer
    {
        internal static void CopyBinaryData(BinaryReader reader, MemoryStream stream)
        {
            reader.Read(stream);
        }
    }

    /// <summary>Put-call parity underlying price for a strike, call and put mid prices and years to expiry.</summary>
    public delegate double GetPutCallParityFunctionDelegate(double strike, double callMid, double putMid, double years);

    /// <summary>The string table LookupString reads is not in the source.</summary>
    public static partial class SerializationSupport
    {
        internal static object LookupString(int key1, int key2, int key3, int key4)
        {
            return null;
        }

        /// <summary>A Unix timestamp in milliseconds (as the open-interest tables store them) as a UTC date.</summary>
        internal static DateTime ConvertFromUnixTimestamp(ulong millis, int key1, int key2)
        {
            return millis.GetDateTimeFromUnixTimestamp();
        }

        internal static class ValueHelpers
        {
            /// <summary>Reads the length-prefixed block LoadSave.Write wrote into the memory stream.</summary>
            internal static void ReadFromStream<TStream, TReader>(TReader reader, TStream stream, int key1, int key2) where TStream : MemoryStream where TReader : BinaryReader
            {
                reader.Read(stream);
            }

            internal static DateTime GetCurrentTime(int key1, int key2)
            {
                return DateTime.Now;
            }
        }

        /// <summary>Acquisition counters (elements, requested, received, completed) and the lock payload.</summary>
        internal sealed class RowBuffer
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
            public object Payload;
        }
    }
}
