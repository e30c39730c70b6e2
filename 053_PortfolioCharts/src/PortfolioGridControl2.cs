/*
 * Routes mouse input on the strategy grid to editors, dialogs and context menus, and publishes a
 * chart symbol when the active cell changes. Cells and headers on the primary grid act on
 * strategies, while nested panels dispatch on their runtime type: ColumnCacheEntry panels get the
 * export-state menu and AlertGridPanel panels get the alert menu. Before a menu opens, the chosen
 * panel is stored in selectionState or activePanel, and ShowStrategyMenu resets that shared state
 * through ClearMenuContext.
 */
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioGridControl2 : AbstractPartControl
	{
		private void OnStrategyGridCellDoubleClick(object m, GridCellDoubleClickEventArgs n)
		{
			if (n.GridCell == null || n.GridCell.GridRow == null || n.GridCell.GridColumn == null)
			{
				return;
			}
			// A nested panel only responds if it is an AlertGridPanel, which then handles the
			// double-click itself.
			if (n.GridPanel != this.strategyGrid.PrimaryGrid)
			{
				AlertGridPanel alertPanel = n.GridPanel as AlertGridPanel;
				if (alertPanel == null)
				{
					return;
				}
				alertPanel.OpenAlertEditor(m, n);
				return;
			}
			// Rows whose Tag is not a SuspendedStrategyPair, such as rows without strategy data,
			// ignore double-clicks.
			SuspendedStrategyPair pair = n.GridCell.GridRow.Tag as SuspendedStrategyPair;
			if (pair == null)
			{
				return;
			}
			object obj = pair.GetContext();
			if (!(obj is StrategyContext))
			{
				return;
			}
			// The column tag's columnID decides the action, read as a StrategyContext.Properties
			// value.
			GenericColumnTag genericColumnTag = n.GridCell.GridColumn.Tag as GenericColumnTag;
			if (genericColumnTag == null)
			{
				return;
			}
			// On the colour column (Color, 65) the dialog wins over DoubleClickSetting; a
			// cancelled dialog leaves the colour as it was.
			if ((StrategyContext.Properties)genericColumnTag.columnID == StrategyContext.Properties.Color)
			{
				this.colorDialog.Color = ((StrategyContext)obj).Color;
				if (this.colorDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				((StrategyContext)obj).Color = this.colorDialog.Color;
				return;
			}
			// Any DoubleClickSetting other than Open or SaveAs makes a double-click do nothing.
			PortfolioGridControl2.MenuState doubleClickSetting = this.DoubleClickSetting;
			if (doubleClickSetting == PortfolioGridControl2.MenuState.Open)
			{
				this.OpenStrategy((StrategyContext)obj);
			}
			else if (doubleClickSetting == PortfolioGridControl2.MenuState.SaveAs)
			{
				this.SaveStrategyAs(obj as StrategyContext);
			}
		}

		/// <summary>
		/// Menu items are enabled from the selected pairs. For example, with two selected rows
		/// where one has a primary value and neither has a secondary one, copy, filter, legend,
		/// export and grid are enabled but colour stays disabled. With no selection, Items stays
		/// null and every item listed here is disabled.
		/// </summary>
		private void ShowStrategyMenu()
		{
			this.ClearMenuContext();
			object obj = this.GetSelectedRows();
			if (obj is List<SuspendedStrategyPair> && ((List<SuspendedStrategyPair>)obj).Count > 0)
			{
				this.exportState.Items = obj as List<SuspendedStrategyPair>;
			}
			bool hasItems = this.exportState.Items != null && this.exportState.Items.Count > 0;
			bool hasPrimary = hasItems && this.exportState.Items.Where(Selectors.Instance.HasPrimaryValue).Any<SuspendedStrategyPair>();
			bool hasSecondary = hasItems && this.exportState.Items.Where(Selectors.Instance.HasSecondaryValue).Any<SuspendedStrategyPair>();
			this.exportState.CopyMenuItem.Enabled = hasItems;
			this.filterMenuItem.Enabled = hasItems;
			this.exportState.ShowLegendMenuItem.Enabled = hasItems;
			this.exportMenuItem.Enabled = hasPrimary;
			this.copyMenuItem.Enabled = hasPrimary;
			this.colorMenuItem.Enabled = hasSecondary;
			this.exportState.ShowGridMenuItem.Enabled = hasPrimary;
			this.exportState.ExportImageMenuItem.Enabled = hasPrimary;
			this.exportState.ExportDataMenuItem.Enabled = hasPrimary;
			this.gridContextMenu.Show(Cursor.Position);
		}

		/// <summary>
		/// Clearing first stops a menu from acting on rows or a panel left over from an earlier
		/// right-click.
		/// </summary>
		private void ClearMenuContext()
		{
			this.exportState.Items = null;
			this.activePanel = null;
			this.selectionState = null;
		}

		/// <summary>
		/// Right-clicks on column headers open the same menus as right-clicks on cells in that
		/// panel. Clicks elsewhere, or with another button, are ignored.
		/// </summary>
		private void OnStrategyGridMouseUp(object m, MouseEventArgs n)
		{
			if (n.Button != MouseButtons.Right)
			{
				return;
			}
			GridColumnHeader gridColumnHeader = this.strategyGrid.GetElementAt(n.Location) as GridColumnHeader;
			if (gridColumnHeader == null)
			{
				return;
			}
			if (gridColumnHeader.GridPanel == this.strategyGrid.PrimaryGrid)
			{
				this.ShowStrategyMenu();
				return;
			}
			// ColumnCacheEntry is tested before AlertGridPanel. A panel matching neither shows no
			// menu.
			this.selectionState = gridColumnHeader.GridPanel as PortfolioGridControl2.ColumnCacheEntry;
			if (this.selectionState != null)
			{
				this.exportState.ContextMenu.Show(Cursor.Position);
				return;
			}
			this.activePanel = gridColumnHeader.GridPanel as PortfolioGridControl2.AlertGridPanel;
			if (this.activePanel != null)
			{
				this.contextMenu.Show(Cursor.Position);
			}
		}

		private void OnStrategyGridCellClick(object m, GridCellMouseEventArgs n)
		{
			if (n.Button != MouseButtons.Right)
			{
				return;
			}
			if (n.GridPanel == this.strategyGrid.PrimaryGrid)
			{
				this.ShowStrategyMenu();
				return;
			}
			this.selectionState = n.GridPanel as PortfolioGridControl2.ColumnCacheEntry;
			if (this.selectionState != null)
			{
				this.exportState.ContextMenu.Show(Cursor.Position);
				return;
			}
			this.activePanel = n.GridPanel as PortfolioGridControl2.AlertGridPanel;
			if (this.activePanel != null)
			{
				this.contextMenu.Show(Cursor.Position);
			}
		}

		/// <summary>
		/// Activating a row whose strategy has a main underlying sends its symbol to the historical
		/// chart. Rows without one send nothing.
		/// </summary>
		private void OnStrategyGridCellActivated(object m, GridCellActivatedEventArgs n)
		{
			if (n.NewActiveCell == null || n.NewActiveCell.GridRow == null)
			{
				return;
			}
			SuspendedStrategyPair pair = n.NewActiveCell.GridRow.Tag as SuspendedStrategyPair;
			if (pair == null)
			{
				return;
			}
			StrategyContext strategy = pair.GetContext();
			if (strategy == null)
			{
				return;
			}
			if (strategy.UserDefinedMainUnderlying == null)
			{
				return;
			}
			// HistoricalDataSymbol is preferred. Symbol is used only when that is null, and only
			// if Symbol is a SymbolSelection.
			object obj = strategy.UserDefinedMainUnderlying.HistoricalDataSymbol;
			if (obj == null)
			{
				obj = strategy.UserDefinedMainUnderlying.Symbol;
				if (obj as SymbolSelection == null)
				{
					return;
				}
			}
			GlobalEvents.FireOnSelectStrategyHistoricalChartSymbol(this, obj as SymbolSelection);
		}
	}
}
