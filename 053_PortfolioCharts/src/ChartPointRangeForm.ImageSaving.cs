/*
 * Recolors a chart series and its point labels from a number stored in each point's Tag, and saves
 * the model's chart as a PNG. ApplyPointLabelColors sets the series colors, then walks the points.
 * SaveChartImage builds a default file name, asks for a path and writes the image there.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using beeCorrelation;
using elbeRen;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.Chart;
using Nevron.GraphicsCore;

#endregion

namespace PortfolioCharts {
    sealed internal partial class ChartPointRangeForm : IxroLio.UI.AbstractPartControl {

        /// <summary>
        /// Personalizza l'istogramma
        /// </summary>
        private void ApplyPointLabelColors(Series series, Color colForMaxIstoEntries, int alpha, Color color) {
            // A null series leaves the chart unchanged.
            if (series == null)
                return;

            //assegniamo il colore dell'istogramma
            PortfolioSettingsPanel.SetPointBorderColor(series, colForMaxIstoEntries, 7, 'j');
            // The fill color is built from alpha and colForMaxIstoEntries.
            ItemPickerForm.SetColors(series, PortfolioPanel.MakeColor(alpha, colForMaxIstoEntries, 29, 105), 524, 539);
            PortfolioSettingsPanel.SetPointBorderColor(series, color, 331, 'ĥ');
            foreach (DataPoint item in series.Points) {
                if (item == null)
                    continue;

                // Points without a Tag keep their current label color.
                if (item.Tag == null)
                    continue;

                double delta = double.NaN;
                try {
                    // Only a boxed double unboxes here; a boxed int or any other type throws,
                    // leaving NaN so the point is skipped.
                    delta = (double)item.Tag;
                } catch {
                    delta = double.NaN;
                }
                // Zero counts as non-negative: 0 gets model.BackColor, while -0.5 gets foreColor.
                if (!double.IsNaN(delta))
                    if (delta >= 0)
                        (item as DataPointCustomProperties).LabelForeColor = model.BackColor;
                    else
                        (item as DataPointCustomProperties).LabelForeColor = foreColor;
            }
        }

        #region EVENTI



        /// <summary>
        /// Salva l'immagine
        /// </summary>
        public void SaveChartImage()
        {
            // The default name joins a looked-up text with the current time in a looked-up format.
            var namef = HedgeSettingsPanel.DecryptString(1272594108, 8, typeof(IxroLio.Portfolio.Import.GallalorImport.ImportRow2)) + DateTime.Now.ToString(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(7, 1365469641, typeof(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts)));
            // A named portfolio replaces the whole default, timestamp included.
            if (model.Portfolio != null && !String.IsNullOrEmpty(model.Portfolio.Name))
                namef = model.Portfolio.Name;
            // The same looked-up suffix is appended to either name.
            namef = namef + PortfolioWorkspaceControl.LookupStringB(',', 3, 864652310);
            var save = beeUI.Globals.SaveDialog(PortfolioRecord.DecodeString(null, 6, 491054114, '\u001F'), IxroLio.UI.Global.imagesFolder, namef);
            if (String.IsNullOrEmpty(save))
                return;
            // The image is written as PNG whatever extension the chosen path has.
            model.Chart.SaveImage((string)save, ChartImageFormat.Png);
        }
        #endregion
    }
}
