using System.Windows.Forms;
using galdaLio;

namespace IxroLio.UI.Controls.Parts
{
    // Written: the legs grid's designer code and the designer fields its pieces use are in no file. The layout
    // follows CtlStrategyMixedLegsSnapshot's (grid filling the control, context menu) with the moneyness title
    // (pnlMoneyness/btnExpiry) on top and the colour legend (pnlLegend: a swatch and a label per colour the
    // constructor sets) at the bottom; the texts are in the absent .resx. Columns are created right after the
    // grid, as both other versions do after InitializeComponent, since the constructor looks the name column up.
    // Events are wired only to the handlers whose piece is in the build: the cell click and double click (.7.2), the
    // cell editor set-up and decimal key (.5.2), the drop (.13) and the moneyness title's click (.3.2's RaiseChangedEvent,
    // which follows the title's update there as the other version's follows its status label's: it asks for the strategy
    // settings). The column chooser (.11), the context menu and leg
    // removal (.Events) are wired here when their pieces come in.
    public partial class CtlStrategyMixedLegs
    {
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem buyMenuItem;
        private ToolStripMenuItem sellMenuItem;
        private ToolStripMenuItem closeMenuItem;
        private ToolStripMenuItem exerciseMenuItem;
        private ToolStripMenuItem assignMenuItem;
        private ToolStripMenuItem chainMenuItem;
        private ToolStripMenuItem historyMenuItem;
        private ToolStripMenuItem detailsMenuItem;
        private DevComponents.DotNetBar.ButtonX btnExpiry;
        private Panel theoreticalPanel;
        private Label theoreticalLabel;
        private Label contentLabel;
        // The control whose cursor ComparisonGrid sets: the grid (a guess, as the designer code is in no file).
        private Control hostControl;

        private void InitializeComponent()
        {
            this.greeksChart.Components = new System.ComponentModel.Container();
            this.greeksChart.HintToolTip = new ToolTip(this.greeksChart.Components);
            this.contextMenu = new ContextMenuStrip(this.greeksChart.Components);
            this.columnsMenuItem = new ToolStripMenuItem();
            this.buyMenuItem = new ToolStripMenuItem();
            this.sellMenuItem = new ToolStripMenuItem();
            this.closeMenuItem = new ToolStripMenuItem();
            this.exerciseMenuItem = new ToolStripMenuItem();
            this.assignMenuItem = new ToolStripMenuItem();
            this.chainMenuItem = new ToolStripMenuItem();
            this.historyMenuItem = new ToolStripMenuItem();
            this.detailsMenuItem = new ToolStripMenuItem();
            this.copyMenuItem = new ToolStripMenuItem();
            this.exportMenuItem = new ToolStripMenuItem();
            this.adminMenuItem = new ToolStripMenuItem();
            this.greeksChart.MenuItemPrimary = new ToolStripMenuItem();
            this.greeksChart.MenuItemSecondary = new ToolStripMenuItem();
            this.greeksChart.MenuItemTertiary = new ToolStripMenuItem();
            this.greeksChart.MenuItemQuaternary = new ToolStripMenuItem();
            this.greeksChart.MenuItemQuinary = new ToolStripMenuItem();
            this.greeksChart.MenuSeparator = new ToolStripSeparator();
            this.grid = new beeUI.beeSuperGrid();
            this.pnlMoneyness = new DevComponents.DotNetBar.PanelEx();
            this.btnExpiry = new DevComponents.DotNetBar.ButtonX();
            this.pnlLegend = new DevComponents.DotNetBar.PanelEx();
            this.columnsPanel = new beeUI.beeTableLayoutPanel();
            this.greeksChart.PrimaryPanel = new Panel();
            this.greeksChart.SecondaryPanel = new Panel();
            this.greeksChart.TertiaryPanel = new Panel();
            this.contentPanel = new Panel();
            this.theoreticalPanel = new Panel();
            this.greeksChart.StatusLabel = new Label();
            this.headerLabel = new Label();
            this.footerLabel = new Label();
            this.contentLabel = new Label();
            this.theoreticalLabel = new Label();
            this.contextMenu.SuspendLayout();
            this.pnlLegend.SuspendLayout();
            this.columnsPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // contextMenu
            //
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
                this.buyMenuItem, this.sellMenuItem, this.closeMenuItem, this.exerciseMenuItem, this.assignMenuItem,
                this.greeksChart.MenuSeparator, this.chainMenuItem, this.historyMenuItem, this.detailsMenuItem,
                this.greeksChart.MenuItemPrimary, this.greeksChart.MenuItemSecondary, this.greeksChart.MenuItemTertiary,
                this.greeksChart.MenuItemQuaternary, this.greeksChart.MenuItemQuinary,
                this.columnsMenuItem, this.copyMenuItem, this.exportMenuItem, this.adminMenuItem });
            this.contextMenu.Name = "contextMenu";
            //
            // grid
            //
            this.grid.Dock = DockStyle.Fill;
            this.grid.Name = "grid";
            this.grid.AllowDrop = true;
            this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grid.PrimaryGrid.DefaultRowHeight = 24;
            this.grid.PrimaryGrid.ReadOnly = true;
            this.grid.PrimaryGrid.ShowRowDirtyMarker = false;
            Security.CreateGridColumns(this.grid.PrimaryGrid, null);
            this.grid.CellDoubleClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs>(this.OnGridCellDoubleClick);
            this.grid.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.OnGridCellClick);
            this.grid.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.ConfigureCellEditor);
            this.grid.KeyPress += new KeyPressEventHandler(this.FilterDecimalKey);
            this.grid.DragDrop += new DragEventHandler(this.HandleDrop);
            this.hostControl = this.grid;
            //
            // pnlMoneyness
            //
            this.pnlMoneyness.Controls.Add(this.btnExpiry);
            this.pnlMoneyness.Dock = DockStyle.Top;
            this.pnlMoneyness.Height = 24;
            this.pnlMoneyness.Name = "pnlMoneyness";
            this.btnExpiry.Dock = DockStyle.Fill;
            this.btnExpiry.Name = "btnExpiry";
            this.btnExpiry.Click += new System.EventHandler(this.RaiseChangedEvent);
            //
            // pnlLegend: one swatch and one label per legend colour
            //
            this.columnsPanel.ColumnCount = 10;
            this.columnsPanel.RowCount = 1;
            this.columnsPanel.Controls.Add(this.greeksChart.SecondaryPanel, 0, 0);
            this.columnsPanel.Controls.Add(this.greeksChart.StatusLabel, 1, 0);
            this.columnsPanel.Controls.Add(this.contentPanel, 2, 0);
            this.columnsPanel.Controls.Add(this.contentLabel, 3, 0);
            this.columnsPanel.Controls.Add(this.greeksChart.PrimaryPanel, 4, 0);
            this.columnsPanel.Controls.Add(this.headerLabel, 5, 0);
            this.columnsPanel.Controls.Add(this.greeksChart.TertiaryPanel, 6, 0);
            this.columnsPanel.Controls.Add(this.footerLabel, 7, 0);
            this.columnsPanel.Controls.Add(this.theoreticalPanel, 8, 0);
            this.columnsPanel.Controls.Add(this.theoreticalLabel, 9, 0);
            this.columnsPanel.Dock = DockStyle.Fill;
            this.columnsPanel.Name = "columnsPanel";
            foreach (Control swatch in new Control[] { this.greeksChart.SecondaryPanel, this.contentPanel, this.greeksChart.PrimaryPanel, this.greeksChart.TertiaryPanel, this.theoreticalPanel })
                swatch.Size = new System.Drawing.Size(12, 12);
            foreach (Label label in new Label[] { this.greeksChart.StatusLabel, this.contentLabel, this.headerLabel, this.footerLabel, this.theoreticalLabel })
                label.AutoSize = true;
            this.pnlLegend.Controls.Add(this.columnsPanel);
            this.pnlLegend.Dock = DockStyle.Bottom;
            this.pnlLegend.Height = 20;
            this.pnlLegend.Name = "pnlLegend";
            //
            // CtlStrategyMixedLegs
            //
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlLegend);
            this.Controls.Add(this.pnlMoneyness);
            this.Name = "CtlStrategyMixedLegs";
            this.contextMenu.ResumeLayout(false);
            this.columnsPanel.ResumeLayout(false);
            this.pnlLegend.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
