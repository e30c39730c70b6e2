/*
 * Holds one option-moneyness filter for the search engine: a moneyness category plus a minimum and
 * maximum percent distance, defaulting to ATM with both distances at zero. Save and Load
 * round-trip the three values through a private memory buffer that starts with a fixed header int
 * and a version int, and calneVo.LoadSave moves that buffer to and from the outer stream. The
 * static constructor runs SearchEnginePreview.Initialize before the type is first used. The
 * remaining static helpers forward directly to framework calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using galdaLio.Options;

namespace IxroLio.Search.Engine
{
    public class SearchOptionMoneynessRange
    {
        private OptionMoneyness moneyness;

        private double minMoneynessPercentDistance;
        private double maxMoneynessPercentDistance;

        public SearchOptionMoneynessRange()
        {
            Moneyness = OptionMoneyness.ATM;
            MinMoneynessPercentDistance = 0;
            MaxMoneynessPercentDistance = 0;
        }

        /// <summary>
        /// A null source gives the same defaults as the parameterless constructor instead of
        /// throwing, so callers can copy a possibly missing range.
        /// </summary>
        public SearchOptionMoneynessRange(SearchOptionMoneynessRange rhs)
        {
            if (rhs != null)
            {
                Moneyness = rhs.Moneyness;
                MinMoneynessPercentDistance = rhs.MinMoneynessPercentDistance;
                MaxMoneynessPercentDistance = rhs.MaxMoneynessPercentDistance;
                return;
            }

            Moneyness = OptionMoneyness.ATM;
            MinMoneynessPercentDistance = 0;
            MaxMoneynessPercentDistance = 0;
        }

        /// <summary>
        /// The runtime runs this once per type, before any instance is created or static member is
        /// used, so initialization always comes before Load or the helpers.
        /// </summary>
        [SecuritySafeCritical]
        static SearchOptionMoneynessRange()
        {
            SearchEnginePreview.Initialize();
        }

        public OptionMoneyness Moneyness
        {
            get { return this.moneyness; }
            set { this.moneyness = value; }
        }

        public double MinMoneynessPercentDistance
        {
            get { return this.minMoneynessPercentDistance; }
            set { this.minMoneynessPercentDistance = value; }
        }

        public double MaxMoneynessPercentDistance
        {
            get { return maxMoneynessPercentDistance; }
            set { maxMoneynessPercentDistance = value; }
        }

        public override string ToString()
        {
            // The category is printed by its enum name, and both distances use two decimals with
            // the invariant culture, so the separator is always a dot whatever the machine locale.
            StringBuilder builder = new StringBuilder().Append(this.moneyness.ToString());
            // The minimum distance is printed only for categories other than ATM, while the
            // maximum is appended for every category.
            if (this.Moneyness != OptionMoneyness.ATM) builder.Append(' ').Append("D%").Append(' ')
                .Append(this.MinMoneynessPercentDistance.ToString("0.00", CultureInfo.InvariantCulture))
                .Append('-').Append(' ');
            builder.Append(' ').Append("D%").Append(' ')
                .Append(this.MaxMoneynessPercentDistance.ToString("0.00", CultureInfo.InvariantCulture)).Append('-')
                .Append(' ');
            return builder.ToString();
        }

        internal void Save(BinaryWriter output)
        {
            // A null writer is silently ignored, so nothing is written at all.
            if (output == null) return;
            
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                // The field order written here (header, version, category as int, minimum,
                // maximum) must match the read order in Load exactly.
                writer.Write(67143930);
                writer.Write(1);
                writer.Write((int) this.Moneyness);
                writer.Write(this.MinMoneynessPercentDistance);
                writer.Write(this.MaxMoneynessPercentDistance);
                // The whole buffered record is passed on in one call, so the outer stream gets the
                // fields through calneVo.LoadSave rather than written directly.
                calneVo.LoadSave.Write(output, stream);
            }
        }

        internal static SearchOptionMoneynessRange Load(BinaryReader input)
        {
            if (input == null) return null;

            using (MemoryStream stream = new MemoryStream())
            {
                calneVo.LoadSave.Read(input, stream);
                // The buffer has just been filled, so its position is reset to the start before
                // the fields are parsed.
                stream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // A record whose first int is not the expected header gives null rather than a
                    // half-read range, so callers must handle null.
                    if (reader.ReadInt32() != 67143930)
                        return null;

                    // The version number is read only to move past it; the layout after it is
                    // assumed to be the one Save writes.
                    reader.ReadInt32();
                    return new SearchOptionMoneynessRange()
                    {
                        Moneyness = (OptionMoneyness) reader.ReadInt32(),
                        MinMoneynessPercentDistance = reader.ReadDouble(),
                        MaxMoneynessPercentDistance = reader.ReadDouble()
                    };
                }
            }
        }

        [SecuritySafeCritical]
        internal static string CombinePath<T0, T1>(T1 first, T0 second, char key, int check)
            where T0 : class where T1 : class
        {
            // Arguments that are not strings turn into null through the as cast, and Path.Combine
            // rejects null with an exception.
            return Path.Combine(first as string, second as string);
        }

        [SecuritySafeCritical]
        internal static TimeSpan FromSeconds(double seconds, int key, int check)
        {
            return TimeSpan.FromSeconds(seconds);
        }

        [SecuritySafeCritical]
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, short key, char check)
            where T0 : class where T1 : class
        {
            // string.Concat treats null as empty, so a non-string argument adds nothing: "a" and
            // null give "a".
            return string.Concat(first as string, second as string);
        }

        [SecuritySafeCritical]
        internal static void WriteBoolean<T0>(T0 writer, bool value, int key, short check)
            where T0 : BinaryWriter
        {
            writer.Write(value);
        }

        [SecuritySafeCritical]
        internal static bool ReadBoolean<T0>(T0 reader, short key, int check)
            where T0 : BinaryReader
        {
            return reader.ReadBoolean();
        }

        [SecuritySafeCritical]
        internal static int GetDays(ref TimeSpan value, int key, char check)
        {
            return value.Days;
        }

        [SecuritySafeCritical]
        internal static double Round(double value, int digits, int key, short check)
        {
            return Math.Round(value, digits);
        }

        [SecuritySafeCritical]
        internal static WebHeaderCollection GetHeaders<T0>(T0 client, int key, short check)
            where T0 : WebClient
        {
            return client.Headers;
        }

        [SecuritySafeCritical]
        internal static double GetAsk<T0>(T0 security, short key, short check)
            where T0 : galdaLio.Security
        {
            return security.Ask;
        }

        internal sealed class IndexList
        {
            internal List<int> Items;
        }
    }
}
