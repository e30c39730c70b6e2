/*
 * Keeps a grid's rows in step with a strategy context's ordered securities and sets which property
 * columns show, and in what order. RebuildRows keeps rows whose tagged security is still listed,
 * drops the rest, appends rows for the securities left over, then refills every row for one
 * analysis date through PopulateRow. ConfigureColumns hides every property column, then shows and
 * orders the requested ones, using FindColumnByProperty to match each property to its column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using DevComponents.DotNetBar.SuperGrid;

using galdaLio;
using galdaLio.Strategies;

using beeUI;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : IxroLio.UI.AbstractPartControl
    {
        internal sealed partial class ActiveStrategyBinder : GridPanel
        {
            private void RebuildRows()
            {
                if (strategyContext == null)
                    return;

                List<Security> securities = strategyContext.GetOrderedSecuritiesList();
                // A null list leaves the grid as it is, while an empty list clears it.
                if (securities == null)
                    return;

                if (securities.Count < 1)
                {
                    Rows.Clear();
                    return;
                }

                DateTime dateTime = ChartPartControl.GetAnalysisDate<StrategyContext>(strategyContext, 791, 860);
                // MinValue, MaxValue or any date in 1970 counts as no date, and the fallback
                // timestamp is used instead.
                if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue || dateTime.Year == 1970)
                    dateTime = PortfolioPanel3.GetTimestamp('ʊ', 'ʍ');

                // Rows whose security is still in the strategy are kept; the others are removed.
                List<GridRow> obsoleteRows = new List<GridRow>();
                foreach (GridElement element in Rows)
                {
                    GridRow gridRow = element as GridRow;
                    if (gridRow == null)
                        continue;

                    Security security = gridRow.Tag as Security;
                    // Matched securities are removed from the returned list, so what remains is
                    // only the securities that still need a row. If two rows carry the same
                    // security, the second finds it already gone and is dropped.
                    if (security != null && securities.Contains(security))
                        securities.Remove(security);
                    else
                        obsoleteRows.Add(gridRow);
                }

                foreach (GridRow gridRow in obsoleteRows)
                    Rows.Remove(gridRow);

                // New rows go after the kept ones, in the list's order, so kept rows never move.
                foreach (Security security in securities)
                {
                    GridRow gridRow = new GridRow();
                    OptionLegModel.PopulateGridRowCells<GridPanel, GridRow>(gridRow, this, 498, 'ǅ');
                    gridRow.Tag = security;
                    Rows.Add(gridRow);
                }

                // Every row is refilled, kept ones too, so all values match the same date.
                foreach (GridElement element in Rows)
                {
                    GridRow gridRow = element as GridRow;
                    if (gridRow == null)
                        continue;

                    Security security = gridRow.Tag as Security;
                    if (security != null)
                        PopulateRow(gridRow, security, dateTime);
                }
            }

            private void PopulateRow(DevComponents.DotNetBar.SuperGrid.GridRow gridRow, Security security, DateTime date)
            {
                StrategyGridForm.FillSecurityRow<Security, Font, GridRow>(gridRow, security, date, gridFont, '̵', 817);
            }

            private void ConfigureColumns(List<Security.Properties> properties, bool storeInContext)
            {
                if (properties == null)
                    return;

                int displayIndex = 0;
                foreach (GridColumn column in Columns)
                {
                    GenericColumnTag tag = column.Tag as GenericColumnTag;
                    if (tag == null)
                        continue;

                    // Columns with a tag but no columnID stay as they are and are counted. With
                    // two such columns, the first chosen property gets DisplayIndex 2.
                    if (tag.columnID != null)
                        column.Visible = false;
                    else
                        displayIndex++;
                }

                // Properties with no matching column are skipped. A repeated property is moved
                // again and leaves an unused index behind.
                foreach (Security.Properties property in properties)
                {
                    GridColumn column = FindColumnByProperty(property);
                    if (column != null)
                    {
                        column.Visible = true;
                        column.DisplayIndex = displayIndex++;
                    }
                }

                // Hidden columns take the positions after all the visible ones.
                foreach (GridColumn column in Columns)
                {
                    if (!column.Visible)
                        column.DisplayIndex = displayIndex++;
                }

                ApplyFont();
                if (storeInContext && strategyContext != null)
                    strategyContext.MixedViewColumns = properties;
            }

            private GridColumn FindColumnByProperty(Security.Properties property)
            {
                foreach (GridColumn column in Columns)
                {
                    if (column == null)
                        continue;

                    GenericColumnTag tag = column.Tag as GenericColumnTag;
                    // The first column whose tag converts to this property is returned, or null if
                    // none does.
                    if (tag != null && tag.columnID != null && (Security.Properties)tag.columnID == property)
                        return column;
                }
                return null;
            }
        }
    }
}
