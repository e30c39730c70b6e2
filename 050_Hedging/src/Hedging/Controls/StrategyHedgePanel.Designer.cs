using System.Windows.Forms;

namespace Hedging.Controls
{
    // The designer of this panel is in no file of the tree; this is its plainest form (the declared controls
    // created and added, Dock/Name only).
    partial class StrategyHedgePanel
    {
        private void InitializeComponent()
        {
            this.panelControls.ComponentHolder = new System.ComponentModel.Container();
            this.headerPanel = new DevComponents.DotNetBar.PanelEx();
            this.panelControls.TitleLabel = new System.Windows.Forms.Label();
            this.panelControls.HintLabel = new System.Windows.Forms.Label();
            this.panelControls.ValueInput = new DevComponents.Editors.DoubleInput();
            this.statusLabel = new System.Windows.Forms.Label();
            this.noteLabel = new System.Windows.Forms.Label();
            this.panelControls.TitleLabel.Dock = DockStyle.Top;
            this.panelControls.TitleLabel.Name = "TitleLabel";
            this.headerPanel.Controls.Add(this.panelControls.TitleLabel);
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Name = "headerPanel";
            this.panelControls.HintLabel.Dock = DockStyle.Top;
            this.panelControls.HintLabel.Name = "HintLabel";
            this.panelControls.ValueInput.Dock = DockStyle.Top;
            this.panelControls.ValueInput.Name = "ValueInput";
            this.statusLabel.Dock = DockStyle.Top;
            this.statusLabel.Name = "statusLabel";
            this.noteLabel.Dock = DockStyle.Top;
            this.noteLabel.Name = "noteLabel";
            this.Controls.Add(this.noteLabel);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.panelControls.ValueInput);
            this.Controls.Add(this.panelControls.HintLabel);
            this.Controls.Add(this.headerPanel);
            this.Name = "StrategyHedgePanel";
        }
    }
}
