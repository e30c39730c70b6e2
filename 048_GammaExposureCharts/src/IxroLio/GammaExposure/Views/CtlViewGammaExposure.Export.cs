/*
 * Exports the open interest of the current strategy's option chain to a CSV file in the export
 * folder, named by date and underlying. The chain's chart data is formatted row by row into one
 * buffer and written in a single call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;
using DataFeed;
using galdaLio;
using calneVo;
using beeUI;
using beeSettings;
using beeHistoricalData;
using DevComponents.DotNetBar;
using IxroLio.UI;

namespace IxroLio.GammaExposure.Views
{
    public partial class CtlViewGammaExposure : AbstractPartControl
    {
        /// <summary>
        /// Writes the open interest of the current strategy's option chain as CSV, one row per
        /// item: symbol, expiry, strike, option type, open interest. Nothing is written when the
        /// strategy's underlying has no option chain.
        /// </summary>
        private void ExportOpenInterest()
        {
            var chain = this.strategy?.UserDefinedMainUnderlying?.OptionsChain;
            if (chain == null) return;
            // The date is taken in UTC, so near local midnight the file name can show a different
            // day than the local calendar.
            string name = string.Format("{0}_{1}", DateTime.UtcNow.ToString("yyyyMMdd"), GammaExposureData.GetSecurityName(strategy.UserDefinedMainUnderlying, 50, 18));
            string filena = string.Format("{0}OI-{1}.csv", Global.exportFolder, name);
            // The export stops whenever this check returns true, before any chart data is built.
            if (CtlStrikes.IsEmptyOrMissingFile(filena, 765, 712)) return;
            var chartData = new OpenInterestExport(chain)?.GetChartData();
            // Only a List result is written; a null or other result leaves no file.
            if (chartData is List<OpenInterestExport.ChartDataItem> items)
            {
                var sb = new StringBuilder();
                sb.AppendLine("Symbol,Expiry,Strike,Type,OpenInterest");
                foreach (var it in items)
                {
                    // Null items are skipped, so they never produce blank rows.
                    if (it == null) continue;
                    sb.Append(it.TradingClass).Append(',');
                    sb.Append(it.Expiry.ToString("yyyy-MM-dd")).Append(',');
                    // Invariant culture keeps a period as the decimal separator, so a locale
                    // decimal comma cannot split one value into two CSV fields.
                    sb.Append(it.Strike.ToString("F2", System.Globalization.CultureInfo.InvariantCulture)).Append(',');
                    sb.Append(it.Series.ToString()).Append(',');
                    sb.Append(it.OpenInterest.ToString("F2", System.Globalization.CultureInfo.InvariantCulture)).AppendLine();
                }
                // WriteAllText replaces any existing file at this path.
                File.WriteAllText(filena, sb.ToString());
            }
        }
    }
}
