/*
 * Applies a payoff chart template to this control, covering both chart panes, the info bar, the
 * risk/reward labels and the overlay swatches. Settings are pushed onto the existing series, lines
 * and labels. Already-plotted price points are recoloured as winners or losers by comparing two of
 * their Y values. A null template leaves everything unchanged, and a stored time frame in the
 * template is reselected as the final step.
 */
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        #region historical data
        public void ApplyTemplate(PayoffChartTemplate template)
        {
            // A null template returns before any property is touched, so the control keeps its
            // current look.
            if (template == null) return;

            // Chart-wide settings go through the settings form's helper first; the lines below
            // then set the individual elements.
            frmComparisonPayoffSettings.SetValues(this.mainChart, template);
            // This is assigned before the label block further down, which reads
            // TitleBarHeaderColor for every header label.
            TitleBarHeaderColor = template.ForegroundColor;

            // Winner and loser colours must be in place before the point loop and the close-label
            // check, which both read them.
            infoBar.WinnerForeColor = template.ProfitColor;
            infoBar.LoserForeColor = template.LossColor;
            // Color.FromArgb(255, c) keeps the template colour's RGB but forces it fully opaque,
            // whatever alpha the template stored.
            historySeriesColor = Color.FromArgb(255, template.HistorySeriesColor);
            infoBar.ScenarioForeColor = Color.FromArgb(255, template.ScenarioSeriesColor);
            rewardColor = Color.FromArgb(255, template.RewardColor);
            riskColor = Color.FromArgb(255, template.RiskColor);

            // Both flags come from one enum value, so at most one of them is ever true; any other
            // mode turns both off.
            DpdEnabled = template.VerticalOverlayMode == PayoffChartTemplate.VerticalOverlay.DPD;
            OIEnabled = template.VerticalOverlayMode == PayoffChartTemplate.VerticalOverlay.OpenInterest;

            payoffPane.expirySeries.BorderWidth = template.AtExpirySeriesLineWidth;
            payoffPane.nowSeries.BorderWidth = template.AtNowSeriesLineWidth;

            /* winners and losers*/
            foreach (DataPoint dp in historyPane.priceSeries.Points)
            {
                // Points without Y values, or with fewer than four, keep their current colour
                // instead of throwing on the index access.
                if (dp.YValues == null) continue;
                var temp = dp.YValues;
                if (temp.Length < 4) continue;
                // Only Y[2] and Y[3] decide the colour: for example, 100 and 105 give a winner,
                // while equal values or 105 and 100 give a loser.
                double BL = temp[2]; double BE = temp[3];
                if (BE > BL)
                    dp.Color = infoBar.WinnerForeColor;
                else
                    dp.Color = infoBar.LoserForeColor;

                // Border and marker copy the fill so each point is drawn in a single colour.
                dp.BorderColor = dp.Color;
                dp.MarkerColor = dp.Color;
            }

            foreach (Series serie in historyPane.historySeries)
            {
                // Each history series gets an opaque border and the same colour at alpha 128,
                // about half transparent, as its fill.
                serie.BorderColor = Color.FromArgb(255, historySeriesColor);
                serie.Color = Color.FromArgb(128, serie.BorderColor);
            }

            foreach (Series serie in historyPane.scenarioSeries)
            {
                // Scenario series use the same opaque-border, half-transparent-fill rule, based on
                // the info bar's scenario colour set above.
                serie.BorderColor = Color.FromArgb(255, infoBar.ScenarioForeColor);
                serie.Color = Color.FromArgb(128, serie.BorderColor);
            }

            historyPane.nowLine.BorderColor = template.NowLineColor;
            historyPane.breakEvenUpLine.BorderColor = template.BreakEvenLineColor;
            historyPane.breakEvenDownLine.BorderColor = template.BreakEvenLineColor;
            historyPane.stdDev1UpLine.BorderColor = template.StdDev1LineColor;
            historyPane.stdDev1DownLine.BorderColor = template.StdDev1LineColor;
            historyPane.stdDev2UpLine.BorderColor = template.StdDev2LineColor;
            historyPane.stdDev2DownLine.BorderColor = template.StdDev2LineColor;
            historyPane.stdDev3UpLine.BorderColor = template.StdDev3LineColor;
            historyPane.stdDev3DownLine.BorderColor = template.StdDev3LineColor;
            // Alpha 32 makes the pane title a faint watermark in the foreground colour.
            historyPane.title.ForeColor = Color.FromArgb(32, template.ForegroundColor);
            historyPane.referenceSeries.Color = template.ForegroundColor;
            historyPane.referenceSeries.BorderColor = template.ForegroundColor;

            payoffPane.nowLine.BorderColor = template.NowLineColor;
            payoffPane.breakEvenUpLine.BorderColor = template.BreakEvenLineColor;
            payoffPane.breakEvenDownLine.BorderColor = template.BreakEvenLineColor;
            payoffPane.stdDev1UpLine.BorderColor = template.StdDev1LineColor;
            payoffPane.stdDev1DownLine.BorderColor = template.StdDev1LineColor;
            payoffPane.stdDev2UpLine.BorderColor = template.StdDev2LineColor;
            payoffPane.stdDev2DownLine.BorderColor = template.StdDev2LineColor;
            payoffPane.stdDev3UpLine.BorderColor = template.StdDev3LineColor;
            payoffPane.stdDev3DownLine.BorderColor = template.StdDev3LineColor;
            payoffPane.callStrikeLine.BorderColor = template.StrikeLineColor;
            payoffPane.putStrikeLine.BorderColor = template.StrikeLineColor;

            // The payoff title uses the same faint alpha 32 as the history title.
            payoffPane.title.ForeColor = Color.FromArgb(32, template.ForegroundColor);
            payoffPane.expirySeries.BorderColor = template.AtExpirySeriesColor;
            payoffPane.expirySeries.Color = template.AtExpirySeriesColor;
            payoffPane.nowSeries.BorderColor = template.AtNowSeriesColor;
            payoffPane.nowSeries.Color = template.AtNowSeriesColor;
            // The xiv close series copy colour and width from the expiry and now series, so they
            // must follow the assignments above or they pick up stale values.
            payoffPane.xivClose1Series.BorderColor = payoffPane.expirySeries.BorderColor;
            payoffPane.xivClose2Series.BorderColor = payoffPane.nowSeries.BorderColor;
            payoffPane.xivClose1Series.BorderWidth = payoffPane.expirySeries.BorderWidth;
            payoffPane.xivClose2Series.BorderWidth = payoffPane.nowSeries.BorderWidth;
            payoffPane.xivRefSeries.BorderColor = template.ForegroundColor;

            pnlBottom.BackColor = template.BackgroundColorBottom;
            infoBar.lblSymbol.ForeColor = TitleBarHeaderColor;
            lblUnderlying.ForeColor = TitleBarHeaderColor;
            infoBar.lblDate.ForeColor = TitleBarHeaderColor;
            infoBar.lblOpen.ForeColor = TitleBarHeaderColor;
            lblRisk.ForeColor = TitleBarHeaderColor;
            lblReward.ForeColor = TitleBarHeaderColor;
            lblRatio.ForeColor = TitleBarHeaderColor;
            infoBar.lblHigh.ForeColor = TitleBarHeaderColor;
            infoBar.lblLow.ForeColor = TitleBarHeaderColor;
            infoBar.lblVolume.ForeColor = TitleBarHeaderColor;
            infoBar.lblPreviousClose.ForeColor = TitleBarHeaderColor;
            infoBar.lblChange.ForeColor = TitleBarHeaderColor;
            lblExpiry.ForeColor = TitleBarHeaderColor;

            // The close label is coloured from the numeric values kept in the two labels' Tag
            // fields, not from their displayed text.
            double previousClose = infoBar.lblPreviousClose.Tag.ConvertToDouble();
            double lastClose = infoBar.lblClose.Tag.ConvertToDouble();
            // A difference below double.Epsilon counts as unchanged and gets the neutral header
            // colour; a previous close of 10 with a last close of 9 shows as a loss.
            if (Math.Abs(previousClose - lastClose) < double.Epsilon)
                infoBar.lblClose.ForeColor = TitleBarHeaderColor;
            else if (previousClose > lastClose)
                infoBar.lblClose.ForeColor = infoBar.LoserForeColor;
            else
                infoBar.lblClose.ForeColor = infoBar.WinnerForeColor;

            infoBar.lblRange.ForeColor = TitleBarHeaderColor;
            // These figures go through the grey-font helper instead of the header colour.
            FontsColorGrey(lblNetLiq);
            FontsColorGrey(infoBar.lblInitial);
            FontsColorGrey(infoBar.lblCurrent);

            // The swatches show the template's colours for the DPD and open-interest overlays.
            pnlDpdCallColor.BackColor = template.Crossed_DPD_OI_CallColor;
            pnlDpdPutColor.BackColor = template.Crossed_DPD_OI_PutColor;
            infoBar.pnlOICallColor.BackColor = template.OpenInterestCallSecondaryColor;
            pnlOIPutColor.BackColor = template.OpenInterestPutSecondaryColor;

            // The stored time frame is reselected only after every colour and width has been
            // applied.
            if (template.LastSelectedTimeFrame != null)
                SelectTimeFrame(template.LastSelectedTimeFrame);
        }
        #endregion
    }
}
