/*
 * Loads the securities of a portfolio directory into a list of Metafile objects, reading them from
 * up to three index files. Callers can then look securities up, add, delete and save them, and
 * refresh their quotes from a data provider. The constructor pairs the records of the first two
 * index files by position and appends one Metafile per record of the optional third file. Update
 * either walks the list on the calling thread, or hands a fresh Worker thread whose entry point is
 * RunUpdate to ControlThread; RunUpdate then spreads securities over a fixed number of
 * UpdateWorker slots. The isUpdating flag, the quote counter and updateSettings.Length are shared
 * between the caller and that thread, and they feed the progress properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Helpers;

namespace torraNix
{
    /// <summary>
    /// One instance owns one directory; the constructor decides whether the list comes from the
    /// files on disk or starts empty and is filled with NewSecurity.
    /// </summary>
    public class Portfolio
    {
        /// <summary>
        /// The location of the metastock portfolio
        /// </summary>
        /// <remarks></remarks>
        private string portfolioPath;
        /// <summary>
        /// The number of securities in the portfolio
        /// </summary>
        /// <remarks></remarks>
        internal int stockCount;
        /// <summary>
        /// THe list of securities
        /// </summary>
        /// <remarks></remarks>
        internal List<Metafile> securities;
        /// <summary>
        /// Provider handed to each Metafile.Update or UpdateWorker; defaults to YahooEOD and can
        /// only be changed through the DataProvider indexer while no threaded update runs.
        /// </summary>
        private DataProviders.Service dataService = DataProviders.Service.YahooEOD;
        /// <summary>
        /// Running count of quotes added by the current threaded update; RunUpdate writes it from
        /// the background thread and QuotesUpdated reads it, so Update resets it before each run.
        /// </summary>
        private int QuoteUpdate;
        /// <summary>
        /// True from the start of a threaded Update until RunUpdate finishes normally or StopUpdate
        /// clears it; it guards the provider and thread-count setters and picks the branch in
        /// UpdatePercentage and UpdatingSecurities.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// The number of threads to be run when executing the update method. 
        /// Greatly improves the time needed to update historical data records.
        /// </summary>
        /// <remarks></remarks>
        private int threadCount;
        /// <summary>
        /// Symbol currently handled in each worker slot, indexed by slot number in RunUpdate, so
        /// its length must be at least the number of slots RunUpdate uses.
        /// </summary>
        private string[] updatingSecuritiesList;
        /// <summary>
        /// A thread that gets used when threading is allowed.
        /// </summary>
        /// <remarks></remarks>
        private Thread Worker;
        /// <summary>
        /// The error status during the initialization method.
        /// </summary>
        /// <remarks></remarks>
        public bool errorDuringInit;
        /// <summary>
        /// A structure that keeps information about interday data settings.
        /// </summary>
        /// <remarks></remarks>
        private DailyRecord.ParseState updateSettings;

        // Read-only properties
        /// <summary>
        /// A list of securities in the metastock portfolio.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public List<Metafile> Stocks
        {
            get
            {
                return securities;
            }
        }

        /// <summary>
        /// The update percentage completed for update procedure. Should be used only in child threads
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public decimal UpdatePercentage
        {
            get
            {
                if (isUpdating)
                {
                    // Length counts finished securities, so this is the finished fraction: 3 of 12
                    // securities done gives 0.25.
                    return (decimal)(updateSettings.Length / (double)securities.Count);
                }
                else
                {
                    // With no threaded update running, progress is reported as complete, 1.
                    return decimal.One;
                }
            }
        }

        public bool Use20Min
        {
            get
            {
                // Stored in updateSettings.IsComplete and passed as the last flag to every
                // Metafile.Update and UpdateWorker.
                return updateSettings.IsComplete;
            }
            set
            {
                updateSettings.IsComplete = value;
            }
        }

        // Read-Write Properties
        /// <summary>
        /// The data service to be used during update procedure. By default it is Yahoo EOD data 
        /// provider.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        [System.Runtime.CompilerServices.IndexerName("DataProvider")]
        public DataProviders.Service this[object DataSource]
        {
            get
            {
                // The index argument is ignored; any value reads or writes the same single
                // provider.
                return dataService;
            }
            set
            {
                if (isUpdating)
                {
                    // Workers already received the old provider when they were built, so a change
                    // while updating is refused.
                    throw new Exception(Quote.DecodeString(null, 2060288010, 7));
                }

                dataService = value;
            }
        }

        public string[] UpdatingSecurities
        {
            get
            {
                if (isUpdating)
                {
                    // While updating, builds a new array of the same length and fills it from the
                    // slot list with CopyArray.
                    string[] outval = new string[updatingSecuritiesList.Length];
                    QuoteDownloader4.CopyArray(updatingSecuritiesList, outval, updatingSecuritiesList.Length, 807, 788);
                    return outval;
                }

                // When idle, returns a new array of the slot list's length filled by
                // InitializeTarget, not the live list.
                string[] empty = new string[updatingSecuritiesList.Length];
                QuoteDownloader.InitializeTarget(empty, 'H', 32);
                return empty;
            }
        }

        /// <summary>
        /// The number of threads that will be used when updating interday data.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ThreadCount
        {
            get
            {
                return threadCount;
            }
            set
            {
                if (isUpdating)
                {
                    // The slot array must not be resized while RunUpdate indexes it, so changes
                    // during an update are refused.
                    throw new Exception(Quote.DecodeString(null, 2060288050, 4));
                }

                checked
                {
                    threadCount = value;
                    // The slot array is reallocated to exactly threadCount entries, dropping any
                    // symbols stored for earlier slots.
                    updatingSecuritiesList = new string[threadCount];
                }
            }
        }

        /// <summary>
        /// The number of quotes that have been added to the securities in the portfolio during
        /// update method execution.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public long QuotesUpdated
        {
            get
            {
                // The int counter is widened to long for the public property.
                return QuoteUpdate;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Metafile get_Security(int index)
        {
            try
            {
                // Any failure here, such as an index outside 0..Count-1, is rethrown as a new
                // Exception whose message includes the index, keeping the original as the inner
                // exception.
                return securities[index];
            }
            catch (Exception ex)
            {
                // Records the exception in the Visual Basic runtime error state before the wrapped
                // exception is thrown.
                ProjectData.SetProjectError(ex);
                throw new Exception(Quote.DecodeString(null, 2060288449, 3) + DailyRecord.ConvertToString(index, 'ê', 190) + Quote.DecodeString(null, 2060288464, 6), ex);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Metafile get_Security(string symbol)
        {
            checked
            {
                object functionReturnValue = default(object);
                int index = default(int);

                // Linear scan that stops at the first entry for which CompareText returns 0 after
                // both symbols pass through TransformString.
                for (index = 0; index <= securities.Count - 1; index++)
                {
                    if (Converter.CompareText(QuoteDownloader2.TransformString(securities[index].Symbol, 841, 802), QuoteDownloader2.TransformString(symbol, 499, 408), false, 115, 83) == 0)
                    {
                        functionReturnValue = securities[index];
                        break;
                    }
                    else
                    {
                        functionReturnValue = null;
                    }
                }
                // Null when the list is empty or no symbol matches.
                return (Metafile)functionReturnValue;
            }
        }

        public string Path
        {
            get
            {
                return portfolioPath;
            }
        }

        public int SecurityCount
        {
            get
            {
                return stockCount;
            }
        }

        /// <summary>
        /// Initializes a new portfolio instance.
        /// </summary>
        /// <param name="Path">The directory of the portfolio. Same as MetaStock portfolio directory.</param>
        /// <param name="IsExisting">When true, the files in the directory are examined in order to initialize
        /// the object with available data. When false, the files in the directory are ignored and the portfolio must be build with the NewSecurity method</param>
        /// <param name="AdjustForSplits">When true, stock data is adjusted for splits.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public Portfolio(string Path, bool IsExisting, bool AdjustForSplits = false)
        {
            checked
            {
                stockCount = 0;
                securities = new List<Metafile>();

                // AdjustForSplits later lands in IsReady and Use20Min in IsComplete; both start
                // false, and Length, the finished-security counter, starts at 0.
                updateSettings.IsReady = false;
                updateSettings.IsComplete = false;
                updateSettings.Length = 0;

                QuoteUpdate = 0;
                isUpdating = false;

                threadCount = 3;
                // One slot more than threads here, while the ThreadCount setter allocates exactly
                // threadCount slots.
                updatingSecuritiesList = new string[threadCount + 1];
                // Gives StopUpdate a thread object before the first Update; Update replaces it on
                // every call because a .NET Thread can be started only once.
                Worker = new Thread(new ThreadStart(RunUpdate));

                errorDuringInit = false;

                // Compares the last character of Path with a decoded constant and appends that
                // constant when they differ, so the file names concatenated onto portfolioPath
                // below join the same way.
                if (Converter.CompareText(Fields.CharToString(QuoteRecord.GetCharAt(Path, RecordLayout2.GetStringLength(Path, 956, 'ϳ') - 1, 926, 975), 163, 152), Quote.DecodeString(null, 2060288214, 0), false, 397, 429) != 0)
                {
                    Path = FileHelper.ConcatToString(Path, Quote.DecodeString(null, 2060288214, 0), 231, 137);
                }

                // A missing directory throws, so no instance is returned for a bad path.
                if (!DailyRecord.PathExists(Path, 636, 'Ȅ'))
                {
                    throw new Exception(FileHelper.ConcatToString(Quote.DecodeString(Path, 2060288210, 0), Path, 524, 610));
                }

                portfolioPath = Path;
                updateSettings.IsReady = AdjustForSplits;

                if (IsExisting)
                {
                    RecordLayout2 masterLayout = new RecordLayout2();
                    RecordLayout emasterLayout = new RecordLayout();
                    // A missing or unreadable first index file sets the flag and returns with an
                    // empty list and stockCount 0, so callers must check errorDuringInit.
                    if (!DailyRecord.PathExists(FileHelper.ConcatToString(Path, Quote.DecodeString(Path, 2060288484, 3), 941, 963), 736, 'ʙ'))
                    {
                        errorDuringInit = true;
                        return;
                    }

                    byte[] data = Functions.StringToBytes(FileHelper.ConcatToString(Path, Quote.DecodeString(null, 2060288480, 7), 609, 527));
                    if (data == null)
                    {
                        errorDuringInit = true;
                        return;
                    }

                    // Record count is the file length in strides minus one, so the first stride
                    // never becomes a record; a file ten strides long yields nine records.
                    int count = (int)torraNix.My.Resources.Resources.RoundValue(data.Length / (double)masterLayout.RecordStride - 1d, '͔', 879);

                    // Math.Max keeps the array size non-negative when the file is shorter than one
                    // stride.
                    RecordReader[] masterRecords = new RecordReader[Math.Max(count, 0)];
                    for (int i = 0; i <= count - 1; i++)
                    {
                        masterRecords[i] = new RecordReader();
                        short position = (short)i;
                        // ReadRecord receives the loop index as a short by reference, and the loop
                        // continues from whatever value it leaves there, so ReadRecord controls
                        // the stepping.
                        masterRecords[i].ReadRecord(ref data, ref position);
                        i = position;
                    }

                    if (!DailyRecord.PathExists(FileHelper.ConcatToString(Path, Quote.DecodeString(null, 2060288508, 0), 621, 515), 781, 'ʹ'))
                    {
                        errorDuringInit = true;
                        return;
                    }

                    byte[] data2 = Functions.StringToBytes(FileHelper.ConcatToString(Path, Quote.DecodeString(Path, 2060288505, 5), 310, 344));
                    if (data2 == null)
                    {
                        errorDuringInit = true;
                        return;
                    }

                    // Same length-minus-one rule, with HeaderOffset1 as the stride of the second
                    // file; count is overwritten here, and the pairing loop below uses this value
                    // for both arrays.
                    count = (int)torraNix.My.Resources.Resources.RoundValue(data2.Length / (double)emasterLayout.HeaderOffset1 - 1d, 'ϼ', 967);

                    DailyRecord[] emasterRecords = new DailyRecord[Math.Max(count, 0)];
                    for (int i = 0; i <= count - 1; i++)
                    {
                        emasterRecords[i] = new DailyRecord();
                        short position = (short)i;
                        emasterRecords[i].ReadRecord(ref data2, ref position);
                        i = position;
                    }

                    for (int i = 0; i <= count - 1; i++)
                    {
                        // Pairs the i-th record of each file by position; the file name is
                        // portfolioPath plus the key of the first file's record.
                        Metafile tmpMetafile = new Metafile(FileHelper.ConcatToString(portfolioPath, masterRecords[i].GetKey(), 1016, 918), ref masterRecords[i], ref emasterRecords[i]);
                        securities.Add(tmpMetafile);
                    }

                    // Index file does not always exist
                    if (DailyRecord.PathExists(FileHelper.ConcatToString(portfolioPath, Quote.DecodeString(null, 2060288499, 1), 582, 552), 91, '"'))
                    {
                        // Each record of the optional third file becomes a Metafile on its own and
                        // is appended after the paired entries, so list order is paired entries
                        // first, then third-file entries.
                        FileHelper xmasterLayout = new FileHelper();
                        byte[] data3 = Functions.StringToBytes(FileHelper.ConcatToString(Path, Quote.DecodeString(Path, 2060288501, 7), 184, 214));

                        // Same length-minus-one rule again, with Slot01 as the stride of the third
                        // file.
                        count = (int)torraNix.My.Resources.Resources.RoundValue(data3.Length / (double)xmasterLayout.Slot01 - 1d, 'Ç', 252);
                        QuoteRecord[] xmasterRecords = new QuoteRecord[Math.Max(count, 0)];
                        for (int i = 0; i <= count - 1; i++)
                        {
                            xmasterRecords[i] = new QuoteRecord();
                            short position = (short)i;
                            xmasterRecords[i].ReadRecord(ref data3, ref position);
                            i = position;
                        }

                        for (int i = 0; i <= count - 1; i++)
                        {
                            Metafile xmasterMetafile = new Metafile(portfolioPath + xmasterRecords[i].BuildKey(), ref xmasterRecords[i]);
                            securities.Add(xmasterMetafile);
                        }
                    }

                    // stockCount matches the list size here; afterwards NewSecurity increments it
                    // and Delete leaves it unchanged.
                    stockCount = securities.Count;
                    return;
                }

                // A portfolio not read from disk starts with no securities and is built with
                // NewSecurity.
                stockCount = 0;
            }
        }

        /// <summary>
        /// The method saves portfolio on the disk.
        /// </summary>
        /// <remarks></remarks>
        public void Save(string path = "", bool CreateDir = false)
        {
            checked
            {
                // When path equals a decoded constant, the portfolio's own directory is used
                // instead.
                if (Converter.CompareText(path, Quote.DecodeString(null, 2060288655, 8), false, 874, 842) == 0)
                {
                    path = portfolioPath;
                }

                // Appends a decoded constant when the last character of path differs from another
                // decoded constant, before path is compared with portfolioPath.
                if (Converter.CompareText(Fields.CharToString(QuoteRecord.GetCharAt(path, RecordLayout2.GetStringLength(path, 130, 'Í') - 1, 93, 12), 325, 382), Quote.DecodeString(path, 2060288208, 6), false, 435, 403) != 0)
                {
                    path = FileHelper.ConcatToString(path, Quote.DecodeString(path, 2060288215, 1), 213, 187);
                }

                // A different directory means a full copy: the existing files are copied first,
                // then every security is saved again under the new path.
                if (Converter.CompareText(path, portfolioPath, false, 745, 713) != 0)
                {
                    try
                    {
                        // The directory is created only when CreateDir is true; otherwise a
                        // missing target reaches the exception below.
                        if (!DailyRecord.PathExists(path, 888, '̀') && CreateDir)
                        {
                            ProviderLimits.EnsureDirectory(path, 466, 463);
                        }

                        if (!DailyRecord.PathExists(path, 735, 'ʧ'))
                        {
                            throw new Exception(QuoteRecord.FormatText(Quote.DecodeString(null, 2060288384, 8), path, Quote.DecodeString(path, 2060288469, 3), 17, 123));
                        }
                        else
                        {
                            // Every file that ListFiles returns for the source directory is
                            // copied; File.Copy does not overwrite, so a file of the same name
                            // already in the target makes the save fail.
                            string[] files = QuoteDownloader3.ListFiles(portfolioPath, 'ɍ', 'Ɋ');
                            int lastfile = files.Length - 1;

                            int file = 0;
                            while (file <= lastfile)
                            {
                                // The destination name comes from FormatText applied to the source
                                // file path, portfolioPath and the new path.
                                CopyFile<string, string>(files[file], QuoteRecord.FormatText(files[file], portfolioPath, path, 652, 743), '͔', 861);
                                file += 1;
                            }

                            int count = securities.Count - 1;

                            int index = 0;
                            while (index <= count)
                            {
                                // After the raw copy, each security writes itself to the new
                                // directory plus its FileName.
                                get_Security(index).Save(true, FileHelper.ConcatToString(path, get_Security(index).FileName, 26, 116));
                                index += 1;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        // A failure in the copy or save steps is wrapped with the original as the
                        // inner exception; files already copied stay in place.
                        throw new Exception(Quote.DecodeString(path, 2060288411, 7), ex);
                    }
                }
                else
                {
                    //Save at the same path
                    try
                    {
                        int count = securities.Count - 1;

                        int index = 0;
                        while (index <= count)
                        {
                            // Saving in place: each security saves with a decoded constant instead
                            // of a directory path.
                            securities[index].Save(true, Quote.DecodeString(path, 2060288642, 5));
                            index += 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        // A failure while saving in place is wrapped the same way, and securities
                        // saved before it keep their new state.
                        throw new Exception(Quote.DecodeString(path, 2060288435, 3), ex);
                    }
                }
            }
        }

        //Methods
        /// <summary>
        /// The stopUpdate method enables users to stop the update procedure during its execution.
        /// </summary>
        /// <remarks></remarks>
        public void StopUpdate()
        {
            // Throws when no threaded update is running.
            if (!isUpdating)
            {
                throw new Exception(Quote.DecodeString(null, 2060288336, 7));
            }

            // Hands the background Worker to ControlThread, then clears isUpdating so the setters
            // and a new Update are allowed again; RunUpdate's ThreadAbortException handler does
            // not clear it.
            PortfolioGroup.ControlThread(Worker, 798, 'ͦ');
            isUpdating = false;
        }

        /// <summary>
        /// Deletes the given security and fist on the disk
        /// </summary>
        /// <param name="index">the position of the security in the list</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public void Delete(int index)
        {
            // get_Security throws a wrapped exception for a bad index before RemoveAt runs, so the
            // list is left unchanged in that case; stockCount is not decremented.
            get_Security(index).WriteMetaFiles();
            securities.RemoveAt(index);
        }

        /// <summary>
        /// Deletes the given security and fist on the disk
        /// </summary>
        /// <param name="symbol">The security handle, like "ABC"</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public void Delete(string symbol)
        {
            // FindSecurityBySymbol runs twice; a missing symbol gives -1, which get_Security
            // rejects before RemoveAt is reached.
            get_Security(FindSecurityBySymbol(symbol)).WriteMetaFiles();
            securities.RemoveAt(FindSecurityBySymbol(symbol));
        }

        /// <summary>
        /// Finds the security in the portfolio by using the given symbol
        /// </summary>
        /// <param name="symbol">The symbol of the security to be found</param>
        /// <returns>Index of the security in the list. -1 if not found.</returns>
        /// <remarks></remarks>
        public int FindSecurityBySymbol(string symbol)
        {
            // -1 stays when the list is empty.
            int functionReturnValue = -1;
            int count = 0, index = 0;

            count = securities.Count - 1;

            index = 0;
            while (index <= count)
            {
                // The match test is FindIndex returning a non-negative value, which is separate
                // from the CompareText equality test in Exists and get_Security(string), so the
                // lookups need not agree for the same symbol.
                if (DailyRecord.FindIndex(QuoteDownloader2.TransformString(securities[index].Symbol, 414, 501), QuoteDownloader2.TransformString(symbol, 12, 103), 'Ê', 'À') >= 0)
                {
                    functionReturnValue = index;
                    break;
                }
                else
                {
                    functionReturnValue = -1;
                }
                index += 1;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Finds the security in the portfolio by using the given name of the security.
        /// </summary>
        /// <param name="name">The name of the security to be found.</param>
        /// <returns>Index of the security in the list. -1 if not found.</returns>
        /// <remarks></remarks>
        public int FindSecurityByName(string name)
        {
            int functionReturnValue = -1;
            int count = 0, index = 0;

            count = securities.Count - 1;

            index = 0;
            while (index <= count)
            {
                // Same scan as FindSecurityBySymbol applied to Name; the first match wins.
                if (DailyRecord.FindIndex(QuoteDownloader2.TransformString(securities[index].Name, 525, 614), QuoteDownloader2.TransformString(name, 54, 93), 'ˠ', '˪') >= 0)
                {
                    functionReturnValue = index;
                    break;
                }
                else
                {
                    functionReturnValue = -1;
                }
                index += 1;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Creates a new security in the portfolio.
        /// </summary>
        /// <param name="Symbol">The symbol of the new security</param>
        /// <param name="Desc">The description of the new security</param>
        /// <param name="StartDate">The first date for which the historical data are available</param>
        /// <returns>The created security</returns>
        /// <remarks></remarks>
        public Metafile NewSecurity(string Symbol, string Desc, DateTime StartDate)
        {
            object functionReturnValue = default(object);
            checked
            {
                string fileName;
                int recordNumber;
                bool append;

                // For the first security, writes two header files at record 1 without appending: a
                // 53-byte one filled by InitializeTarget and a 192-byte zeroed one.
                if (stockCount == 0)
                {
                    byte[] masterHeader = new byte[53];
                    QuoteDownloader.InitializeTarget(masterHeader, 'ľ', 342);
                    fileName = Quote.DecodeString(Symbol, 2060288485, 2);
                    recordNumber = 1;
                    append = false;
                    Functions.WriteBytesToFile(ref masterHeader, ref portfolioPath, ref fileName, ref recordNumber, ref append);

                    byte[] emasterHeader = new byte[192];
                    fileName = Quote.DecodeString(null, 2060288507, 7);
                    recordNumber = 1;
                    append = false;
                    Functions.WriteBytesToFile(ref emasterHeader, ref portfolioPath, ref fileName, ref recordNumber, ref append);
                }

                // When exactly 255 securities are counted and the third index file is missing, its
                // 150-byte header is written after the duplicate check.
                if (stockCount == 255 && !DailyRecord.PathExists(FileHelper.ConcatToString(portfolioPath, Quote.DecodeString(null, 2060288496, 2), 289, 335), 651, '˲'))
                {
                    if (Exists(Symbol))
                    {
                        throw new Exception(Quote.DecodeString(Desc, 2060288376, 6));
                    }

                    byte[] xmasterHeader = new byte[150];
                    fileName = Quote.DecodeString(null, 2060288502, 4);
                    recordNumber = 1;
                    append = false;
                    Functions.WriteBytesToFile(ref xmasterHeader, ref portfolioPath, ref fileName, ref recordNumber, ref append);
                }
                else if (Exists(Symbol))
                {
                    // A duplicate symbol, by Exists' CompareText test, is refused before any file
                    // for the new security is written.
                    throw new Exception(Quote.DecodeString(Symbol, 2060288383, 1));
                }

                // The current stockCount is passed as the new security's number, so numbering
                // starts at 0 and follows the counter, not the list size.
                functionReturnValue = new Metafile(portfolioPath, Symbol, Desc, StartDate, stockCount);
                ((Metafile)functionReturnValue).Save(true, Quote.DecodeString(null, 2060288643, 4));

                // The list and the counter grow only after Save succeeds; a failing Save leaves
                // both unchanged.
                securities.Add((Metafile)functionReturnValue);
                stockCount += 1;
            }

            return (Metafile)functionReturnValue;
        }

        /// <summary>
        /// Tests if the security with the specific symbol already exists in the portfolio.
        /// </summary>
        /// <param name="symbol">The symbol of the security to be tested</param>
        /// <returns>True if the security exists and false if not</returns>
        /// <remarks></remarks>
        public bool Exists(string symbol)
        {
            bool functionReturnValue = default(bool);
            int index = 0, count = 0;

            index = 0;
            count = securities.Count - 1;

            index = 0;
            // Linear scan: returns false for an empty list, and true at the first symbol that
            // CompareText reports as equal after TransformString.
            while (index <= count)
            {
                if (Converter.CompareText(QuoteDownloader2.TransformString(securities[index].Symbol, 664, 756), QuoteDownloader2.TransformString(symbol, 724, 696), false, 755, 723) == 0)
                {
                    functionReturnValue = true;
                    break;
                }
                else
                {
                    functionReturnValue = false;
                }
                index += 1;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Updates securities in the portfolio by using the specified data source and 
        /// returns the number of quotes added.
        /// </summary>
        /// <param name="UseThreading">When true, the multiple threads are used for faster execution</param>
        /// <returns>The number of quotes added to the securities in the portfolio</returns>
        /// <remarks></remarks>
        public long Update(bool UseThreading = true)
        {
            long functionReturnValue = default(long);
            // Each call makes a fresh Worker whose entry point is RunUpdate, since a Thread object
            // can be started only once.
            Worker = new Thread(new ThreadStart(RunUpdate));

            checked
            {
                if (UseThreading)
                {
                    // A second threaded Update while one runs is refused with
                    // InvalidOperationException.
                    if (isUpdating)
                    {
                        throw new InvalidOperationException(Quote.DecodeString(null, 2060288263, 4));
                    }

                    try
                    {
                        isUpdating = true;

                        // The counters are reset before the thread is handed over, so progress
                        // starts from zero.
                        StockHelpers.ExchangeValue(ref QuoteUpdate, 0, 205, 148);
                        StockHelpers.ExchangeValue(ref updateSettings.Length, 0, 233, 176);

                        Fields.SetPriority(Worker, ThreadPriority.BelowNormal, 424, 432);
                        // As a background thread, Worker does not keep the process alive when the
                        // foreground threads end.
                        StockHelpers.SetBackground(Worker, true, 710, 697);
                        PortfolioGroup.ControlThread(Worker, 79, '6');
                        // Returns 0 at once; callers poll QuotesUpdated and UpdatePercentage for
                        // the real result.
                        functionReturnValue = 0L;
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        // A failure to start is shown in a message box and reported as 0, not
                        // rethrown.
                        FileHelper.ShowMessageBox<object, object>(torraNix.My.Resources.Resources.GetExceptionMessage(ex, 238, 174), MsgBoxStyle.OkOnly, null, 841, '͈');
                        RecordLayout.AdvanceCounter(987, 940);
                        functionReturnValue = 0L;
                    }
                }
                else
                {
                    // Synchronous path: updates and saves one security at a time on the calling
                    // thread and returns the total of the counts that Update returns; the shared
                    // progress fields are not touched.
                    long sum = 0L;

                    int count = securities.Count - 1;
                    int index = 0;

                    while (index <= count)
                    {
                        // Arithmetic is checked, so an overflowing sum throws OverflowException.
                        sum += get_Security(index).Update(dataService, updateSettings.IsReady, updateSettings.IsComplete);

                        get_Security(index).Save(true, Quote.DecodeString(null, 2060288645, 2));
                        index += 1;
                    }
                    functionReturnValue = sum;
                }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// The update procedure that resides within new thread.
        /// </summary>
        /// <remarks></remarks>
        private void RunUpdate()
        {
            int next = 0;
            // Number of slots, taken from GetMinimum of threadCount and the security count; each
            // slot holds at most one UpdateWorker.
            int portions = Fields.GetMinimum(threadCount, securities.Count, 'ƽ', 403);
            UpdateWorker[] workers = new UpdateWorker[portions];

            try
            {
                checked
                {
                    // Outer loop runs until every security has been handed to a worker.
                    while (next < securities.Count)
                    {
                        for (int slot = 0; slot <= portions - 1; slot++)
                        {
                            // A slot is reused only when it is empty or its worker's ReadProgress
                            // returns 0, the done state this method relies on throughout.
                            if (workers[slot] != null && workers[slot].ReadProgress() != 0)
                            {
                                continue;
                            }

                            if (next >= securities.Count)
                            {
                                continue;
                            }

                            updatingSecuritiesList[slot] = securities[next].Symbol;
                            Metafile security = securities[next];
                            // UpdateWorker takes the security by reference, and the result is
                            // written back to the list in case the constructor replaced it.
                            UpdateWorker worker = new UpdateWorker(ref security, dataService, updateSettings.IsReady, updateSettings.IsComplete);
                            securities[next] = security;
                            workers[slot] = worker;

                            Fields.SetPriority(workers[slot].Worker, ThreadPriority.BelowNormal, 692, 684);
                            StockHelpers.SetBackground(workers[slot].Worker, true, 18, 109);
                            // Each worker thread gets the same below-normal, background setup as
                            // Worker before it goes to ControlThread.
                            PortfolioGroup.ControlThread(workers[slot].Worker, 946, 'ϋ');
                            next += 1;
                        }

                        // Busy-waits until at least one slot reports done; each done slot seen in
                        // a pass is relabelled, counted in Length and adds its PendingCount to
                        // QuoteUpdate.
                        bool waiting = true;
                        while (waiting)
                        {
                            for (int slot = 0; slot <= portions - 1; slot++)
                            {
                                if (workers[slot].ReadProgress() == 0)
                                {
                                    waiting = false;
                                    updatingSecuritiesList[slot] = Quote.DecodeString(null, 2060288644, 3);
                                    QuoteRecord.IncrementCounter(ref updateSettings.Length, 'Ͱ', 787);
                                    StockHelpers.ExchangeValue(ref QuoteUpdate, QuoteUpdate + workers[slot].PendingCount, 324, 285);
                                }
                            }
                        }
                    }

                    // Drain phase: every pass recounts the slots still running and overwrites
                    // Length and QuoteUpdate instead of adding to them; with 10 securities and 1
                    // of 3 slots running, Length becomes 9 and UpdatePercentage 0.9.
                    int running = portions;
                    int finishedQuotes = 0;
                    // baseQuotes freezes the total reached in the handout phase; the PendingCount
                    // of the finished workers is added on top in each pass.
                    int baseQuotes = QuoteUpdate;
                    while (running > 0)
                    {
                        running = portions;
                        finishedQuotes = 0;
                        for (int slot = 0; slot <= portions - 1; slot++)
                        {
                            if (workers[slot].ReadProgress() == 0)
                            {
                                updatingSecuritiesList[slot] = Quote.DecodeString(null, 2060288642, 5);
                                running -= 1;
                                finishedQuotes += workers[slot].PendingCount;
                            }
                        }

                        StockHelpers.ExchangeValue(ref updateSettings.Length, securities.Count - running, 1000, 945);
                        StockHelpers.ExchangeValue(ref QuoteUpdate, baseQuotes + finishedQuotes, 782, 855);
                    }

                    // Only a normal finish clears isUpdating here.
                    isUpdating = false;
                }
            }
            catch (ThreadAbortException ex)
            {
                // Repeats the drain loop of the normal path, waiting until every slot reports done
                // while keeping Length and QuoteUpdate current.
                ProjectData.SetProjectError(ex);
                // Terminating one thread does not terminate all other threads
                int baseQuotes = QuoteUpdate;
                int running;
                int finishedQuotes;

                do
                {
                    running = portions;
                    finishedQuotes = 0;

                    int i = 0;
                    while (i <= portions - 1)
                    {
                        if (workers[i].ReadProgress() == 0)
                        {
                            updatingSecuritiesList[i] = Quote.DecodeString(null, 2060288641, 6);
                            running -= 1;
                            finishedQuotes += workers[i].PendingCount;
                        }
                        i = checked(i + 1);
                    }

                    Interlocked.Exchange(ref updateSettings.Length, checked(securities.Count - running));
                    Interlocked.Exchange(ref QuoteUpdate, checked(baseQuotes + finishedQuotes));
                }
                while (running > 0);

                // Without Thread.ResetAbort the runtime rethrows the abort when this block ends;
                // isUpdating is left to StopUpdate.
                ProjectData.ClearProjectError();
            }
        }

        [SecuritySafeCritical]
        static Portfolio()
        {
            // Runs once, before the type is first used, so EnsureResolverAttached is called ahead
            // of any other member.
            QuoteRecord.EnsureResolverAttached();
        }

        /// <summary>
        /// Copies a file from source to destination.
        /// </summary>
        /// <param name="source">The path of the source file</param>
        /// <param name="destination">The path of the destination file</param>
        /// <remarks></remarks>
        [SecuritySafeCritical]
        internal static void CopyFile<T0, T1>(T1 source, T0 destination, char key, int salt)
            where T0 : class where T1 : class
        {
            // Both type arguments are cast back to string; File.Copy without overwrite throws
            // IOException when the destination already exists.
            File.Copy((string)(object)source, (string)(object)destination);
        }
    }
}
