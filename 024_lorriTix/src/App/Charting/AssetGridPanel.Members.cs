// Members AssetGridPanel (App/Charting/AssetGridPanel*.cs) names and that no file holds: its designer, in the plainest form
// (the declared controls created and added, Dock/Name only; the menus of the cell menus' holder `settings`, which the constructor
// creates before it, created with them, its status label being the panel's own), and the proxies QQResult.FillRowCells (as 061's
// twin: the row's cells from the panel's column tags) and frmSpreadSymbols.ShowDialogResult (the dialog shown modally).
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Charting
{
    internal sealed partial class AssetGridPanel
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.superGrid = new beeUI.beeSuperGrid();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.statusLabel = new Label();
            this.contextMenu = new ContextMenuStrip(this.components);
            this.menuItem = new ToolStripMenuItem();
            this.clearMenuItem = new ToolStripMenuItem();
            this.contextMenuSeparator = new ToolStripSeparator();
            this.contextMenuItemThird = new ToolStripMenuItem();
            this.headerContextMenu = new ContextMenuStrip(this.components);
            this.headerMenuItem = new ToolStripMenuItem();
            this.settings.seriesMenu = new ContextMenuStrip(this.components);
            this.settings.chartMenu = new ContextMenuStrip(this.components);
            this.settings.axisMenu = new ContextMenuStrip(this.components);
            this.settings.gridMenu = new ContextMenuStrip(this.components);
            this.settings.statusLabel = this.statusLabel;
            this.SuspendLayout();
            this.contextMenu.Items.AddRange(new ToolStripItem[] { this.menuItem, this.clearMenuItem, this.contextMenuSeparator, this.contextMenuItemThird });
            this.contextMenu.Name = "contextMenu";
            this.menuItem.Name = "menuItem";
            this.clearMenuItem.Name = "clearMenuItem";
            this.contextMenuSeparator.Name = "contextMenuSeparator";
            this.contextMenuItemThird.Name = "contextMenuItemThird";
            this.headerContextMenu.Items.AddRange(new ToolStripItem[] { this.headerMenuItem });
            this.headerContextMenu.Name = "headerContextMenu";
            this.headerMenuItem.Name = "headerMenuItem";
            this.superGrid.Dock = DockStyle.Fill;
            this.superGrid.Name = "superGrid";
            this.statusLabel.Dock = DockStyle.Fill;
            this.statusLabel.Name = "statusLabel";
            this.layoutPanel.Controls.Add(this.superGrid, 0, 0);
            this.layoutPanel.Controls.Add(this.statusLabel, 0, 1);
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Name = "layoutPanel";
            this.Controls.Add(this.layoutPanel);
            this.Name = "AssetGridPanel";
            this.ResumeLayout(false);
        }
    }
}

namespace lorriTix
{
    public partial class QQResult
    {
        internal static void FillRowCells<T0, T1>(T0 row, T1 panel, int key1, char key2) where T0 : GridRow where T1 : GridPanel
        {
            beeUI.GenericColumnTag.CreateRowCells(row, panel);
        }
    }
}

namespace lorriTix.Resources.Forms
{
    internal sealed partial class frmSpreadSymbols
    {
        internal static DialogResult ShowDialogResult<T0>(T0 form, int key1, char key2) where T0 : Form
        {
            return form.ShowDialog();
        }
    }
}
