using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using galdaLio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed class PayoffRiskRewardForm : MetroForm
    {
        private IxroLio.Payoff.Controls.ctlXHistoryRiskReward riskRewardControl;

        private DevComponents.DotNetBar.PanelEx contentPanel;

        private IContainer components;

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern int ShowWindow(nint p0, uint p1);

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public galdaLio.Strategies.StrategyContext ActiveStrategy
        {
            get
            {
                return IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.GetStrategy<IxroLio.UI.AbstractPartControl>(riskRewardControl, 932, 982);
            }
            set
            {
                IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.SetStrategy<StrategyContext, IxroLio.UI.AbstractPartControl>(riskRewardControl, value, 756, 753);
                if (value != null)
                {
                    Text = IxroLio.Portfolio.Import.CsvImport.Ⴓ<StrategyContext>(value, 16, 15);
                }
                ((IxroLio.UI.AbstractPartControl)riskRewardControl).FullRedraw();
            }
        }

        public PayoffRiskRewardForm()
        {
            InitializeComponent();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceLookup.DecodeString('©', 0, typeof(AlertsPartControl.CellElement), 1188599730), PortfolioChartControl2.DecodeString(1773932322, 6, 'r', null));
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }
            IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.SetTopMost<System.Windows.Forms.Form>(this, true, 127, 'Q');
            riskRewardControl.SettingsMenuVisible = false;
            calneVo.DelayedActions.AddAction(1250, new Action(OnDelayedShow));
            Activated += new EventHandler(OnActivated);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }

        private void OnActivated(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                ShowWindow(Handle, 9u);
            }
        }

        public void SetPayoffTemplate(PayoffChartTemplate template)
        {
            BloombergUnderlyingFactory.ApplyRiskRewardTemplate<IxroLio.Payoff.Controls.ctlXHistoryRiskReward, PayoffChartTemplate>(riskRewardControl, template, 'ğ', 283);
        }

        private void InitializeComponent()
        {
            riskRewardControl = new IxroLio.Payoff.Controls.ctlXHistoryRiskReward();
            contentPanel = new DevComponents.DotNetBar.PanelEx();
            contentPanel.SuspendLayout();
            SuspendLayout();
            // 
            // riskRewardControl
            // 
            riskRewardControl.Dock = DockStyle.Fill;
            IxroLio.Portfolio.Resources.Controls.Simulation.ႤႷ<IxroLio.Payoff.Controls.ctlXHistoryRiskReward>(riskRewardControl, true, 'ʯ', '˚');
            riskRewardControl.Font = new Font(PortfolioChartControl2.DecodeString(1773931820, 4, 'Y', null), 9f);
            IxroLio.Portfolio.Resources.Controls.Simulation.ႤႷ<IxroLio.Payoff.Controls.ctlXHistoryRiskReward>(riskRewardControl, false, 'Δ', 'Ϡ');
            BloombergCurrencyForm.ApplyRiskRewardSettings<IxroLio.Payoff.Controls.ctlXHistoryRiskReward>(riskRewardControl, true, 267, 'Ā');
            riskRewardControl.Location = new Point(0, 0);
            riskRewardControl.Name = HistogramSettingsControl.DecryptString(10, 0, 388007605);
            HistogramSettingsControl.SetNumHistoricalBars<IxroLio.Payoff.Controls.ctlXHistoryRiskReward>(riskRewardControl, 150, 171, 238);
            IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.SetOIEnabled<IxroLio.Payoff.Controls.ctlXHistoryRiskReward>(riskRewardControl, false, 470, 399);
            MontecarloSettingsPanel.ApplyRiskRewardOptions<IxroLio.Payoff.Controls.ctlXHistoryRiskReward>(riskRewardControl, true, 514, 531);
            IxroLio.Portfolio.Properties.Resources.ႤႠ<IxroLio.Payoff.Controls.ctlXHistoryRiskReward>(riskRewardControl, true, 395, 444);
            MontecarloSettingsPanel.ApplyRiskRewardOptions<IxroLio.Payoff.Controls.ctlXHistoryRiskReward>(riskRewardControl, false, 686, 702);
            IxroLio.Portfolio.Properties.Resources.ႤႠ<IxroLio.Payoff.Controls.ctlXHistoryRiskReward>(riskRewardControl, true, 279, 303);
            riskRewardControl.Size = new Size(800, 600);
            riskRewardControl.TabIndex = 0;
            // 
            // contentPanel
            // 
            contentPanel.CanvasColor = Color.Empty;
            contentPanel.ColorSchemeStyle = (eDotNetBarStyle)9;
            contentPanel.Controls.Add(riskRewardControl);
            contentPanel.DisabledBackColor = Color.Empty;
            contentPanel.Dock = DockStyle.Fill;
            contentPanel.Location = new Point(0, 0);
            contentPanel.Name = AlignmentHelper.ႠႰ(typeof(ExposureChartControl.GammaShift), 1L, 0, 785070518);
            contentPanel.Size = new Size(800, 600);
            contentPanel.Style.Alignment = StringAlignment.Center;
            contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            contentPanel.Style.Border = eBorderType.SingleLine;
            contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            contentPanel.Style.GradientAngle = 90;
            contentPanel.TabIndex = 1;
            // 
            // PayoffRiskRewardForm
            // 
            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 600);
            Controls.Add(contentPanel);
            DoubleBuffered = true;
            Font = new Font(PortfolioChartControl2.DecodeString(1773931817, 1, '\u0087', null), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            Name = BloombergRateRow.DecodeString(1526010229, null, 6, typeof(IxroLio.Portfolio.Import.CsvImport.ႠႠႼ));
            StartPosition = FormStartPosition.CenterScreen;
            Text = IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494298921, null, 'I', 3);
            contentPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void OnDelayedShow()
        {
            ControlExtensions.BeginInvoke<Delegate, Control>(this, new MethodInvoker(RestoreWindow), 1014, 975);
        }

        private void RestoreWindow()
        {
            HedgeHistoryChartPart.RefreshControl<Control>(this, 840, 882);
            IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Focus<Control>(this, 651, 'ʰ');
            IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.SetTopMost<System.Windows.Forms.Form>(this, false, 934, 'Έ');
            riskRewardControl.Chart_Resize(this, EventArgs.Empty);
        }
    }
}
