/*
 * Saves a comparison cache entry to a gzip-compressed binary file and loads it back. The
 * constructor starts an entry empty. SaveToFile wraps a file stream in compression and a binary
 * writer, then hands off to WriteTo. LoadFromFile builds the same chain in reverse and hands off
 * to ReadFrom. Both file methods log exceptions instead of throwing, and report failure by
 * returning false or null.
 */
using zalneBex;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Properties;
using IxroLio.Volatility.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace App.Charting
{
    internal sealed partial class ComparisonPart : AbstractPartControl
    {
        private sealed partial class CacheEntry
        {
            public CacheEntry()
            {
                Settings = new ctlVolatility.VolatilityOptions();
                // Timestamp starts at DateTime.MinValue, earlier than any real time.
                Timestamp = DateTime.MinValue;
                Points = new SortedDictionary<double, double>();
                // Settings has to be assigned first, because IVSmile is a member of it.
                Settings.IVSmile = new SortedDictionary<double, double>();
            }

            public bool SaveToFile(string file)
            {
                try
                {
                    // FileMode.Create replaces any existing file at this path.
                    using (FileStream fs = new FileStream(file, FileMode.Create))
                    {
                        using (GZipStream gzip = new GZipStream(fs, CompressionMode.Compress))
                        {
                            using (BinaryWriter bw = new BinaryWriter(gzip))
                            {
                                WriteTo(bw);
                            }
                        }
                    }
                    // True is returned only after the using blocks close, which flushes the writer
                    // and finishes the gzip stream before the file closes.
                    return true;
                }
                catch (Exception ex)
                {
                    Logging.instance.Error(ex);
                    return false;
                }
            }

            public static CacheEntry LoadFromFile(string file)
            {
                // A null, empty or missing path returns null without logging anything.
                if (file == null || ("" == file) || !File.Exists(file))
                {
                    return null;
                }
                try
                {
                    // FileShare.ReadWrite lets the load go ahead while another handle has the file
                    // open for writing.
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (GZipStream gzip = new GZipStream(fs, CompressionMode.Decompress, false))
                        {
                            using (BinaryReader br = new BinaryReader(gzip))
                            {
                                return ReadFrom(br);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logging.instance.Error(ex);
                }
                // This line is reached only after a logged exception, so callers get null for both
                // missing and unreadable files.
                return null;
            }
        }
    }
}
