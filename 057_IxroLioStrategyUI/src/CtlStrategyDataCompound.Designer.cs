// The designer layout of the strategy's data view is in no file. Its plainest working form: the declared
// controls created and added (Dock only, no texts), one panel per tab (adding a panel adds its tab) in the order the class's tab indexes
// follow (0 legs, 1 order manager, 2 trades, 3 alerts, 4 notes, 5 daily realized) and the two tab events wired.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.UI.Controls.Parts;

namespace IxroLio.Strategy.UI
{
    public partial class CtlStrategyDataCompound
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tabControl = new SuperTabControl();
            this.superTabControlPanel1 = new SuperTabControlPanel();
            this.tabOrdersPanel = new SuperTabControlPanel();
            this.secondTabPanel = new SuperTabControlPanel();
            this.firstTabPanel = new SuperTabControlPanel();
            this.superTabControlPanel2 = new SuperTabControlPanel();
            this.thirdTabPanel = new SuperTabControlPanel();
            this.firstTab = new SuperTabItem();
            this.tabOrders = new SuperTabItem();
            this.tabTrades = new SuperTabItem();
            this.tabAlerts = new SuperTabItem();
            this.thirdTab = new SuperTabItem();
            this.fourthTab = new SuperTabItem();
            this.legsPanel = new CtlStrategyMixedLegs();
            this.panelEx1 = new PanelEx();
            this.txtNotes = new TextBoxX();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();

            this.legsPanel.Dock = DockStyle.Fill;
            this.superTabControlPanel1.Controls.Add(this.legsPanel);
            this.txtNotes.Dock = DockStyle.Fill;
            this.panelEx1.Controls.Add(this.txtNotes);
            this.panelEx1.Dock = DockStyle.Fill;
            this.superTabControlPanel2.Controls.Add(this.panelEx1);

            SuperTabControlPanel[] panels = { this.superTabControlPanel1, this.tabOrdersPanel, this.secondTabPanel, this.firstTabPanel, this.superTabControlPanel2, this.thirdTabPanel };
            SuperTabItem[] items = { this.firstTab, this.tabOrders, this.tabTrades, this.tabAlerts, this.thirdTab, this.fourthTab };
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].Dock = DockStyle.Fill;
                panels[i].TabItem = items[i];
                this.tabControl.Controls.Add(panels[i]);
            }
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.SelectedTabChanging += this.tabControl_SelectedTabChanging;
            this.tabControl.SelectedTabChanged += this.tabControl_SelectedTabChanged;
            this.Controls.Add(this.tabControl);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
