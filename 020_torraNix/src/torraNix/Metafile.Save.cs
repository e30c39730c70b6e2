/*
 * Saves a symbol's quotes. It first writes the date of the last quote, or LDate when there are
 * none, into the shared files day.mst and day.fil beside SaveTo, at offsets derived from the
 * symbol's record number. It then writes a two-byte count and the serialized quotes into the
 * symbol's own file. Before any write it checks the read-only state of SaveTo's directory, and
 * only the FiveMinute and Daily time frames get past that check. The header's IsRunning flag
 * chooses the layout: RecordLayout2 and RecordLayout with float and long date encodings, or
 * FileHelper offsets with one int encoding for both shared files. Named mutexes serialize writes
 * to the shared files and to each symbol file.
 */
namespace torraNix;
using System;
using System.IO;
using System.Threading;
using Helpers;

public partial class Metafile
{
    /// <summary>
    /// OverrideLocks decides whether a read-only directory is an error or has its flag cleared; an
    /// empty SaveTo falls back to this.File.
    /// </summary>
    public void Save(bool OverrideLocks = true, string SaveTo = "")
    {
        var index = this.RecordNumber();
        var flag = true;
        if (SaveTo == "")
            SaveTo = this.File;
        if (this.TimeFrame == "FiveMinute")
        {
            var file = System.IO.Path.GetDirectoryName(SaveTo);
            // The single & evaluates IsFileReadOnly even when OverrideLocks is true, and the test
            // is made on SaveTo's directory rather than on the file itself.
            if (Functions.IsFileReadOnly(ref file) & !OverrideLocks)
                throw new Exception("The symbol " + this.Symbol + " is used by another program. Cannot save.");
            // The path is recomputed because the previous call takes it by ref.
            file = System.IO.Path.GetDirectoryName(SaveTo);
            if (Functions.IsFileReadOnly(ref file))
                flag = Functions.ClearReadOnlyFlag(ref file);
        }
        else if (this.TimeFrame == "Daily")
        {
            var file = System.IO.Path.GetDirectoryName(SaveTo);
            if (Functions.IsFileReadOnly(ref file) & !OverrideLocks)
                throw new Exception("The symbol " + this.Symbol + " is used by another program. Cannot save.");
            file = System.IO.Path.GetDirectoryName(SaveTo);
            if (Functions.IsFileReadOnly(ref file))
                flag = Functions.ClearReadOnlyFlag(ref file);
        }
        else
            throw new Exception("Unsupported time frame for " + this.Symbol);
        // flag stays true unless ClearReadOnlyFlag was called and returned false.
        if (!flag)
            throw new Exception("Unable to save " + this.Symbol);
        // When the header is not running, this branch does the whole save and returns; otherwise
        // execution skips to the FileHelper layout below.
        if (!this.header.IsRunning)
        {
            try
            {
                var recordLayout = new RecordLayout2();
                var dateLayout = new RecordLayout();
                // This is thrown inside the try, so callers see it wrapped as "Error while
                // saving".
                if (index < 0)
                    throw new Exception("Symbol not found in the index.");
                // The offset is (index + 1) strides plus the field offset plus one, so for index 2
                // the write lands three strides in. Checked arithmetic turns overflow into an
                // exception that the catch wraps.
                var num6 = checked((index + 1) * recordLayout.RecordStride + recordLayout.Slot29Offset + 1);
                var num7 = checked((index + 1) * dateLayout.HeaderOffset1 + dateLayout.DateOffset2 + 1);
                // Quotes are loaded on demand so the last date and the serialized data cover the
                // full series.
                if (!this.IsLoaded)
                    this.LoadQuotes();
                var length1 = new byte[4];
                var length2 = new byte[4];
                if (this.QuoteData != null && this.QuoteData.Length > 0)
                {
                    // The newest quote is taken as the last array element, and the date is re-read
                    // before the second encoding because each converter takes it by ref.
                    var dt1 = this.QuoteData[checked(this.QuoteData.Length - 1)].QDate;
                    length1 = Functions.DateToFloatBytes(ref dt1);
                    dt1 = this.QuoteData[checked(this.QuoteData.Length - 1)].QDate;
                    length2 = Functions.DateToLongBytes(ref dt1);
                }
                else
                {
                    length1 = Functions.DateToFloatBytes(ref this.LDate);
                    length2 = Functions.DateToLongBytes(ref this.LDate);
                }
                // Both branches share this mutex name, so any saver writing day.mst or day.fil, in
                // this or another process, waits here. The finally releases and disposes it even
                // if a write throws.
                var num1 = new Mutex(false, "WriteMToFile");
                num1.WaitOne();
                try
                {
                    var directoryName = System.IO.Path.GetDirectoryName(SaveTo);
                    var path = "day.mst";
                    var fileOverride = false;
                    Functions.WriteBytesToFile(ref length1, ref directoryName, ref path, ref num6, ref fileOverride);
                    directoryName = System.IO.Path.GetDirectoryName(SaveTo);
                    path = "day.fil";
                    fileOverride = false;
                    Functions.WriteBytesToFile(ref length2, ref directoryName, ref path, ref num7, ref fileOverride);
                }
                finally
                {
                    num1.ReleaseMutex();
                    num1.Dispose();
                }
                if (this.QuoteData != null)
                {
                    var bytesToAddToMasterFile = Functions.SerializeQuotes(this.QuoteData, this.RecCount, this.StoredFields);
                    // This is a little-endian count of Length + 1: with 299 quotes, 300 = 0x012C
                    // gives the bytes 0x2C then 0x01. Only the low 16 bits of the count are kept.
                    var bytesToAddToSymbolFile = new byte[2]
                    {
              (byte) checked ((this.QuoteData.Length + 1) & byte.MaxValue),
              (byte) ((this.QuoteData.Length + 1 >> 8) & byte.MaxValue)
                    };
                    // A per-symbol mutex lets different symbols save in parallel while serializing
                    // writers of the same symbol file.
                    var num2 = new Mutex(false, "WriteSymbolFile" + this.Symbol);
                    num2.WaitOne();
                    try
                    {
                        var directoryName1 = System.IO.Path.GetDirectoryName(SaveTo);
                        var fileName = System.IO.Path.GetFileName(SaveTo);
                        // The count is written at position 3 of the symbol file.
                        var fileOverride1 = 3;
                        var fileOverride2 = false;
                        Functions.WriteBytesToFile(ref bytesToAddToSymbolFile, ref directoryName1, ref fileName, ref fileOverride1, ref fileOverride2);
                        // In this branch an empty series updates the count but writes no quote
                        // bytes.
                        if (this.QuoteData.Length > 0)
                        {
                            directoryName1 = System.IO.Path.GetDirectoryName(SaveTo);
                            fileName = System.IO.Path.GetFileName(SaveTo);
                            // Quote data is written starting one past header.LastIndex.
                            var num8 = checked(this.header.LastIndex + 1);
                            fileOverride2 = false;
                            Functions.WriteBytesToFile(ref bytesToAddToMasterFile, ref directoryName1, ref fileName, ref num8, ref fileOverride2);
                        }
                    }
                    finally
                    {
                        num2.ReleaseMutex();
                        num2.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while saving " + this.Symbol, ex);
            }
            return;
        }
        var fileLayout = new FileHelper();
        // This path has no negative-index check and no wrapping catch, so its errors reach the
        // caller unwrapped.
        var num3 = checked((index + 1) * fileLayout.Slot01 + fileLayout.Slot43 + 1);
        if (!this.IsLoaded)
            this.LoadQuotes();
        var length = new byte[4];
        if (this.QuoteData != null && this.QuoteData.Length > 0)
        {
            var dt = this.QuoteData[checked(this.QuoteData.Length - 1)].QDate;
            length = Functions.DateToIntBytes(ref dt);
        }
        else
            length = Functions.DateToIntBytes(ref this.LDate);
        var mutex = new Mutex(false, "WriteMToFile");
        mutex.WaitOne();
        try
        {
            var masterDirectory = System.IO.Path.GetDirectoryName(SaveTo);
            var masterPath = "day.mst";
            var masterOverride = false;
            Functions.WriteBytesToFile(ref length, ref masterDirectory, ref masterPath, ref num3, ref masterOverride);
            // The same int-encoded date goes to day.fil, at the Slot49 field of the same record.
            num3 = checked((index + 1) * fileLayout.Slot01 + fileLayout.Slot49 + 1);
            masterDirectory = System.IO.Path.GetDirectoryName(SaveTo);
            masterPath = "day.fil";
            masterOverride = false;
            Functions.WriteBytesToFile(ref length, ref masterDirectory, ref masterPath, ref num3, ref masterOverride);
        }
        finally
        {
            mutex.ReleaseMutex();
            mutex.Dispose();
        }
        // Like the branch above, this path skips the symbol file when QuoteData is null.
        if (this.QuoteData == null)
            return;
        var quoteBytes = Functions.SerializeQuotes(this.QuoteData, this.RecCount, this.StoredFields);
        var countBytes = new byte[2]
        {
    (byte) checked ((this.QuoteData.Length + 1) & byte.MaxValue),
    (byte) ((this.QuoteData.Length + 1 >> 8) & byte.MaxValue)
        };
        var symbolMutex = new Mutex(false, "WriteSymbolFile" + this.Symbol);
        symbolMutex.WaitOne();
        try
        {
            var symbolDirectory = System.IO.Path.GetDirectoryName(SaveTo);
            var symbolFileName = System.IO.Path.GetFileName(SaveTo);
            var position = 3;
            var symbolOverride = false;
            Functions.WriteBytesToFile(ref countBytes, ref symbolDirectory, ref symbolFileName, ref position, ref symbolOverride);
            symbolDirectory = System.IO.Path.GetDirectoryName(SaveTo);
            symbolFileName = System.IO.Path.GetFileName(SaveTo);
            // Unlike the other branch, this one writes the serialized bytes even when QuoteData is
            // empty.
            var num4 = checked(this.header.LastIndex + 1);
            symbolOverride = false;
            Functions.WriteBytesToFile(ref quoteBytes, ref symbolDirectory, ref symbolFileName, ref num4, ref symbolOverride);
        }
        finally
        {
            symbolMutex.ReleaseMutex();
            symbolMutex.Dispose();
        }
    }
}
