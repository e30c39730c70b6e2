// The symbol grid control's designer part and the handlers its constructor wires, which are not in the tree:
// written from the constructor, the fields and the handlers beside them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace Trading.Ui
{
    internal sealed partial class SymbolGridControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.headerPanel = new PanelEx();
            this.contentLayout = new beeTableLayoutPanel();
            this.gridHost = new Panel();
            this.logoBox = new PictureBox();
            this.statusLabel = new Label();
            this.contentPanel = new Panel();
            this.footerPanel = new PanelEx();
            this.footerLayout = new beeTableLayoutPanel();
            this.filterCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.actionButton = new ButtonX();
            this.activeGrid.Grid = new beeSuperGrid();
            this.activeGrid.HeaderPanel = this.headerPanel;
            this.activeGrid.StatusPanel = this.footerPanel;
            this.activeGrid.SelectButton = new ButtonX();
            this.activeGrid.RegisterButton = new ButtonX();
            this.SuspendLayout();
            foreach (SecuritiesColumns column in Enum.GetValues(typeof(SecuritiesColumns)))
                this.activeGrid.Grid.PrimaryGrid.Columns.Add(new GridColumn { Name = column.ToString(), HeaderText = column.ToString(), Tag = new GenericColumnTag { columnID = column } });
            this.activeGrid.Grid.Dock = DockStyle.Fill;
            this.gridHost.Dock = DockStyle.Fill;
            this.gridHost.Controls.Add(this.activeGrid.Grid);
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Height = 28;
            this.logoBox.Dock = DockStyle.Left;
            this.logoBox.Width = 28;
            this.statusLabel.Dock = DockStyle.Fill;
            this.headerPanel.Controls.Add(this.statusLabel);
            this.headerPanel.Controls.Add(this.logoBox);
            this.footerPanel.Dock = DockStyle.Bottom;
            this.footerPanel.Height = 30;
            this.footerLayout.Dock = DockStyle.Fill;
            this.footerLayout.ColumnCount = 4;
            this.footerLayout.RowCount = 1;
            this.footerLayout.Controls.Add(this.filterCheckBox, 0, 0);
            this.footerLayout.Controls.Add(this.actionButton, 1, 0);
            this.footerLayout.Controls.Add(this.activeGrid.RegisterButton, 2, 0);
            this.footerLayout.Controls.Add(this.activeGrid.SelectButton, 3, 0);
            this.footerPanel.Controls.Add(this.footerLayout);
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(this.gridHost);
            this.contentLayout.Dock = DockStyle.Fill;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.headerPanel);
            this.Name = "SymbolGridControl";
            this.Size = new Size(600, 400);
            this.ResumeLayout(false);
        }

        private void HandleGridRefreshFilter(object sender, GridRefreshFilterEventArgs e)
        {
            this.Reload(true);
        }

        private void HandleRefreshClick(object sender, EventArgs e)
        {
            this.Reload(true);
        }

        /// <summary>Reloads the preloaded securities of the connection and refills the grid.</summary>
        private void HandleLoad(object sender, EventArgs e)
        {
            this.Enabled = false;
            try
            {
                SymbolCache.Reload();
                this.Reload(true);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFIWBank.Error(ex);
            }
            finally
            {
                this.Enabled = true;
            }
        }

        private void HandleRowDoubleClick(object sender, GridRowDoubleClickEventArgs e)
        {
            if (e?.GridRow == null)
                return;
            e.GridRow.IsSelected = true;
            this.selectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void RaiseSelectionChanged(object sender, EventArgs e)
        {
            this.selectionChanged?.Invoke(sender, e);
        }

        /// <summary>The logo hides or shows the header's status text.</summary>
        private void HandleVisibilityChanged(object sender, EventArgs e)
        {
            this.statusLabel.Visible = !this.statusLabel.Visible;
        }

        /// <summary>Orders the cached list by the grid's sort columns, in their priority order.</summary>
        private void SortPreloadedSymbols()
        {
            if (this.cachedSymbols == null)
                return;
            IOrderedEnumerable<PreloadedSymbolData> ordered = null;
            foreach (GridColumn column in this.activeGrid.Grid.PrimaryGrid.SortColumns)
            {
                GenericColumnTag tag = column?.Tag as GenericColumnTag;
                if (tag == null || column.SortDirection == SortDirection.None)
                    continue;
                Func<PreloadedSymbolData, object> key = symbol => SortKey(symbol, (SecuritiesColumns)tag.columnID);
                bool descending = column.SortDirection == SortDirection.Descending;
                ordered = ordered == null
                    ? (descending ? this.cachedSymbols.OrderByDescending(key) : this.cachedSymbols.OrderBy(key))
                    : (descending ? ordered.ThenByDescending(key) : ordered.ThenBy(key));
            }
            if (ordered != null)
                this.cachedSymbols = ordered.ToList();
        }

        private static object SortKey(PreloadedSymbolData symbol, SecuritiesColumns column)
        {
            switch (column)
            {
                case SecuritiesColumns.NAME: return symbol.Name;
                case SecuritiesColumns.ISIN: return symbol.Isin;
                case SecuritiesColumns.EXPIRY: return symbol.Expiry;
                case SecuritiesColumns.POINT_VALUE: return symbol.PointValue;
                case SecuritiesColumns.LOT_SIZE: return symbol.LotSize;
                case SecuritiesColumns.CATEGORY: return symbol.CategoryName;
                case SecuritiesColumns.MARKET: return symbol.MarketName;
                case SecuritiesColumns.SECTOR: return symbol.SectorName;
                case SecuritiesColumns.CURRENCY: return symbol.CurrencyName;
                case SecuritiesColumns.TICK: return symbol.TickName;
                case SecuritiesColumns.OWNER: return symbol.Owner;
                case SecuritiesColumns.CATEGORY_ID: return symbol.CategoryID;
                case SecuritiesColumns.MARKET_ID: return symbol.MarketID;
                case SecuritiesColumns.SECTOR_ID: return symbol.SectorID;
                case SecuritiesColumns.CURRENCY_ID: return symbol.CurrencyID;
                case SecuritiesColumns.TICK_ID: return symbol.TickID;
                case SecuritiesColumns.HAS_OPTIONS: return symbol.HasOptions;
                case SecuritiesColumns.USE_BIDASK: return symbol.UseBidAsk;
                case SecuritiesColumns.TOTAL_RETURN: return symbol.TotalReturn;
                default: return symbol.Symbol;
            }
        }

        /// <summary>A symbol matches the category chosen in the grid.</summary>
        private bool MatchesCategory(PreloadedSymbolData symbol)
        {
            return symbol.CategoryID == this.activeGrid.SelectedCategoryIndex;
        }

        /// <summary>A symbol matches when it is one of the rows set by SetSelectedRows.</summary>
        private bool IsInCategoryFilter(PreloadedSymbolData symbol)
        {
            return this.excludedIds.Contains(symbol.ID);
        }

        private static void ApplyGridFont(GridPanel panel, Font font, char key1, int key2)
        {
            panel.DefaultVisualStyles.CellStyles.Default.Font = font;
            panel.DefaultVisualStyles.ColumnHeaderStyles.Default.Font = font;
        }

        private static bool IsNaNValue(double value, int key1, int key2)
        {
            return double.IsNaN(value);
        }

        private static bool AreDecimalsDifferent(decimal first, decimal second, int key1, int key2)
        {
            return first != second;
        }
    }
}
