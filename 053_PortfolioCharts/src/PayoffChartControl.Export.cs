/*
 * Saves the chart as a PNG image: a default file name comes from a text joined to the current
 * timestamp, or from the portfolio name when one is present, then a suffix is added, the user
 * picks a path in a save dialog opened on the images folder, and the chart's image exporter writes
 * the file.
 */
using galdaLio.Portfolio;
using beeUI;
using Nevron.GraphicsCore;
using System;
using IxroLio.UI;
using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PayoffChartControl : System.Windows.Forms.UserControl
    {
        public void ExportChart()
        {
            string n;
            n = HedgeSettingsPanel.DecryptString(1272594101, 1, typeof(RenameStrategyForm));
            DateTime @as = PortfolioPanel3.GetTimestamp('Ť', 'ţ');
            string m = HedgeSummaryPanel.ConcatText<string, string>(n, PortfolioWorkspaceControl.FormatDate<string>(ref @as, ctlViewHistoryMesh.ResolveCachedText(5, 1365469643, typeof(PortfolioPanel2.DisplayMode)), 'Ή', 951), 510, 443);
            // The portfolio name replaces the timestamped default only when a portfolio is loaded
            // and the name check passes.
            if (HostWindow.Portfolio != null)
            {
                if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(BackgroundHelpers.GetPortfolioName<PortfolioData>(HostWindow.Portfolio, 77, 109), 814, '\u0378'))
                {
                    m = BackgroundHelpers.GetPortfolioName<PortfolioData>(HostWindow.Portfolio, 12, 44);
                }
            }

            // The suffix is added to whichever base name was chosen.
            m = HedgeSummaryPanel.ConcatText<string, string>(m, PortfolioWorkspaceControl.LookupStringB('\u0084', 7, 864652306), 471, 402);

            var s = Globals.SaveDialog(PortfolioRecord.DecodeString(null, 7, 491054115, '\u0094'), Global.imagesFolder, m);
            // A null or empty path writes nothing.
            if (!string.IsNullOrEmpty(s))
            {
                chartControl.ImageExporter.SaveToFile(s as string, (INImageFormat)new NPngImageFormat());
            }
        }
    }
}
