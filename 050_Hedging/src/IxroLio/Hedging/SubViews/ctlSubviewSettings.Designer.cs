using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using Hedging.Controls;
using IxroLio.Payoff.Controls;
using IxroLio.UI.Controls.Parts;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer.Controls;

namespace IxroLio.Hedging.SubViews
{
    // The designer of this subview is in no file of the tree; this is its plainest form (the declared controls
    // created and added, Dock/Name only; the properties strip is created by the constructor).
    partial class ctlSubviewSettings
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new PanelEx();
            this.pnlProperties = new PanelEx();
            this.pnlLeft = new PanelEx();
            this.ssSplitter = new ExpandableSplitter();
            this.pnlRight = new PanelEx();
            this.ssHorizontalSplitter = new ExpandableSplitter();
            this.superTabControl1 = new SuperTabControl();
            this.superTabControlPanel1 = new SuperTabControlPanel();
            this.superTabControlPanel2 = new SuperTabControlPanel();
            this.superTabItem1 = new SuperTabItem();
            this.panelEx1 = new PanelEx();
            this.panelEx2 = new PanelEx();
            this.panelEx4 = new PanelEx();
            this.panelEx6 = new PanelEx();
            this.legs = new CtlStrategyMixedLegs();
            this.ssUnderlyings = new HedgeSettingsPanel2();
            this.ssArmingConditions = new StrategyReportPanel();
            this.ctlTrades = new CtlStrategyTrades();
            this.orderManager = new ctlOrderManager();
            this.quickAlerts = new ctlStrategyQuickAlerts();
            this.ctlPayoff = new ctlChartsCompound();
            this.ssUnderlyings.Dock = DockStyle.Fill;
            this.ssUnderlyings.Name = "ssUnderlyings";
            this.pnlLeft.Controls.Add(this.ssUnderlyings);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Name = "pnlLeft";
            this.ssSplitter.Dock = DockStyle.Left;
            this.ssSplitter.Name = "ssSplitter";
            this.ssArmingConditions.Dock = DockStyle.Fill;
            this.ssArmingConditions.Name = "ssArmingConditions";
            this.pnlRight.Controls.Add(this.ssArmingConditions);
            this.pnlRight.Dock = DockStyle.Fill;
            this.pnlRight.Name = "pnlRight";
            this.pnlProperties.Dock = DockStyle.Top;
            this.pnlProperties.Name = "pnlProperties";
            this.pnlTop.Controls.Add(this.pnlRight);
            this.pnlTop.Controls.Add(this.ssSplitter);
            this.pnlTop.Controls.Add(this.pnlLeft);
            this.pnlTop.Controls.Add(this.pnlProperties);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.ssHorizontalSplitter.Dock = DockStyle.Top;
            this.ssHorizontalSplitter.Name = "ssHorizontalSplitter";
            this.legs.Dock = DockStyle.Fill;
            this.legs.Name = "legs";
            this.panelEx1.Controls.Add(this.legs);
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Name = "panelEx1";
            this.ctlPayoff.Dock = DockStyle.Fill;
            this.ctlPayoff.Name = "ctlPayoff";
            this.panelEx2.Controls.Add(this.ctlPayoff);
            this.panelEx2.Dock = DockStyle.Fill;
            this.panelEx2.Name = "panelEx2";
            this.ctlTrades.Dock = DockStyle.Fill;
            this.ctlTrades.Name = "ctlTrades";
            this.panelEx4.Controls.Add(this.ctlTrades);
            this.panelEx4.Dock = DockStyle.Fill;
            this.panelEx4.Name = "panelEx4";
            this.orderManager.Dock = DockStyle.Fill;
            this.orderManager.Name = "orderManager";
            this.quickAlerts.Dock = DockStyle.Fill;
            this.quickAlerts.Name = "quickAlerts";
            this.panelEx6.Controls.Add(this.quickAlerts);
            this.panelEx6.Controls.Add(this.orderManager);
            this.panelEx6.Dock = DockStyle.Fill;
            this.panelEx6.Name = "panelEx6";
            this.superTabControlPanel1.Controls.Add(this.panelEx1);
            this.superTabControlPanel1.Dock = DockStyle.Fill;
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel2.Controls.Add(this.panelEx6);
            this.superTabControlPanel2.Controls.Add(this.panelEx4);
            this.superTabControlPanel2.Controls.Add(this.panelEx2);
            this.superTabControlPanel2.Dock = DockStyle.Fill;
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabItem1.AttachedControl = this.superTabControlPanel1;
            this.superTabItem1.Name = "superTabItem1";
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Tabs.Add(this.superTabItem1);
            this.superTabControl1.Dock = DockStyle.Fill;
            this.superTabControl1.Name = "superTabControl1";
            this.Controls.Add(this.superTabControl1);
            this.Controls.Add(this.ssHorizontalSplitter);
            this.Controls.Add(this.pnlTop);
            this.Name = "ctlSubviewSettings";
        }
    }
}
