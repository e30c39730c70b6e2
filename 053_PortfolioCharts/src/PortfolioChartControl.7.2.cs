/*
 * Saves the hosted chart as a PNG file, proposing a file name built from a timestamp or the
 * portfolio's name, and letting the user pick the path in a save dialog.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : AbstractPartControl
    {
        public void SaveChartImage()
        {
            DateTime timestamp = PortfolioTabsControl.GetTimestamp(886, '͚');
            string fileName = CorrelationSettingsControl.BuildFileName<string, string>(TextDecoder.LookupString(1020528797, 10, 1), CollectionHelpers.FormatDate<string>(ref timestamp, TextDecoder.LookupString(1020528885, 6, 0), '̀', 891), '΄', 'ί') as string;
            // The timestamp-based name is replaced by the portfolio name only when a portfolio is
            // set and the IsEmpty check on its name returns false.
            if (chartHost.Portfolio != null && !ctlExpositionByExpiryHistogram.IsEmpty<string>(ColorSettingsControl.GetPortfolioName<PortfolioData>(chartHost.Portfolio, 273, 361), '̉', '͜'))
            {
                fileName = ColorSettingsControl.GetPortfolioName<PortfolioData>(chartHost.Portfolio, 21, 109);
            }
            fileName = CorrelationSettingsControl.BuildFileName<string, string>(fileName, ChartPartControl2.DecodeString(5, 1813050334, typeof(BloombergImportForm.LoadContext), 9L), 'Ę', 'ĳ') as string;

            string path = beeUI.Globals.SaveDialog(ctlGreeksHistogram.DecodeString(14, 8, 456480177), Global.imagesFolder, fileName) as string;
            // A null or empty path, such as from a cancelled dialog, ends the method without
            // writing any file.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            chartHost.Chart.SaveImage(path, ChartImageFormat.Png);
        }
    }
}
