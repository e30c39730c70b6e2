using System.ComponentModel;
using System.Windows.Forms;
using beeUI;

namespace OptionChainGrid
{
	internal sealed partial class ChainGridPanel
	{
		/// <summary>
		/// The designer piece is not in the source; this is its plainest form: the declared grid and the
		/// context menu with its items are created and added; names and dock only, no texts or sizes.
		/// </summary>
		private void InitializeComponent()
		{
			_missingPriceForm.container = new Container();
			grid = new beeSuperGrid();
			contextMenu = new ContextMenuStrip(_missingPriceForm.container);
			clearMenuItem = new ToolStripMenuItem();
			contextMenuItem = new ToolStripMenuItem();
			menuSeparator = new ToolStripSeparator();
			_missingPriceForm.menuItemFour = new ToolStripMenuItem();
			closeMenuItem = new ToolStripMenuItem();
			contextMenu.SuspendLayout();
			SuspendLayout();
			contextMenu.Items.AddRange(new ToolStripItem[] { clearMenuItem, contextMenuItem, menuSeparator, _missingPriceForm.menuItemFour, closeMenuItem });
			contextMenu.Name = "contextMenu";
			clearMenuItem.Name = "clearMenuItem";
			contextMenuItem.Name = "contextMenuItem";
			menuSeparator.Name = "menuSeparator";
			_missingPriceForm.menuItemFour.Name = "menuItemFour";
			closeMenuItem.Name = "closeMenuItem";
			grid.Dock = DockStyle.Fill;
			grid.Name = "grid";
			Controls.Add(grid);
			Name = "ChainGridPanel";
			contextMenu.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
