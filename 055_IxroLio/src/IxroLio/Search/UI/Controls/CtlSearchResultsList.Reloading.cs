/*
 * Routes each reload step of the results list to one helper call: refreshing and reloading both
 * update the virtual rows, the three rebuild steps each reselect the found row, and page layout
 * auto-sizes the columns.
 */
using System.Windows.Forms;

namespace IxroLio.Search.UI.Controls
{
    public partial class CtlSearchResultsList : UserControl
    {
        private void RefreshResults()
        {
            UpdateVirtualRows();
        }

        private void InitializeStrategy()
        {
            CreateStrategy();
        }

        private void HandleSearchCompleted()
        {
            // A finished search only sorts the results; this method does not update the virtual
            // rows itself.
            SortResults();
        }

        private void ReloadResults()
        {
            UpdateVirtualRows();
        }

        private void RebuildItemTree()
        {
            SelectFoundRow();
        }

        private void RebuildColumns()
        {
            SelectFoundRow();
        }

        private void RebuildGroups()
        {
            SelectFoundRow();
        }

        private void ApplyPageLayout()
        {
            AutoSizeColumnsSafe();
        }
    }
}
