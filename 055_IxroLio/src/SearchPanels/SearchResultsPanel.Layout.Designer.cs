// Not in the source: the designer of SearchResultsPanel (the option-delta editor LegEditorControl opens), in no file,
// in its plainest form: the controls its pieces name created and added, Dock/Name only.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace SearchPanels
{
    partial class SearchResultsPanel
    {
        private void InitializeComponent()
        {
            this.cp.Components = new Container();
            this.panelEx1 = new PanelEx();
            this.cp.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.lbl1 = new Label();
            this.cp.ValueInput = new beeUI.beeDoubleInput();
            this.cp.ApplyButton = new ButtonX();
            this.cp.CancelButton = new ButtonX();
            this.toolTip1 = new ToolTip(this.cp.Components);
            this.SuspendLayout();
            this.lbl1.Name = "lbl1";
            this.cp.ValueInput.Name = "ValueInput";
            this.cp.ApplyButton.Name = "ApplyButton";
            this.cp.CancelButton.Name = "CancelButton";
            this.cp.LayoutPanel.Dock = DockStyle.Fill;
            this.cp.LayoutPanel.Name = "LayoutPanel";
            this.cp.LayoutPanel.Controls.Add(this.lbl1);
            this.cp.LayoutPanel.Controls.Add(this.cp.ValueInput);
            this.cp.LayoutPanel.Controls.Add(this.cp.ApplyButton);
            this.cp.LayoutPanel.Controls.Add(this.cp.CancelButton);
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Controls.Add(this.cp.LayoutPanel);
            this.Controls.Add(this.panelEx1);
            this.Name = "SearchResultsPanel";
            this.ResumeLayout(false);
        }
    }
}
