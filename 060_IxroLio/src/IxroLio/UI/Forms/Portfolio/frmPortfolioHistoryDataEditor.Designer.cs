// The history data editor's designer, in no file; this is its plainest form (the declared controls created and
// added, Dock/Name only), with the handlers the form's code names hooked to the declared controls that raise them
// (the exit and all-timeframes reset items are not declared, so their handlers stay unhooked).
// Grid column order: the date key first (the row's first cell, the column the format handler treats as the key),
// typeColumn 20th (value at risk, the cell the row puts there) and the last four as the all-timeframes reset pins them
// (theta, vega, rho in asset currency, exchange rate); the others in the order RebuildColumnVisibility lists them.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Forms.Portfolio
{
    public partial class frmPortfolioHistoryDataEditor
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new PanelEx();
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.lbl_Caption = new Label();
            this.cmBoxIntervals2 = new ComboBoxEx();
            this.controls.superGrid = new SuperGridControl();
            this.contextMenu_Options = new ContextMenuStrip(this.components);
            this.resetRowToolStripMenuItem = new ToolStripMenuItem();
            this.resetColumnToolStripMenuItem = new ToolStripMenuItem();
            this.controls.adjustedColumn = new GridColumn();
            this.controls.symbolColumn = new GridColumn();
            this.controls.priceColumn = new GridColumn();
            this.valueColumnA = new GridColumn();
            this.valueColumnB = new GridColumn();
            this.controls.dateColumn = new GridColumn();
            this.controls.volumeColumn = new GridColumn();
            this.valueColumnD = new GridColumn();
            this.valueColumnC = new GridColumn();
            this.controls.openColumn = new GridColumn();
            this.controls.highColumn = new GridColumn();
            this.controls.lowColumn = new GridColumn();
            this.controls.closeColumn = new GridColumn();
            this.controls.rateColumn = new GridColumn();
            this.controls.expiryColumn = new GridColumn();
            this.assetCurrencyColumnA = new GridColumn();
            this.assetCurrencyColumnB = new GridColumn();
            this.assetCurrencyColumnC = new GridColumn();
            this.controls.strikeColumn = new GridColumn();
            this.controls.typeColumn = new GridColumn();
            this.controls.bidColumn = new GridColumn();
            this.controls.askColumn = new GridColumn();
            this.controls.impliedVolColumn = new GridColumn();
            this.controls.deltaColumn = new GridColumn();
            this.rhoAssetCurrencyColumn = new GridColumn();
            this.exchangeRateColumn = new GridColumn();
            this.mainPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.contextMenu_Options.SuspendLayout();
            this.SuspendLayout();

            this.mainPanel.Controls.Add(this.tableLayoutPanel);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Name = "mainPanel";

            this.tableLayoutPanel.Controls.Add(this.lbl_Caption, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.cmBoxIntervals2, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.controls.superGrid, 0, 1);
            this.tableLayoutPanel.SetColumnSpan(this.controls.superGrid, 2);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Name = "tableLayoutPanel";

            this.lbl_Caption.Name = "lbl_Caption";

            this.cmBoxIntervals2.Name = "cmBoxIntervals2";
            this.cmBoxIntervals2.SelectedIndexChanged += new System.EventHandler(this.cmBoxIntervals2_SelectedIndexChanged);

            this.controls.superGrid.Dock = DockStyle.Fill;
            this.controls.superGrid.Name = "superGrid";
            this.controls.superGrid.PrimaryGrid.Columns.AddRange(new GridColumn[] {
                this.controls.adjustedColumn,
                this.controls.symbolColumn,
                this.controls.priceColumn,
                this.valueColumnA,
                this.valueColumnB,
                this.controls.dateColumn,
                this.controls.volumeColumn,
                this.valueColumnD,
                this.valueColumnC,
                this.controls.openColumn,
                this.controls.highColumn,
                this.controls.lowColumn,
                this.controls.closeColumn,
                this.controls.rateColumn,
                this.controls.expiryColumn,
                this.assetCurrencyColumnA,
                this.assetCurrencyColumnB,
                this.assetCurrencyColumnC,
                this.controls.strikeColumn,
                this.controls.typeColumn,
                this.controls.bidColumn,
                this.controls.askColumn,
                this.controls.impliedVolColumn,
                this.controls.deltaColumn,
                this.rhoAssetCurrencyColumn,
                this.exchangeRateColumn });

            this.contextMenu_Options.Items.AddRange(new ToolStripItem[] {
                this.resetRowToolStripMenuItem,
                this.resetColumnToolStripMenuItem });
            this.contextMenu_Options.Name = "contextMenu_Options";
            this.resetRowToolStripMenuItem.Name = "resetRowToolStripMenuItem";
            this.resetRowToolStripMenuItem.Click += new System.EventHandler(this.resetRowToolStripMenuItem_Click);
            this.resetColumnToolStripMenuItem.Name = "resetColumnToolStripMenuItem";
            this.resetColumnToolStripMenuItem.Click += new System.EventHandler(this.resetColumnToolStripMenuItem_Click);

            this.Controls.Add(this.mainPanel);
            this.Name = "frmPortfolioHistoryDataEditor";
            this.mainPanel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.contextMenu_Options.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
