// The layout of the premium intelligence symbol grid (SymbolGridControl), whose designer is in no file: written
// from the fields its pieces use: the main grid (the holder's Grid) and the hidden second grid in the panel, and the main
// grid's context menu with its five items (load, collect, separator, remove the symbol's cache, clear the caches), the last
// three hidden until a right click on a row shows them and hidden again when the menu closes (OnContextMenuClosed, which
// Dispose takes off again). Plain layout, no texts.
using System.Windows.Forms;
using beeUI;

namespace PremiumIntelligenceUi
{
    internal sealed partial class SymbolGridControl
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel = new DevComponents.DotNetBar.PanelEx();
            formContext.Grid = new beeSuperGrid();
            superGrid = new beeSuperGrid();
            gridContextMenu = new ContextMenuStrip(components);
            formContext.ExportMenuItem = new ToolStripMenuItem();
            copyMenuItem = new ToolStripMenuItem();
            menuSeparator = new ToolStripSeparator();
            exportMenuItem = new ToolStripMenuItem();
            formContext.CopyMenuItem = new ToolStripMenuItem();
            panel.SuspendLayout();
            gridContextMenu.SuspendLayout();
            SuspendLayout();
            gridContextMenu.Items.AddRange(new ToolStripItem[] { formContext.ExportMenuItem, copyMenuItem, menuSeparator, exportMenuItem, formContext.CopyMenuItem });
            menuSeparator.Visible = false;
            exportMenuItem.Visible = false;
            formContext.CopyMenuItem.Visible = false;
            gridContextMenu.Closed += OnContextMenuClosed;
            formContext.Grid.Dock = DockStyle.Fill;
            formContext.Grid.ContextMenuStrip = gridContextMenu;
            superGrid.Dock = DockStyle.Bottom;
            panel.Dock = DockStyle.Fill;
            panel.Controls.Add(formContext.Grid);
            panel.Controls.Add(superGrid);
            Controls.Add(panel);
            gridContextMenu.ResumeLayout(false);
            panel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
