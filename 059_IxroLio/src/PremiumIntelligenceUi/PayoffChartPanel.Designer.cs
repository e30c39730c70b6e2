// The layout of the strategy evaluator's payoff panel (PayoffChartPanel), whose designer is in no file:
// written from where its pieces use the controls: the chart, the progress bar, the panels and the labels the
// value, reference and difference displays write (the obfuscated names are those ShowInputValue,
// ShowAnalysisValues and ShowAnalysisDifferences write; the others are the panel's own fields and its holder's).
// Plain layout, no texts: the chart fills the panel, the labels stand in a four-column table below it.
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PayoffChartPanel
    {
        private Label ႰႥ;
        private Label ႥႥႣ;
        private Label ႭႣ;
        private Label ႳႣ;
        private Label ႭႠ;
        private Label ႭႨ;
        private Label ႭႳ;
        private Label ႭႭ;
        private Label ႳႥ;
        private Label ႭႷ;
        private Label ႳႨ;
        private Label ႭႰ;
        private Label ႭႼ;
        private Label ႥႨႥ;
        private Label ႥႥႨ;
        private Label ႥႣႨ;
        private Label ႥႥႭ;
        private Label ႥႣႷ;
        private Label ႥႣႰ;
        private Label ႥႥႰ;
        private Label ႥႣႠ;
        private Label ႥႣႳ;
        private Label ႥႨႣ;
        private Label ႥႨႠ;

        private void InitializeComponent()
        {
            analysisSource.components = new System.ComponentModel.Container();
            refreshTimer = new System.Windows.Forms.Timer(analysisSource.components);
            analysisSource.ChartControl = new Nevron.Chart.WinForm.NChartControl();
            analysisSource.MainPanel = new PanelEx();
            analysisSource.MainSplitter = new ExpandableSplitter();
            analysisSource.MainGroupPanel = new GroupPanel();
            analysisSource.SeparatorLine = new Line();
            analysisSource.ValuePictureBox = new PictureBox();
            analysisSource.TopLayoutPanel = new beeTableLayoutPanel();
            analysisSource.LeftLayoutPanel = new beeTableLayoutPanel();
            analysisSource.RightLayoutPanel = new beeTableLayoutPanel();
            layoutPanel = new beeTableLayoutPanel();
            loadingProgressBar = new ProgressBarX();
            topPanel = new PanelEx();
            bottomPanel = new PanelEx();
            groupPanel = new GroupPanel();
            StrikeLabel = new Label();
            lowerBoundLabel = new Label();
            ExpiryLabel = new Label();
            PriceLabel = new Label();
            statLabel02 = new Label();
            firstRangeLabel = new Label();
            secondRangeLabel = new Label();
            DeltaLabel = new Label();
            infoLabel3 = new Label();
            deltaLabel = new Label();
            infoLabel5 = new Label();
            titleLabel = new Label();
            GammaLabel = new Label();
            gammaLabel = new Label();
            ZLabel = new Label();
            AxisTitleLabel = new Label();
            ValueLabel = new Label();
            MinLabel = new Label();
            ImpliedVolatilityLabel = new Label();
            premiumLabel = new Label();
            MaxLabel = new Label();
            deltaLabel2 = new Label();
            colorLabel = new Label();
            charmLabel = new Label();
            infoLabel10 = new Label();
            colorLabel2 = new Label();
            rhoLabel = new Label();
            gammaLabel2 = new Label();
            lambdaLabel = new Label();
            captionLabel = new Label();
            charmLabel2 = new Label();
            statLabel29 = new Label();
            statLabel30 = new Label();
            RhoLabel = new Label();
            ResultLabel = new Label();
            ExpiryLabel2 = new Label();
            valueLabel36 = new Label();
            valueLabel37 = new Label();
            StatusLabel = new Label();
            ProbabilityLabel2 = new Label();
            valueLabel40 = new Label();
            RhoLabel2 = new Label();
            valueLabel42 = new Label();
            valueLabel43 = new Label();
            valueLabel44 = new Label();
            statusLabel = new Label();
            valueLabel46 = new Label();
            valueLabel47 = new Label();
            ProbabilityLabel = new Label();
            probabilityLabel = new Label();
            modelLabel = new Label();
            ratioLabel = new Label();
            carryLabel = new Label();
            dividendLabel = new Label();
            pricingLabel = new Label();
            skewLabel = new Label();
            leverageLabel = new Label();
            elasticityLabel = new Label();
            statLabel40 = new Label();
            commitmentAmountLabel = new Label();
            statLabel42 = new Label();
            sensitivityLabel = new Label();
            statLabel44 = new Label();
            ႰႥ = new Label();
            ႥႥႣ = new Label();
            ႭႣ = new Label();
            ႳႣ = new Label();
            ႭႠ = new Label();
            ႭႨ = new Label();
            ႭႳ = new Label();
            ႭႭ = new Label();
            ႳႥ = new Label();
            ႭႷ = new Label();
            ႳႨ = new Label();
            ႭႰ = new Label();
            ႭႼ = new Label();
            ႥႨႥ = new Label();
            ႥႥႨ = new Label();
            ႥႣႨ = new Label();
            ႥႥႭ = new Label();
            ႥႣႷ = new Label();
            ႥႣႰ = new Label();
            ႥႥႰ = new Label();
            ႥႣႠ = new Label();
            ႥႣႳ = new Label();
            ႥႨႣ = new Label();
            ႥႨႠ = new Label();
            analysisSource.HeaderLabel1 = new Label();
            analysisSource.HeaderLabel2 = new Label();
            analysisSource.HeaderLabel3 = new Label();
            analysisSource.HeaderLabel4 = new Label();
            analysisSource.HeaderLabel5 = new Label();
            analysisSource.HeaderLabel6 = new Label();
            analysisSource.HeaderLabel7 = new Label();
            analysisSource.HeaderLabel8 = new Label();
            analysisSource.HeaderLabel9 = new Label();
            analysisSource.StatusLabel1 = new Label();
            analysisSource.StatusLabel2 = new Label();
            analysisSource.StatusLabel3 = new Label();
            analysisSource.StatusLabel4 = new Label();
            analysisSource.StatusLabel5 = new Label();
            analysisSource.StatusLabel6 = new Label();
            analysisSource.StatusLabel7 = new Label();
            analysisSource.StatusLabel8 = new Label();
            analysisSource.StatusLabel9 = new Label();
            analysisSource.ValueLabel1 = new Label();
            analysisSource.ValueLabel2 = new Label();
            analysisSource.ValueLabel3 = new Label();
            analysisSource.ValueLabel4 = new Label();
            analysisSource.ValueLabel5 = new Label();
            analysisSource.ValueLabel6 = new Label();
            analysisSource.ValueLabel7 = new Label();
            analysisSource.ValueLabel8 = new Label();
            analysisSource.ValueLabel9 = new Label();
            analysisSource.ValueLabel10 = new Label();
            analysisSource.ValueLabel11 = new Label();
            analysisSource.ValueLabel12 = new Label();
            analysisSource.ValueLabel13 = new Label();
            analysisSource.ValueLabel14 = new Label();
            analysisSource.ValueLabel15 = new Label();
            analysisSource.ValueLabel16 = new Label();
            analysisSource.ValueLabel17 = new Label();
            analysisSource.FooterLabel1 = new Label();
            analysisSource.FooterLabel2 = new Label();
            analysisSource.FooterLabel3 = new Label();
            analysisSource.FooterLabel4 = new Label();
            analysisSource.FooterLabel5 = new Label();
            analysisSource.FooterLabel6 = new Label();
            SuspendLayout();
            // the labels: the panel's own, then the input, value and difference displays, then the holder's
            layoutPanel.ColumnCount = 4;
            layoutPanel.AutoSize = true;
            layoutPanel.Dock = DockStyle.Fill;
            foreach (Label label in new Label[] { StrikeLabel, lowerBoundLabel, ExpiryLabel, PriceLabel, statLabel02, firstRangeLabel, secondRangeLabel, DeltaLabel, infoLabel3, deltaLabel, infoLabel5, titleLabel, GammaLabel, gammaLabel, ZLabel, AxisTitleLabel, ValueLabel, MinLabel, ImpliedVolatilityLabel, premiumLabel, MaxLabel, deltaLabel2, colorLabel, charmLabel, infoLabel10, colorLabel2, rhoLabel, gammaLabel2, lambdaLabel, captionLabel, charmLabel2, statLabel29, statLabel30, RhoLabel, ResultLabel, ExpiryLabel2, valueLabel36, valueLabel37, StatusLabel, ProbabilityLabel2, valueLabel40, RhoLabel2, valueLabel42, valueLabel43, valueLabel44, statusLabel, valueLabel46, valueLabel47, ProbabilityLabel, probabilityLabel, modelLabel, ratioLabel, carryLabel, dividendLabel, pricingLabel, skewLabel, leverageLabel, elasticityLabel, statLabel40, commitmentAmountLabel, statLabel42, sensitivityLabel, statLabel44, ႰႥ, ႥႥႣ, ႭႣ, ႳႣ, ႭႠ, ႭႨ, ႭႳ, ႭႭ, ႳႥ, ႭႷ, ႳႨ, ႭႰ, ႭႼ, ႥႨႥ, ႥႥႨ, ႥႣႨ, ႥႥႭ, ႥႣႷ, ႥႣႰ, ႥႥႰ, ႥႣႠ, ႥႣႳ, ႥႨႣ, ႥႨႠ })
            {
                label.AutoSize = true;
                layoutPanel.Controls.Add(label);
            }
            foreach (Label label in new Label[] { analysisSource.HeaderLabel1, analysisSource.HeaderLabel2, analysisSource.HeaderLabel3, analysisSource.HeaderLabel4, analysisSource.HeaderLabel5, analysisSource.HeaderLabel6, analysisSource.HeaderLabel7, analysisSource.HeaderLabel8, analysisSource.HeaderLabel9, analysisSource.StatusLabel1, analysisSource.StatusLabel2, analysisSource.StatusLabel3, analysisSource.StatusLabel4, analysisSource.StatusLabel5, analysisSource.StatusLabel6, analysisSource.StatusLabel7, analysisSource.StatusLabel8, analysisSource.StatusLabel9, analysisSource.ValueLabel1, analysisSource.ValueLabel2, analysisSource.ValueLabel3, analysisSource.ValueLabel4, analysisSource.ValueLabel5, analysisSource.ValueLabel6, analysisSource.ValueLabel7, analysisSource.ValueLabel8, analysisSource.ValueLabel9, analysisSource.ValueLabel10, analysisSource.ValueLabel11, analysisSource.ValueLabel12, analysisSource.ValueLabel13, analysisSource.ValueLabel14, analysisSource.ValueLabel15, analysisSource.ValueLabel16, analysisSource.ValueLabel17, analysisSource.FooterLabel1, analysisSource.FooterLabel2, analysisSource.FooterLabel3, analysisSource.FooterLabel4, analysisSource.FooterLabel5, analysisSource.FooterLabel6 })
            {
                label.AutoSize = true;
                layoutPanel.Controls.Add(label);
            }
            analysisSource.TopLayoutPanel.Dock = DockStyle.Top;
            analysisSource.TopLayoutPanel.AutoSize = true;
            analysisSource.LeftLayoutPanel.Dock = DockStyle.Left;
            analysisSource.LeftLayoutPanel.AutoSize = true;
            analysisSource.RightLayoutPanel.Dock = DockStyle.Right;
            analysisSource.RightLayoutPanel.AutoSize = true;
            groupPanel.Dock = DockStyle.Fill;
            groupPanel.Controls.Add(layoutPanel);
            analysisSource.MainGroupPanel.Dock = DockStyle.Bottom;
            analysisSource.MainGroupPanel.AutoSize = true;
            analysisSource.MainGroupPanel.Controls.Add(groupPanel);
            analysisSource.MainGroupPanel.Controls.Add(analysisSource.LeftLayoutPanel);
            analysisSource.MainGroupPanel.Controls.Add(analysisSource.RightLayoutPanel);
            loadingProgressBar.Dock = DockStyle.Top;
            topPanel.Dock = DockStyle.Top;
            topPanel.AutoSize = true;
            topPanel.Controls.Add(loadingProgressBar);
            topPanel.Controls.Add(analysisSource.TopLayoutPanel);
            analysisSource.ChartControl.Dock = DockStyle.Fill;
            analysisSource.MainPanel.Dock = DockStyle.Fill;
            analysisSource.MainPanel.Controls.Add(analysisSource.ChartControl);
            analysisSource.MainSplitter.Dock = DockStyle.Bottom;
            analysisSource.SeparatorLine.Dock = DockStyle.Bottom;
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.AutoSize = true;
            bottomPanel.Controls.Add(analysisSource.MainGroupPanel);
            analysisSource.ValuePictureBox.Visible = false;
            Controls.Add(analysisSource.MainPanel);
            Controls.Add(analysisSource.MainSplitter);
            Controls.Add(analysisSource.SeparatorLine);
            Controls.Add(bottomPanel);
            Controls.Add(topPanel);
            Controls.Add(analysisSource.ValuePictureBox);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
