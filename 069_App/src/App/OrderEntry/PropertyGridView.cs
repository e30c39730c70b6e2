/*
 * Lists the public properties of an account summary as label and value rows in a grid. Each label
 * is the property's non-empty Description attribute text, or else its name, and each value is the
 * property's text. Rows are sorted by label and filled in one batched grid update; a null summary
 * adds no rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace App.OrderEntry
{
    internal sealed partial class PropertyGridView : UserControl
    {
        public PropertyGridView(AccountSummary SetObj)
        {
            InitializeComponent();
            dgv.Font = Font;
            if (SetObj != null)
            {
                var Props = SetObj.GetType().GetProperties();
                if (Props != null && Props.Length > 0)
                {
                    var AssignList = new Dictionary<string, string>();
                    foreach (var currentProp in Props)
                    {
                        string PropKey = currentProp.Name;
                        // Inherited attributes count too, and only the first Description attribute
                        // found is used.
                        var DescAttr = currentProp.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);
                        if (DescAttr != null && DescAttr.Length > 0)
                        {
                            var PropDescOrKeyAttr = (DescAttr[0]) as System.ComponentModel.DescriptionAttribute;
                            if (string.IsNullOrEmpty(PropDescOrKeyAttr.Description))
                            {
                                PropKey = currentProp.Name;
                            }
                            else
                            {
                                PropKey = PropDescOrKeyAttr.Description;
                            }
                        }

                        // Two properties with the same label keep one row, holding the value read
                        // last; GetProperties returns no fixed order, so which property that is
                        // can vary.
                        if (AssignList.ContainsKey(PropKey))
                        {
                            AssignList.Remove(PropKey);
                        }

                        // A property whose getter returns null is shown with an empty value.
                        // Indexers throw, as GetValue gets no index arguments.
                        AssignList.Add(PropKey, currentProp.GetValue(SetObj, null)?.ToString() ?? string.Empty);
                    }

                    if (AssignList.Count > 0)
                    {
                        // Clearing and adding rows between BeginDataUpdate and EndDataUpdate
                        // refreshes the grid once, not once per row.
                        dgv.PrimaryGrid.BeginDataUpdate();
                        dgv.PrimaryGrid.Rows.Clear();
                        // Rows follow the default culture-aware string order of labels, not
                        // property declaration order; "Balance" comes before "Name".
                        foreach (var currentItem in AssignList.OrderBy(o => o.Key))
                        {
                            GridContainer NewRow = new GridRow(currentItem.Key, currentItem.Value);
                            dgv.PrimaryGrid.Rows.Add(NewRow);
                        }

                        dgv.PrimaryGrid.EndDataUpdate();
                    }
                }
            }
        }
    }
}
