/*
 * Drives the context menus, double-click actions and cell selection of a strategy grid whose
 * primary panel lists SuspendedStrategyPair rows and whose nested panels are ActiveStrategyBinder
 * or WorkflowGridPanel instances. SetPortfolio hands the portfolio to gridHost, applies its saved
 * strategy columns and flags a full redraw. Right-clicks pick a menu by the panel that was hit,
 * recording that panel in activeFilter or activeHandler. For the primary panel, RefreshMenuState
 * first runs ClearSelection and then enables items from the suspended list. Double-clicks and cell
 * activation read the row's strategy context to edit its color, open it, save a copy or publish
 * its chart symbol.
 */
using calneVo;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools;
using IxroLio.UI;
using System.Linq;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        private void SetPortfolio(PortfolioData portfolio)
        {
            // The portfolio is handed over before the layout check, so gridHost gets it even when
            // no saved columns exist.
            gridHost.Portfolio = portfolio;

            if (portfolio != null && portfolio.As<PortfolioData>() != null)
            {
                var columns = portfolio.As<PortfolioData>().PortfolioLayout.StrategiesColumns;
                // A null or empty column list leaves the grid's current columns in place.
                if (columns != null && columns.Count > 0)
                    ApplyColumnsToGrid(columns);
            }

            // Set on every call, including a null portfolio, so the next paint redraws everything.
            m_fullRedrawRequired = true;
        }

        private void HandleCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            // Nested panels handle their own double-clicks; only WorkflowGridPanel gets them
            // forwarded, and any other nested panel ignores them.
            if (e.GridPanel != gridHost.ResultGrid.PrimaryGrid)
            {
                if (e.GridPanel is WorkflowGridPanel panel)
                    panel.HandleCellDoubleClick(sender, e);
                return;
            }

            var pair = e.GridCell.GridRow.Tag as SuspendedStrategyPair;
            if (pair == null)
                return;

            var strategyContext = pair.GetContext();
            if (strategyContext == null)
                return;

            var headerTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (headerTag == null)
                return;

            // The background color column edits the row's color instead of opening or saving it;
            // cancelling the dialog leaves the color unchanged.
            if ((StrategyContext.Properties)headerTag.columnID == StrategyContext.Properties.BackgroundColor)
            {
                gridHost.ColorPicker.Color = strategyContext.Color;

                if (gridHost.ColorPicker.ShowDialog() != DialogResult.OK)
                    return;

                strategyContext.Color = gridHost.ColorPicker.Color;
                return;
            }

            // Any mode other than OpenStrategy or SaveCopy makes the double-click do nothing.
            var mode = SelectionMode;

            if (mode == LayoutState.OpenStrategy)
                OpenStrategyByContext(strategyContext);
            else if (mode == LayoutState.SaveCopy)
                SaveStrategyCopy(strategyContext);
        }

        private void RefreshMenuState()
        {
            // Because ItemList is reset to null here, a null or empty result from
            // GetSuspendedStrategies leaves every list-dependent item disabled.
            ClearSelection();

            var suspended = GetSuspendedStrategies();
            if (suspended != null && suspended.Count > 0)
                gridHost.ItemList = suspended;

            bool hasItems = gridHost.ItemList != null && gridHost.ItemList.Count > 0;
            // For example, two pairs where only one has a context and neither has suspended data
            // enable Help, Save, filter, settings and alert but disable the color item.
            bool hasPrimary = hasItems && gridHost.ItemList.Where(x => x.GetContext() != null).Any();
            bool hasSecondary = hasItems && gridHost.ItemList.Where(x => x.GetSuspendedData() != null).Any();

            exportMenuItem3.Enabled = hasItems;
            deleteStrategyItem.Enabled = hasItems;
            gridHost.RefreshMenuItem.Enabled = hasItems;
            gridHost.HelpMenuItem.Enabled = hasPrimary;
            gridHost.SaveMenuItem.Enabled = hasPrimary;
            colorMenuItem.Enabled = hasSecondary;

            clearFilterMenuItem.Enabled = hasPrimary;
            gridHost.SettingsMenuItem.Enabled = hasPrimary;
            alertMenuItem.Enabled = hasPrimary;

            // The menu opens only after every Enabled flag is set, so it never shows stale states.
            contextMenu.Show(Cursor.Position);
        }

        private void ClearSelection()
        {
            gridHost.ItemList = null;
            // Dropping both panel references keeps later menu actions from acting on a nested
            // panel picked by an earlier right-click.
            activeHandler = null;
            activeFilter = null;
        }

        private void HandleHeaderMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            var header = gridHost.ResultGrid.GetElementAt(e.Location) as GridColumnHeader;
            if (header == null)
                return;

            if (header.GridPanel == gridHost.ResultGrid.PrimaryGrid)
            {
                RefreshMenuState();
                return;
            }

            // The as-cast also clears activeFilter when the header belongs to a WorkflowGridPanel;
            // binders are checked before workflow panels, and if neither matches, no menu opens.
            activeFilter = header.GridPanel as ActiveStrategyBinder;

            if (activeFilter != null)
            {
                gridHost.ContextMenu.Show(Cursor.Position);
                return;
            }

            activeHandler = header.GridPanel as WorkflowGridPanel;

            if (activeHandler != null)
                gridContextMenu.Show(Cursor.Position);
        }

        private void HandleCellMouseDown(object sender, GridCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            // Same menu routing as HandleHeaderMouseDown, applied to right-clicks on cells.
            if (e.GridPanel == gridHost.ResultGrid.PrimaryGrid)
            {
                RefreshMenuState();
                return;
            }

            activeFilter = e.GridPanel as ActiveStrategyBinder;

            if (activeFilter != null)
            {
                gridHost.ContextMenu.Show(Cursor.Position);
                return;
            }

            activeHandler = e.GridPanel as WorkflowGridPanel;

            if (activeHandler != null)
                gridContextMenu.Show(Cursor.Position);
        }

        private void HandleCellActivated(object sender, GridCellActivatedEventArgs e)
        {
            if (e.NewActiveCell == null || e.NewActiveCell.GridRow == null)
                return;

            var pair = e.NewActiveCell.GridRow.Tag as SuspendedStrategyPair;
            if (pair == null)
                return;

            var strategyContext = pair.GetContext();
            if (strategyContext == null)
                return;

            // The strategy field is updated before the type check, so it changes even when no
            // chart event fires.
            strategy = strategyContext;

            if (strategyContext.As<StrategyContext>() == null)
                return;

            // The historical data symbol is preferred and the plain symbol is the fallback; the
            // event fires only if the chosen value is a SymbolSelection.
            object symbol = strategyContext.UserDefinedMainUnderlying.HistoricalDataSymbol;
            if (symbol == null)
                symbol = strategyContext.UserDefinedMainUnderlying.Symbol;

            var selection = symbol as SymbolSelection;
            if (selection != null)
                GlobalEvents.FireOnSelectStrategyHistoricalChartSymbol(this, selection);
        }
    }
}
