using System;
using DevComponents.DotNetBar;
using PortfolioCharts;

namespace IxroLio.Portfolio
{
    // The controls ctlIxroLioPortfolio's designer (ctlIxroLioPortfolio.Components.cs) creates and no piece
    // declares, typed as the designer creates them, and the two handlers it wires whose bodies are
    // in no file.
    public partial class ctlIxroLioPortfolio
    {
        private System.ComponentModel.IContainer components;
        private SuperTabControl tabControl;
        private ExpandableSplitter mainSplitter;
        private System.Windows.Forms.Timer recalcTimer;
        private StrategyPartControl strategyPartControl;
        private PortfolioGridControl portfolioGrid;
        private IxroLio.Payoff.Controls.ctlCombinedPayoff combinedPayoff;
        private SuperTabItem alertsTab;
        private SuperTabItem chartsTab;
        private SuperTabItem detailsTab;
        private SuperTabItem generalTab;
        private SuperTabItem headerTab;
        private SuperTabItem payoffTab;
        private SuperTabItem strategiesTab;
        private SuperTabItem summaryTab;
        private SuperTabControlPanel chartsTabPanel;
        private SuperTabControlPanel detailsTabPanel;
        private SuperTabControlPanel footerTabPanel;
        private SuperTabControlPanel generalTabPanel;
        private SuperTabControlPanel headerTabPanel;
        private SuperTabControlPanel portfolioTabPanel;
        private PanelEx chartsPanel;
        private PanelEx detailsPanel;
        private PanelEx generalPanel;
        private PanelEx payoffHostPanel;
        private PanelEx portfolioPanel;
        private PanelEx strategiesPanel;

        // Resize and ParentChanged handlers the designer wires; their bodies are in no file and
        // nothing pins them (the sizing runs through INT_AutoSize).
        private void OnPortfolioResize(object sender, EventArgs e)
        {
        }

        private void OnPortfolioParentChanged(object sender, EventArgs e)
        {
        }
    }
}
