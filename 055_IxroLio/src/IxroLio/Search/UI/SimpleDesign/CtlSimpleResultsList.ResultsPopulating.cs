/*
 * Collects the result items tagged on the rows of the filters grid into a LookupTables instance
 * and writes them to a file. The rows are read first, then a save dialog supplies the file name,
 * and saving happens only when that name is non-empty.
 */
using System;
using System.Windows.Forms;

using IxroLio.Search.Engine.Model;
using IxroLio.Search.Engine.Model.SecurityTypes;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.Engine;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class CtlSimpleResultsList : UserControl
    {
        /// <summary>
        /// Collects the result items shown in the grid and saves them to a file chosen by the user.
        /// </summary>
        private void PopulateResults(object sender, EventArgs e)
        {
            LookupTables tables = new LookupTables();

            foreach (GridElement element in global::SearchPanels.SearchEditorPanel.GetGridRows<GridContainer>(IxroLio.Search.UI.AutoBrief2.CtlCollectionEditor.GetPrimaryGridPanel<SuperGridControl>(viewState.FiltersGrid, 511, 404), 431, 477))
            {
                // The as cast yields null for a row whose tag is not a ResultItem.
                ResultItem item = global::SearchPanels.StrategyEditorControl.GetGridElementTag<GridElement>(element, 'į', 319) as ResultItem;

                // The type check also rejects null, so such rows are skipped.
                if (item is ResultItem)
                    tables.Items.Add(item);
            }

            // The dialog opens in the filters folder.
            string fileName = IxroLio.Search.UI.AutoBrief.CtlAutoBriefItemEditor.ShowSaveDialog<string, string, string>(global::SearchPanels.StrategyEditorControl2.DecodeStringEntry(4, typeof(global::SearchPanels.SearchResultsGrid.ResourceKey), null, 1048178574), IxroLio.UI.Global.filtersFolder, IxroLio.Search.UI.AutoBrief2.CtlCollectionEditor.ResolveText(typeof(global::SearchPanels.MainRibbonForm), 2121843707, null, 6), 366, 273);

            // A null or empty name discards the collected items and writes nothing.
            if (string.IsNullOrEmpty(fileName))
                return;

            // Save still runs when no row matched, with an empty Items list.
            tables.Save(fileName);
        }
    }
}
