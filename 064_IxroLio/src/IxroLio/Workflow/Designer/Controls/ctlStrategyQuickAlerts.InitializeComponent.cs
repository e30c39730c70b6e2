using System.Windows.Forms;

namespace IxroLio.Workflow.Designer.Controls
{
	// Written: the control's designer is in no file. Its plainest working form: the alerts grid fills the
	// control and carries the context menu; the menu items whose handler the class names (clear, edit, add,
	// strategy alerts) are hooked to it. The other menu items have no handler in the class, and the menu
	// fields alertEditor (frmEditStrategyAlert.FormControls) also declares are another version's menu.
	public partial class ctlStrategyQuickAlerts
	{
		private void InitializeComponent()
		{
			this.alertEditor.components = new System.ComponentModel.Container();
			this.alertEditor.panel = new DevComponents.DotNetBar.PanelEx();
			this.alertEditor.superGrid = new beeUI.beeSuperGrid();
			this.contextMenu = new ContextMenuStrip(this.alertEditor.components);
			this.addAlertItem = new ToolStripMenuItem();
			this.editAlertItem = new ToolStripMenuItem();
			this.addAlertMenuItem = new ToolStripMenuItem();
			this.addAlertMenuItem2 = new ToolStripMenuItem();
			this.addAlertMenuItem3 = new ToolStripMenuItem();
			this.addStrategyAlertItem = new ToolStripMenuItem();
			this.emailAlertMenuItem = new ToolStripMenuItem();
			this.Extensions = new ToolStripMenuItem();
			this.firstSeparator = new ToolStripSeparator();
			this.groupByItem = new ToolStripMenuItem();
			this.expandAllItem = new ToolStripMenuItem();
			this.collapseAllItem = new ToolStripMenuItem();
			this.secondSeparator = new ToolStripSeparator();
			this.disableAlertItem = new ToolStripMenuItem();
			this.clearAlertsMenuItem = new ToolStripMenuItem();
			this.alertEditor.panel.SuspendLayout();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();

			this.contextMenu.Items.AddRange(new ToolStripItem[] {
				this.addAlertItem, this.editAlertItem, this.addAlertMenuItem, this.addAlertMenuItem2, this.addAlertMenuItem3,
				this.addStrategyAlertItem, this.emailAlertMenuItem, this.Extensions, this.firstSeparator, this.groupByItem,
				this.expandAllItem, this.collapseAllItem, this.secondSeparator, this.disableAlertItem, this.clearAlertsMenuItem });
			this.addAlertItem.Click += new System.EventHandler(this.OnEditStrategyClick);
			this.editAlertItem.Click += new System.EventHandler(this.ApplyAlertsToRows);
			this.addStrategyAlertItem.Click += new System.EventHandler(this.AddStrategyQuickAlerts);
			this.clearAlertsMenuItem.Click += new System.EventHandler(this.ClearAllAlerts);

			this.alertEditor.superGrid.Dock = DockStyle.Fill;
			this.alertEditor.superGrid.ContextMenuStrip = this.contextMenu;
			this.alertEditor.panel.Dock = DockStyle.Fill;
			this.alertEditor.panel.Controls.Add(this.alertEditor.superGrid);
			this.Controls.Add(this.alertEditor.panel);

			this.contextMenu.ResumeLayout(false);
			this.alertEditor.panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
