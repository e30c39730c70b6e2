using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IxroLio.Strategy.Resources.Forms
{
    internal sealed partial class frmLoadFromPortfolio
    {
        // PositionImportControl's layout parts, its strategy panel and its event slots (portfolioLoader); no file
        // declares it, its fields are the ones PositionImportControl's pieces name, typed as its designer
        // creates them (the rest as the calls use them).
        internal struct PortfolioLoadState
        {
            internal PanelEx IsActive;
            internal ExpandableSplitter ChainControl;
            internal SuperTabItem ChartsEnabled;
            internal Control patternPanel;
            internal IxroLio.Strategy.Controls.ctlStrategy StrategyControl;
            internal EventHandler Changed;
            internal EventHandler StatusChanged;
            internal EventHandler LoadPosition;
            internal EventHandler PortfolioChanged;
            internal EventHandler PortfolioRefreshed;
        }
    }
}
