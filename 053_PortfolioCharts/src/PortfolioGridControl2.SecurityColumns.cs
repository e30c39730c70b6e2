/*
 * Controls which security-property columns a grid panel shows and in what order. Columns are
 * matched to Security.Properties values through a GenericColumnTag with a non-null columnID.
 * ShowColumnChooser reads the visible tagged columns in DisplayIndex order and opens the chooser
 * dialog with them. It then passes the chosen list, or the default layout, to
 * ApplyColumnProperties. That method hides every tagged column, shows the chosen ones in list
 * order, moves hidden columns after them and can store the list on the presenter's owner context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using galdaLio;

using DevComponents.DotNetBar.SuperGrid;

using IxroLio.UI;
using beeUI;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
        private sealed partial class ColumnCacheEntry : GridPanel
        {
            #region Generics

            private void ApplyColumnProperties(List<Security.Properties> m, bool n)
            {
                // A null list leaves the grid, the font and the owner context untouched.
                if (m == null) return;

                // Running display position, shared by the shown columns and then the hidden ones.
                int localID = 0;
                // Only columns tagged with a non-null columnID are hidden here; untagged columns
                // keep their current visibility.
                foreach (var col in Columns)
                    if ((col as GridColumn).Tag is beeUI.GenericColumnTag)
                        if ((col as GridColumn).Tag as beeUI.GenericColumnTag != null)
                            if (((col as GridColumn).Tag as beeUI.GenericColumnTag).columnID != null)
                                (col as GridColumn).Visible = false;

                foreach (Security.Properties p in m)
                {
                    GridColumn col = FindColumnForProperty(p);
                    // A property with no matching column is skipped and does not use up a
                    // position.
                    if (col == null) continue;

                    col.Visible = true;
                    // For the list [A, C], A gets index 0 and C gets 1; hidden columns then
                    // continue from 2.
                    col.DisplayIndex = localID++;
                }

                // Hidden columns are numbered after all shown ones, so the selection stays at the
                // front.
                foreach (var col in Columns)
                    if (!(col as GridColumn).Visible)
                        (col as GridColumn).DisplayIndex = localID++;

                ApplyFont();

                // With n false the layout is applied to the grid only and the owner context keeps
                // its previous list.
                if (!n) return;
                if (chooserPresenter.OwnerContext != null)
                    chooserPresenter.OwnerContext.MixedViewColumns = m;
            }

            /// <summary>
            /// Returns the first column whose tag's columnID equals the property, or null when none
            /// matches.
            /// </summary>
            private GridColumn FindColumnForProperty(Security.Properties m)
            {
                foreach (var col in Columns)
                {
                    if ((col as GridColumn) == null) continue;
                    var ut = (col as GridColumn).Tag as beeUI.GenericColumnTag;
                    if (ut == null || ut.columnID == null) continue;
                    if ((Security.Properties)ut.columnID != m) continue;
                    return (GridColumn)col;
                }
                return null;
            }

            private List<Security.Properties> GetOrderedProperties()
            {
                // Keyed by DisplayIndex, so Values come out in on-screen order; two visible
                // columns with equal DisplayIndex would make Add throw.
                var mixedCols = new SortedDictionary<int, Security.Properties>();
                foreach (var col in Columns)
                {
                    if (((GridColumn)col).Visible == false) continue;
                    var ut = (col as GridColumn).Tag as beeUI.GenericColumnTag;
                    if (!(ut is beeUI.GenericColumnTag) || ut.columnID == null) continue;
                    Security.Properties p = (Security.Properties)ut.columnID;
                    mixedCols.Add(((GridColumn)col).DisplayIndex, p);
                }
                return mixedCols.Values.ToList();
            }

            #endregion


            #region V2

            public void ShowColumnChooser()
            {
                // The same collection as GetOrderedProperties builds the dialog's preselected list
                // in display order.
                var mixedCols = new SortedDictionary<int, Security.Properties>();
                foreach (var col in Columns)
                {
                    if (((GridColumn)col).Visible == false) continue;
                    var ut = (col as GridColumn).Tag as beeUI.GenericColumnTag;
                    if (ut == null || ut.columnID == null) continue;
                    Security.Properties p = (Security.Properties)ut.columnID;
                    mixedCols.Add(((GridColumn)col).DisplayIndex, p);
                }

                using (var propCols = new frmChoosePropertiesCategory<Security.Properties>(
                    mixedCols.Values.ToList(),
                    Security.Categories,
                    Security.PropertiesHeaders,
                    Security.PropertiesTooltips))
                {
                    propCols.HasDefault = true;

                    var dr = propCols.ShowDialog();

                    List<Security.Properties> selectedColumns = null;
                    // OK takes Item1 of each result entry in order, Retry loads the default
                    // layout, and any other result leaves the grid unchanged.
                    if (dr == DialogResult.OK)
                    {
                        selectedColumns = new List<Security.Properties>();
                        foreach (var colID in propCols.result)
                            selectedColumns.Add(colID.Item1);
                    }
                    else if (dr == DialogResult.Retry)
                        selectedColumns = Security.GetDefaultLayout();
                    else
                        return;

                    if (selectedColumns is List<Security.Properties>)
                    {
                        // Passing true also saves the choice on the owner context.
                        ApplyColumnProperties(selectedColumns, true);
                        ApplyFont();
                    }
                }
            }
            #endregion
        }
    }
}
