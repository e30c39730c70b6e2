/*
 * Represents one quote file's metadata (symbol, name, first and last dates, record layout)
 * together with an optional in-memory Quote array. One constructor copies a master record plus an
 * extended record, one copies a single record, and one writes new records, counters and an empty
 * data file to disk before filling the same fields. The private header state carries the record
 * byte length in LastIndex, which CountQuotes uses when quotes are not loaded. The date indexer
 * and RefreshLastDate rely on QuoteData being sorted by ascending QDate.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Helpers;
using Microsoft.VisualBasic.CompilerServices;

namespace torraNix
{
    public partial class Metafile
    {
        public string File;

        public string Name;

        public string Symbol;

        public DateTime FDate;

        public DateTime LDate;

        public string TimeFrame;

        public bool AutoRun;

        /// <summary>
        /// Null until quotes are loaded; the date indexer's binary search assumes entries are in
        /// ascending QDate order.
        /// </summary>
        public Quote[] QuoteData;

        public short RecCount;

        internal bool IsLoaded;

        public string FileType;

        /// <summary>
        /// Despite its name, every constructor that sets it formats an end date into it
        /// (extendedRecord.EndDate or daily.EndDate), and the single-record constructor leaves it
        /// unset.
        /// </summary>
        public string FirstDateLng;

        public short IDATime;

        public bool HasLegacyFormat;

        public DataProviders.Service DefaultService;

        /// <summary>
        /// Every constructor sets this to zero and nothing here changes it, so LastUpdateQuoteCount
        /// reads zero after construction.
        /// </summary>
        private long LastModifiedTicks;

        public float Starttime;

        public float Stoptime;

        public float LastVolume;

        public Fields StoredFields;

        /// <summary>
        /// Exposes the header's cancellation flag as a boxed bool; the constructors reset it to
        /// false.
        /// </summary>
        public object HasDelayed
        {
            get
            {
                return header.IsCancelled;
            }
        }

        public string GetSymbol
        {
            get
            {
                return Symbol;
            }
        }

        public string GetName
        {
            get
            {
                return Name;
            }
        }

        public long LastUpdateQuoteCount
        {
            get
            {
                return LastModifiedTicks;
            }
        }

        [IndexerName("GetQuote")]
        public Quote this[int index]
        {
            get
            {
                // No bounds check is done here, so an out-of-range index or unloaded (null)
                // QuoteData throws.
                return QuoteData[index];
            }
        }

        public string FileName
        {
            get
            {
                return QuoteDownloader2.TransformString<string>(File, 505, 404);
            }
        }

        [IndexerName("GetQuote")]
        public Quote this[DateTime Qdate]
        {
            get
            {
                // Binary search over the sorted QuoteData; an empty array gives high = -1, so the
                // loop is skipped and null is returned.
                int low = 0;
                int high = QuoteData.Length - 1;
                while (low <= high)
                {
                    // The half-width is rounded through a resource helper before being added,
                    // which keeps middle between low and high as long as the rounding does not
                    // exceed the half-width.
                    int middle = low + Conversions.ToInteger(My.Resources.Resources.RoundValue((high - low) / 2.0, ':', 1));
                    if (QuoteRecord.CompareDates(QuoteData[middle].QDate, Qdate, 'Ϡ', 'Ψ') == 0)
                    {
                        return QuoteData[middle];
                    }
                    // A target later than the middle date discards the lower half; otherwise the
                    // upper half is discarded.
                    if (QuoteRecord.CompareDates(Qdate, QuoteData[middle].QDate, 'ȝ', 'ɕ') > 0)
                    {
                        low = middle + 1;
                    }
                    else
                    {
                        high = middle - 1;
                    }
                }
                // Reached only when no entry has an equal date, so callers must handle a null
                // result.
                return null;
            }
        }

        public bool QuotesAreLoaded
        {
            get
            {
                return IsLoaded;
            }
        }

        /// <summary>
        /// True when LDate matches the most recent trading day. Weekdays compare against today's
        /// date; weekends are first moved back to Friday before comparing.
        /// </summary>
        public bool IsUpToDate
        {
            get
            {
                DateTime now = QuoteDownloader2.CreateTimestamp(501, 443);
                DateTime today = QuoteDownloader2.CreateTimestamp(595, 541);
                // The day of week is taken from the second timestamp, while the comparison below
                // uses the first one.
                DayOfWeek day = StockHelpers.GetDayOfWeek(ref today, 'Ţ', 256);
                if (day > DayOfWeek.Sunday && day < DayOfWeek.Saturday)
                {
                    // On Monday to Friday the truncated current date must equal LDate exactly.
                    return QuoteRecord.CompareDates(QuoteDownloader3.TruncateToDate(ref now, 664, 740), LDate, '\u0378', '\u0330') == 0;
                }
                if (day == DayOfWeek.Sunday)
                {
                    // Sunday steps back two days and Saturday one, so both land on Friday. For
                    // example, a Sunday check passes only when LDate is the Friday two days
                    // earlier.
                    now = RecordLayout.SubtractTime(ref now, new TimeSpan(2, 0, 0, 0), '\u0316', 861);
                }
                else if (day == DayOfWeek.Saturday)
                {
                    now = now.Subtract(new TimeSpan(1, 0, 0, 0));
                }
                // Only the date part of now is compared, so LDate must carry no time of day to
                // match.
                return DateTime.Compare(now.Date, LDate) == 0;
            }
        }

        /// <summary>
        /// Sets LDate to the last quote's date. LoadQuotes is called only when nothing is loaded,
        /// yet UnloadQuotes runs even if the data was already loaded beforehand. If QuoteData is
        /// still null it returns early without unloading. An empty array leaves LDate unchanged.
        /// </summary>
        private void RefreshLastDate()
        {
            if (!IsLoaded)
            {
                LoadQuotes();
            }
            if (QuoteData == null)
            {
                return;
            }
            if (QuoteData.Length != 0)
            {
                LDate = QuoteData[QuoteData.Length - 1].QDate;
            }
            UnloadQuotes();
        }

        /// <summary>
        /// Shared worker state. LastIndex holds the record size in bytes, Count and Retries start
        /// at -1, and IsRunning is left differently by each constructor.
        /// </summary>
        private UpdateWorker.WorkerState header = new UpdateWorker.WorkerState();

        /// <summary>
        /// Applies default values first, then validates. It throws when path does not exist or when
        /// the master record's SecondByte (the record size) is zero or negative, because
        /// CountQuotes divides by that size.
        /// </summary>
        internal Metafile(string path, ref RecordReader masterRecord, ref DailyRecord extendedRecord)
        {
            File = Quote.DecodeString(path, 2060288640, 7);
            header.LastIndex = 0;
            header.Count = -1;
            Name = Quote.DecodeString(null, 2060288641, 6);
            Symbol = Quote.DecodeString(path, 2060288640, 7);
            IsLoaded = false;
            header.IsRunning = false;
            header.Retries = -1;
            DefaultService = DataProviders.Service.YahooEOD;
            header.IsCancelled = false;
            LastModifiedTicks = 0L;
            if (!DailyRecord.PathExists<string>(path, 500, 'ƍ'))
            {
                // The exception message ends with the path that failed the existence check.
                throw new Exception(FileHelper.ConcatToString<string, string>(Quote.DecodeString(path, 2060288292, 4), path, 372, 282));
            }
            if (masterRecord.SecondByte <= 0)
            {
                throw new Exception(Quote.DecodeString(path, 2060289740, 3));
            }
            File = path;
            header.LastIndex = masterRecord.SecondByte;
            RecCount = masterRecord.ThirdByte;
            // When the check on the extended description succeeds, Name comes from the master
            // record's label; otherwise the extended description is used.
            if (DailyRecord.PathExists<string>(extendedRecord.Description, 322, 'ĸ'))
            {
                Name = masterRecord.Label;
            }
            else
            {
                Name = extendedRecord.Description;
            }
            Symbol = masterRecord.Description;
            FDate = extendedRecord.StartDate;
            LDate = extendedRecord.LastUpdate;
            header.Progress = masterRecord.FirstByte;
            TimeFrame = masterRecord.Code;
            IDATime = masterRecord.Marker;
            AutoRun = masterRecord.IsActive;
            FileType = masterRecord.Title;
            FirstDateLng = QuoteRecord.FormatDate(extendedRecord.EndDate, 'b', 11);
            Starttime = extendedRecord.OpenPrice;
            Stoptime = extendedRecord.ClosePrice;
            HasLegacyFormat = masterRecord.IsFlagOn;
            // This constructor leaves IsRunning false.
            header.IsRunning = false;
            StoredFields = extendedRecord.Values;
        }

        /// <summary>
        /// Follows the same defaults and checks as the master-record constructor, but takes
        /// everything from one record. Here record.Length supplies the record size and must be
        /// positive.
        /// </summary>
        internal Metafile(string path, ref QuoteRecord record)
        {
            File = Quote.DecodeString(null, 2060288647, 0);
            header.LastIndex = 0;
            header.Count = -1;
            Name = Quote.DecodeString(path, 2060288645, 2);
            Symbol = Quote.DecodeString(null, 2060288643, 4);
            IsLoaded = false;
            header.IsRunning = false;
            header.Retries = -1;
            DefaultService = DataProviders.Service.YahooEOD;
            header.IsCancelled = false;
            LastModifiedTicks = 0L;
            if (!DailyRecord.PathExists<string>(path, 287, 'Ŧ'))
            {
                throw new Exception(FileHelper.ConcatToString<string, string>(Quote.DecodeString(null, 2060288293, 5), path, 557, 579));
            }
            if (record.Length <= 0)
            {
                throw new Exception(Quote.DecodeString(null, 2060289740, 3));
            }
            // Set before the fields are copied and never reset, so objects built this way report
            // IsRunning as true.
            header.IsRunning = true;
            File = path;
            header.LastIndex = record.Length;
            RecCount = record.Category;
            Name = record.Description;
            Symbol = record.Name;
            FDate = record.StartDate;
            LDate = record.EndDate;
            header.Progress = record.RecordType;
            TimeFrame = record.Code;
            IDATime = record.Scale;
            AutoRun = record.IsDelisted;
            FileType = record.Symbol;
            HasLegacyFormat = record.IsActive;
            StoredFields = record.FieldData;
        }

        /// <summary>
        /// Creates a new quote entry on disk. fileNumber only chooses the branch: below 255, a
        /// master record and an extended record are written; otherwise an index record is written
        /// and two counters in the master file are bumped. Both branches then create an empty data
        /// file and fill the fields from the record they built.
        /// </summary>
        internal Metafile(string path, string symbol, string name, DateTime startDate, int fileNumber)
        {
            File = Quote.DecodeString(null, 2060288641, 6);
            header.LastIndex = 0;
            header.Count = -1;
            Name = Quote.DecodeString(null, 2060288641, 6);
            Symbol = Quote.DecodeString(null, 2060288645, 2);
            IsLoaded = false;
            header.IsRunning = false;
            header.Retries = -1;
            DefaultService = DataProviders.Service.YahooEOD;
            header.IsCancelled = false;
            LastModifiedTicks = 0L;
            // If the final character of path does not compare equal to a decoded value, a decoded
            // suffix is appended before any file name is built from path.
            if (Converter.CompareText<string, string>(Fields.CharToString(QuoteRecord.GetCharAt<string>(path, checked(RecordLayout2.GetStringLength<string>(path, 458, 'ƅ') - 1), 108, 61), 254, 197), Quote.DecodeString(path, 2060288211, 5), false, 611, 579) != 0)
            {
                path = FileHelper.ConcatToString<string, string>(path, Quote.DecodeString(symbol, 2060288212, 2), 65, 47);
            }
            // The same mask value of 127 seeds the stored Fields in both branches.
            byte fieldMask = 127;
            byte[] data;
            string fileName;
            int offset;
            bool createNew;
            if (fileNumber < 255)
            {
                RecordReader reader = new RecordReader();
                DailyRecord daily = new DailyRecord();
                byte[] buffer = new byte[1];
                // The single byte written into four files below is read as a number from text
                // derived from path, not taken from fileNumber.
                buffer[0] = UpdateWorker.ToByteValue<object>(CloneValue<object>(Functions.ReadNumericValue(QuoteDownloader2.TransformString<string>(path, 864, 782)), 'ĺ', 314), 443, 'ǻ');
                reader.FirstByte = buffer[0];
                daily.StartPosition = reader.FirstByte;
                reader.Description = symbol;
                daily.Currency = symbol;
                reader.CreatedAt = QuoteDownloader3.TruncateToDate(ref startDate, 516, 632);
                reader.ModifiedAt = QuoteDownloader3.TruncateToDate(ref startDate, 574, 578);
                daily.StartDate = reader.CreatedAt;
                daily.EndDate = reader.CreatedAt;
                daily.LastUpdate = reader.ModifiedAt;
                reader.Label = name;
                daily.Description = reader.Label;
                reader.IsActive = false;
                daily.IsAdjusted = false;
                reader.Title = DailyRecord.ConvertToString(25856, '\u0351', 773);
                daily.Symbol = DailyRecord.ConvertToString(25856, 'ū', 319);
                reader.Marker = 0;
                daily.Precision = 0;
                // 28 is the record byte length and 7 the field count. These match the 28-byte
                // block written to the new data file and become LastIndex and RecCount.
                reader.SecondByte = 28;
                reader.Code = Quote.DecodeString(path, 2060289787, 4);
                daily.Exchange = Quote.DecodeString(null, 2060289791, 0);
                reader.IsFlagOn = false;
                daily.IsValid = false;
                daily.SymbolLength = 66;
                reader.ThirdByte = 7;
                daily.RecordType = 7;
                daily.Values = new Fields(ref fieldMask);

                // The master and extended records are written with createNew true, before the
                // single-byte patches that follow reuse the buffer byte.
                data = Functions.SerializeMasterRecord(ref reader);
                string folder = QuoteDownloader2.TransformString<string>(path, 35, 77);
                fileName = Quote.DecodeString(null, 2060288487, 0);
                offset = 0;
                createNew = true;
                Functions.WriteBytesToFile(ref data, ref folder, ref fileName, ref offset, ref createNew);

                data = Functions.SerializeRecord(ref daily);
                folder = QuoteDownloader2.TransformString<string>(path, 411, 501);
                fileName = Quote.DecodeString(symbol, 2060288504, 4);
                offset = 0;
                createNew = true;
                Functions.WriteBytesToFile(ref data, ref folder, ref fileName, ref offset, ref createNew);

                folder = QuoteDownloader2.TransformString<string>(path, 344, 310);
                fileName = Quote.DecodeString(null, 2060288485, 2);
                // The next four writes place the same byte at offsets 1 or 3 in existing files
                // (createNew false), so those files must already exist.
                offset = 1;
                createNew = false;
                Functions.WriteBytesToFile(ref buffer, ref folder, ref fileName, ref offset, ref createNew);

                folder = QuoteDownloader2.TransformString<string>(path, 728, 694);
                fileName = Quote.DecodeString(name, 2060288483, 4);
                offset = 3;
                createNew = false;
                Functions.WriteBytesToFile(ref buffer, ref folder, ref fileName, ref offset, ref createNew);

                folder = QuoteDownloader2.TransformString<string>(path, 690, 732);
                fileName = Quote.DecodeString(null, 2060288500, 8);
                offset = 1;
                createNew = false;
                Functions.WriteBytesToFile(ref buffer, ref folder, ref fileName, ref offset, ref createNew);

                folder = QuoteDownloader2.TransformString<string>(path, 782, 864);
                fileName = Quote.DecodeString(name, 2060288507, 7);
                offset = 3;
                createNew = false;
                Functions.WriteBytesToFile(ref buffer, ref folder, ref fileName, ref offset, ref createNew);

                // The data file is named by the reader's key and is first created, then filled
                // with 28 zero bytes.
                fileName = reader.GetKey();
                Functions.CreateNewFile(ref path, ref fileName);
                buffer = new byte[28];
                folder = QuoteDownloader2.TransformString<string>(path, 368, 286);
                fileName = reader.GetKey();
                offset = 0;
                createNew = true;
                Functions.WriteBytesToFile(ref buffer, ref folder, ref fileName, ref offset, ref createNew);

                File = QuoteRecord.FormatText<string, string, string>(QuoteDownloader2.TransformString<string>(path, 85, 59), Quote.DecodeString(null, 2060288209, 7), reader.GetKey(), 750, 644);
                header.LastIndex = reader.SecondByte;
                RecCount = reader.ThirdByte;
                Name = reader.Label;
                Symbol = reader.Description;
                // Both dates are formatted to text and parsed back, so what ends up stored depends
                // on that round trip.
                FDate = QuoteDownloader.ToDateValue<string>(QuoteRecord.FormatDate(reader.CreatedAt, '0', 89), 'ǉ', 'Ǚ');
                LDate = QuoteDownloader.ToDateValue<string>(QuoteRecord.FormatDate(reader.ModifiedAt, 'ŭ', 260), '\u0331', '\u0321');
                header.Progress = reader.FirstByte;
                TimeFrame = reader.Code;
                AutoRun = reader.IsActive;
                FileType = reader.Title;
                FirstDateLng = QuoteRecord.FormatDate(daily.EndDate, 'Ϥ', 909);
                HasLegacyFormat = reader.IsFlagOn;
                header.IsRunning = false;
                StoredFields = daily.Values;
                // Returns early so the index-record branch below runs only when fileNumber is 255
                // or more.
                return;
            }
            QuoteRecord record = new QuoteRecord();
            FileHelper layout = new FileHelper();
            byte[] master = Functions.StringToBytes(FileHelper.ConcatToString<string, string>(path, Quote.DecodeString(null, 2060288500, 6), 58, 84));
            byte[] firstCounterBytes = new byte[2];
            byte[] secondCounterBytes = new byte[2];
            // Each counter is a little-endian 16-bit value read from two master bytes as low +
            // high * 256. For example, bytes 5 and 1 give 5 + 256 = 261.
            long firstCounter = Fields.DoubleToShort(master[layout.Slot06] + master[layout.Slot07] * 256.0, 563, 'ȼ');
            long secondCounter = Fields.DoubleToShort(master[layout.Slot02] + master[layout.Slot03] * 256.0, 571, 'ȴ');
            record.StartDate = QuoteDownloader3.TruncateToDate(ref startDate, 645, 761);
            record.EndDate = QuoteDownloader3.TruncateToDate(ref startDate, 740, 664);
            record.Description = name;
            record.Name = symbol;
            record.Code = Quote.DecodeString(null, 2060289786, 5);
            // The record keeps the counter value from before the increment, while the incremented
            // values are written back. The next creation therefore reads a number one higher.
            record.RecordType = checked((short)firstCounter);
            record.FieldData = new Fields(ref fieldMask);
            firstCounter = checked(firstCounter + 1L);
            secondCounter = checked(secondCounter + 1L);
            // Each incremented counter is split back into low and high bytes; 262 becomes 6 (262 &
            // 255) and 1 ((262 & 65280) >> 8).
            firstCounterBytes[0] = RecordReader.ConvertToByte(firstCounter & 255L, 1002, 1023);
            firstCounterBytes[1] = RecordReader.ConvertToByte((firstCounter & 65280L) >> 8, 447, 426);
            secondCounterBytes[0] = RecordReader.ConvertToByte(secondCounter & 255L, 406, 387);
            secondCounterBytes[1] = RecordReader.ConvertToByte((secondCounter & 65280L) >> 8, 932, 945);

            data = Functions.SerializeIndexRecord(ref record);
            fileName = Quote.DecodeString(symbol, 2060288497, 3);
            offset = 0;
            createNew = true;
            // The index record is written first with createNew true. The counter patches then go
            // to offsets one past the slot positions.
            Functions.WriteBytesToFile(ref data, ref path, ref fileName, ref offset, ref createNew);

            fileName = Quote.DecodeString(path, 2060288503, 5);
            offset = checked(layout.Slot02 + 1);
            createNew = false;
            // The second counter is written at two places (after Slot02 and after Slot04), while
            // the first counter goes only after Slot06.
            Functions.WriteBytesToFile(ref secondCounterBytes, ref path, ref fileName, ref offset, ref createNew);

            fileName = Quote.DecodeString(path, 2060288497, 3);
            offset = checked(layout.Slot04 + 1);
            createNew = false;
            Functions.WriteBytesToFile(ref secondCounterBytes, ref path, ref fileName, ref offset, ref createNew);

            fileName = Quote.DecodeString(null, 2060288503, 5);
            offset = checked(layout.Slot06 + 1);
            createNew = false;
            Functions.WriteBytesToFile(ref firstCounterBytes, ref path, ref fileName, ref offset, ref createNew);

            fileName = record.BuildKey();
            Functions.CreateNewFile(ref path, ref fileName);
            master = new byte[28];
            fileName = record.BuildKey();
            offset = 0;
            createNew = true;
            Functions.WriteBytesToFile(ref master, ref path, ref fileName, ref offset, ref createNew);

            // File is rebuilt from the directory of path, a decoded separator and the record key,
            // so it names the data file just created.
            File = Path.GetDirectoryName(path) + Quote.DecodeString(name, 2060288211, 5) + record.BuildKey();
            // Fixed at 28 and 7 here, matching the 28-byte zero block written just above.
            header.LastIndex = 28;
            RecCount = 7;
            Name = record.Description;
            Symbol = record.Name;
            FDate = DateTime.Parse(Conversions.ToString(record.StartDate));
            LDate = DateTime.Parse(Conversions.ToString(record.EndDate));
            header.Progress = record.RecordType;
            TimeFrame = record.Code;
            AutoRun = false;
            FileType = Conversions.ToString(25856);
            HasLegacyFormat = false;
            // Unlike the other branch, this path leaves IsRunning true.
            header.IsRunning = true;
            StoredFields = record.FieldData;
        }

        public object CountQuotes
        {
            get
            {
                // With quotes loaded, this returns the array length as a boxed int.
                if (IsLoaded)
                {
                    return QuoteData.Length;
                }
                // Otherwise it divides the byte length that StringToBytes gives for File by the
                // record size and subtracts one record, returning a boxed double. For example, 280
                // bytes at 28 bytes per record gives 10 - 1 = 9. Every constructor ensures the
                // record size is positive.
                return Functions.StringToBytes(File).Length / (double)header.LastIndex - 1.0;
            }
        }
    }
}
