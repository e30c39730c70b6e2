/*
 * Rebuilds a set of index and data files, at paths built from File, out of records read from
 * existing files, choosing between two layouts according to header.IsRunning. Each layout turns a
 * file's text into bytes, walks it with ReadRecord, drops every record whose key field equals
 * header.Progress and trims the array to the records kept. It then deletes stale outputs, resets
 * header buffers, appends each record's serialized bytes and writes the record count into header
 * files. The static helpers at the end each make one framework call only when the XOR of their two
 * key arguments equals a fixed constant, and otherwise return null or zero.
 */
using Helpers;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Configuration;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;
using System.Xml;

namespace torraNix
{
    public partial class Metafile
    {
        /// <summary>
        /// Writes the output files for whichever layout header.IsRunning selects; the IsRunning
        /// branch returns early, so exactly one layout runs per call. The attribute keeps the JIT
        /// from optimizing or inlining the method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
        internal void WriteMetaFiles()
        {
            short position;
            string folder;
            string name;
            int offset;
            bool append;
            byte[] data;

            // DeleteFile is called on File before the branch, so this step runs for both layouts.
            DailyRecord.DeleteFile<string>(File, 'ȼ', 630);
            if (header.IsRunning)
            {
                FileHelper helper = new FileHelper();
                byte[] source = Functions.StringToBytes(FileHelper.ConcatToString<string, string>(SymbolList.NextFileName(845, 859), Quote.DecodeString(null, 2060288499, 1), 700, 722));
                // The record count is the source length divided by the slot size, minus one,
                // passed through RoundValue; for example, 1000 bytes with a slot of 100 gives 9
                // before rounding. The checked cast throws OverflowException if the rounded value
                // falls outside the int range.
                int count = checked((int)My.Resources.Resources.RoundValue(source.Length / (double)helper.Slot01 - 1d, 'ǥ', 478));
                // Math.Max keeps the array length from going negative; with a count of zero or
                // less, last becomes negative and the loop body never runs.
                QuoteRecord[] records = new QuoteRecord[Math.Max(count, 0)];
                int kept = 0;
                int last = checked(count - 1);
                int index = 0;
                while (index <= last)
                {
                    QuoteRecord record = new QuoteRecord();
                    // The checked cast to short throws OverflowException once index passes 32767.
                    position = checked((short)index);
                    record.ReadRecord(ref source, ref position);
                    // ReadRecord takes position by reference, so the loop continues from wherever
                    // the reader left position, plus one.
                    index = position;
                    // A record whose RecordType equals header.Progress is skipped; the kept
                    // records are packed at the front of the array, with no gaps.
                    if (record.RecordType != header.Progress)
                    {
                        records[kept] = record;
                        kept = checked(kept + 1);
                    }
                    index = checked(index + 1);
                }
                // Copies the array into one sized to kept, which drops the unused slots left by
                // skipped records.
                records = (QuoteRecord[])(object)FileHelper.CopyArray<Array, Array>(records, new QuoteRecord[kept], 'Ǆ', 'ǎ');

                if (DailyRecord.PathExists<string>(FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 847, 801), Quote.DecodeString(null, 2060289786, 1), 494, 384), 648, '˱'))
                {
                    DailyRecord.DeleteFile<string>(FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 808, 838), Quote.DecodeString(null, 2060289788, 7), 192, 174), 'Ȋ', 576);
                }

                // A zero-filled 150-byte buffer is written without append at offset 1, which
                // resets the header area before the record loop below appends to the data file.
                data = new byte[150];
                folder = SymbolList.NextFileName(689, 679);
                name = Quote.DecodeString(null, 2060288496, 2);
                offset = 1;
                append = false;
                Functions.WriteBytesToFile(ref data, ref folder, ref name, ref offset, ref append);

                int upper = checked(records.Length - 1);
                for (int i = 0; i <= upper; i++)
                {
                    // Each kept record is serialized in array order and appended with offset 0, so
                    // the file order follows the source order.
                    data = Functions.SerializeIndexRecord(ref records[i]);
                    folder = FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 778, 868), Quote.DecodeString(null, 2060288211, 5), 668, 754);
                    name = Quote.DecodeString(null, 2060288506, 8);
                    offset = 0;
                    append = true;
                    Functions.WriteBytesToFile(ref data, ref folder, ref name, ref offset, ref append);
                }

                byte[] countBytes = new byte[2];
                // The count is split into two bytes, low byte first; for example, 300 records
                // gives 300 & 255 = 44 and (300 & 65280) >> 8 = 1. Counts above 65535 lose their
                // upper bits.
                countBytes[0] = My.MyApplication.ConvertToByte(records.Length & 255, 163, 'ç');
                countBytes[1] = My.MyApplication.ConvertToByte((records.Length & 65280) >> 8, 552, 'ɬ');

                folder = FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 899, 1005), Quote.DecodeString(null, 2060288212, 2), 625, 543);
                name = Quote.DecodeString(null, 2060288500, 6);
                // The same two count bytes go at Slot02 + 1 in this file and at Slot04 + 1 in the
                // next, each written without append.
                offset = checked(helper.Slot02 + 1);
                append = false;
                Functions.WriteBytesToFile(ref countBytes, ref folder, ref name, ref offset, ref append);

                folder = FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 596, 570), Quote.DecodeString(null, 2060288214, 0), 171, 197);
                name = Quote.DecodeString(null, 2060288496, 2);
                offset = checked(helper.Slot04 + 1);
                append = false;
                Functions.WriteBytesToFile(ref countBytes, ref folder, ref name, ref offset, ref append);
                return;
            }

            // The second layout reads two sources: reader records sized by RecordStride and
            // filtered on FirstByte, and daily records sized by HeaderOffset1 and filtered on
            // StartPosition.
            RecordLayout2 readerLayout = new RecordLayout2();
            byte[] readerSource = Functions.StringToBytes(FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 512, 622), Quote.DecodeString(null, 2060289678, 0), 115, 29));
            int total = checked((int)My.Resources.Resources.RoundValue(readerSource.Length / (double)readerLayout.RecordStride - 1d, 'ą', 318));
            RecordReader[] readers = new RecordReader[Math.Max(total, 0)];
            int stored = 0;
            int readerLast = checked(total - 1);
            int readerIndex = 0;
            while (readerIndex <= readerLast)
            {
                RecordReader reader = new RecordReader();
                position = checked((short)readerIndex);
                reader.ReadRecord(ref readerSource, ref position);
                readerIndex = position;
                if (reader.FirstByte != header.Progress)
                {
                    readers[stored] = reader;
                    stored = checked(stored + 1);
                }
                readerIndex = checked(readerIndex + 1);
            }
            readers = (RecordReader[])(object)FileHelper.CopyArray<Array, Array>(readers, new RecordReader[stored], '3', '9');

            RecordLayout dailyLayout = new RecordLayout();
            byte[] dailySource = Functions.StringToBytes(FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 576, 558), Quote.DecodeString(null, 2060289810, 7), 509, 403));
            // total is reused here; from this line on it holds the daily count before filtering,
            // and the count byte written at the end is built from it.
            total = checked((int)My.Resources.Resources.RoundValue(dailySource.Length / (double)dailyLayout.HeaderOffset1 - 1d, 'Ă', 313));
            DailyRecord[] dailyRecords = new DailyRecord[Math.Max(total, 0)];
            stored = 0;
            int dailyLast = checked(total - 1);
            int dailyIndex = 0;
            while (dailyIndex <= dailyLast)
            {
                DailyRecord daily = new DailyRecord();
                position = checked((short)dailyIndex);
                daily.ReadRecord(ref dailySource, ref position);
                dailyIndex = position;
                if (daily.StartPosition != header.Progress)
                {
                    dailyRecords[stored] = daily;
                    stored = checked(stored + 1);
                }
                dailyIndex = checked(dailyIndex + 1);
            }
            dailyRecords = (DailyRecord[])(object)FileHelper.CopyArray<Array, Array>(dailyRecords, new DailyRecord[stored], 'Ύ', '΄');

            // Both stale outputs are deleted only when PathExists reports them, so a missing file
            // is not an error.
            if (DailyRecord.PathExists<string>(FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 772, 874), Quote.DecodeString(null, 2060289673, 7), 682, 708), 890, '̃'))
            {
                DailyRecord.DeleteFile<string>(FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 940, 962), Quote.DecodeString(null, 2060289677, 3), 367, 257), 'ɦ', 556);
            }

            if (DailyRecord.PathExists<string>(FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 906, 996), Quote.DecodeString(null, 2060289815, 2), 92, 50), 175, 'Ö'))
            {
                DailyRecord.DeleteFile<string>(FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 388, 490), Quote.DecodeString(null, 2060289809, 4), 935, 969), 'Ƽ', 502);
            }

            // A 53-byte buffer is passed to InitializeTarget and then written without append at
            // offset 1, before any records are appended.
            data = new byte[53];
            QuoteDownloader.InitializeTarget<Array>(data, 'ǝ', 437);
            folder = FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 134, 232), Quote.DecodeString(null, 2060288222, 8), 55, 89);
            name = Quote.DecodeString(null, 2060288487, 0);
            offset = 1;
            append = false;
            Functions.WriteBytesToFile(ref data, ref folder, ref name, ref offset, ref append);

            // A zero-filled 192-byte buffer resets the second file's header before the reader
            // records are appended.
            data = new byte[192];
            folder = FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 698, 724), Quote.DecodeString(null, 2060288210, 4), 214, 184);
            name = Quote.DecodeString(null, 2060288509, 1);
            offset = 1;
            append = false;
            Functions.WriteBytesToFile(ref data, ref folder, ref name, ref offset, ref append);

            int readerUpper = checked(readers.Length - 1);
            for (int i = 0; i <= readerUpper; i++)
            {
                data = Functions.SerializeMasterRecord(ref readers[i]);
                // Unlike the earlier paths, the record outputs here go into File's own directory.
                folder = Path.GetDirectoryName(File);
                name = Quote.DecodeString(null, 2060288482, 5);
                offset = 0;
                append = true;
                Functions.WriteBytesToFile(ref data, ref folder, ref name, ref offset, ref append);
            }

            int dailyUpper = checked(dailyRecords.Length - 1);
            for (int i = 0; i <= dailyUpper; i++)
            {
                data = Functions.SerializeRecord(ref dailyRecords[i]);
                folder = Path.GetDirectoryName(File);
                name = Quote.DecodeString(null, 2060288500, 8);
                offset = 0;
                append = true;
                Functions.WriteBytesToFile(ref data, ref folder, ref name, ref offset, ref append);
            }

            byte[] countByte = new byte[1];
            // Convert.ToByte throws OverflowException when total - 1 falls below 0 or above 255;
            // for example, a total of 0 gives -1. Note that the skipped daily records are not
            // subtracted.
            countByte[0] = Convert.ToByte(checked(total - 1));

            folder = Path.GetDirectoryName(File);
            name = Quote.DecodeString(null, 2060288483, 4);
            offset = 1;
            append = false;
            // The same single count byte is written at offset 1 into two different files.
            Functions.WriteBytesToFile(ref countByte, ref folder, ref name, ref offset, ref append);

            folder = Path.GetDirectoryName(File);
            name = Quote.DecodeString(null, 2060288504, 4);
            offset = 1;
            append = false;
            Functions.WriteBytesToFile(ref countByte, ref folder, ref name, ref offset, ref append);
        }

        [SecuritySafeCritical]
        static Metafile()
        {
            // Runs once, before any static member of Metafile is used.
            QuoteRecord.EnsureResolverAttached();
        }

        [SecuritySafeCritical]
        internal static object CloneValue<T>(T value, char key1, int key2)
        {
            object result = null;
            // Returns the value through GetObjectValue only when key1 equals key2, so their XOR is
            // 0; otherwise it returns null. For example, 'A' with 65 gives 0.
            if ((key1 ^ key2) == 0)
            {
                result = RuntimeHelpers.GetObjectValue(value);
            }

            return result;
        }

        [SecuritySafeCritical]
        internal static short ParseShort<T>(T value, char key1, int key2) where T : class
        {
            short result = 0;
            // When the XOR equals 9, the value is cast to string, so a T that is not a string
            // throws InvalidCastException. Text that cannot be converted makes Conversions.ToShort
            // throw; otherwise the result is 0.
            if ((key2 ^ key1) == 9)
            {
                result = Conversions.ToShort((string)(object)value);
            }

            return result;
        }

        [SecuritySafeCritical]
        internal static string Slice<T>(T value, int start, int length, int key1, int key2) where T : class
        {
            string text = null;
            // Substring throws ArgumentOutOfRangeException when start or length runs past the
            // string; if the XOR is not 4, the result is null.
            if ((key1 ^ key2) == 4)
            {
                text = ((string)(object)value).Substring(start, length);
            }

            return text;
        }

        [SecuritySafeCritical]
        internal static XmlDeclaration CreateDeclaration<TStandalone, TDocument, TEncoding, TVersion>(TDocument document, TVersion version, TEncoding encoding, TStandalone
                                                               standalone, int key1,
                                                             int key2) where TStandalone
            : class
            where TDocument : XmlDocument
            where TEncoding : class
            where TVersion : class
        {
            XmlDeclaration xmlDeclaration = null;
            // CreateXmlDeclaration throws ArgumentException unless version is "1.0", so a bad
            // version fails only when the keys match.
            if ((key2 ^ key1) == 0)
            {
                xmlDeclaration = document.CreateXmlDeclaration((string)(object)version,
                    (string)(object)encoding, (string)(object)standalone);
            }

            return xmlDeclaration;
        }

        [SecuritySafeCritical]
        internal static SettingsBase Synchronize<T>(T settingsSource, char key1, char key2) where T :
            SettingsBase
        {
            SettingsBase settings = null;
            // When the XOR is 109, this returns the synchronized wrapper from
            // SettingsBase.Synchronized; otherwise it returns null.
            if ((key1 ^ key2) == 109)
            {
                settings = SettingsBase.Synchronized(settingsSource);
            }

            return settings;
        }
    }
}
