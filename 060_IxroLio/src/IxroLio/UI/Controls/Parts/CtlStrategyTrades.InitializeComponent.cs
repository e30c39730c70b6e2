using System.Collections.Generic;
using System.Windows.Forms;
using renlaVel;
using galdaLio.Trades;

namespace IxroLio.UI.Controls.Parts
{
    // Written: the trades panel's designer code and the fields its pieces use are not in the source. The layout follows
    // ctlStrategyTradesSnapshot's (context menu, grid filling the panel) with the holder's expandable panel under the
    // grid, which lists the realized dividends of the strategy's underlyings (TradeListWriter).
    public partial class CtlStrategyTrades
    {
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem deleteMenuItem;
        private object hostContext;
        private Trade CurrentTrade;
        private DividendsListWriter TradeListWriter;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridHolder.Components = this.components;
            this.contextMenu = new ContextMenuStrip(this.components);
            this.columnsMenuItem = new ToolStripMenuItem();
            this.menuSeparator = new ToolStripSeparator();
            this.deleteMenuItem = new ToolStripMenuItem();
            this.gridHolder.ContextMenuItem = this.deleteMenuItem;
            this.gridHolder.ContextSubMenuItem = new ToolStripMenuItem();
            this.gridHolder.SuperGrid = new beeUI.beeSuperGrid();
            this.gridHolder.ExpandPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.TradeListWriter = new DividendsListWriter();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            this.contextMenu.Items.AddRange(new ToolStripItem[] { this.columnsMenuItem, this.menuSeparator, this.deleteMenuItem, this.gridHolder.ContextSubMenuItem });
            this.contextMenu.Name = "contextMenu";
            this.columnsMenuItem.Name = "columnsMenuItem";
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Click += new System.EventHandler(this.CollectSelectedTrades);
            this.gridHolder.SuperGrid.Dock = DockStyle.Fill;
            this.gridHolder.SuperGrid.Name = "superGridControl1";
            this.gridHolder.SuperGrid.PrimaryGrid.Footer.Visible = false;
            this.gridHolder.SuperGrid.PrimaryGrid.Title.Visible = false;
            this.gridHolder.SuperGrid.CellMouseDown += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellMouseEventArgs>(this.OnGridCellMouseDown);
            this.gridHolder.SuperGrid.KeyPress += new KeyPressEventHandler(this.HandleNumericKeyPress);
            this.TradeListWriter.Dock = DockStyle.Fill;
            this.gridHolder.ExpandPanel.Controls.Add(this.TradeListWriter);
            this.gridHolder.ExpandPanel.Dock = DockStyle.Bottom;
            this.gridHolder.ExpandPanel.Height = 120;
            this.gridHolder.ExpandPanel.Name = "expandPanel";
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridHolder.SuperGrid);
            this.Controls.Add(this.gridHolder.ExpandPanel);
            this.Name = "CtlStrategyTrades";
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>Lists the realized dividends of the strategy's underlyings, one line each.</summary>
        private sealed class DividendsListWriter : ListBox
        {
            internal bool IsPanelExpanded()
            {
                return Enabled && Items.Count > 0;
            }

            internal void WriteDividends(List<Dividends> dividends, string currencySymbol)
            {
                Items.Clear();
                foreach (Dividends d in dividends)
                {
                    if (d == null || d.RealizedDividends == null) continue;
                    foreach (var item in d.RealizedDividends)
                        Items.Add(item.Key.ToShortDateString() + " " + (item.Value.DividendValue * item.Value.Quantity).ToString("N2") + " " + currencySymbol);
                }
                Enabled = Items.Count > 0;
            }
        }
    }
}
