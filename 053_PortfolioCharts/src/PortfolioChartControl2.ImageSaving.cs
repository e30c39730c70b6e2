/*
 * Saves the hosted chart as a PNG image at a path chosen through a save dialog, proposing a
 * default file name that is either a prefix plus a formatted timestamp or the portfolio's name.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : IxroLio.UI.AbstractPartControl
    {
        public void SaveChartImage()
        {
            string prefix = HedgeSettingsPanel.DecryptString(1272594102, 2, typeof(GreeksSettingsControl));
            DateTime now = PortfolioPanel3.GetTimestamp('ƒ', 'ƕ');
            // The timestamp-based name is the fallback when there is no portfolio or its name is
            // empty.
            var en = BloombergStrategyImporter.ConcatStrings<string, string>(prefix, PortfolioWorkspaceControl.FormatDate<string>(ref now, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(3, 1365469645, typeof(StrategyGridForm)), 'Ϻ', 964), 358, 291);

            if (this.portfolio != null && !CorrelationSettingsControl.IsNullOrEmptyString<string>(this.portfolio.Name, 471, 'Ɓ'))
            {
                // The portfolio name replaces the whole default, so the timestamp is dropped.
                en = this.portfolio.Name;
            }

            // This suffix is appended to whichever name was chosen.
            en = BloombergStrategyImporter.ConcatStrings<string, string>(en, PortfolioWorkspaceControl.LookupStringB('ñ', 3, 864652310), 913, 980);

            var saveFileDialog1 = beeUI.Globals.SaveDialog(PortfolioRecord.DecodeString(null, 2, 491054118, 'f'), IxroLio.UI.Global.imagesFolder, en);
            // A null or empty path ends the method without saving anything.
            if (String.IsNullOrEmpty(saveFileDialog1))
            {
                return;
            }

            // The image is always written as PNG, whatever the chosen file name ends with.
            chartHost.Chart.SaveImage(saveFileDialog1 as string, ChartImageFormat.Png);
        }

    }
}
