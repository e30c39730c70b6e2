/*
 * Stores a named set of keyed ComparisonRunner entries in a versioned binary layout,
 * gzip-compressed, and reads it back from files or byte lists. Save builds the payload in memory
 * (header value, container version, name, count, then key and settings pairs) and hands it to
 * LoadSave.Write, while Load fills a buffer through BinarySerializationExtensions.ReadSaveData and
 * parses the same layout. LoadFile and SaveFile wrap these in gzip file streams and set Name to
 * the path. SerializeToBytes and FromBytes go through a temporary file that is deleted in their
 * finally blocks.
 */
using calneVo;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ImpliedVolatilityCharts
{
    /// <summary>
    /// Named collection of comparison entries with persistence
    /// </summary>
    internal sealed class PriceLevelBook
    {
        /// <summary>
        /// Holds the name of the collection, or the file name it was loaded from or saved to
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Holds the comparison entries by key
        /// </summary>
        public ConcurrentDictionary<string, ComparisonRunner> Levels { get; set; } = new ConcurrentDictionary<string, ComparisonRunner>();

        #region Instance methods

        /// <summary>
        /// Writes nothing when Writer is null. The payload goes into its own memory stream first
        /// and is passed whole to LoadSave.Write, so its field order must match the reads in Load
        /// one for one.
        /// </summary>
        internal void Save(BinaryWriter Writer)
        {
            if (Writer == null)
                return;

            MemoryStream Stream = new MemoryStream();

            try
            {
                BinaryWriter ChildWriter = new BinaryWriter(Stream);

                try
                {
                    // Load compares its first Int32 with this value and returns null on a
                    // mismatch.
                    ChildWriter.Write(0x4C6B6FF);//Write Version
                    ChildWriter.Write(1);//Container version

                    // BinaryWriter.Write(string) throws on null, so a null Name is replaced with
                    // empty; this also changes the instance's own Name.
                    if (string.IsNullOrEmpty(this.Name))
                        this.Name = string.Empty;

                    ChildWriter.Write(this.Name);

                    int Amount = this.Levels.Count;
                    // Load reads exactly this many key and settings pairs, so this count frames
                    // its loop.
                    ChildWriter.Write(Amount);

                    foreach (KeyValuePair<string, ComparisonRunner> Collection in this.Levels)
                    {
                        // A null key is written as an empty string, and Load skips pairs with
                        // empty keys, so such an entry does not come back.
                        ChildWriter.Write(Collection.Key == null ? string.Empty : Collection.Key);
                        BinarySerializationExtensions.WriteViewSettings(ChildWriter, Collection.Value);
                    }

                    // This runs only after every field is written, so an exception above leaves
                    // Writer untouched by this call.
                    LoadSave.Write(Writer, Stream);
                }
                finally
                {
                    // Disposing a BinaryWriter also closes its MemoryStream, and disposing the
                    // MemoryStream again in the outer finally is harmless.
                    if (ChildWriter != null)
                        ((IDisposable)ChildWriter).Dispose();
                }
            }
            finally
            {
                if (Stream != null)
                    ((IDisposable)Stream).Dispose();
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong header value, otherwise a new book parsed from
        /// the buffer filled by ReadSaveData.
        /// </summary>
        internal static PriceLevelBook Load(BinaryReader Reader)
        {
            if (Reader == null)
                return null;

            MemoryStream Stream = new MemoryStream();

            try
            {
                BinarySerializationExtensions.ReadSaveData(Reader, Stream, '\u010A', 356);
                // The buffer is rewound so parsing starts at the header value rather than at the
                // end of what was just written.
                Stream.Seek(0L, SeekOrigin.Begin);

                using (BinaryReader ChildReader = new BinaryReader(Stream))
                {
                    if (ChildReader.ReadInt32() != 0x4C6B6FF)
                        return null;//Invalid file header

                    // The container version is read only to move past it.
                    ChildReader.ReadInt32();//Container version
                    PriceLevelBook Historical = new PriceLevelBook();
                    Historical.Name = ChildReader.ReadString();
                    int Amount = ChildReader.ReadInt32();
                    int Counter = 0;

                    // Each pair is read even when it is dropped, which keeps later pairs aligned;
                    // for example Amount 3 with one empty key yields two entries.
                    while (Counter < Amount)
                    {
                        string Key = ChildReader.ReadString();
                        ComparisonRunner Container = BinarySerializationExtensions.ReadViewSettings(ChildReader);

                        if (!string.IsNullOrEmpty(Key) && Container != null)
                            Historical.Levels.AddOrUpdate(Key, Container, (x, y) => Container);

                        Counter++;
                    }

                    return Historical;
                }
            }
            finally
            {
                if (Stream != null)
                    ((IDisposable)Stream).Dispose();
            }
        }

        /// <summary>
        /// Loads the collection from the specified file name
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static PriceLevelBook LoadFile(string FileName, bool LogError, out Exception Exception)
        {
            // A missing file returns null with a null Exception, just like a wrong header, so a
            // non-null Exception is the only sign that an exception occurred.
            if (!File.Exists(FileName))
            {
                Exception = null;
                return null;
            }

            try
            {
                // FileShare.ReadWrite allows the file to be opened while another handle still has
                // it open for writing.
                using (BinaryReader Reader = new BinaryReader(new GZipStream(new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), CompressionMode.Decompress, false)))
                {
                    object O = Load(Reader);

                    if (O is PriceLevelBook)
                    {
                        PriceLevelBook Hist = O as PriceLevelBook;
                        // The stored name is replaced by the file path.
                        Hist.Name = FileName;
                        Exception = null;
                        return Hist;
                    }
                    else
                    {
                        Exception = null;
                        return null;
                    }
                }
            }
            catch (Exception Ex)
            {
                Exception = Ex;

                // Logging is optional here, whereas SaveFile always logs.
                if (LogError)
                    Logger.GetInstance(Logger.DefaultSource).Error(Ex);

                return null;
            }
        }

        /// <summary>
        /// Saves container to specified fine name
        /// </summary>
        /// <returns>Returns true if save succesfull</returns>
        public bool SaveFile(string FileName, out Exception Exception)
        {
            try
            {
                Exception = null;
                // Name is set before writing, so the stored name equals the path.
                this.Name = FileName;

                // FileMode.Create truncates an existing file; leaving the using block flushes and
                // closes the gzip stream before true is returned.
                using (BinaryWriter Writer = new BinaryWriter(new GZipStream(new FileStream(FileName, FileMode.Create), CompressionMode.Compress, false)))
                {
                    this.Save(Writer);
                }

                return true;
            }
            catch (Exception Ex)
            {
                Exception = Ex;
                Logger.GetInstance(Logger.DefaultSource).Error(Ex);
                return false;
            }
        }

        /// <summary>
        /// Produces the same gzip bytes that SaveFile would write, by way of a temporary file, and
        /// returns null on any exception; the finally block deletes the file on every path.
        /// </summary>
        internal List<byte> SerializeToBytes()
        {
            string TempFile = IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetOutputTempFilename('\u02DF', 677);

            try
            {
                using (BinaryWriter Writer = new BinaryWriter(new GZipStream(new FileStream(TempFile, FileMode.Create), CompressionMode.Compress, false)))
                {
                    this.Save(Writer);
                }

                // The file is read only after the using block has closed the gzip stream, so all
                // compressed data is already on disk.
                if (File.Exists(TempFile))
                    return File.ReadAllBytes(TempFile).ToList();
                else
                    return null;
            }
            catch (Exception Ex)
            {
                Logger.GetInstance(Logger.DefaultSource).Error(Ex);
                return null;
            }
            finally
            {
                if (File.Exists(TempFile))
                    File.Delete(TempFile);
            }
        }

        /// <summary>
        /// Reverse of SerializeToBytes, returning null for a null or empty list or on error; unlike
        /// LoadFile it keeps the stored Name.
        /// </summary>
        internal static PriceLevelBook FromBytes(List<byte> Array)
        {
            if (Array == null || Array.Count < 1)
                return null;

            string TempFile = IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetOutputTempFilename('\u031C', 870);

            try
            {
                File.WriteAllBytes(TempFile, Array.ToArray());

                using (BinaryReader Reader = new BinaryReader(new GZipStream(new FileStream(TempFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), CompressionMode.Decompress, false)))
                {
                    object O = Load(Reader);
                    return O as PriceLevelBook;
                }
            }
            catch (Exception Ex)
            {
                Logger.GetInstance(Logger.DefaultSource).Error(Ex);
                return null;
            }
            finally
            {
                if (File.Exists(TempFile))
                    File.Delete(TempFile);
            }
        }

        #endregion

        /// <summary>
        /// Groups the series, host control, colors, bounds, strip lines, labels and refresh timer
        /// of a price chart as plain fields, with no logic of its own.
        /// </summary>
        internal sealed class ChartControls
        {
            internal ThreadSafeObject<BarSerie> BarSeries;
            internal Control Host;
            internal Color UpColor;
            internal Color DownColor;
            internal Color NeutralColor;
            internal Color HighlightColor;
            internal Color LowColor;
            internal Color BackColor;
            internal double LowerBound;
            internal double UpperBound;
            internal DateTime SelectedDate;
            internal StripLine TopStrip;
            internal StripLine BottomStrip;
            internal StripLine MidStrip;
            internal StripLine ExtraStrip;
            internal int Period;
            internal IContainer Components;
            internal Chart PriceChart;
            internal DevComponents.DotNetBar.PanelEx HeaderPanel;
            internal Panel ChartPanel;
            internal Label TitleLabel;
            internal Label StatusLabel;
            internal Label InfoLabel;
            internal Label HighLabel;
            internal Label LowLabel;
            internal Label CloseLabel;
            internal Label DateLabel;
            internal System.Windows.Forms.Timer RefreshTimer;
        }
    }
}
