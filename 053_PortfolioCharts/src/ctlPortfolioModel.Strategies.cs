/*
 * Drives the strategy grid's user interaction: setting the portfolio applies its saved strategy
 * columns and flags a full redraw, and cell and header events dispatch by which grid panel was
 * hit. The primary grid holds strategy rows whose tags are SuspendedContextPair objects. Other
 * panels are either ColumnGridPanel or AlertGridPanel instances, and each of those panel types
 * gets its own menu. The right-click handlers share the fields strategies, activeHeader and
 * activeBinding, which record what the shown menu acts on; ResetState clears them before each
 * primary-grid menu is rebuilt. Activating a strategy row publishes its underlying's symbol
 * through a global event.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : AbstractPartControl
    {
        /// <summary>
        /// Sets the portfolio shown by the grid and applies its saved strategy columns.
        /// </summary>
        private void SetPortfolio(PortfolioData m_pfolio)
        {
            // Assigned even when null, so a cleared portfolio also reaches the controls.
            controls.Portfolio = m_pfolio;
            if (m_pfolio != null)
            {
                // Strategy columns are read and applied only after a layout is found for this
                // portfolio; an empty or null column list leaves the current columns in place.
                if (ChartPointRangeForm.GetPortfolioLayout(m_pfolio, 90, 'f') != null)
                {
                    List<StrategyContext.Properties> columns = ChartPointRangeForm.GetPortfolioLayout(m_pfolio, 230, 'Ú').StrategiesColumns;
                    if (columns != null && columns.Count > 0)
                        this.ApplyColumns(columns);
                }
            }
            // Set on every path, including a null portfolio.
            this.m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Handles action after double-click on a cell (launches color
        /// selector dialog box for colour columns, otherwise opens or saves
        /// the strategy; alert panels handle their own cells).
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            // Only real GridCell elements are handled; any other element type is ignored.
            if (!(e.GridCell is GridCell))
            {
                return;
            }
            GridCell cell = e.GridCell as GridCell;
            if (cell.GridRow == null || cell.GridColumn == null)
                return;

            // A double-click outside the primary grid never reaches strategy handling: alert
            // panels open their editor, and any other panel does nothing.
            if (e.GridPanel != controls.SuperGrid.PrimaryGrid)
            {
                AlertGridPanel alertPanel = e.GridPanel as AlertGridPanel;
                if (alertPanel is AlertGridPanel)
                    alertPanel.OpenAlertEditor(sender, e);
                return;
            }

            // Only rows tagged with a SuspendedContextPair that yields a context are strategy
            // rows; other rows stop here.
            SuspendedContextPair eleItem = cell.GridRow.Tag as SuspendedContextPair;
            if (!(eleItem is SuspendedContextPair))
                return;

            StrategyContext strategy = eleItem.GetContext();
            if (!(strategy is StrategyContext))
                return;

            GenericColumnTag tag = cell.GridColumn.Tag as GenericColumnTag;
            if (!(tag is GenericColumnTag))
                return;

            // The colour column edits the colour in place. The dialog starts at the current
            // colour, Cancel keeps it, and the return stops the double-click from also opening or
            // saving the strategy.
            if ((StrategyContext.Properties)tag.columnID == StrategyContext.Properties.LINE_COLOR)
            {
                controls.ColorDialog.Color = strategy.Color;
                if (controls.ColorDialog.ShowDialog() == DialogResult.OK)
                {
                    strategy.Color = controls.ColorDialog.Color;
                }
                return;
            }

            // Any display mode other than Open or Save makes the double-click a no-op.
            if (DisplayModeValue == DisplayMode.Open)
                OpenStrategy(strategy);
            else if (DisplayModeValue == DisplayMode.Save)
                SaveStrategy(strategy);
        }

        /// <summary>
        /// Initializes the context menu, according to the current context, and displays it.
        /// </summary>
        private void UpdateContextMenu()
        {
            List<SuspendedContextPair> lstText;
            bool selRows;
            bool selRows_pfolioOpen;
            bool selRows_optionStrat;

            // Update context menu
            ResetState();
            // If nothing is selected, strategies stays null from ResetState.
            lstText = GetSelectedStrategies();
            if (lstText != null && lstText.Count > 0)
                this.strategies = lstText;

            // selRows is true only for a non-null, non-empty list.
            selRows = (this.strategies != null);
            if (selRows)
            {
                selRows = (this.strategies.Count > 0);
            }

            // True if at least one selected pair has a loaded context. For example, with two rows
            // selected and one context loaded, this is true.
            selRows_pfolioOpen = selRows && this.strategies.Any(x => x.GetContext() != null);
            // Further narrowed to contexts with at least one option, for example an option
            // strategy; this gates only the display item.
            selRows_optionStrat = selRows && this.strategies.Any(x => x.GetContext() != null && x.GetContext().Options.Count > 0);

            // View, export and delete need just a selection, not a loaded context.
            controls.ViewMenuItem.Enabled = selRows;
            this.exportMenuItem2.Enabled = selRows;
            this.deleteStrategyMenuItem.Enabled = selRows;

            controls.SelectMenuItem.Enabled = selRows_pfolioOpen;
            this.copyMenuItem.Enabled = selRows_pfolioOpen;

            controls.DisplayMenuItem.Enabled = selRows_optionStrat;
            this.gridMenuItemFive.Enabled = selRows_pfolioOpen;
            controls.ExpandMenuItem.Enabled = selRows_pfolioOpen;
            controls.CollapseMenuItem.Enabled = selRows_pfolioOpen;

            // Display context menu
            this.contextMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// Refreshes the current context, by cleaning all.
        /// </summary>
        private void ResetState()
        {
            // Clears every menu target so a target from an earlier right-click can't carry into
            // the rebuilt primary-grid menu.
            this.strategies = null;
            this.activeBinding = null;
            this.activeHeader = null;
        }

        /// <summary>
        /// Opens the matching context menu on a right-click on a column header.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            GridColumnHeader currElement;

            // Only the right button opens menus; left clicks pass through untouched.
            if (e.Button != MouseButtons.Right)
                return;

            // Right-click
            currElement = controls.SuperGrid.GetElementAt(e.Location) as GridColumnHeader;
            if (!(currElement is GridColumnHeader))
                return;

            // Headers of the primary grid get the strategy menu, built from the current selection.
            if (currElement.GridPanel == controls.SuperGrid.PrimaryGrid)
            {
                UpdateContextMenu();
                return;
            }

            // Column panels get the shortcut menu. Failing that, alert panels get the grid menu,
            // and any other panel shows nothing.
            this.activeHeader = currElement.GridPanel as ColumnGridPanel;
            if (this.activeHeader != null)
            {
                controls.ShortcutMenu.Show(Cursor.Position);
                return;
            }

            this.activeBinding = currElement.GridPanel as AlertGridPanel;
            if (this.activeBinding == null)
                return;

            this.gridContextMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// Opens the matching context menu on a right-click on a cell.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnGridCellMouseDown(object sender, GridCellMouseEventArgs e)
        {
            // Same right-button filter as the header handler, applied to cells.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // Right-click
            if (e.GridPanel == controls.SuperGrid.PrimaryGrid)
            {
                UpdateContextMenu();
                return;
            }

            // Same panel order as the header handler: column panel first, then alert panel.
            this.activeHeader = e.GridPanel as ColumnGridPanel;
            if (this.activeHeader != null)
            {
                controls.ShortcutMenu.Show(Cursor.Position);
                return;
            }

            this.activeBinding = e.GridPanel as AlertGridPanel;
            if (this.activeBinding == null)
            {
                return;
            }

            this.gridContextMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// Handles the cell activation event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnGridCellActivated(object sender, GridCellActivatedEventArgs e)
        {
            // Deactivation, where there is no new cell, and cells without a row are ignored.
            if (e.NewActiveCell == null || e.NewActiveCell.GridRow == null)
            {
                return;
            }

            SuspendedContextPair itemEle = e.NewActiveCell.GridRow.Tag as SuspendedContextPair;
            if (!(itemEle is SuspendedContextPair))
            {
                return;
            }

            StrategyContext strategy = itemEle.GetContext();
            if ((strategy is StrategyContext) && strategy.UserDefinedMainUnderlying != null)
            {
                // The historical-data symbol is preferred, and the plain symbol is used when it
                // isn't a SymbolSelection. If neither is one, no event fires.
                object varSymbol = strategy.UserDefinedMainUnderlying.HistoricalDataSymbol;
                if (!(varSymbol is DataFeed.SymbolSelection))
                {
                    varSymbol = strategy.UserDefinedMainUnderlying.Symbol;
                }

                if ((varSymbol is DataFeed.SymbolSelection))
                {
                    // Publishes the symbol globally so a listener can switch its historical chart
                    // to this strategy's underlying.
                    IxroLio.UI.GlobalEvents.FireOnSelectStrategyHistoricalChartSymbol(this, varSymbol as DataFeed.SymbolSelection);
                }
            }
        }
    }
}
