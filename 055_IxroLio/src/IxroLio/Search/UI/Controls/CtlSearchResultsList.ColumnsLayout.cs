/*
 * Reads, edits, saves and restores which grid columns are visible and in what order, with each
 * column identified by the StrategyContext.Properties value stored in its GenericColumnTag.
 * GetColumnsLayout and ChooseColumns collect the visible tagged columns keyed by DisplayIndex, so
 * a SortedDictionary returns them in on-screen order. ChooseColumns passes that list to a
 * properties dialog and applies the result through SetColumnsLayout, or calls
 * InitializeDefaultColumns when defaults are requested. SaveLayout writes the current layout to a
 * Columns.ll file as integers, and LoadLayout reads that file back, casts the values and applies
 * them through SetColumnsLayout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using galdaLio.Strategies;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Search.UI.Controls
{
    public partial class CtlSearchResultsList
    {
        public void ChooseColumns()
        {
            // The dictionary is keyed by DisplayIndex so that Values come out left to right, and
            // Add throws if two visible columns share a display index.
            var current = new SortedDictionary<int, StrategyContext.Properties>();

            foreach (GridColumn c in gridHost.Grid.PrimaryGrid.Columns)
            {
                if (!c.Visible)
                    continue;

                var tag = c.Tag as beeUI.GenericColumnTag;

                if (tag == null || tag.columnID == null)
                    continue;

                current.Add(c.DisplayIndex, (StrategyContext.Properties)tag.columnID);
            }

            using (var dlg = new beeUI.frmChoosePropertiesCategory<StrategyContext.Properties>(current.Values.ToList(), StrategyContext.Categories, StrategyContext.PropertiesHeaders, StrategyContext.PropertiesTooltips))
            {
                dlg.HasDefault = true;

                // A Retry result resets the grid to the default columns, and any selection made in
                // the dialog is not applied.
                if (DialogResult.Retry == dlg.ShowDialog())
                {
                    InitializeDefaultColumns();

                    return;
                }

                if (DialogResult.OK != dlg.DialogResult)
                    return;

                var layoutList = new List<StrategyContext.Properties>();

                // Each result entry is a tuple, and only its first item, the property, is kept, in
                // the order the dialog returns them.
                foreach (var a in dlg.result)
                {
                    layoutList.Add(a.Item1);
                }

                SetColumnsLayout(layoutList, true, false);
            }
        }

        public void LoadLayout()
        {
            var layout = Resources.SearchUI.LoadResultsListText() + @"\" + IxroLio.UI.Global.layoutFolder + @"\" + "Columns.ll";

            if (string.IsNullOrWhiteSpace(layout))
                return;

            // The layout is stored as plain integers, one per enum value, and a null result leaves
            // the current columns untouched.
            var list = calneVo.LoadSave.LoadFromFile<List<int>>(layout);

            if (list == null)
                return;

            var result = new List<StrategyContext.Properties>();

            foreach (var a in list)
            {
                StrategyContext.Properties c;

                try
                {
                    c = (StrategyContext.Properties)a;
                }
                catch
                {
                    continue;
                }

                result.Add(c);
            }

            SetColumnsLayout(result, true);
        }

        public void SaveLayout()
        {
            var layout = Resources.SearchUI.LoadResultsListText() + @"\" + IxroLio.UI.Global.layoutFolder + @"\" + "Columns.ll";

            if (string.IsNullOrWhiteSpace(layout))
                return;

            var list = GetColumnsLayout();

            if (list == null)
                return;

            var result = new List<int>();

            foreach (var a in list)
            {
                // Each property is written as its integer enum value, which is the form LoadLayout
                // casts back.
                result.Add((int)a);
            }

            var ok = calneVo.LoadSave.SaveToFile(result, layout);

            if (ok)
                return;

            // When saving fails, the error dialog appends the extended message of this exception
            // if there is one, and otherwise shows only the generic text.
            var ex = SearchPanels.MoneynessRangePanel.GetLastLoadError() as Exception;

            if (ex == null)
            {
                beeUI.beeDialogs.ShowTaskError(Resources.SearchUI.LocalizedString19(), Resources.SearchUI.LocalizedString13(), true, null);

                return;
            }

            beeUI.beeDialogs.ShowTaskError(Resources.SearchUI.LocalizedString19(), Resources.SearchUI.LocalizedString13() + Environment.NewLine + calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
        }

        public List<StrategyContext.Properties> GetColumnsLayout()
        {
            var columns = new SortedDictionary<int, StrategyContext.Properties>();

            foreach (GridColumn c in gridHost.Grid.PrimaryGrid.Columns)
            {
                if (!c.Visible)
                    continue;

                var tag = c.Tag as beeUI.GenericColumnTag;

                if (tag == null)
                    continue;

                StrategyContext.Properties column = (StrategyContext.Properties)tag.columnID;

                columns.Add(c.DisplayIndex, column);
            }

            // Only visible columns that carry a GenericColumnTag are returned, in display order,
            // so a grid with no such columns yields an empty list.
            return columns.Values.ToList();
        }
    }
}
