/*
 * Applies portfolio view colors to this chart part and keeps the mode labels and an axis title in
 * step with the selected chart mode. ApplyViewSettings reads the current view settings and, when
 * they are a PortfolioViewLegs, pushes their colors onto the layout, chart areas, axes, titles and
 * panel, then calls ApplyColorsAndTitles. HandleLabelEvent takes a Label sender, stores the mode
 * held in its tag and also calls ApplyColorsAndTitles. The shared state is chartMode,
 * foregroundColor and layout.ForeColor. ApplyColorsAndTitles reads both colors, so it shows the
 * intended colors only after ApplyViewSettings has set them.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;

using galdaLio;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl3 : AbstractPartControl
    {
        /// <summary>
        /// The explicit numbers let a value stored in a label's tag map onto a mode.
        /// ApplyColorsAndTitles has one case per member, and any other value leaves the labels at
        /// the base color and the title unchanged.
        /// </summary>
        internal enum ChartMode
        {
            Today = 0,
            Expiry1 = 1,
            Expiry2 = 2,
            Commitments = 3,
            Deltas = 4,
            Shocks = 5
        }

        public void ApplyViewSettings()
        {
            // Nothing is applied when there is no portfolio or it yields no view settings. The
            // settings are fetched again on the next line rather than reused from this check.
            if (this.portfolio == null || IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings<PortfolioData>(this.portfolio, '˨', 'ʷ') == null)
                return;

            object _currentPortfolioSettings = SeriesAccessor.GetLegs<PortfolioViewSettings>(IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings<PortfolioData>(this.portfolio, 'û', '¤'), 208, 164);

            // Only a PortfolioViewLegs result is applied. Any other type, or null, skips every
            // color change and the call to ApplyColorsAndTitles.
            if (_currentPortfolioSettings is PortfolioViewLegs)
            {
                // foregroundColor and barColor go into fields rather than onto a control here.
                // ApplyColorsAndTitles later uses foregroundColor for the label of the active
                // mode.
                foregroundColor = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetLabelColor<PortfolioViewLegs>((PortfolioViewLegs)_currentPortfolioSettings, 'ƻ', 'Ǳ');
                layout.BackColor = SecurityFactory.GetNegativeValueColor<PortfolioViewLegs>(_currentPortfolioSettings as PortfolioViewLegs, 265, 280);
                barColor = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetLabelColor<PortfolioViewLegs>((PortfolioViewLegs)_currentPortfolioSettings, 'Ϊ', 'ϡ');
                layout.ForeColor = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetLabelColor<PortfolioViewLegs>((PortfolioViewLegs)_currentPortfolioSettings, '˜', 'ʐ');

                IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.SetBackColor<Control>(chart, BloombergRateEntry.GetBackColor((PortfolioViewLegs)_currentPortfolioSettings, 1, '_'), 'ˮ', 731);
                HedgeChartControl.SetChartBackColor<Chart>(chart, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetLabelColor<PortfolioViewLegs>(_currentPortfolioSettings as PortfolioViewLegs, 'Ϟ', 'Γ'), 739, 'ʻ');
                PortfolioColorSettingsControl.SetLineColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 62, 93)[0], '̀', '̶'), IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetLabelColor<PortfolioViewLegs>(_currentPortfolioSettings as PortfolioViewLegs, 'Ł', 'ċ'), 483, 425);
                PortfolioTabsControl.SetGridLineColor<Grid>(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetMajorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 999, 900)[0], 'Æ', '°'), '\u038D', 926), IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetLabelColor<PortfolioViewLegs>(_currentPortfolioSettings as PortfolioViewLegs, 'Ě', 'Ő'), 979, 'ϴ');
                IxroLio.Portfolio.Import.GallalorImportPhysical.SetLabelForeColor<LabelStyle>(PortfolioSettingsPanel2.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 220, 191)[0], 'Ύ', 'ϸ'), 438, 'Ǫ'), IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetLabelColor<PortfolioViewLegs>(_currentPortfolioSettings as PortfolioViewLegs, '·', 'ý'), 130, 'Þ');
                PortfolioSettingsPanel2.SetAxisTitleColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 831, 860)[0], '\u0010', 'f'), IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetLabelColor<PortfolioViewLegs>((PortfolioViewLegs)_currentPortfolioSettings, 'ɴ', 'Ⱦ'), 'ĥ', 367);
                PortfolioColorSettingsControl.SetLineColor<Axis>(MouseArgsHelper.GetMainAxis<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 524, 623)[0], 162, 236), IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetLabelColor<PortfolioViewLegs>((PortfolioViewLegs)_currentPortfolioSettings, 'ȡ', 'ɫ'), 812, 870);
                // From here the secondary Y axis takes the settings' ForegroundColor for its tick
                // marks, labels, title and first strip line, and both major grids take GridColor.
                // Each line needs at least one chart area, and the strip-line lines need AxisY2 to
                // hold at least one strip line, or the indexing throws.
                QuickAlertsPanel.GetChartAreas<Chart>(chart, 12, 111)[0].AxisY2.MajorTickMark.LineColor = ((PortfolioViewLegs)_currentPortfolioSettings).ForegroundColor;
                chart.ChartAreas[0].AxisY2.LabelStyle.ForeColor = (_currentPortfolioSettings as PortfolioViewLegs).ForegroundColor;
                chart.ChartAreas[0].AxisY2.TitleForeColor = ((PortfolioViewLegs)_currentPortfolioSettings).ForegroundColor;
                chart.ChartAreas[0].AxisY2.StripLines[0].BackColor = (_currentPortfolioSettings as PortfolioViewLegs).ForegroundColor;
                chart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = (_currentPortfolioSettings as PortfolioViewLegs).ForegroundColor;
                chart.ChartAreas[0].AxisX.MajorGrid.LineColor = ((PortfolioViewLegs)_currentPortfolioSettings).GridColor;
                chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = ((PortfolioViewLegs)_currentPortfolioSettings).GridColor;

                // Null entries in the title collection are skipped, so a gap in the collection
                // does not stop the loop.
                foreach (Title title in chart.Titles)
                {
                    if (title != null)
                    {
                        title.ForeColor = ((PortfolioViewLegs)_currentPortfolioSettings).ForegroundColor;
                    }
                }

                // set backgrounds
                this.chartPanel.BackColor = (_currentPortfolioSettings as PortfolioViewLegs).BackgroundTopColor;

                // This call comes last because it reads layout.ForeColor and foregroundColor,
                // which are set above.
                ApplyColorsAndTitles();
            }
        }

        private void HandleLabelEvent(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            // Senders that are not labels, and labels with no tag, are ignored, so only tagged
            // labels can change the mode.
            if (lbl == null || OptionPanelState.GetControlTag<Control>(lbl, 110, 8) == null)
                return;

            // The tag value must convert to ChartMode, or the cast throws; for example a tag of 4
            // selects Deltas. The colors and title are refreshed at once for the new mode.
            this.chartMode = (ChartMode)OptionPanelState.GetControlTag<Control>(lbl, 204, 170);
            ApplyColorsAndTitles();
        }

        private void ApplyColorsAndTitles()
        {
            // These six calls pass layout.ForeColor for every mode label, the base color against
            // which the switch below marks only the active one.
            IxroLio.Portfolio.Resources.Controls.ctlPortfolio.ApplyForeColor<Control>(this.primaryLabel, this.layout.ForeColor, 'ˈ', 739);
            IxroLio.Portfolio.Resources.Controls.ctlPortfolio.ApplyForeColor<Control>(this.valueLabel, this.layout.ForeColor, 'ρ', 1002);
            IxroLio.Portfolio.Resources.Controls.ctlPortfolio.ApplyForeColor<Control>(this.percentLabel, this.layout.ForeColor, 'ɘ', 627);
            IxroLio.Portfolio.Resources.Controls.ctlPortfolio.ApplyForeColor<Control>(this.hintLabel, this.layout.ForeColor, 'ɤ', 591);
            IxroLio.Portfolio.Resources.Controls.ctlPortfolio.ApplyForeColor<Control>(this.layout.CaptionLabel, this.layout.ForeColor, '¬', 135);
            IxroLio.Portfolio.Resources.Controls.ctlPortfolio.ApplyForeColor<Control>(this.layout.HintLabel, this.layout.ForeColor, '\'', 12);

            // Each case gives the label that matches chartMode the foregroundColor and copies that
            // label's text into an axis title. For example, Deltas colors layout.CaptionLabel and
            // sets the AxisY2 title to its text. Every other label keeps the base color from the
            // calls above.
            switch (this.chartMode)
            {
                case ChartMode.Today:
                    IxroLio.Portfolio.Resources.Controls.ctlPortfolio.ApplyForeColor<Control>(this.primaryLabel, this.foregroundColor, '̱', 794);
                    EventBinder.SetTitle<Axis, string>(MouseArgsHelper.GetMainAxis<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 109, 14)[0], 465, 415), ChartPartControl2.GetControlText<Control>(this.primaryLabel, 'ȸ', 630), 'Ż', 290);
                    break;
                case ChartMode.Expiry1:
                    IxroLio.Portfolio.Resources.Controls.ctlPortfolio.ApplyForeColor<Control>(this.valueLabel, this.foregroundColor, '\u03A2', 905);
                    EventBinder.SetTitle<Axis, string>(MouseArgsHelper.GetMainAxis<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 838, 805)[0], 931, 1005), ChartPartControl2.GetControlText<Control>(this.valueLabel, '͕', 795), 'α', 1000);
                    break;
                case ChartMode.Expiry2:
                    IxroLio.Portfolio.Resources.Controls.ctlPortfolio.ApplyForeColor<Control>(this.percentLabel, this.foregroundColor, 'Ĕ', 319);
                    MouseArgsHelper.GetMainAxis<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 457, 426)[0], 63, 113).Title = ChartPartControl2.GetControlText<Control>(this.percentLabel, '̦', 872);
                    break;
                // The last three modes set the label color and the AxisY2 title directly instead
                // of through helper calls. Their labels must already hold the wanted text, because
                // the title is copied from it.
                case ChartMode.Commitments:
                    this.hintLabel.ForeColor = this.foregroundColor;
                    chart.ChartAreas[0].AxisY2.Title = this.hintLabel.Text;
                    break;
                case ChartMode.Deltas:
                    this.layout.CaptionLabel.ForeColor = this.foregroundColor;
                    chart.ChartAreas[0].AxisY2.Title = this.layout.CaptionLabel.Text;
                    break;
                case ChartMode.Shocks:
                    this.layout.HintLabel.ForeColor = this.foregroundColor;
                    chart.ChartAreas[0].AxisY2.Title = this.layout.HintLabel.Text;
                    break;
            }
        }
    }
}
