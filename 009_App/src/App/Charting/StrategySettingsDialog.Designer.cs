// Written: no file of the source holds this class's InitializeComponent (its constructor calls it). It creates the
// declared controls and adds them to their containers, with no texts, sizes or layout beyond Dock.
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Charting
{
    internal sealed partial class StrategySettingsDialog
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlLayout = new beeTableLayoutPanel();
            ribbonControl = new RibbonControl();
            ctlTabs = new SuperTabControl();
            btnOK = new ButtonX();
            // The trading, instruments and broker panels are the panels of the tabs the tab control creates (the
            // constructor fills them); the data-feed tab is the instruments panel's tab.
            ctlTabTrading = (SuperTabControlPanel)ctlTabs.CreateTab(string.Empty).AttachedControl;
            ctlTabInstruments = (SuperTabControlPanel)ctlTabs.CreateTab(string.Empty).AttachedControl;
            ctlTabBroker = (SuperTabControlPanel)ctlTabs.CreateTab(string.Empty).AttachedControl;
            ctlTabDataFeed = ctlTabInstruments.TabItem;
            pnlLayout.Dock = DockStyle.Fill;
            ctlTabs.Dock = DockStyle.Fill;
            btnOK.Click += btnOK_Click;
            AcceptButton = btnOK;
            pnlLayout.Controls.Add(ctlTabs);
            pnlLayout.Controls.Add(btnOK);
            Controls.Add(ribbonControl);
            Controls.Add(pnlLayout);
        }
    }
}
