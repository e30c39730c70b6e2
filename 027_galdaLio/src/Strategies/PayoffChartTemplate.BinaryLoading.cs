/*
 * Reads a PayoffChartTemplate from a binary file and returns it, or returns null when the file is
 * missing or reading fails. When the file starts with the gzip signature it is decompressed first.
 * The two nested enums list vertical overlay choices and info-bar data modes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.IO.Compression;
using zalneBex;

namespace galdaLio.Strategies
{
    public partial class PayoffChartTemplate
    {
        public static PayoffChartTemplate LoadFromFileBinary(string fileName, bool logErrors, out Exception outException)
        {
            // The caller can tell a missing file (null result, null exception) from a failed read
            // (null result, exception set).
            outException = null;
            if (!File.Exists(fileName))
            {
                return null;
            }
            try
            {
                object graph;
                using (FileStream graphFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Defaults to gzip, so a stream that cannot seek is always decompressed
                    // without its header being checked.
                    bool flag2 = true;
                    if (graphFile.CanSeek)
                    {
                        graphFile.Seek(0L, SeekOrigin.Begin);
                        int num = graphFile.ReadByte();
                        int num2 = graphFile.ReadByte();
                        // Rewinds so the reader sees the header bytes again; for example, a file
                        // beginning 31, 139 (the gzip signature) is read through GZipStream.
                        graphFile.Seek(0L, SeekOrigin.Begin);
                        if (num != 31 || num2 != 139)
                        {
                            flag2 = false;
                        }
                    }
                    if (flag2)
                    {
                        using (GZipStream stream2 = new GZipStream(graphFile, CompressionMode.Decompress, false))
                        using (BinaryReader br2 = new BinaryReader(stream2))
                        {
                            graph = ReadFromBinary(br2);
                        }
                    }
                    else
                    {
                        using (BinaryReader br = new BinaryReader(graphFile))
                        {
                            graph = ReadFromBinary(br);
                        }
                    }
                }
                // A failed cast lands in the catch below like any other read error.
                return (PayoffChartTemplate)graph;
            }
            catch (Exception ex)
            {
                outException = ex;
                if (logErrors)
                {
                    Logger.Iceberg.Error(ex);
                }
            }
            return null;
        }

        public enum VerticalOverlay
        {
            None,
            DPD,
            /// <summary>
            /// Display names give readable labels; None, DPD and Volume have none.
            /// </summary>
            [Display(Name = "Open Interest")]
            OpenInterest,
            [Display(Name = "Gamma Exposure")]
            GammaExposure,
            [Display(Name = "GEX History")]
            GexHistory,
            Volume
        }

        public enum InfoBarData
        {
            AtExpiry_AtNow,
            Probability_Exercise
        }
    }
}
