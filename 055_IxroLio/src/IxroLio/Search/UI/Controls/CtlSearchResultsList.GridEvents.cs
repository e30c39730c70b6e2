/*
 * Event handlers for a grid of strategy search results that fills rows on request from
 * SearchResults. FillVirtualRow puts each column's raw property value in the cell's Value and its
 * preformatted text in the cell's Tag. FormatCellValue later shows that Tag text, and
 * ApplyCellStyle colours read-only numeric cells by the sign of the raw Value. A row's Tag holds
 * its result, which lets UpdateSelectedResult and the double-click path find the result again from
 * a selected row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Search.Engine;
using System.Threading;
using beeUI;
using zalneBex;
using IxroLio.Search.UI.Resources;
using DevComponents.DotNetBar.Controls;
using galdaLio.Strategies;
using galdaLio;
using calneVo;
using System.Drawing;
using System.Linq;
using static galdaLio.Strategies.StrategyContext;
using IxroLio.Workflow.Core.Definitions.DataItems;
using IxroLio.Workflow.Core.WorkflowBuilders;
using IxroLio.Search.Engine.DesignControlsServices;
using IxroLio.Search.Engine.Workflow;
using IxroLio.Search.UI.AutoBrief2;

namespace IxroLio.Search.UI.Controls
{
    // The empty namespace IxroLio.Search.UI.Properties (.6.cs names it in a using) would otherwise hide StrategyContext.Properties here.
    using Properties = galdaLio.Strategies.StrategyContext.Properties;

    public partial class CtlSearchResultsList : UserControl
    {
        /// <summary>
        /// Any missing piece (event, panel, row, result list) or an index outside SearchResults
        /// leaves the row unfilled without error, as does an item that is not a
        /// SearchResultStrategyInfo.
        /// </summary>
        private void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridPanel == null)
                return;

            if (e.GridRow == null)
                return;

            if (e.Index < 0)
                return;

            if (SearchResults == null)
                return;

            if (e.Index >= SearchResults.Count)
                return;

            object r = SearchResults[e.Index];
            var result = r as SearchResultStrategyInfo;

            if (result == null)
                return;

            // UpdateSelectedResult reads this Tag back to find the result behind a selected row.
            e.GridRow.Tag = result;

            foreach (GridColumn c in e.GridPanel.Columns)
            {
                if (c != null && c.Visible)
                {
                    // Hidden columns and columns without a GenericColumnTag are skipped and their
                    // cells keep whatever they held.
                    GenericColumnTag genTag = c.Tag as GenericColumnTag;
                    if (genTag != null)
                    {
                        try
                        {
                            // A key missing from either dictionary gives a null value or null
                            // text, so the cell shows blank. An exception is logged and only that
                            // column is skipped; the rest of the row still fills.
                            Properties key = (Properties)genTag.columnID;
                            object value;
                            if (!result.StrategyProperties.TryGetValue(key, out value))
                                value = null;
                            e.GridRow.Cells[c].Value = value;

                            string formatted;
                            if (!result.StrategyFormattedProperties.TryGetValue(key, out formatted))
                                formatted = null;
                            // The formatted text is kept separately from Value because
                            // FormatCellValue displays this Tag, while ApplyCellStyle needs the
                            // raw number.
                            e.GridRow.Cells[c].Tag = formatted;
                        }
                        catch (Exception exc)
                        {
                            Logger.Iceberg.Error(exc);
                        }
                    }
                }
            }
            // Change(100, Infinite) restarts a one-shot timer on every fill. When many rows fill
            // in quick succession, the timer fires once, 100 ms after the last of them. If there
            // is no timer, only the flag is set.
            RefreshPending = true;
            refreshTimer?.Change(100, Timeout.Infinite);
        }

        private static void FormatCellValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null)
                return;

            var gridCell = e.GridCell;
            if (gridCell == null)
                return;

            // A Tag that is not a string gives a null formatted value.
            e.FormattedValue = gridCell.Tag as string;
        }

        private void OnGridRefresh(object sender, GridEventArgs e)
		{
            SortResults();
        }

        private void UpdateSelectedResult(object sender, GridEventArgs e)
        {
            // Only the first selected row that carries a result is used. The loop stops after it,
            // so with several rows selected the others are ignored.
            foreach (GridElement element in gridHost.Grid.GetSelectedRows())
            {
                var row = element as GridRow;
                if (row == null)
                    continue;

                var result = row.Tag as SearchResultStrategyInfo;
                if (result == null)
                    continue;

                filterTextBox.Text = result.ToString();
                DetailView.ShowResult(result);
                gridHost.ResultView.ResultInfo = result;
                break;
            }
        }

        private void HandleCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
			if (e == null)
				return;

			var cell = e.GridCell;

			if (cell == null)
				return;

			if (cell.GridRow == null)
                return;

            // Clearing first leaves the double-clicked row as the only selection when
            // CreateStrategy runs.
            gridHost.Grid.PrimaryGrid.ClearSelectedRows();
            cell.GridRow.IsSelected = true;

            CreateStrategy();
        }

        private void ApplyCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null)
                return;

			var cell = e.GridCell;

			if (cell == null)
				return;

            if (cell.GridRow == null)
                return;

            if (cell.GridColumn == null)
                return;

			object value = cell.GridColumn.Tag as GenericColumnTag;
            // Columns without a GenericColumnTag, or whose property is not in NumericProperties,
            // keep the grid's default style.
            Properties? columnID = value != null ? (Properties)((GenericColumnTag)value).columnID : null;
            if (columnID == null || !NumericProperties.Contains(columnID.Value))
                return;

            // A null or NaN value changes nothing, and neither do style types other than ReadOnly
            // and ReadOnlyMouseOver.
            double? dValue = cell.Value != null ? cell.Value.ConvertToDoubleOrNull() : null;

            if (dValue != null)
            {
                if (Double.IsNaN(dValue.Value))
                    return;

                switch (e.StyleType)
                {
                    case StyleType.ReadOnly:
                    case StyleType.ReadOnlyMouseOver:
                        break;
                    default:
                        return;
                }

                // Math.Sign is 1 only for positive values, so zero counts as negative here. For
                // example, 1.5 gets TextColor, while both 0.0 and -2 get NegativeColor.
                Color c = (Math.Sign(dValue.Value) > 0) ? TextColor : gridHost.NegativeColor;

                e.Style.TextColor = c;
            }
        }

        private void InitializeDefaultColumns()
        {
            // A non-null DefaultColumns replaces this built-in list of 14 columns entirely; the
            // list is used only when DefaultColumns is null.
            var columns = DefaultColumns ?? new List<Properties>
            {
                Properties.Name,
                Properties.Description,
                Properties.Delta,
                Properties.Gamma,
                Properties.Vega,
                Properties.Price,
                Properties.MaxProfit,
                Properties.MaxRisk,
                Properties.BreakEven,
                Properties.ProfitProbability,
                Properties.ExpectedValue,
                Properties.DaysToExpiry,
                Properties.Cost,
                Properties.ReturnOnRisk
            };

            SetColumnsLayout(columns, false, false);
        }
    }
}
