/*
 * Lets the user pick which grid columns to show and in what order, then applies the choice. Column
 * tags and header texts from the primary grid, with overrides from ColumnTitles, supply the
 * titles, current order and tooltips for a category chooser dialog. Frozen columns stay in front
 * whatever the dialog returns, and the Ignore result falls back to DefaultSelection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using calneVo;

using galdaLio;
using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumIntelligenceGrid : UserControl
    {
        public void ChooseColumnCategories()
        {
            try
            {
                // Maps each column id to the title shown in the dialog, including hidden columns,
                // so every id the dialog offers has a title.
                var a = new Dictionary<ColumnId, string>();
                // Holds frozen columns keyed by grid position; the SortedDictionary keeps them in
                // left-to-right order when they are re-added later.
                var dictionary = new SortedDictionary<int, ColumnId>();
                var sortedDictionary = new SortedDictionary<int, ColumnId>();
                // Starts at -1 because it is incremented before use, so the first column gets
                // index 0 and untagged columns still count toward positions.
                var num = -1;
                foreach (var object_ in superGrid.PrimaryGrid.Columns)
                {
                    num++;
                    var genericColumnTag = ((GridColumn)object_).Tag as GenericColumnTag;
                    if (genericColumnTag == null)
                    {
                        continue;
                    }

                    var key = (ColumnId)genericColumnTag.columnID;
                    // Columns belonging to RootCategory are left out of both the titles and the
                    // selection lists.
                    if (RootCategory.Childs.Contains(key))
                    {
                        continue;
                    }

                    var headerText = ((GridColumn)object_).HeaderText
                        .Replace(SymbolDefinitionList.DecodeString(0, null, 235148508), ProbabilityMapCalculator.DecodeString(438895221, null, 1, null))
                        .Replace(PremiumIntelligenceData.LookupString(2, 3, 2000925375), ProbabilityMapCalculator.DecodeString(438895222, null, 2, null));
                    // A second column with the same id would throw here, and the outer catch would
                    // only log it.
                    a.Add(key, headerText);
                    // A frozen column drops through to the current-selection list whether or not
                    // it is visible, while a non-frozen column must be visible to be listed.
                    if (num < superGrid.PrimaryGrid.FrozenColumnCount)
                    {
                        dictionary.Add(num, key);
                    }
                    else if (!((GridColumn)object_).Visible)
                    {
                        continue;
                    }

                    sortedDictionary.Add(num, key);
                }

                foreach (var keyValuePair in ColumnTitles)
                {
                    if (string.IsNullOrEmpty(keyValuePair.Value))
                    {
                        continue;
                    }

                    if (RootCategory.Childs.Contains(keyValuePair.Key))
                    {
                        continue;
                    }

                    var title = keyValuePair.Value
                        .Replace(SymbolDefinitionList.DecodeString(2, null, 235148510), ProbabilityMapCalculator.DecodeString(438895220, null, 0, null))
                        .Replace(PremiumIntelligenceData.LookupString(16, 3, 2000925375), ProbabilityMapCalculator.DecodeString(438895220, null, 0, null));
                    // Removing first lets a ColumnTitles entry replace a header-derived title, or
                    // add a title for an id with no grid column.
                    a.Remove(keyValuePair.Key);
                    a.Add(keyValuePair.Key, title);
                }

                var frmChoosePropertiesCategory = new frmChoosePropertiesCategory<ColumnId>(sortedDictionary.Values.ToList(), ColumnCategories, a, ColumnTooltips);
                List<ColumnId> list;
                try
                {
                    frmChoosePropertiesCategory.HasDefault = true;
                    var dialogResult = frmChoosePropertiesCategory.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        list = new List<ColumnId>();
                        // Frozen columns go first in position order, followed by the dialog's
                        // result in its order.
                        foreach (var keyValuePair2 in dictionary)
                        {
                            list.Add(keyValuePair2.Value);
                        }

                        foreach (var tuple in frmChoosePropertiesCategory.result)
                        {
                            list.Add(tuple.Item1);
                        }
                    }
                    else
                    {
                        // Any result other than OK or Ignore returns without changing columns, and
                        // the finally block still disposes the dialog.
                        if (dialogResult != DialogResult.Ignore)
                        {
                            return;
                        }

                        list = new List<ColumnId>(DefaultSelection);
                    }

                    ApplyColumnOrder(list);
                }
                finally
                {
                    frmChoosePropertiesCategory.Dispose();
                }
            }
            catch (Exception error)
            {
                // Any failure while building the lists, running the dialog or applying the order
                // is logged and swallowed, so the grid keeps its previous layout.
                zalneBex.Logger.Main.Error(error);
            }
        }
    }
}
