using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Charting
{
    // The designer of ChartOptionsForm, in no file: here in its plainest form (the declared controls created and
    // added, Dock/Name only, no texts, no sizes). The OK/reset/tab handlers are wired as the twin dialog's designer
    // (ChartSettingsForm.cs) wires its own; nothing else wires them.
    internal sealed partial class ChartOptionsForm
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.imageList = new ImageList(this.components);
            this.contentPanel = new PanelEx();
            this.tabControl = new SuperTabControl();
            this.assetsTab = new SuperTabItem();
            this.styleTabPanel = new SuperTabControlPanel();
            this.styleTab = new SuperTabItem();
            this.colorsTabPanel = new SuperTabControlPanel();
            this.colorsTab = new SuperTabItem();
            this.signalsTabPanel = new SuperTabControlPanel();
            this.signalsTab = new SuperTabItem();
            this.settingsPanel = new SettingsPanel();
            this.signalsEditor = new SignalColorEditor();
            this.okButton = new ButtonX();
            this.resetButton = new ButtonX();
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Controls.Add(this.styleTabPanel);
            this.tabControl.Controls.Add(this.colorsTabPanel);
            this.tabControl.Controls.Add(this.signalsTabPanel);
            this.tabControl.Tabs.AddRange(new BaseItem[] { this.assetsTab, this.styleTab, this.colorsTab, this.signalsTab });
            this.tabControl.SelectedTabChanged += this.OnSelectedTabChanged;
            this.assetsTab.Name = "assetsTab";
            this.styleTabPanel.Name = "styleTabPanel";
            this.styleTabPanel.Dock = DockStyle.Fill;
            this.styleTabPanel.Controls.Add(this.settingsPanel);
            this.styleTabPanel.TabItem = this.styleTab;
            this.styleTab.Name = "styleTab";
            this.styleTab.AttachedControl = this.styleTabPanel;
            this.colorsTabPanel.Name = "colorsTabPanel";
            this.colorsTabPanel.Dock = DockStyle.Fill;
            this.colorsTabPanel.TabItem = this.colorsTab;
            this.colorsTab.Name = "colorsTab";
            this.colorsTab.AttachedControl = this.colorsTabPanel;
            this.signalsTabPanel.Name = "signalsTabPanel";
            this.signalsTabPanel.Dock = DockStyle.Fill;
            this.signalsTabPanel.Controls.Add(this.signalsEditor);
            this.signalsTabPanel.TabItem = this.signalsTab;
            this.signalsTab.Name = "signalsTab";
            this.signalsTab.AttachedControl = this.signalsTabPanel;
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Dock = DockStyle.Fill;
            this.signalsEditor.Name = "signalsEditor";
            this.signalsEditor.Dock = DockStyle.Fill;
            this.okButton.Name = "okButton";
            this.okButton.Dock = DockStyle.Bottom;
            this.okButton.Click += this.OnOkClick;
            this.resetButton.Name = "resetButton";
            this.resetButton.Dock = DockStyle.Bottom;
            this.resetButton.Click += this.OnResetClick;
            this.contentPanel.Controls.Add(this.tabControl);
            this.contentPanel.Controls.Add(this.resetButton);
            this.contentPanel.Controls.Add(this.okButton);
            this.Controls.Add(this.contentPanel);
            this.Name = "ChartOptionsForm";
        }
    }
}
