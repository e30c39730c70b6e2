// CtlComparison's designer is in no file. Its plainest form: the declared controls created and
// added, Dock and Name only. The header and footer panels its resize handler sizes (ctlComparison.ChainCallbacks) are the
// chain's panel and the strategies grid's. The chain's panel panelEx1 stands beside the wait panel pnlWait (ctlWhatIf's
// ConfigureStrategyGrid sets both panels' child index on the control, and the reload brings one or the other to the front).
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Payoff.Controls;
using IxroLio.UI.Controls.Parts;
using beeUI;

namespace IxroLio.Chain.Controls
{
    public partial class ctlComparison
    {
        private void InitializeComponent()
        {
            components = new Container();
            grdStrategies = new beeSuperGrid();
            payoff = new ctlComparisonPayoff();
            lblWait = new Label();
            cxtMenuStrategiesGrid = new ContextMenuStrip(components);
            mnuChooseProperties = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            mnuPLMode = new ToolStripMenuItem();
            mnuPLBid = new ToolStripMenuItem();
            mnuPLAsk = new ToolStripMenuItem();
            mnuPLLast = new ToolStripMenuItem();
            mnuPLBidAskAvg = new ToolStripMenuItem();
            mnuPLWorst = new ToolStripMenuItem();
            mnuDetachChain = new ToolStripMenuItem();
            chain = new ctlChain();
            legs = new CtlStrategyMixedLegs();
            splitter = new ExpandableSplitter();
            contentPanel = new PanelEx();
            pnlWait = new PanelEx();
            panelEx1 = new PanelEx();
            pnlPayoff = new PanelEx();
            lblDebug = new Label();

            cxtMenuStrategiesGrid.Items.AddRange(new ToolStripItem[] { mnuChooseProperties, toolStripMenuItem1, mnuPLMode, mnuDetachChain });
            mnuPLMode.DropDownItems.AddRange(new ToolStripItem[] { mnuPLBid, mnuPLAsk, mnuPLLast, mnuPLBidAskAvg, mnuPLWorst });

            chain.Dock = DockStyle.Fill;
            chain.Name = "chain";
            panelEx1.Controls.Add(chain);
            panelEx1.Dock = DockStyle.Top;
            panelEx1.Name = "panelEx1";

            splitter.Dock = DockStyle.Top;
            splitter.Name = "splitter";

            payoff.Dock = DockStyle.Fill;
            payoff.Name = "payoff";
            pnlPayoff.Controls.Add(payoff);
            pnlPayoff.Dock = DockStyle.Right;
            pnlPayoff.Name = "pnlPayoff";

            legs.Dock = DockStyle.Fill;
            legs.Name = "legs";

            grdStrategies.Dock = DockStyle.Bottom;
            grdStrategies.Name = "grdStrategies";
            grdStrategies.ContextMenuStrip = cxtMenuStrategiesGrid;

            contentPanel.Controls.Add(legs);
            contentPanel.Controls.Add(pnlPayoff);
            contentPanel.Controls.Add(grdStrategies);
            contentPanel.Controls.Add(splitter);
            contentPanel.Dock = DockStyle.Fill;
            contentPanel.Name = "contentPanel";

            lblWait.Dock = DockStyle.Fill;
            lblWait.Name = "lblWait";
            pnlWait.Controls.Add(lblWait);
            pnlWait.Dock = DockStyle.Fill;
            pnlWait.Name = "pnlWait";

            lblDebug.Dock = DockStyle.Bottom;
            lblDebug.Name = "lblDebug";

            Controls.Add(contentPanel);
            Controls.Add(panelEx1);
            Controls.Add(pnlWait);
            Controls.Add(lblDebug);
            Name = "ctlComparison";

            chainResources = new IxroLio.Chain.Resources.ctlChain.PanelHandles { HeaderPanel = panelEx1, FooterPanel = grdStrategies };
        }
    }
}
