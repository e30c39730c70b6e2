/*
 * Keeps a symbol's in-memory list of quote bars, QuoteData, and finds the symbol's record index in
 * a data file. Sort and both AddQuote overloads call LoadQuotes first when IsLoaded is false, so
 * they always work on the loaded bars. AddQuote appends one bar and updates LDate, while Sort
 * orders the bars and can drop repeats. RecordNumber reads the file with one of two record
 * layouts, chosen by header.IsRunning, and may cache the index in header.Retries.
 */
using System;
using System.Collections;
using Helpers;
using Microsoft.VisualBasic.CompilerServices;

namespace torraNix;

public partial class Metafile
{
    public void Sort(ref bool DeleteDuplicates)
    {
        if (!IsLoaded)
        {
            LoadQuotes();
        }
        Quote[] array = QuoteData;
        IComparer comparer = new QuoteComparer(TimeFrame);
        Array.Sort(array, comparer);
        // QuoteData is reset to one empty slot. The dedup loop fills slot 0 with the first sorted
        // bar and grows the array from there.
        QuoteData = new Quote[1];
        if (!DeleteDuplicates)
        {
            QuoteData = array;
            return;
        }
        // A bar is compared only with the last kept bar, so repeats are removed only where they
        // sit next to each other after sorting. For example, dates A, A, B keep A and B. Overflow
        // in this block throws instead of wrapping.
        checked
        {
            int upperBound = array.Length - 1;
            for (int i = 0; i <= upperBound; i++)
            {
                if (i == 0)
                {
                    QuoteData[0] = array[0];
                }
                else if (Operators.CompareString(TimeFrame, Quote.DecodeString(null, 2060288112, 1), false) == 0)
                {
                    // For this time frame only the date counts. Two bars on the same date keep
                    // just the first one met.
                    if (array[i].QDate != QuoteData[QuoteData.Length - 1].QDate)
                    {
                        QuoteData = (Quote[])Utils.CopyArray(QuoteData, new Quote[QuoteData.Length + 1]);
                        QuoteData[QuoteData.Length - 1] = array[i];
                    }
                }
                else
                {
                    // In this branch a bar is appended when its date or its time differs
                    // from the last kept bar.
                    if (array[i].QDate != QuoteData[QuoteData.Length - 1].QDate || array[i].QTime != QuoteData[QuoteData.Length - 1].QTime)
                    {
                        QuoteData = (Quote[])Utils.CopyArray(QuoteData, new Quote[QuoteData.Length + 1]);
                        QuoteData[QuoteData.Length - 1] = array[i];
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the zero-based index of the record whose name equals Symbol, or -1 when none
    /// matches. The first stride-sized block of the file is never read as a record.
    /// </summary>
    public int RecordNumber()
    {
        // A non-negative header.Retries holds an index cached by an earlier call and is returned
        // without reading the file.
        if (header.Retries >= 0)
        {
            return header.Retries;
        }
        int num = 0;
        checked
        {
            if (header.IsRunning)
            {
                byte[] array = Functions.StringToBytes(FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 694, 728), Quote.DecodeString(null, 2060289790, 5), 8, 102));
                int num2 = -1;
                FileHelper fileHelper = new FileHelper();
                // The count is the file length in strides minus one for the leading block. For
                // example, a file five strides long gives 4 records, numbered 0 to 3.
                int num3 = (int)torraNix.My.Resources.Resources.RoundValue(array.Length / (double)fileHelper.Slot01 - 1.0, 'ϥ', 990);
                for (; num < num3; num++)
                {
                    string symbol = Symbol;
                    // Record num starts at (num + 1) strides, so index 0 is the second block.
                    // Slot09 is the name's offset inside the record.
                    int offset = (num + 1) * fileHelper.Slot01 + fileHelper.Slot09;
                    int length = fileHelper.Slot10;
                    string name = Functions.ReadCleanString(ref array, ref offset, ref length);
                    // ReadCleanString takes length by ref, and the value it leaves is stored back
                    // into Slot10.
                    fileHelper.Slot10 = (short)length;
                    if (Operators.CompareString(symbol, name, false) == 0)
                    {
                        num2 = num;
                        break;
                    }
                }
                if (num2 > -1)
                {
                    // Only this layout caches the result. A miss returns -1 and leaves the cache
                    // unset.
                    header.Retries = num2;
                    return num2;
                }
                return -1;
            }
            byte[] array3 = Functions.StringToBytes(FileHelper.ConcatToString<string, string>(QuoteDownloader2.TransformString<string>(File, 607, 561), Quote.DecodeString(null, 2060289678, 0), 334, 288));
            int num9 = -1;
            RecordLayout2 layout = new RecordLayout2();
            // A null or empty read returns -1 before the division below.
            if (array3 == null || array3.Length <= 0)
            {
                return -1;
            }
            int num5 = (int)torraNix.My.Resources.Resources.RoundValue(array3.Length / (double)layout.RecordStride - 1.0, 'ȳ', 520);
            for (; num < num5; num++)
            {
                string symbol2 = Symbol;
                int offset = (num + 1) * layout.RecordStride + layout.Slot36Offset;
                // Names in this layout are read as a fixed 14-character field, then trimmed.
                int length = 14;
                if (Operators.CompareString(symbol2, Functions.ReadTrimmedString(ref array3, ref offset, ref length), false) == 0)
                {
                    num9 = num;
                    break;
                }
            }
            // This result is not written to header.Retries, so each call with IsRunning false
            // scans the file again.
            return num9;
        }
    }

    /// <summary>
    /// Appends one daily bar and returns the number added, 1, boxed as object. It throws, naming
    /// Symbol, when TimeFrame differs from the expected value.
    /// </summary>
    public object AddQuote(string QDate, float QClose, float QHigh, float QLow, float QOpen, float QInterest, float QVolume)
    {
        checked
        {
            if (Operators.CompareString(TimeFrame, Quote.DecodeString(null, 2060289790, 1), false) != 0)
            {
                throw new Exception(Quote.DecodeString(null, 2060289667, 7) + Symbol + Quote.DecodeString(QDate, 2060289695, 8));
            }
            Quote[] array2 = new Quote[1];
            // QDate is split on '/' three times. Part 2 becomes the year, part 0 the month and
            // part 1 the day.
            DateTime date = new DateTime(ParseShort<string>(QuoteDownloader2.SplitString<string>(QDate, new char[1] { '/' }, 'Ā', 343)[2], '˦', 751), ParseShort<string>(QuoteDownloader2.SplitString<string>(QDate, new char[1] { '/' }, 'Ǜ', 396)[0], '\u001C', 21), ParseShort<string>(QuoteDownloader2.SplitString<string>(QDate, new char[1] { '/' }, 'ɂ', 533)[1], '®', 167));
            array2[0] = new Quote(ref date, ref QOpen, ref QHigh, ref QLow, ref QClose, ref QInterest, ref QVolume);
            if (!IsLoaded)
            {
                LoadQuotes();
            }
            // num is the first free slot: the old length, or 0 when QuoteData is null.
            int num = (QuoteData == null) ? 0 : QuoteData.Length;
            LastModifiedTicks = array2.Length;
            if (QuoteData == null)
            {
                QuoteData = (Quote[])Utils.CopyArray(QuoteData, new Quote[array2.Length]);
            }
            else
            {
                QuoteData = (Quote[])Utils.CopyArray(QuoteData, new Quote[QuoteData.Length + array2.Length]);
            }
            // The loop copies bars from last to first into consecutive free slots. With one bar,
            // it lands at the old end.
            for (int i = array2.Length - 1; i >= 0; i--)
            {
                Quote quote = new Quote(ref array2[i].QDate, ref array2[i].QOpen, ref array2[i].QHigh, ref array2[i].QLow, ref array2[i].QClose, ref array2[i].QInterest, ref array2[i].QVolume);
                QuoteData[num] = quote;
                num++;
            }
            // LDate becomes the final entry's date, which is the new bar, since nothing here
            // re-sorts.
            LDate = QuoteData[QuoteData.Length - 1].QDate;
            return array2.Length;
        }
    }

    /// <summary>
    /// Works like the daily overload, but QTime is carried into each Quote. It requires a different
    /// TimeFrame value and throws otherwise.
    /// </summary>
    public object AddQuote(string QDate, float QTime, float QClose, float QHigh, float QLow, float QOpen, float QInterest, float QVolume)
    {
        checked
        {
            if (Operators.CompareString(TimeFrame, Quote.DecodeString(QDate, 2060288116, 5), false) != 0)
            {
                throw new Exception(Quote.DecodeString(null, 2060289665, 5) + Symbol + Quote.DecodeString(null, 2060289619, 7));
            }
            Quote[] array2 = new Quote[1];
            DateTime date = new DateTime(ParseShort<string>(QuoteDownloader2.SplitString<string>(QDate, new char[1] { '/' }, '˯', 696)[2], '˿', 758), ParseShort<string>(QuoteDownloader2.SplitString<string>(QDate, new char[1] { '/' }, 'Ŏ', 281)[0], 'ƣ', 426), ParseShort<string>(QuoteDownloader2.SplitString<string>(QDate, new char[1] { '/' }, 'ʒ', 709)[1], 'Ƽ', 437));
            array2[0] = new Quote(ref date, ref QTime, ref QOpen, ref QHigh, ref QLow, ref QClose, ref QInterest, ref QVolume);
            if (!IsLoaded)
            {
                LoadQuotes();
            }
            int num = (QuoteData == null) ? 0 : QuoteData.Length;
            LastModifiedTicks = array2.Length;
            if (QuoteData == null)
            {
                QuoteData = (Quote[])Utils.CopyArray(QuoteData, new Quote[array2.Length]);
            }
            else
            {
                QuoteData = (Quote[])Utils.CopyArray(QuoteData, new Quote[QuoteData.Length + array2.Length]);
            }
            for (int i = array2.Length - 1; i >= 0; i--)
            {
                Quote quote = new Quote(ref array2[i].QDate, ref array2[i].QTime, ref array2[i].QOpen, ref array2[i].QHigh, ref array2[i].QLow, ref array2[i].QClose, ref array2[i].QInterest, ref array2[i].QVolume);
                QuoteData[num] = quote;
                num++;
            }
            LDate = QuoteData[QuoteData.Length - 1].QDate;
            return array2.Length;
        }
    }
}
