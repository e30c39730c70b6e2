/*
 * Loads a list of strategy properties from a gzip-compressed binary file, reporting failure as a
 * null result plus an out exception instead of throwing.
 */
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.IO;
using IxroLio.Portfolio.Resources.Forms;
using Properties = galdaLio.Strategies.StrategyContext.Properties;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : AbstractPartControl
    {
        private static List<Properties> LoadProperties(string path, bool logErrors, out Exception error)
        {
            List<Properties> result = null;
            error = null;
            // A failed existence check returns null with error still null, so callers can tell an
            // absent file from a read failure.
            if (!StrategyChartPart.FileExists<string>(path, 'H', 50))
                return null;
            try
            {
                // FileShare.ReadWrite lets the file be read while another handle holds it open for
                // writing.
                using (Stream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (Stream gzipStream = new System.IO.Compression.GZipStream(fileStream, System.IO.Compression.CompressionMode.Decompress, false))
                using (BinaryReader reader = new BinaryReader(gzipStream))
                {
                    result = GridPartControl.DeserializeStrategyProperties(reader);
                }
            }
            catch (Exception ex)
            {
                // Any exception during opening, decompression or deserialization is handed back
                // through error and logged only when logErrors is true.
                error = ex;
                if (logErrors)
                    frmHedgeSettings.GetLogger(500, 451).Error(ex);
                result = null;
            }

            return result;
        }
    }
}
