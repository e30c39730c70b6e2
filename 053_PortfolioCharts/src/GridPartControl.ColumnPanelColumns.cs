/*
 * Controls which security-property columns the grid panel shows and in what order. A property
 * column is recognised by a GenericColumnTag whose columnID casts to a Security.Properties value,
 * and columns without such a tag are never hidden here. ChoosePropertyColumns seeds the chooser
 * dialog with the visible property columns in on-screen order. It passes the dialog's answer, or
 * the default layout, to ShowSelectedColumns, which reorders the columns, refreshes the font and
 * stores the choice on the holder's context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace PortfolioCharts;

internal sealed partial class GridPartControl : IxroLio.UI.AbstractPartControl
{
    internal sealed partial class ColumnGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
    {
        private void FormatRow(DevComponents.DotNetBar.SuperGrid.GridRow row, galdaLio.Security security, DateTime date)
        {
            // Hands all styling of the row to the shared simulation helper along with the panel's
            // titleFont, forwarding the two trailing constants unchanged.
            IxroLio.Portfolio.Resources.Controls.Simulation.UpdateGridRow<DevComponents.DotNetBar.SuperGrid.GridRow, Font, galdaLio.Security>(row, security, date, titleFont, 396, 'Ǯ');
        }

        private void ShowSelectedColumns(List<galdaLio.Security.Properties> properties, bool save)
        {
            // A null list leaves the columns, the font and the saved context untouched.
            if (properties == null)
            {
                return;
            }
            int displayIndex = 0;
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in Columns)
            {
                var tag = column.Tag as beeUI.GenericColumnTag;
                if (tag is beeUI.GenericColumnTag && tag.columnID != null)
                {
                    column.Visible = false;
                }
                else
                {
                    // Untagged columns are counted so that chosen columns are numbered after them:
                    // with two untagged columns and properties [A, B], A gets index 2 and B gets
                    // index 3.
                    displayIndex++;
                }
            }
            foreach (var property in properties)
            {
                // A property with no matching column is skipped and uses up no index.
                var column = FindColumn(property);
                if (column is DevComponents.DotNetBar.SuperGrid.GridColumn)
                {
                    column.Visible = true;
                    column.DisplayIndex = displayIndex++;
                }
            }
            // Every column still hidden gets the next indices, so unchosen columns sit after all
            // shown ones.
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in Columns)
            {
                if (!column.Visible)
                {
                    column.DisplayIndex = displayIndex++;
                }
            }
            ApplyFont();
            if (save)
            {
                // The list is stored only when a context exists, and it is the same list instance
                // the caller passed in.
                if (holder.Context != null)
                {
                    holder.Context.MixedViewColumns = properties;
                }
            }
        }

        private DevComponents.DotNetBar.SuperGrid.GridColumn FindColumn(galdaLio.Security.Properties property)
        {
            // Linear scan that returns the first column whose tag's columnID equals the property,
            // or null when none matches.
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in Columns)
            {
                if (column != null)
                {
                    var tag = column.Tag as beeUI.GenericColumnTag;
                    if (tag != null && tag.columnID != null && (galdaLio.Security.Properties)tag.columnID == property)
                    {
                        return column;
                    }
                }
            }
            return null;
        }

        private List<galdaLio.Security.Properties> CollectVisibleProperties()
        {
            // Keyed by DisplayIndex so Values come out in on-screen order; two visible property
            // columns with the same DisplayIndex would make Add throw.
            var ordered = new SortedDictionary<int, galdaLio.Security.Properties>();
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in Columns)
            {
                if (!column.Visible)
                    continue;
                var tag = column.Tag as beeUI.GenericColumnTag;
                if (tag == null || tag.columnID == null)
                    continue;
                var property = (galdaLio.Security.Properties)tag.columnID;
                ordered.Add(column.DisplayIndex, property);
            }
            return ordered.Values.ToList();
        }

        public void ChoosePropertyColumns()
        {
            // Builds the dialog's starting selection the same way, in on-screen order.
            var ordered = new SortedDictionary<int, galdaLio.Security.Properties>();
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in Columns)
            {
                if (!column.Visible)
                    continue;
                var tag = column.Tag as beeUI.GenericColumnTag;
                if (tag == null || tag.columnID == null)
                    continue;
                var property = (galdaLio.Security.Properties)tag.columnID;
                ordered.Add(column.DisplayIndex, property);
            }
            using (var form = new beeUI.frmChoosePropertiesCategory<galdaLio.Security.Properties>(
                ordered.Values.ToList(),
                galdaLio.Security.Categories,
                galdaLio.Security.PropertiesHeaders,
                galdaLio.Security.PropertiesTooltips))
            {
                form.HasDefault = true;
                var dialogResult = form.ShowDialog();
                List<galdaLio.Security.Properties> result = null;
                // OK takes the first item of each chosen tuple, keeping the dialog's order.
                if (dialogResult == DialogResult.OK)
                {
                    result = new List<galdaLio.Security.Properties>();
                    foreach (var choice in form.result)
                    {
                        result.Add(choice.Item1);
                    }
                }
                else if (dialogResult == DialogResult.Retry)
                {
                    // Retry is taken as a request for the default layout.
                    result = galdaLio.Security.GetDefaultLayout();
                }
                else
                {
                    // Any other result leaves the grid and the saved context unchanged.
                    return;
                }

                // Guards against a null default layout; on success the chosen list is also saved
                // to the context.
                if (result != null)
                {
                    ShowSelectedColumns(result, true);
                    ApplyFont();
                }
            }
        }
    }
}
