/*
 * Applies the portfolio's vertical-chart template to this panel, its labels and each history
 * chart, and exports the chart layout as a PNG image. ApplyChartSettings reads
 * Portfolio2.ChartsViewSettings and stores the template's foreground colour in
 * chartBindings.highlightColor, where other code reads it. OnStrategyChanged and
 * RefreshStrategyForms set m_fullRedrawRequired; the redraw itself happens wherever that flag is
 * read. RefreshStrategyForms also brings forward the popout form tied to a strategy id.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IxroLio.UI;
using IxroLio.Payoff.Controls;
using IxroLio.Portfolio.Views;

using galdaLio.Strategies;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class HedgeSummaryPanel : AbstractPartControl
    {
        /// <summary>
        /// Does nothing when there is no portfolio or it has no chart settings, so colours set
        /// earlier stay in place.
        /// </summary>
        public void ApplyChartSettings()
        {
            if (Portfolio2 == null)
                return;

            var chartsViewSettings = Portfolio2.ChartsViewSettings;
            if (chartsViewSettings == null)
                return;

            var tmplt = chartsViewSettings.VerticalCharts;
            // The template's background colours the panel, its foreground every label below; the
            // labels recoloured later (HedgeSummaryPanel.InfoBar.cs) read the same highlightColor.
            Color backColor = SecurityAdjuster.GetChartBackColor(tmplt, 347, 299);
            chartBindings.highlightColor = tmplt.ForegroundColor;
            firstColor = StateCodeAttribute.GetCrossedUpBarColor(tmplt, 360, 322);
            accentColor = BloombergUnderlyingFactory.GetCrossedDownBarColor(tmplt, 985, (short)'Ϧ');

            chartPanel2.BackColor = backColor;
            titleLabel.ForeColor = chartBindings.highlightColor;
            lossLabel.ForeColor = chartBindings.highlightColor;
            chartBindings.headerLabel.ForeColor = chartBindings.highlightColor;
            chartBindings.unitLabel.ForeColor = chartBindings.highlightColor;
            chartBindings.hintLabel.ForeColor = chartBindings.highlightColor;
            chartBindings.maxLabel.ForeColor = chartBindings.highlightColor;
            chartBindings.noteLabel.ForeColor = chartBindings.highlightColor;
            chartBindings.footerLabel.ForeColor = chartBindings.highlightColor;
            extraLabel.ForeColor = chartBindings.highlightColor;
            valueLabel.ForeColor = chartBindings.highlightColor;
            chartBindings.valueLabel.ForeColor = chartBindings.highlightColor;
            chartBindings.minLabel.ForeColor = chartBindings.highlightColor;
            chartBindings.titleLabel.ForeColor = chartBindings.highlightColor;

            // Null entries in HistoryControls are skipped, and every remaining chart gets the same
            // VerticalCharts template that tmplt holds.
            foreach (ctlXHistoryRiskReward ctlChart in HistoryControls)
            {
                if (ctlChart == null)
                    continue;

                ctlChart.ApplyTemplate(Portfolio2.ChartsViewSettings.VerticalCharts);
            }
                
        }
        private void OnStrategyChanged(object sender, StrategyContext context)
        {
            // Only marks the panel; no drawing happens here.
            m_fullRedrawRequired = true;
        }
        private void RefreshStrategyForms(object sender, string strId)
        {
            if (Portfolio2 == null)
                return;

            StrategyContext context;
            // An unknown id leaves context null and returns early, so no form is shown and no full
            // redraw is requested.
            if (!Portfolio2.Strategies.TryGetValue(strId, out context))
                context = null;
            if (context == null)
                return;
            
            // Only PayoffChartForm entries whose ActiveStrategy is the same object as context
            // match, and the break shows at most one form even if several match.
            foreach (object c in riskControls)
            {
                PayoffChartForm popout = c as PayoffChartForm;
                if (popout != null && popout.ActiveStrategy == context)
                {                    
                    CastHelper.ShowForm<Form>(popout, 620, 571);
                    break;
                }
            }
            // Set whether or not a matching form was found, as long as the id resolved to a
            // strategy.
            m_fullRedrawRequired = true;
        }

        public void SaveChartToFile()
        {
            // The default name is built from text and the formatted current time, replaced by the
            // portfolio name when that is non-empty, and then given a suffix.
            DateTime now = PortfolioPanel3.GetTimestamp('ƣ', 'Ƥ');
            string fileName = ConcatText(HedgeSettingsPanel.DecryptString(1272594103, 3, typeof(PortfolioHistoryControl.DateFilterState)),
                PortfolioWorkspaceControl.FormatDate(ref now, ctlViewHistoryMesh.ResolveCachedText(8, 1365469638, typeof(BloombergImportForm.CurrencyLoadState)), 'Ϋ', 917), 342, 275);

            if (Portfolio2 != null)
            {
                string portfolioName = BackgroundHelpers.GetPortfolioName(Portfolio2, 348, 380);
                if (!string.IsNullOrEmpty(portfolioName))
                    fileName = portfolioName;
            }

            fileName = ConcatText(fileName, PortfolioWorkspaceControl.LookupStringB('Ó', 4, 864652305), 807, 866);

            string selectedFile = ctlViewHistoryMesh.ShowSaveDialog(PortfolioRecord.DecodeString(null, 8, 491054124, 'X'), Global.imagesFolder, fileName, 917, 1015);
            // An empty result, as when the dialog is cancelled, leaves the method with nothing
            // written.
            if (string.IsNullOrEmpty(selectedFile))
                return;

            // The bitmap matches chartLayout's current size, so the whole control is drawn from
            // its origin and written as PNG whatever extension the chosen name has.
            Bitmap bitmap = new Bitmap(chartLayout.Width, chartLayout.Height);
            chartLayout.DrawToBitmap(bitmap, new Rectangle(0, 0, chartLayout.Width, chartLayout.Height));
            bitmap.Save(selectedFile, System.Drawing.Imaging.ImageFormat.Png);
        }
    }
}
