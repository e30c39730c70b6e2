using zalneBex;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using static calneVo.LoadSave;

namespace galdaLio
{
    public class StrategyEvaluatorSimpleGridExportData
    {
        /// <summary>
        /// Marker written first in every payload. ReadBinaryReader returns null when the first
        /// Int32 differs from it.
        /// </summary>
        private const int MAGIC_NUMBER = 667926061;
        /// <summary>
        /// Version of the layout written by SaveBinaryWriter. When a field is appended, raise this
        /// value and read the new field in ReadBinaryReader only under a matching "version &gt;
        /// previous" check, so files written with older layouts still load.
        /// </summary>
        private const int BINARYWRITER_VERSION = 9;


        /// <summary>
        /// List of calculated points with P&L values and scenario analysis results.
        /// Each AnalysisPointData represents one price/condition combination
        /// containing calculated P&L, scenario analysis outputs, and other measures.
        /// </summary>
        public List<AnalysisPointData> CalculatedPoints;

        /// <summary>
        /// Calculation settings for the "rows" dimension of the grid.
        /// Defines what parameter varies across rows (typically underlying price or date),
        /// including minimum, maximum, and step values.
        /// </summary>
        public OptionEvaluatorInput CalculatedRowsInput;

        /// <summary>
        /// Calculation settings for the "columns" dimension of the grid.
        /// Defines what parameter varies across columns (typically volatility or time),
        /// including minimum, maximum, and step values.
        /// </summary>
        public OptionEvaluatorInput CalculatedColumnsInput;

        /// <summary>
        /// Range of underlying prices used in the analysis.
        /// Defines the minimum and maximum underlying price levels considered.
        /// </summary>
        public PayoffRange UnderlyingRange;

        /// <summary>
        /// Range of time values (days to expiration) used in the analysis.
        /// Defines the minimum and maximum time horizons considered.
        /// </summary>
        public PayoffRange TimeRange;

        /// <summary>
        /// Range of implied volatility values used in the analysis.
        /// Defines the minimum and maximum volatility levels considered.
        /// </summary>
        public PayoffRange VolatilityRange;

        /// <summary>
        /// Range of risk-free interest rates used in the analysis.
        /// Defines the minimum and maximum interest rates considered.
        /// </summary>
        public PayoffRange RiskFreeRange;

        /// <summary>
        /// List of output measures that were explicitly displayed to the user.
        /// These are the measures that were shown in the "Show Pivot" section.
        /// Used to filter and present the most relevant measures to the user.
        /// </summary>
        public List<AnalysisMeasureType> SelectedOutputsOrdered;

        /// <summary>
        /// Dictionary of chart images generated for various analysis measures.
        /// Key is the analysis measure type, value is the base64-encoded image.
        /// Contains visualizations such as 3D surface plots for greeks and P&L measures.
        /// </summary>
        public Dictionary<AnalysisMeasureType, string> ChartImages;

        /// <summary>
        /// Currency format string for displaying monetary values.
        /// Example: "$#,##0.00" for US dollars, "€#,##0.00" for Euros.
        /// </summary>
        public string CurrencyFormat = string.Empty;

        /// <summary>
        /// Expiration date used for time calculations in the analysis.
        /// Used to calculate "days to expiration" values for the time axis.
        /// </summary>
        public DateTime PreferredExpiryDateTime = DateTime.MinValue;

        /// <summary>
        /// Name of the underlying asset used in the analysis.
        /// For example, stock ticker symbol, index name, or commodity.
        /// </summary>
        public string UnderlyingName = string.Empty;

        /// <summary>
        /// Current price of the underlying asset.
        /// Used as the reference point for underlying price scenarios.
        /// </summary>
        public double UnderlyingCurrentPrice = double.NaN;

        /// <summary>
        /// Name of the portfolio being analyzed.
        /// Empty if not analyzing a portfolio, or a specific strategy.
        /// </summary>
        public string PortfolioName = string.Empty;

        /// <summary>
        /// Whether the Monte Carlo risk and profit changes are displayed.
        /// </summary>
        public bool DisplayMontecarloChange;

        /// <summary>
        /// Maximum change in risk (negative P&L) observed in Monte Carlo simulations.
        /// Expressed as a dollar amount. NaN if not calculated.
        /// </summary>
        public double MontecarloMaxRiskChange = double.NaN;

        /// <summary>
        /// Maximum change in profit (positive P&L) observed in Monte Carlo simulations.
        /// Expressed as a dollar amount. NaN if not calculated.
        /// </summary>
        public double MontecarloMaxProfitChange = double.NaN;

        /// <summary>
        /// Whether the analysis was performed on a foreign exchange (FX) instrument.
        /// Affects calculation and display of certain measures.
        /// </summary>
        public bool IsFX;

        /// <summary>
        /// Title of the analysis, typically including strategy name and key parameters.
        /// Used for display and reporting purposes.
        /// </summary>
        public string Title = string.Empty;

        /// <summary>
        /// Subtitle with additional details about the analysis.
        /// May include portfolio information or other context.
        /// </summary>
        public string SubTitle = string.Empty;

        /// <summary>
        /// List of child strategy analysis instances.
        /// Used for portfolio analysis, where each child represents an individual strategy.
        /// Empty for single strategy analysis.
        /// </summary>
        public List<StrategyEvaluatorSimpleGridExportData> Childs;

        /// <summary>
        /// Reference to an unscaled version of the analysis data.
        /// Used when the data has been transformed for display (e.g., scaled by investment amount).
        /// </summary>
        public StrategyEvaluatorSimpleGridExportData UnScaled;

        /// <summary>
        /// Writes this object as one block: the magic number, the version, then every field in a
        /// fixed order. ReadBinaryReader must read the fields in exactly this order. A null writer
        /// writes nothing.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            // The fields are built up in this memory buffer first and handed to the LoadSave Write
            // helper at the end. ReadBinaryReader mirrors this by using the LoadSave Read helper
            // to fill a buffer before parsing it.
            var memStr = new MemoryStream();
            try
            {
                using (var br = new BinaryWriter(memStr))
                {
                    br.Write(MAGIC_NUMBER);
                    br.Write(BINARYWRITER_VERSION);

                    // The selected measures are stored as their integer enum values. They are
                    // written near the end of the block under the pivot section, so this list is
                    // built early but not written here.
                    List<int> l = new();
                    if (SelectedOutputsOrdered != null)
                    {
                        foreach (var i in SelectedOutputsOrdered)
                        {
                            l.Add((int)i);
                        }
                    }



                    // BinaryWriter.Write(string) throws on null, so blank or null strings are
                    // replaced with empty ones before writing. This changes the fields on the
                    // instance itself, not only the written copy.
                    if (string.IsNullOrWhiteSpace(CurrencyFormat))
                        CurrencyFormat = string.Empty;
                    if (string.IsNullOrWhiteSpace(UnderlyingName))
                        UnderlyingName = string.Empty;
                    if (string.IsNullOrWhiteSpace(PortfolioName))
                        PortfolioName = string.Empty;
                    if (string.IsNullOrWhiteSpace(Title))
                        Title = string.Empty;
                    if (string.IsNullOrWhiteSpace(SubTitle))
                        SubTitle = string.Empty;


                    // list of points list
                    {
                        // A null point list is written as a count of zero. It therefore loads back
                        // as an empty, non-null list.
                        int c;
                        if (CalculatedPoints == null)
                            c = 0;
                        else
                            c = CalculatedPoints.Count;

                        br.Write(c);
                        if (c > 0)
                        {
                            for (int i = 0; i < c; i++)
                            {
                                SerializationSupport.Write(br, CalculatedPoints[i]);
                            }
                        }
                    }

                    SerializationSupport.Write(br, CalculatedRowsInput);
                    SerializationSupport.Write(br, CalculatedColumnsInput);
                    SerializationSupport.Write(br, UnderlyingRange);
                    SerializationSupport.Write(br, TimeRange);
                    SerializationSupport.Write(br, VolatilityRange);
                    SerializationSupport.Write(br, RiskFreeRange);
                    br.Write(CurrencyFormat);
                    // Only the ticks are stored. new DateTime(ticks) on load gives Kind
                    // Unspecified, so a UTC or Local kind does not survive the round trip.
                    br.Write(PreferredExpiryDateTime.Ticks);


                    // Chart Images
                    {
                        // This extra Int32 comes before the chart count. ReadBinaryReader reads
                        // and discards it before the version check, so the two must stay paired.
                        br.Write(0);
                        int c;
                        if (ChartImages == null)
                            c = 0;
                        else
                            c = ChartImages.Count;

                        br.Write(c);
                        if (c > 0)
                        {
                            foreach (var kvp in ChartImages)
                            {
                                string s = kvp.Value;
                                // Blank images are written as empty strings. The reader then drops
                                // them, so those keys are missing from the dictionary after
                                // loading.
                                if (string.IsNullOrWhiteSpace(s))
                                    s = string.Empty;
                                br.Write((int)kvp.Key);
                                br.Write(s);
                            }
                        }
                    }

                    br.Write(UnderlyingName);
                    br.Write(UnderlyingCurrentPrice);
                    br.Write(PortfolioName);
                    br.Write(DisplayMontecarloChange);
                    br.Write(MontecarloMaxRiskChange);
                    br.Write(MontecarloMaxProfitChange);

                    // The fields from here on were added in later layout versions. They are always
                    // written, but the reader takes each group only when the stored version is
                    // high enough.
                    br.Write(IsFX);

                    
                    // Child portfolios
                    {
                        int c;
                        if (Childs == null)
                            c = 0;
                        else
                            c = Childs.Count;

                        br.Write(c);
                        if (c > 0)
                        {
                            for (int i = 0; i < c; i++)
                            {
                                // Each child is written recursively through SerializationSupport.
                                // A cycle in the child graph would not end.
                                SerializationSupport.Write(br, Childs[i]);
                            }
                        }
                    }

                    br.Write(Title);
                    br.Write(SubTitle);

                    // pivot
                    calneVo.LoadSave.WriteObject(br, l);

                    // ver 9
                    SerializationSupport.Write(br, UnScaled);

                    // The buffered payload is only handed to the outer writer here, after every
                    // field has been written successfully.
                    calneVo.LoadSave.Write(bw, memStr);
                }

            }
            finally
            {
                if (memStr != null)
                    memStr.Dispose();
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong magic number. Fields missing from older
        /// versions keep their initializer defaults, such as NaN prices and empty strings.
        /// </summary>
        internal static StrategyEvaluatorSimpleGridExportData ReadBinaryReader(BinaryReader br)
        {
            StrategyEvaluatorSimpleGridExportData ret = null;

            if (br == null)
                return ret;

            var memStr = new MemoryStream();
            try
            {
                calneVo.LoadSave.Read(br, memStr);
                // The buffer is rewound because filling it leaves the position at the end.
                memStr.Seek(0, System.IO.SeekOrigin.Begin);

                using (var binReader = new BinaryReader(memStr))
                {
                    if (binReader.ReadInt32() == MAGIC_NUMBER)
                    {
                        int version;
                        version = binReader.ReadInt32();
                        // The point list is always created, even when the count is zero. Points
                        // that SerializationSupport returns as null are skipped, so Count can be
                        // lower than the stored count.
                        ret = new();
                        ret.CalculatedPoints = new();

                        int c;

                        c = binReader.ReadInt32();
                        if (c > 0)
                        {
                            for (int i = 0; i < c; i++)
                            {
                                AnalysisPointData px = SerializationSupport.ReadAnalysisPointData(binReader);
                                if (px != null)
                                {
                                    ret.CalculatedPoints.Add(px);
                                }
                            }
                        }

                        ret.CalculatedRowsInput = SerializationSupport.ReadOptionEvaluatorInput(binReader);
                        ret.CalculatedColumnsInput = SerializationSupport.ReadOptionEvaluatorInput(binReader);
                        ret.UnderlyingRange = SerializationSupport.ReadPayoffRange(binReader);
                        ret.TimeRange = SerializationSupport.ReadPayoffRange(binReader);
                        ret.VolatilityRange = SerializationSupport.ReadPayoffRange(binReader);
                        ret.RiskFreeRange = SerializationSupport.ReadPayoffRange(binReader);
                        ret.CurrencyFormat = binReader.ReadString();
                        ret.PreferredExpiryDateTime = new DateTime(binReader.ReadInt64());

                        // This discards the reserved Int32 that the writer puts before the chart
                        // images. It is read before the version > 1 check, so it is consumed in
                        // every version.
                        binReader.ReadInt32();

                        // Each block below reads the fields added in one layout version, in write
                        // order. For example, a version 4 file stops after PortfolioName, and the
                        // Monte Carlo values stay NaN.
                        if (version > 1)
                        {
                            c = binReader.ReadInt32();
                            if (c > 0)
                            {
                                // The dictionary is created only when the count is positive, so
                                // ChartImages stays null when there are no images.
                                ret.ChartImages = new Dictionary<AnalysisMeasureType, string>();
                                for (int i = 0; i < c; i++)
                                {
                                    AnalysisMeasureType chartName = (AnalysisMeasureType)binReader.ReadInt32();
                                    string image = binReader.ReadString();
                                    if (!string.IsNullOrWhiteSpace(image))
                                        ret.ChartImages.Add(chartName, image);
                                }
                            }
                        }

                        if (version > 2)
                        {
                            ret.UnderlyingName = binReader.ReadString();
                            ret.UnderlyingCurrentPrice = binReader.ReadDouble();
                        }

                        if (version > 3)
                        {
                            ret.PortfolioName = binReader.ReadString();
                        }

                        if (version > 4)
                        {
                            ret.DisplayMontecarloChange = binReader.ReadBoolean();
                            ret.MontecarloMaxRiskChange = binReader.ReadDouble();
                            ret.MontecarloMaxProfitChange = binReader.ReadDouble();
                        }

                        if (version > 5)
                        {
                            ret.IsFX = binReader.ReadBoolean();
                        }

                        if (version > 6)
                        {
                            c = binReader.ReadInt32();
                            if (c > 0)
                            {
                                // Childs is left null when the stored count is zero, not set to an
                                // empty list.
                                ret.Childs = new();
                                for (int i = 0; i < c; i++)
                                {
                                    StrategyEvaluatorSimpleGridExportData d = SerializationSupport.ReadStrategyEvaluatorSimpleGridExportData(binReader);
                                    if (d != null)
                                    {
                                        ret.Childs.Add(d);
                                    }
                                }
                            }
                            else
                                ret.Childs = null;

                            ret.Title = binReader.ReadString();
                            ret.SubTitle = binReader.ReadString();
                        }

                        if (version > 7)
                        {
                            // The pivot list is stored as a generic object through LoadSave.
                            // Integer values are cast back to AnalysisMeasureType in the order
                            // they were written.
                            var l = calneVo.LoadSave.ReadObject<List<int>>(binReader);

                            if (l != null)
                            {
                                ret.SelectedOutputsOrdered = new();
                                foreach (var t in l)
                                {
                                    try
                                    {
                                        ret.SelectedOutputsOrdered.Add((AnalysisMeasureType)t);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }

                        if (version > 8)
                        {
                            // The nested unscaled copy goes through the same reader path as the
                            // outer object.
                            ret.UnScaled = SerializationSupport.ReadStrategyEvaluatorSimpleGridExportData(binReader);
                        }
                    }
                }


            }
            finally
            {
                if (memStr != null)
                    memStr.Dispose();
            }

            return ret;
        }

        /// <summary>
        /// Saves a GZip-compressed file, replacing any existing file because of FileMode.Create.
        /// Returns false and logs on any exception, in which case a partial file may remain.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            try
            {
                using (var fs = new FileStream(fileName, FileMode.Create))
                {
                    using (var gzip = new GZipStream(fs, CompressionMode.Compress, leaveOpen: false))
                    {
                        using (var binWrite = new BinaryWriter(gzip))
                        {
                            SaveBinaryWriter(binWrite);
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Returns null for a blank name, an unreadable file, or a payload whose magic number does
        /// not match. Errors are logged, not thrown.
        /// </summary>
        public static StrategyEvaluatorSimpleGridExportData LoadFromFile(string fileName)
        { 
            if (string.IsNullOrWhiteSpace(fileName))
                return null;
            try
            {
                // FileShare.ReadWrite lets the file be opened while another process still holds it
                // for writing.
                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var gzip = new GZipStream(fs, CompressionMode.Decompress, leaveOpen: false))
                    {

                        using (var binRead = new BinaryReader(gzip))
                        {
                            // Returning inside the using blocks still disposes the reader, the
                            // GZip stream and the file stream.
                            return ReadBinaryReader(binRead);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Prints a diagnostic summary. Numbers use the invariant culture so the output is the same
        /// on every machine.
        /// </summary>
        public override string ToString()
        {
            var ret = new StringBuilder();

            ret.Append("===StrategyEvaluatorSimpleGridExportData===");

            if (CalculatedPoints != null)
            {
                ret.Append("List Points: ");
                ret.AppendLine(CalculatedPoints.Count.ToString());
            }
            
            if (CalculatedRowsInput != null)
            {
                ret.Append("Rows X: ");
                ret.Append(CalculatedRowsInput.InputParameter.ToString());
                ret.Append(" Min: ");
                ret.Append(CalculatedRowsInput.Minimum.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Max: ");
                ret.Append(CalculatedRowsInput.Maximum.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Step: ");
                ret.AppendLine(CalculatedRowsInput.Step.ToString(CultureInfo.InvariantCulture));
            }

            if (CalculatedColumnsInput != null)
            {
                ret.Append("Columns Y: ");
                ret.Append(CalculatedColumnsInput.InputParameter.ToString());
                ret.Append(" Min: ");
                ret.Append(CalculatedColumnsInput.Minimum.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Max: ");
                ret.Append(CalculatedColumnsInput.Maximum.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Step: ");
                ret.AppendLine(CalculatedColumnsInput.Step.ToString(CultureInfo.InvariantCulture));
            }

            if (UnderlyingRange != null)
            {
                ret.Append("underlying range Min: ");
                ret.Append(UnderlyingRange.MinValue.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Max: ");
                ret.Append(UnderlyingRange.MaxValue.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Step: ");
                ret.AppendLine(UnderlyingRange.Step.ToString(CultureInfo.InvariantCulture));
            }

            if (TimeRange != null)
            {
                ret.Append("Time range Min: ");
                ret.Append(TimeRange.MinValue.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Max: ");
                ret.Append(TimeRange.MaxValue.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Step: ");
                ret.AppendLine(TimeRange.Step.ToString(CultureInfo.InvariantCulture));
            }

            if (VolatilityRange != null)
            {
                ret.Append("Volatility range Min: ");
                ret.Append(VolatilityRange.MinValue.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Max: ");
                ret.Append(VolatilityRange.MaxValue.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Step: ");
                ret.AppendLine(VolatilityRange.Step.ToString(CultureInfo.InvariantCulture));
            }

            if (RiskFreeRange != null)
            {
                ret.Append("Risk Free range Min: ");
                ret.Append(RiskFreeRange.MinValue.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Max: ");
                ret.Append(RiskFreeRange.MaxValue.ToString(CultureInfo.InvariantCulture));
                ret.Append(" Step: ");
                ret.AppendLine(RiskFreeRange.Step.ToString(CultureInfo.InvariantCulture));
            }

            ret.Append("Currency Format: ");
            ret.AppendLine(CurrencyFormat);

            ret.Append("Current Expiry Date: ");
            // In a custom format, "/" is replaced by the current culture's date separator, so this
            // output can differ between cultures.
            ret.AppendLine(PreferredExpiryDateTime.ToString(@"dd/MM/yyyy"));

            var sl = new List<string>();
            if (SelectedOutputsOrdered != null)
            {
                foreach (var i in SelectedOutputsOrdered)
                {
                    sl.Add(AnalysisPointData.GetAnalysisMeasureString(i));
                }

                while (true)
                {
                    // The names are sorted alphabetically here, so the printed order is not the
                    // order stored in SelectedOutputsOrdered.
                    sl.Sort();

                    ret.Append("Selected Outputs: ");
                    ret.AppendLine(String.Join(@", ", sl));
                    break;
                }
            }


            return ret.ToString();
        }
    }
}
