namespace OptionChainGrid
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal sealed partial class OptionChainGridControl
    {
        /// <summary>
        /// Written from its uses (the designer piece is not in the source): creates what the
        /// constructor and the other pieces read before any column exists: the grid (filled by
        /// InitializeColumns) and the level menu items whose Tags the constructor sets. The items
        /// with the detail tags (2, 4, 5, 9, all) go to OnPriceMenuClick, which sets DetailLevel
        /// from the tag; those with the visible tags (17, 25, 33, all) to OnVolatilityMenuClick,
        /// which sets VisibleLevel. Captions are not in the source and stay empty. OnRefreshClick,
        /// OpenExpiryFilter and OpenStrikeFilter have no item field left to hang on, so they stay
        /// unwired.
        /// </summary>
        private void InitializeControls()
        {
            this.formControls.components = new Container();
            this.formControls.superGrid = new beeUI.beeSuperGrid();
            this.detailLevelMenu = new ToolStripMenuItem();
            this.formControls.menuCopy = new ToolStripMenuItem();
            this.detailLevel4Menu = new ToolStripMenuItem();
            this.formControls.menuDelete = new ToolStripMenuItem();
            this.formControls.menuSortAscending = new ToolStripMenuItem();
            this.detailLevelAllMenu = new ToolStripMenuItem();
            this.visibleLevelMenu = new ToolStripMenuItem();
            this.visibleLevel17Menu = new ToolStripMenuItem();
            this.formControls.menuSortDescending = new ToolStripMenuItem();
            this.formControls.menuClear = new ToolStripMenuItem();
            this.visibleLevelAllMenu = new ToolStripMenuItem();
            this.SuspendLayout();

            foreach (ToolStripMenuItem item in new[] { this.formControls.menuCopy, this.detailLevel4Menu, this.formControls.menuDelete, this.formControls.menuSortAscending, this.detailLevelAllMenu })
            {
                item.Click += new EventHandler(this.OnPriceMenuClick);
                this.detailLevelMenu.DropDownItems.Add(item);
            }

            foreach (ToolStripMenuItem item in new[] { this.visibleLevel17Menu, this.formControls.menuSortDescending, this.formControls.menuClear, this.visibleLevelAllMenu })
            {
                item.Click += new EventHandler(this.OnVolatilityMenuClick);
                this.visibleLevelMenu.DropDownItems.Add(item);
            }

            ContextMenuStrip contextMenu = new ContextMenuStrip(this.formControls.components);
            contextMenu.Items.Add(this.detailLevelMenu);
            contextMenu.Items.Add(this.visibleLevelMenu);

            this.formControls.superGrid.Dock = DockStyle.Fill;
            this.formControls.superGrid.ContextMenuStrip = contextMenu;
            this.Controls.Add(this.formControls.superGrid);
            this.Load += new EventHandler(this.OnPartLoaded);
            this.ResumeLayout(false);
        }

        // RedrawControl's keys pick a fast (64) or a full (65) redraw; OnPartLoaded calls it without keys, so
        // which one it wants is not pinned: that call does nothing.
        internal static void RedrawControl<T0>(T0 control) where T0 : IxroLio.UI.AbstractPartControl
        {
        }
    }
}
