/*
 * Provides a trade list that can round-trip through a binary stream, plus static wrappers that
 * each perform one call on a database parameter, symbol selection, grid style, assembly or
 * analysis point. Serialize hands the writer and a header constant to the base class. Deserialize
 * rewinds the stream, checks that same constant, skips the next Int32 and lets the base class fill
 * a new list. Each wrapper acts only when its key and guard arguments XOR to a fixed constant.
 */
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security;

namespace TradeAnalytics
{
    internal sealed class TradeListSnapshot : galdaLio.TradeList
    {
        private Models.ChangeTracker changeTracker;

        internal TradeListSnapshot(galdaLio.Security security) : base(security)
        {
        }
        internal TradeListSnapshot(galdaLio.Security security, galdaLio.TradeList tradeList) : base(security, tradeList)
        {
        }
        protected override void Dispose(bool disposing)
        {
            // A null tracker is skipped, and the flag is written only while it is still false.
            if (changeTracker != null && changeTracker.Ⴀ == false)
                this.changeTracker.Ⴀ = true;
            base.Dispose(disposing);
        }
        internal override void Serialize(BinaryWriter writer)
        {
            // This is the same constant that Deserialize requires as the first Int32 of the
            // stream.
            SaveBinaryWriter(writer, 959009068);
        }
        internal static TradeListSnapshot Deserialize(MemoryStream stream)
        {
            if (stream == null) return null;
            // Rewinding lets a stream that was just written be read back without the caller
            // resetting its position.
            stream.Seek(0L, SeekOrigin.Begin);
            // Disposing the BinaryReader also closes the stream, so the caller cannot reuse it
            // afterwards.
            using (BinaryReader binaryReader = new BinaryReader(stream))
            {
                // A header mismatch returns null rather than throwing.
                if (binaryReader.ReadInt32() != 959009068) return null;
                binaryReader.ReadInt32();
                // The list is built with a null security.
                TradeListSnapshot tradeList = new TradeListSnapshot(null);
                galdaLio.TradeList.Ⴍ(binaryReader, tradeList);
                return tradeList;
            }
        }

        [SecuritySafeCritical]
        internal static void WriteString<T0, T1>(T1 writer, T0 value, short guard, char key) where T0 : class where T1 : BinaryWriter
        {
            // The write happens only when key ^ guard equals 28. For example, key 0 with guard 28
            // writes, and guard 29 does nothing. A non-string value throws InvalidCastException
            // here.
            if ((key ^ guard) - 28 == 0)
            {
                writer.Write((string)(object)value);
            }
        }

        [SecuritySafeCritical]
        internal static void SetDbType<T0>(T0 parameter, DbType dbType, char key, int guard) where T0 : DbParameter
        {
            if ((guard ^ key) - 62 == 0)
            {
                parameter.DbType = dbType;
            }
        }

        [SecuritySafeCritical]
        internal static int AddParameter<T0, T1>(T1 parameters, T0 parameter, int fallback, char key) where T0 : SQLiteParameter where T1 : SQLiteParameterCollection
        {
            if ((key ^ fallback) - 14 == 0)
            {
                return parameters.Add(parameter);
            }
            // When the check fails, the caller's own fallback is returned, so it cannot be told
            // apart from an Add that returned the same index.
            return fallback;
        }

        [SecuritySafeCritical]
        internal static DataFeed.SymbolSelection CloneSelection<T0>(T0 selection, short key, int guard) where T0 : DataFeed.SymbolSelection
        {
            if ((guard ^ key) - 40 == 0)
            {
                return selection.CreateCopy() as DataFeed.SymbolSelection;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static int GetInterval<T0>(T0 periodicity, short key, int guard) where T0 : DataFeed.PeriodicityPair
        {
            if ((key ^ guard) - 31 == 0)
            {
                return periodicity.Interval;
            }
            // For example, key 0 with guard 31 returns the real Interval, while guard 30 returns
            // 4.
            return 4;
        }

        [SecuritySafeCritical]
        internal static string ReplaceChars<T0>(T0 text, char oldChar, char newChar, char key, char guard) where T0 : class
        {
            if ((key ^ guard) - 112 == 0)
            {
                return ((string)(object)text).Replace(oldChar, newChar);
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static Font GetFont<T0>(T0 style, char key, short guard) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            if ((key ^ guard) - 49 == 0)
            {
                // The result is null when Font is not a System.Drawing.Font.
                return style.Font as Font;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static AssemblyName GetAssemblyName<T0>(T0 assembly, char key, int guard) where T0 : Assembly
        {
            if ((guard ^ key) - 87 == 0)
            {
                return assembly.GetName();
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetGammaPercent<T0>(T0 point, double value, int guard, char key) where T0 : galdaLio.AnalysisPointData
        {
            if ((guard ^ key) - 16 == 0)
            {
                point.GammaPercent = value;
            }
        }
    }
}
