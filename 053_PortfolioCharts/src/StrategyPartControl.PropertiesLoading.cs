/*
 * Reads a gzip-compressed binary list of strategy properties from disk for the strategy part
 * control, passing the decompressed stream to DeserializeStrategies. Any exception is returned
 * through the out parameter instead of being thrown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using IxroLio;
using galdaLio;
using galdaLio.Analysis;
using beeHistoricalData;
using renlaVel;
using System.Collections.Generic;
using elbeRen;
using IxroLio.UI;
using System.IO;
using zalneBex;
using galdaLio.Strategies;
using Newtonsoft.Json;
using calneVo;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        private static System.Drawing.Color HighlightColor;
        private ActiveStrategyBinder activeFilter;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;

        /// <summary>
        /// A null result means either the file is missing, in which case error stays null, or
        /// reading failed, in which case error holds the exception.
        /// </summary>
        private static List<galdaLio.Strategies.StrategyContext.Properties> LoadStrategyProperties(string path, bool logErrors, out Exception error)
        {
            error = null;
            if (!File.Exists(path))
                return null;

            try
            {
                // FileShare.ReadWrite allows the file to be read while another handle has it open
                // for writing.
                using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var gzip = new System.IO.Compression.GZipStream(fileStream, System.IO.Compression.CompressionMode.Decompress, false))
                using (var reader = new BinaryReader(gzip))
                    return DeserializeStrategies(reader);
            }
            catch (Exception ex)
            {
                error = ex;
                // Logging is optional, but error is set and null is returned in both cases.
                if (logErrors) PortfolioRecord.GetLogger('ɛ', 512).Error(ex);
                return null;
            }
        }
    }
}
