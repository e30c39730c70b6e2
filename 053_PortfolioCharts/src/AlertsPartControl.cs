/*
 * Handles mouse and cell events on a super grid that lists strategies and their alert panels.
 * Loading a portfolio stores it, reapplies any saved strategy column layout and flags a full
 * redraw. Right-clicks on the primary grid build a context menu whose items are enabled by the
 * strategy rows found. Right-clicks on a child panel store that panel in bindingList or Config and
 * show the menu for that panel type. Double-clicks edit a strategy's color, open or save the
 * strategy according to CurrentMode, or pass to an alert panel's editor. Activating a row
 * publishes the strategy's chart symbol through GlobalEvents.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class AlertsPartControl : AbstractPartControl
	{
		private void LoadPortfolio(PortfolioData j)
		{
			List<StrategyContext.Properties> m;
			// The field is assigned before the null checks, so passing null clears the stored
			// portfolio.
			portfolio = j;
			if (j == null)
			{
				return;
			}
			if (j.Settings == null)
			{
				return;
			}
			m = j.Settings.StrategiesColumns as List<StrategyContext.Properties>;
			// A column setting that is empty or is not a List leaves the current layout as it is.
			if (m != null && m.Count > 0)
			{
				ApplyColumnLayout(m);
			}
			m_fullRedrawRequired = true;
		}

		private void HandleCellDoubleClick(object j, GridCellDoubleClickEventArgs m)
		{
			StrategyContext strategyContext;
			object gridElement;
			beeUI.GenericColumnTag genericColumnTag;
			ColumnLayoutCache result;
			AlertGridPanel alertGridPanel;
			if (m.GridCell == null)
			{
				return;
			}
			if (m.GridCell.GridRow == null)
			{
				return;
			}
			if (m.GridCell.GridColumn == null)
			{
				return;
			}
			// A double-click on a child panel goes only to the alert editor, and only when the
			// panel is an AlertGridPanel.
			if (m.GridPanel != superGrid.PrimaryGrid)
			{
				alertGridPanel = m.GridPanel as AlertGridPanel;
				if (alertGridPanel is AlertGridPanel)
				{
					alertGridPanel.OpenAlertEditor(j, m);
				}
				return;
			}
			gridElement = m.GridCell.GridRow.Tag as ColumnTagWrapper;
			if (!(gridElement is ColumnTagWrapper))
			{
				return;
			}
			strategyContext = (StrategyContext)(gridElement as ColumnTagWrapper).Context();
			if (strategyContext == null)
			{
				return;
			}
			genericColumnTag = m.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
			if (!(genericColumnTag is beeUI.GenericColumnTag))
			{
				return;
			}
			// The picker starts with the strategy's current color, and cancelling the dialog
			// leaves that color unchanged.
			if ((StrategyContext.Properties)genericColumnTag.columnID == StrategyContext.Properties.StrategyColor)
			{
				menuBundle.ColorPicker.Color = strategyContext.Color;
				if (menuBundle.ColorPicker.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				strategyContext.Color = menuBundle.ColorPicker.Color;
			}
			else
			{
				// Modes other than Open and SaveAs make a double-click on a non-color column do
				// nothing.
				if ((result = CurrentMode) == ColumnLayoutCache.Open)
				{
					OpenStrategyByContext(strategyContext);
				}
				else
				{
					if (result != ColumnLayoutCache.SaveAs)
					{
						return;
					}
					SaveStrategyAs(strategyContext);
				}
			}
		}

		private void UpdateMenuState()
		{
			object rows;
			bool flag;
			bool flag2;
			bool flag3;
			// Clearing first means the menu reflects only this click, with no panel kept from an
			// earlier right-click.
			ClearState();
			rows = GetStrategyRows();
			// With no rows, Entries stays null from ClearState, so every flag below is false and
			// all gated items are disabled.
			if (rows is List<ColumnTagWrapper> && (rows as List<ColumnTagWrapper>).Count > 0)
			{
				menuBundle.Entries = (List<ColumnTagWrapper>)rows;
			}
			flag = menuBundle.Entries != null && menuBundle.Entries.Count > 0;
			// flag2 needs at least one entry that passes HasPrimaryItem, and flag3 needs one that
			// passes HasAlternateItem.
			flag2 = flag && menuBundle.Entries.Where(HasPrimaryItem).Any<ColumnTagWrapper>();
			flag3 = flag && menuBundle.Entries.Where(HasAlternateItem).Any<ColumnTagWrapper>();
			menuBundle.CopyMenuItem.Enabled = flag;
			menuBundle.ShowMenuItem.Enabled = flag;
			FilterMenuItem.Enabled = flag;
			menuBundle.DuplicateMenuItem.Enabled = flag2;
			exportMenuItem.Enabled = flag2;
			editStrategyItem.Enabled = flag3;
			menuBundle.HideMenuItem.Enabled = flag2;
			menuBundle.RenameMenuItem.Enabled = flag2;
			ColumnsMenuItem.Enabled = flag2;
			contextMenu.Show(Cursor.Position);
		}

		private void ClearState()
		{
			menuBundle.Entries = null;
			Config = null;
			bindingList = null;
		}

		private void HandleMouseDown(object j, MouseEventArgs m)
		{
			if (m.Button != MouseButtons.Right)
			{
				return;
			}
			// Only column headers react here, because right-clicks on cells arrive through
			// HandleCellMouseDown.
			GridElement gridElement = superGrid.GetElementAt(m.Location) as GridColumnHeader;
			if (!(gridElement is GridColumnHeader))
			{
				return;
			}
			if ((gridElement as GridColumnHeader).GridPanel == superGrid.PrimaryGrid)
			{
				UpdateMenuState();
				return;
			}
			// CellElement is tested before AlertGridPanel, so a panel matching the first type gets
			// the secondary menu.
			bindingList = (gridElement as GridColumnHeader).GridPanel as CellElement;
			if (bindingList != null)
			{
				menuBundle.SecondaryMenu.Show(Cursor.Position);
				return;
			}
			Config = (gridElement as GridColumnHeader).GridPanel as AlertGridPanel;
			if (Config != null)
			{
				menuBundle.ContextMenu.Show(Cursor.Position);
			}
		}

		private void HandleCellMouseDown(object j, GridCellMouseEventArgs m)
		{
			if (m.Button != MouseButtons.Right)
			{
				return;
			}
			if (m.GridPanel == superGrid.PrimaryGrid)
			{
				UpdateMenuState();
				return;
			}
			bindingList = m.GridPanel as CellElement;
			if (bindingList != null)
			{
				menuBundle.SecondaryMenu.Show(Cursor.Position);
				return;
			}
			Config = m.GridPanel as AlertGridPanel;
			if (Config != null)
			{
				menuBundle.ContextMenu.Show(Cursor.Position);
			}
		}

		private void HandleCellActivated(object j, GridCellActivatedEventArgs m)
		{
			ColumnTagWrapper columnTagWrapper;
			object context;
			SymbolSelection symbolSelection;
			if (m.NewActiveCell == null)
			{
				return;
			}
			if (m.NewActiveCell.GridRow == null)
			{
				return;
			}
			columnTagWrapper = m.NewActiveCell.GridRow.Tag as ColumnTagWrapper;
			if (columnTagWrapper == null)
			{
				return;
			}
			context = columnTagWrapper.Context();
			if (context is StrategyContext)
			{
				// The strategy field is set whenever the row holds a StrategyContext, even when no
				// symbol is found below.
				strategy = context as StrategyContext;
				if ((StrategyContext)context != null)
				{
					if (((StrategyContext)context).UserDefinedMainUnderlying == null)
					{
						return;
					}
					// The historical data symbol is preferred, and the underlying's own Symbol is
					// the fallback. The event fires only when one of them is a SymbolSelection.
					symbolSelection = ((StrategyContext)context).UserDefinedMainUnderlying.HistoricalDataSymbol as SymbolSelection;
					if (symbolSelection == null)
					{
						symbolSelection = ((Security)((StrategyContext)context).UserDefinedMainUnderlying).Symbol as SymbolSelection;
					}
					if (!(symbolSelection == null))
					{
						GlobalEvents.FireOnSelectStrategyHistoricalChartSymbol(this, symbolSelection);
					}
				}
			}
		}
	}
}
