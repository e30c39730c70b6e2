using beeUI;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beeOptimizer
{
    [DesignerGenerated]
    public partial class ctlResultAnalyzerTrailing : UserControl
    {
        // UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlResultAnalyzerTrailing));
            TableLayoutPanel = new beeUI.beeTableLayoutPanel();
            BreakorGainLabel = new Label();
            GainPerSecondLabel = new Label();
            DrawDownPercLabel = new Label();
            OptTimeLabelX = new LabelX();
            pnlBestOptimizationTimeMedio = new LabelX();
            lbltxtPlayAWV = new LabelX();
            TableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // TableLayoutPanel
            // 
            resources.ApplyResources(TableLayoutPanel, "TableLayoutPanel");
            TableLayoutPanel.Controls.Add(BreakorGainLabel, 0, 0);
            TableLayoutPanel.Controls.Add(GainPerSecondLabel, 0, 1);
            TableLayoutPanel.Controls.Add(DrawDownPercLabel, 0, 2);
            TableLayoutPanel.Controls.Add(OptTimeLabelX, 1, 0);
            TableLayoutPanel.Controls.Add(pnlBestOptimizationTimeMedio, 1, 1);
            TableLayoutPanel.Controls.Add(lbltxtPlayAWV, 1, 2);
            TableLayoutPanel.Name = "TableLayoutPanel";
            // 
            // BreakorGainLabel
            // 
            resources.ApplyResources(BreakorGainLabel, "BreakorGainLabel");
            BreakorGainLabel.Name = "BreakorGainLabel";
            // 
            // GainPerSecondLabel
            // 
            resources.ApplyResources(GainPerSecondLabel, "GainPerSecondLabel");
            GainPerSecondLabel.Name = "GainPerSecondLabel";
            // 
            // DrawDownPercLabel
            // 
            resources.ApplyResources(DrawDownPercLabel, "DrawDownPercLabel");
            DrawDownPercLabel.Name = "DrawDownPercLabel";
            // 
            // OptTimeLabelX
            // 
            // 
            // 
            // 
            OptTimeLabelX.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(OptTimeLabelX, "OptTimeLabelX");
            OptTimeLabelX.Name = "OptTimeLabelX";
            OptTimeLabelX.Style = eDotNetBarStyle.Office2016;
            OptTimeLabelX.TextAlignment = StringAlignment.Center;
            // 
            // pnlBestOptimizationTimeMedio
            // 
            // 
            // 
            // 
            pnlBestOptimizationTimeMedio.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(pnlBestOptimizationTimeMedio, "pnlBestOptimizationTimeMedio");
            pnlBestOptimizationTimeMedio.Name = "pnlBestOptimizationTimeMedio";
            pnlBestOptimizationTimeMedio.Style = eDotNetBarStyle.Office2016;
            pnlBestOptimizationTimeMedio.TextAlignment = StringAlignment.Center;
            // 
            // lbltxtPlayAWV
            // 
            // 
            // 
            // 
            lbltxtPlayAWV.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(lbltxtPlayAWV, "lbltxtPlayAWV");
            lbltxtPlayAWV.Name = "lbltxtPlayAWV";
            lbltxtPlayAWV.Style = eDotNetBarStyle.Office2016;
            lbltxtPlayAWV.TextAlignment = StringAlignment.Center;
            // 
            // ctlResultAnalyzerTrailing
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(TableLayoutPanel);
            Name = "ctlResultAnalyzerTrailing";
            TableLayoutPanel.ResumeLayout(false);
            TableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        internal virtual beeTableLayoutPanel TableLayoutPanel { get; set; }
        internal virtual Label BreakorGainLabel { get; set; }
        internal virtual Label GainPerSecondLabel { get; set; }
        internal virtual Label DrawDownPercLabel { get; set; }
        internal virtual LabelX OptTimeLabelX { get; set; }
        internal virtual LabelX pnlBestOptimizationTimeMedio { get; set; }
        internal virtual LabelX lbltxtPlayAWV { get; set; }

        public ctlResultAnalyzerTrailing()
        {
            InitializeComponent();
            Clear();
        }

        public void Clear()
        {
            OptTimeLabelX.Text = string.Empty;
            pnlBestOptimizationTimeMedio.Text = string.Empty;
            lbltxtPlayAWV.Text = string.Empty;
        }
    }
}
