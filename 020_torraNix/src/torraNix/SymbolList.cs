/*
 * Loads a symbol table from a directory's Symbols.dat (format version 9) or Symbols.mws (format
 * version 10) into one SymbolFileRecord per fixed-size record. It also collects the distinct
 * exchange names in the order they first appear. The constructor does all the work, and the two
 * properties then expose the resulting arrays. ProviderLimits, built from the version number,
 * supplies each record's size plus the offsets and lengths of its fields.
 */
using System;
using System.IO;
using torraNix.My;
using Helpers;



namespace torraNix
{
    public class SymbolFileRecord
    {
        public string issueName;
        public string symbol;
        public string exchange;
        public int symlistVersion;
        /// <summary>
        /// The record's start is recNum times PrimaryLimit, and each field is read at a fixed
        /// offset from that start. For example, record 3 starts at 3 * PrimaryLimit, and its issue
        /// name is the TertiaryLimit bytes at that start plus SecondaryLimit. Offsets are computed
        /// in checked context, so overflow throws. The method returns this so the caller can cast
        /// and store it in one statement.
        /// </summary>
        public object Initialize(ref byte[] data, ref long recNum, int symbollistversion)
        {
            long recOffset;
            int temp, length;
            ProviderLimits symlistVer;
            symlistVer = new ProviderLimits(symbollistversion);

            recOffset = checked(recNum * symlistVer.PrimaryLimit);

            temp = checked((int)(recOffset + symlistVer.SecondaryLimit));
            length = symlistVer.TertiaryLimit;
            issueName = Functions.ReadTrimmedString(ref data, ref temp, ref length);
            temp = checked((int)(recOffset + symlistVer.QuaternaryLimit));
            length = symlistVer.MinimumLength;
            symbol = Functions.ReadTrimmedString(ref data, ref temp, ref length);
            // The letter mapping depends on the version: 9 maps d, t and s, while 10 maps c, p and
            // s, to ^ . %. Each Replace changes every occurrence. Later steps only look for
            // letters, so they never touch the symbols that earlier steps produced.
            if (symbollistversion == 9)
            {
                symbol = symbol.Replace("d", "^");
                symbol = symbol.Replace("t", ".");
                symbol = symbol.Replace("s", "%");
            }

            if (symbollistversion == 10)
            {
                symbol = symbol.Replace("c", "^");
                symbol = symbol.Replace("p", ".");
                symbol = symbol.Replace("s", "%");
            }
            temp = checked((int)(recOffset + symlistVer.MaximumLength));
            length = symlistVer.StepSize;
            exchange = Functions.ReadCleanString(ref data, ref temp, ref length);

            return this;
        }

    }

    public class SymbolList
    {
        internal static string ConcatStrings(string[] parts, int keyA, int keyB)
        {
            return string.Concat(parts);
        }

        internal static string NextFileName(int keyA, int keyB)
        {
            return Microsoft.VisualBasic.FileSystem.CurDir();
        }


        SymbolFileRecord[] GetSymbolDetailList;
        private string[] _SymbolExchange;

        /// <summary>
        /// A missing trailing backslash is added to the path before file names are joined to it.
        /// The constructor throws if the directory or both candidate files are absent.
        /// </summary>
        public SymbolList(string Path)
        {
            if (string.CompareOrdinal(Microsoft.VisualBasic.Strings.Right(Path, 1), @"\") != 0)
            {
                Path = Path + @"\";
            }
            
            if (Directory.Exists(Path) == false)
            {
                throw new Exception("file does not exist: " + Path);
            }
            
            if ((File.Exists(Path + "Symbols.dat") | File.Exists(Path + "Symbols.mws")) == false)
            {
                throw new Exception("file extension does not match 'Symbols.mws' or 'Symbols.dat': " + Path);
            }
            
            byte[] data;
            int fileVer;
            // When both files exist, Symbols.dat and version 9 are chosen.
            if (File.Exists(Path + "Symbols.dat") == false)
            {
                data = Functions.StringToBytes(Path + "Symbols.mws");
                fileVer = 10;
            }
            else
            {
                data = Functions.StringToBytes(Path + "Symbols.dat");
                fileVer = 9;
            }
            
            ProviderLimits limits = new ProviderLimits(fileVer);

            checked
            {
                // The record count is the file length divided by the record size, minus one. For
                // example, 1000 bytes with a PrimaryLimit of 100 gives 9 records.
                int symbolCount = (int)Math.Round(System.Convert.ToDouble(data.Length / (double)limits.PrimaryLimit - 1d));
                
                GetSymbolDetailList = new SymbolFileRecord[(symbolCount - 1 + 1)];

                for (long i = 0, loopTo = symbolCount - 1; i <= loopTo; ++i)
                {
                    GetSymbolDetailList[(int)i] = new SymbolFileRecord();
                    // The loop counter is passed by ref, but the shown Initialize only reads it.
                    GetSymbolDetailList[(int)i] = (SymbolFileRecord)GetSymbolDetailList[(int)i].Initialize(ref data, ref i, fileVer);
                }
                
                long j = 0;
                long t;
                // Builds the distinct exchange list with ordinal comparison, keeping first-seen
                // order.
                for (long i = 0, loopTo1 = symbolCount - 1; i <= loopTo1; ++i)
                {
                    if (_SymbolExchange is null)
                    {
                        _SymbolExchange = new string[(int)j + 1];
                        _SymbolExchange[(int)j] = GetSymbolDetailList[(int)i].exchange;
                        j += 1;
                    }
                    else
                    {
                        t = _SymbolExchange.Length - 1;
                        bool found = false;
                        long k = 0;
                        for (k = 0; k <= t; k++)
                        {
                            if (string.CompareOrdinal(SExchangeList[(int)k], GetSymbolDetailList[(int)i].exchange) == 0)
                            {
                                found = true;
                                // Setting k to the last index ends the scan after this pass.
                                k = _SymbolExchange.Length - 1;
                            }
                        }

                        if (!found)
                        {
                            // j always equals the length before the resize, so the new exchange
                            // fills the added last slot.
                            Array.Resize(ref _SymbolExchange, _SymbolExchange.Length + checked(1));
                            _SymbolExchange[(int)j] = GetSymbolDetailList[(int)i].exchange;
                            j += 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the internal array itself, which stays null when the file yields no records.
        /// </summary>
        public string[] SExchangeList
        {
            get
            {
                return _SymbolExchange;
            }
        }

        public SymbolFileRecord[] GetSymbolList
        {
            get
            {
                return GetSymbolDetailList;
            }
        }
    }
}
