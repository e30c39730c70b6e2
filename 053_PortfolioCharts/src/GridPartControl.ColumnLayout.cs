/*
 * Keeps the primary grid's strategy columns in step with the column list stored in the portfolio
 * layout. GetVisibleColumns reads the visible tagged columns in on-screen order. ApplyColumns goes
 * the other way: it hides the tagged columns, shows and orders the listed ones, and moves every
 * still-hidden column to the end. Both run the list through NormalizeColumns, which puts Name, ID
 * and Comment first. SaveColumnsLayout writes the read list back to the layout, and the selection
 * handler passes the context of a selected nested row's parent row to cellCache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using beeUI;
using galdaLio;
using IxroLio.UI;
using IxroLio.Portfolio.Simulation;
using IxroLio.Portfolio.Simulation.Views;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Controls;



namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : IxroLio.UI.AbstractPartControl
    {
        #region Events

        /// <summary>
        /// Walks the selection in order and acts on the first usable row: its panel's parent must
        /// be a GridRow that lies in the primary grid and carries a SuspendedContextPair with a
        /// non-null context. That context goes to cellCache once, and the loop ends.
        /// </summary>
        void HandleGridSelectionChanged(object sender, GridEventArgs e)
        {
            CustomCollection<GridElement> selectedRows = controls.SuperGrid.GetSelectedElements();
            // Any other kind of selection collection is ignored, and nothing is raised.
            if (!(selectedRows is SelectedElementCollection))
                return;

            foreach (GridElement selRow in (SelectedElementCollection)selectedRows)
            {
                GridRow row = selRow as GridRow;
                if (row == null)
                    continue;

                // Strategy row
                GridPanel panel = row.GridPanel;
                // A row whose panel has no parent row is skipped by the GridRow test below.
                GridElement parentElement = panel == null ? null : panel.Parent;

                GridRow strategyRow = parentElement as GridRow;
                if (!(strategyRow is GridRow))
                    continue;

                // Asset row
                if (strategyRow.GridPanel != controls.SuperGrid.PrimaryGrid)
                    continue;

                SuspendedContextPair pair = strategyRow.Tag as SuspendedContextPair;
                if (pair == null)
                    continue;

                if (pair.GetContext() == null)
                    continue;

                // Ends the whole loop when no handler is attached, so later rows are not examined
                // either.
                if (cellCache == null)
                    return;

                cellCache(this, pair.GetContext());
                return;
            }
        }

        /// <summary>
        /// A null or empty list is never saved, so the stored layout is kept when no tagged column
        /// is visible.
        /// </summary>
        void SaveColumnsLayout(object sender, GridColumnEventArgs e)
        {
            List<StrategyContext.Properties> columns = GetVisibleColumns();
            if (columns == null)
                return;

            if (columns.Count <= 0)
                return;

            if (controls.Portfolio == null)
                return;

            if (controls.Portfolio.PortfolioLayout == null)
                return;

            controls.Portfolio.PortfolioLayout.StrategiesColumns = columns;
        }

        /// <summary>
        /// Starts from whatever a new PortfolioLayout holds. If that list is null or empty, it
        /// falls back to StrategyContext.GetDefaultLayout(false), then normalizes the result.
        /// </summary>
        public static List<StrategyContext.Properties> LoadDefaultColumns()
        {
            List<StrategyContext.Properties> columns = new List<StrategyContext.Properties>();
            PortfolioLayout temp = new PortfolioLayout();
            columns = temp.StrategiesColumns;

            if (columns == null)
            {
                columns = new List<StrategyContext.Properties>();
            }

            if (columns.Count < 1)
                columns = StrategyContext.GetDefaultLayout(false);

            // Guards against the fallback returning null, in which case null is returned.
            if (columns != null)
                NormalizeColumns(columns);

            return columns;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Changes the list in place. List.Remove drops only the first match, so a repeated entry
        /// keeps its later copy. The inserts run in reverse, giving Name, ID, Comment at the front,
        /// and Comment is added even if it was absent. Example: [Profit, ID, Name] becomes [Name,
        /// ID, Comment, Profit].
        /// </summary>
        static void NormalizeColumns(List<StrategyContext.Properties> columns)
        {
            if (columns == null)
            {
                return;
            }

            if (columns.Contains(StrategyContext.Properties.ID))
            {
                columns.Remove(StrategyContext.Properties.ID);
            }

            if (columns.Contains(StrategyContext.Properties.Name))
            {
                columns.Remove(StrategyContext.Properties.Name);
            }

            if (columns.Contains(StrategyContext.Properties.Comment))
            {
                columns.Remove(StrategyContext.Properties.Comment);
            }

            columns.Insert(0, StrategyContext.Properties.Comment);

            columns.Insert(0, StrategyContext.Properties.ID);

            columns.Insert(0, StrategyContext.Properties.Name);
        }

        public List<StrategyContext.Properties> GetVisibleColumns()
        {
            // Keyed by DisplayIndex, so reading the dictionary gives left-to-right screen order.
            // Two visible columns with the same DisplayIndex would make Add throw.
            SortedDictionary<int, Tuple<StrategyContext.Properties, string>> sd = new SortedDictionary<int, Tuple<StrategyContext.Properties, string>>();

            foreach (GridColumn gc in controls.SuperGrid.PrimaryGrid.Columns)
            {
                // Not an System link column
                GenericColumnTag genericColumnTag = gc.Tag as GenericColumnTag;
                // Columns without a GenericColumnTag are not part of the stored layout.
                if (!(genericColumnTag is GenericColumnTag))
                    continue;

                // Column od the column
                StrategyContext.Properties columnId = (StrategyContext.Properties)genericColumnTag.columnID;

                // Header for easy export
                object objHeader = StrategyContext.PropertiesHeaders[columnId];
                Tuple<StrategyContext.Properties, string> whatIsItDoing = new Tuple<StrategyContext.Properties, string>(columnId, objHeader as string);

                // Hidden columns are not exported
                if (!gc.Visible)
                    continue;

                // Only visible columns reach the dictionary.
                sd.Add(gc.DisplayIndex, whatIsItDoing);
            }

            // Create a layout with all settings set to false (default)
            List<StrategyContext.Properties> list = new List<StrategyContext.Properties>();

            // Add special properties to the valid property we keep in the PortfoliLayout
            foreach (KeyValuePair<int, Tuple<StrategyContext.Properties, string>> kvp in sd)
            {
                // Only the property is kept; the order comes from the sorted keys.
                list.Add(kvp.Value.Item1);
            }

            // Ensure that system columns are on the left
            NormalizeColumns(list);

            return list;
        }

        /// <summary>
        /// The caller's list is normalized in place, and that same list becomes the stored layout.
        /// </summary>
        public void ApplyColumns(List<StrategyContext.Properties> layoutColumns)
        {
            if (layoutColumns == null)
            {
                return;
            }

            // Ensure that system columns are on the left
            NormalizeColumns(layoutColumns);

            //------------------------------------------
            int displayIndex = 0;
            // The first pass hides every tagged, unfrozen column with a column id. Each frozen,
            // untagged or id-less column reserves one display slot. Example: one frozen and one
            // untagged column make the first listed column get display index 2.
            foreach (GridColumn gridColumn in controls.SuperGrid.PrimaryGrid.Columns)
            {
                GenericColumnTag genericColumnTag = gridColumn.Tag as GenericColumnTag;

                // Frozen columns keep their place
                if (gridColumn.IsHFrozen)
                {
                    displayIndex++;
                    continue;
                }

                // Not an System link column
                if (!(genericColumnTag is GenericColumnTag))
                {
                    displayIndex++;
                    continue;
                }

                // Invalid property
                if (genericColumnTag.columnID == null)
                {
                    displayIndex++;
                    continue;
                }

                // Hiding first means a tagged column that is not named in the layout stays hidden
                // after the next pass.
                gridColumn.Visible = false;
            }

            //------------------------------------------
            foreach (StrategyContext.Properties columnId in layoutColumns)
            {
                // Column from UI
                object oGridColumn = controls.SuperGrid.GetColumn(columnId, (GridPanel)null);

                // Valid column
                if (!(oGridColumn is GridColumn))
                    continue;

                // Ignore frozen columns
                if (((GridColumn)oGridColumn).IsHFrozen)
                    continue;

                ((GridColumn)oGridColumn).Visible = true;

                // valid display index
                ((GridColumn)oGridColumn).DisplayIndex = displayIndex++;
            }

            //------------------------------------------
            // Hidden columns go behind the visible ones
            foreach (GridColumn gridColumn in controls.SuperGrid.PrimaryGrid.Columns)
            {
                // Columns still hidden, untagged hidden ones included, get the next indices in
                // collection order, after all the visible ones.
                if (gridColumn.Visible)
                    continue;

                gridColumn.DisplayIndex = displayIndex++;
            }

            // The layout is stored only after the grid has been updated. It is skipped when there
            // is no portfolio or layout.
            if (controls.Portfolio == null)
                return;

            if (controls.Portfolio.PortfolioLayout == null)
                return;

            if (layoutColumns.Count <= 0)
                return;

            controls.Portfolio.PortfolioLayout.StrategiesColumns = layoutColumns;
        }

        #endregion
    }
}
