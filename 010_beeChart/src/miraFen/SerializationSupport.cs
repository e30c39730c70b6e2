/*
 * Writes chart objects such as panels, indicators, lines, templates and strategy settings to a
 * binary stream, and reads them back, with a boolean marker before each object to record whether
 * it is null. Each Write overload writes false and then lets the object write its own payload, or
 * writes only true for null. Each Read method reads that marker first and calls the type's static
 * reader only when it is false. Reads must follow the same order and types as the writes, because
 * the marker holds no type information. The internal helpers forward single calls to BinaryWriter,
 * BinaryReader, Stream, MemoryStream, ThreadSafeBool, DateTime and Enum.
 */
using System;
using System.IO;
using PrinoTec.EasyScript;
using DataFeed;
using calneVo;
using beeChart;
using System.Security;

namespace miraFen
{
    public static class SerializationSupport
    {
        /// <summary>
        /// With a null writer nothing is written at all, not even the marker, so a later read of
        /// this slot would take the next value's bytes as its marker. The other Write overloads
        /// share this marker layout.
        /// </summary>
        public static void Write(this System.IO.BinaryWriter bw, PanelData p)
        {
            if (bw == null)
                return;
            if (p != null)
            {
                // The marker is inverted: false means an object follows and true means null.
                // ReadPanelData relies on this by testing !ReadBoolean().
                bw.Write(false);
                // The object writes its own fields after the marker, so the payload layout belongs
                // to PanelData and must match PanelData.ReadBinaryReader.
                p.SaveBinaryWriter(bw);
            }
            else
                bw.Write(true);
        }
        public static void Write(this System.IO.BinaryWriter bw, TChartIndicator i)
        {
            if (bw == null)
                return;
            if (i != null)
            {
                bw.Write(false);
                i.SaveBinaryWriter(bw);
            }
            else
                bw.Write(true);
        }
        public static void Write(this System.IO.BinaryWriter bw, ChartHLine l)
        {
            if (bw == null)
                return;
            if (l != null)
            {
                bw.Write(false);
                l.SaveBinaryWriter(bw);
            }
            else
                bw.Write(true);
        }
        public static void Write(this System.IO.BinaryWriter bw, ChartTemplate t)
        {
            if (bw == null)
                return;
            if (t != null)
            {
                bw.Write(false);
                t.SaveBinaryWriter(bw);
            }
            else
                bw.Write(true);
        }
        public static void Write(this System.IO.BinaryWriter bw, ChartSignalsStyle s)
        {
            if (bw == null)
                return;
            if (s != null)
            {
                bw.Write(false);
                s.SaveBinaryWriter(bw);
            }
            else
                bw.Write(true);
        }
        public static void Write(this System.IO.BinaryWriter bw, ChartBacktestSettings s)
        {
            if (bw == null)
                return;
            if (s != null)
            {
                bw.Write(false);
                s.SaveBinaryWriter(bw);
            }
            else
                bw.Write(true);
        }
        public static void Write(this System.IO.BinaryWriter bw, ChartStrategySettings s)
        {
            if (bw == null)
                return;
            if (s != null)
            {
                bw.Write(false);
                s.SaveBinaryWriter(bw);
            }
            else
                bw.Write(true);
        }
        /// <summary>
        /// Returns null both for a null reader, which consumes nothing, and for a stored null
        /// marker. A caller cannot tell these cases apart from the result.
        /// </summary>
        public static PanelData ReadPanelData(this System.IO.BinaryReader br)
        {
#pragma warning disable IDE0049 // Simplify Names
            if (br == null)
                return null;
            // The marker takes one byte (BinaryWriter.Write(bool) writes a single byte). If it is
            // false, the payload is read at once from the same position.
            if (!br.ReadBoolean())
                return PanelData.ReadBinaryReader(br);
            else
                return null;
#pragma warning restore IDE0049 // Simplify Names
        }
        public static TChartIndicator ReadTChartIndicator(this System.IO.BinaryReader br)
        {
            if (br == null)
                return null;
            if (!br.ReadBoolean())
                return TChartIndicator.ReadBinaryReader(br);
            else
                return null;
        }
        public static ChartHLine ReadChartHLine(this System.IO.BinaryReader br)
        {
            if (br == null)
                return null;
            if (!br.ReadBoolean())
                return ChartHLine.ReadBinaryReader(br);
            else
                return null;
        }
        public static ChartTemplate ReadChartTemplate(this System.IO.BinaryReader br)
        {
            if (br == null)
                return null;
            if (!br.ReadBoolean())
                return ChartTemplate.ReadBinaryReader(br);
            else
                return null;
        }
        public static ChartSignalsStyle ReadChartSignalsStyle(this System.IO.BinaryReader br)
        {
            if (br == null)
                return null;
            if (!br.ReadBoolean())
                return ChartSignalsStyle.ReadBinaryReader(br);
            else
                return null;
        }
        public static ChartBacktestSettings ReadChartBacktestSettings(this System.IO.BinaryReader br)
        {
            if (br == null)
                return null;
            // This type is read through LoadBinaryReader, while the other types in this class are
            // read through ReadBinaryReader.
            if (!br.ReadBoolean())
                return ChartBacktestSettings.LoadBinaryReader(br);
            else
                return null;
        }
        public static ChartStrategySettings ReadChartStrategySettings(this System.IO.BinaryReader br)
        {
            if (br == null)
                return null;
            if (!br.ReadBoolean())
                return ChartStrategySettings.ReadBinaryReader(br);
            else
                return null;
        }
        [SecuritySafeCritical]
        internal static bool GuidEquals(Guid left, Guid right, short key, int check)
        {
            // Compares all 16 bytes of the two Guids. The other arguments do not affect the
            // result.
            return left == right;
        }
        [SecuritySafeCritical]
        internal static void WriteTrade<TTrade, TWriter>(TWriter writer, TTrade trade, int key, char check)
            where TTrade : PrinoTec.EasyScript.Trade
            where TWriter : System.IO.BinaryWriter
        {
            // The trade is written by the Trade overload in
            // PrinoTec.EasyScript.SerializationSupport, so its byte layout is defined there.
            PrinoTec.EasyScript.SerializationSupport.Write(writer, trade);
        }
        [SecuritySafeCritical]
        internal static void WriteBytes<TWriter>(TWriter writer, byte[] data, short key, int check)
            where TWriter : System.IO.BinaryWriter
        {
            // BinaryWriter.Write(byte[]) writes the raw bytes with no length prefix, so the reader
            // must already know how many to read. A null array throws ArgumentNullException.
            writer.Write(data);
        }
        [SecuritySafeCritical]
        internal static int ReadInt32Value<TReader>(TReader reader, short key, int check)
            where TReader : System.IO.BinaryReader
        {
            // Reads four bytes as a little-endian Int32 and throws EndOfStreamException if fewer
            // remain.
            return reader.ReadInt32();
        }
        [SecuritySafeCritical]
        internal static IChartSource ReadChartSource<TReader>(TReader reader, char key, int check)
            where TReader : System.IO.BinaryReader
        {
            // The source's layout and its null handling belong to
            // DataFeed.IChartSourceSerializationSupport.
            return DataFeed.IChartSourceSerializationSupport.ReadIChartSource(reader);
        }
        [SecuritySafeCritical]
        internal static void SetValue<TBool>(TBool target, bool value, int key, short check)
            where TBool : calneVo.ThreadSafeBool
        {
            // Sets the wrapper's Value property. Any locking is done by ThreadSafeBool, not here.
            target.Value = value;
        }
        [SecuritySafeCritical]
        internal static bool GetValue<TBool>(TBool source, char key, char check)
            where TBool : calneVo.ThreadSafeBool
        {
            return source.Value;
        }
        [SecuritySafeCritical]
        internal static void WriteToStream<TStream>(TStream stream, byte[] buffer, int offset, int count,
            short key, int check)
            where TStream : System.IO.Stream
        {
            // Writes count bytes starting at buffer[offset]. For example, offset 2 and count 3
            // write buffer[2] through buffer[4].
            stream.Write(buffer, offset, count);
        }
        [SecuritySafeCritical]
        internal static byte[] ToByteArray<TStream>(TStream stream, char key, char check)
            where TStream : System.IO.MemoryStream
        {
            // MemoryStream.ToArray copies the whole contents whatever the current Position is. A
            // stream holding 10 bytes at Position 4 still gives a 10-byte array.
            return stream.ToArray();
        }
        [SecuritySafeCritical]
        internal static string FormatDate<TFormat>(ref DateTime date, TFormat format, short key, int check)
            where TFormat : class
        {
            // The format is cast through object to string, so anything other than a string throws
            // InvalidCastException, and null falls back to the default format. With "HH:mm", a
            // time of 9:05 gives "09:05". The date is passed by reference but is not changed.
            return date.ToString((string)(object)format);
        }
        [SecuritySafeCritical]
        internal static bool HasFlag<TFlag, TValue>(TValue value, TFlag flag, short key, char check)
            where TFlag : System.Enum where TValue : System.Enum
        {
            // Enum.HasFlag checks that every bit of flag is set in value. For example, value
            // Read|Write with flag Write gives true, and a zero flag always gives true. A flag of
            // a different enum type throws ArgumentException.
            return value.HasFlag(flag);
        }
        // String decoder: its table is not in the source, so it returns no text.
        internal static string Ⴍ(char a, int b, int c, int d)
        {
            return "";
        }
    }
}
