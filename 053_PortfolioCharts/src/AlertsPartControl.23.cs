using beeUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using Properties = galdaLio.Security.Properties;

namespace PortfolioCharts{
    internal sealed partial class AlertsPartControl : AbstractPartControl{

        private sealed partial class CellElement : GridPanel{

            /// <summary>
            /// Shows only the columns for the listed properties, in list order, right after the
            /// fixed columns, and moves every hidden column after them. A null list leaves the grid
            /// untouched. The layout is stored on the strategy only when clear is true.
            /// </summary>
            private void ApplyMixedViewColumns(List<Properties> p, bool clear)
            {

                if(p == null)
                    return;

                // Ends as the number of fixed columns, so the first chosen property gets that
                // display index. With 2 fixed columns and 3 properties, they get 2, 3 and 4, and
                // hidden columns start at 5.
                int iOrder = 0;

                // hide the property columns and count the fixed ones

                foreach (GridColumn col in Columns)
                {

                    // variable tag

                    GenericColumnTag tag = col.Tag as GenericColumnTag;

                    // tag is a GenericColumnTag and col.column

                    if (tag is GenericColumnTag && tag.columnID != null) 
                        col.Visible = false;
                    else
                        iOrder++;
                }

                // add the columns associated with the strategy

                foreach (Properties pInner in p)
                {

                    // find property column

                    Object colTag = FindColumn(pInner);

                    // property column found

                    if (colTag is GridColumn)
                    {
                        ((GridColumn)colTag).Visible = true;
                        ((GridColumn)colTag).DisplayIndex = iOrder++;
                    }
                }

                // move the hidden columns to the end

                foreach (GridColumn col in Columns)
                {
                    // This also catches hidden columns without a property, so none keeps an index
                    // among the visible ones.
                    if (!col.Visible)
                        col.DisplayIndex = iOrder++;
                }

                ApplyFont();

                // bail out

                if (!clear)
                    return;

                // change the layout of the strategy

                if (strategyContext != null)
                    strategyContext.MixedViewColumns = p;
            }

            private GridColumn FindColumn(Properties p)
            {

                // find the column with the property

                foreach (GridColumn col in Columns)
                {

                    // variable tag

                    GenericColumnTag tag = col.Tag as GenericColumnTag;

                    // tag is a GenericColumnTag and col.column

                    if (tag is GenericColumnTag && tag.columnID != null && (Properties)tag.columnID == p)
                        return col;
                }

                // Callers treat null as a property with no column and skip it.
                return null;
            }

            private List<Properties> CollectColumnProperties()
            {

                // Keyed by display index, so the values come out in on-screen order. Add throws if
                // two visible columns share an index.
                SortedDictionary<int, Properties> sd =
                    new SortedDictionary<int, Properties>();

                foreach (GridColumn col in Columns)
                {

                    // do not consider the column if not visible

                    if (!col.Visible)
                        continue;

                    // variable tag

                    GenericColumnTag tag = col.Tag as GenericColumnTag;

                    // skip this property as it is not meant for grouping

                    if (tag == null || tag.columnID == null)
                        continue;

                    // add property and identifier

                    sd.Add(col.DisplayIndex, (Properties)tag.columnID);
                }

                return sd.Values.ToList();
            }

            public void ChooseProperties()
            {
                // Same collection as CollectColumnProperties, so the dialog opens with the current
                // order.
                SortedDictionary<int, Properties> sd =
                    new SortedDictionary<int, Properties>();

                // assign the existing properties if we need to restore them 

                foreach (GridColumn col in Columns)
                {

                    // do not consider the column if not visible

                    if (!col.Visible)
                        continue;

                    GenericColumnTag tag = col.Tag as GenericColumnTag;

                    // skip this property as it is not meant for grouping

                    if (tag == null || tag.columnID == null)
                        continue;

                    // add property and identifier

                    sd.Add(col.DisplayIndex, (Properties)tag.columnID);
                }

                // show the choose properties dialog

                using (frmChoosePropertiesCategory<Properties> view = new frmChoosePropertiesCategory<Properties>(sd.Values.ToList(), Security.Categories, Security.PropertiesHeaders, Security.PropertiesTooltips))
                {

                    // set values

                    view.HasDefault = true;

                    DialogResult dr = view.ShowDialog();

                    // the user cancelled

                    if (dr != DialogResult.OK && dr != DialogResult.Retry)
                        return;

                    // the user chose a result

                    List<Properties> result = null;

                    // 1. user clicked the button "Default" and wants the default layout

                    if(dr == DialogResult.Retry)
                        result = Security.GetDefaultLayout();

                    // 2. user chose a specific layout

                    else
                    {

                        // Keeps the order in which the dialog returns the properties.
                        result = new List<Properties>();

                        // iterate over the result

                        foreach (Tuple<Properties, string> t in view.result)
                            result.Add(t.Item1);
                    }

                    // A null default layout leaves the grid unchanged.
                    if (result != null)
                    {
                        // True stores the new layout on the strategy.
                        ApplyMixedViewColumns(result, true); 
                        ApplyFont();
                    }
                }
            }
        }
    }
}
