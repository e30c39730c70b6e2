/*
 * Lets the user choose, save and load which property columns the strategy results grid shows, and
 * in what order. The current layout is always read from the visible grid columns whose tag carries
 * a column ID, ordered by display index. Saving turns that ordered list into ints and writes it to
 * a file. Loading reads the ints back, casts them to properties and applies them through
 * SetColumnsLayout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using galdaLio;
using galdaLio.Strategies;
using IxroLio.UI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using IxroLio.Search.Engine;
using calneVo;
using System.Data;
using IxroLio.Search.UI.Resources;
using IxroLio.Search.UI.Controls;
using beeUI;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class CtlSimpleResultsList : UserControl
    {
        public void ChooseColumns()
        {
            // Keying by DisplayIndex makes Values come out in on-screen order: display indexes 3,
            // 0 and 1 yield the columns at 0, 1, 3. If two visible columns share a display index,
            // Add throws ArgumentException.
            var Selected = new SortedDictionary<int, StrategyContext.Properties>();
            // Hidden columns, and columns whose tag is not a GenericColumnTag with a column ID,
            // are left out of the current selection.
            foreach (var col in viewState.superGridControlStrat.PrimaryGrid.Columns.OfType<GridColumn>().Where(c => c.Visible))
                if ((col.Tag as GenericColumnTag)?.columnID != null)
                    Selected.Add(col.DisplayIndex, (StrategyContext.Properties)(col.Tag as GenericColumnTag).columnID);

            using (var Form = new frmChoosePropertiesCategory<StrategyContext.Properties>(
                Selected.Values.ToList(),
                StrategyContext.Categories,
                StrategyContext.PropertiesHeaders,
                StrategyContext.PropertiesTooltips))
            {
                Form.HasDefault = true;
                DialogResult Res = Form.ShowDialog();

                // A Retry result rebuilds the columns through BuildColumnProperties instead of
                // applying a chosen list.
                if (Res == System.Windows.Forms.DialogResult.Retry)
                    BuildColumnProperties();
                else if (Res == System.Windows.Forms.DialogResult.OK)
                {
                    var Values = new List<StrategyContext.Properties>();
                    // Only the property in Item1 of each returned tuple is kept, in the order the
                    // dialog returns them.
                    foreach (var p in Form.result)
                        Values.Add(p.Item1);

                    SetColumnsLayout(Values, true);
                }
            }
        }

        /// <summary>
        /// Load a layout from file
        /// </summary>
        public void LoadLayout()
        {
            object fileName = global::SearchPanels.ExpiryOptionsPanel.ShowOpenDialog(
                SearchUI.LoadResultsListText(),
                Global.layoutFolder,
                AutoBrief2.CtlCollectionEditor.ResolveText(typeof(DesignControls.CtlPayoffPreview), 2121843707, null, 6),
                19, '\u0019');
            // A cancelled dialog, a blank path or a non-string result leaves the layout unchanged.
            if (String.IsNullOrWhiteSpace(fileName as string))
                return;

            // Layout files hold the property values as plain ints. The pattern check below applies
            // nothing unless the load yields a List<int>.
            object layout = LoadSave.LoadFromFile<List<int>>((string)fileName);

            // If it's a list of ints, convert to List<StrategyContext.Properties>
            if (layout is List<int> intLayout)
            {
                var propLayout = new List<StrategyContext.Properties>();
                foreach (var i in intLayout)
                {
                    try
                    {
                        // Each stored int becomes a property value, kept in file order, so the
                        // column order in the file is the order passed to SetColumnsLayout.
                        var prop = (StrategyContext.Properties)i;
                        propLayout.Add(prop);
                    }
                    catch { }
                }

                SetColumnsLayout(propLayout, true);
            }
        }

        public void SaveLayout()
        {
            object fileName = AutoBrief.CtlAutoBriefItemEditor.ShowSaveDialog(
                SearchUI.LoadResultsListText(),
                Global.layoutFolder,
                AutoBrief2.CtlCollectionEditor.ResolveText(typeof(global::SearchPanels.SearchResultsView.AddFilterClosure), 2121843711, null, 2),
                852, 811);
            if (String.IsNullOrWhiteSpace(fileName as string))
                return;

            object layout = GetColumnsLayout();

            // Nothing is written if the current layout cannot be read as a property list.
            if (!(layout is List<StrategyContext.Properties>))
                return;

            var iValues = new List<int>();

            // Properties are stored by their underlying int value, which is the format LoadLayout
            // reads back.
            foreach (var p in (layout as List<StrategyContext.Properties>))
                iValues.Add((int)p);

            // When the write fails, the error dialog adds the last load error's extended message
            // if one is available.
            if (!LoadSave.SaveToFile<List<int>>(iValues, fileName as string))
            {
                var err = global::SearchPanels.MoneynessRangePanel.GetLastLoadError(697, 641) as Exception;
                if (err is Exception)
                    beeDialogs.ShowTaskError(SearchUI.LocalizedString19(), SearchUI.LocalizedString13() + err.ExtendedMessage(), true);
                else
                    beeDialogs.ShowTaskError(SearchUI.LocalizedString19(), SearchUI.LocalizedString13(), true);
            }
        }

        /// <summary>
        /// Uses the same visible, tagged, display-index-ordered rule as ChooseColumns, so a saved
        /// layout matches what the chooser shows as selected.
        /// </summary>
        public List<StrategyContext.Properties> GetColumnsLayout()
        {
            var Selected = new SortedDictionary<int, StrategyContext.Properties>();
            foreach (var col in viewState.superGridControlStrat.PrimaryGrid.Columns.OfType<GridColumn>().Where(c => c.Visible))
                if ((col.Tag as GenericColumnTag)?.columnID != null)
                    Selected.Add(col.DisplayIndex, (StrategyContext.Properties)(col.Tag as GenericColumnTag).columnID);

            return Selected.Values.ToList();
        }
    }
}
