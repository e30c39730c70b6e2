// Called by the simple chain (ChainGridPanel.SelectNearestStrike): the row shown at an index.
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Chain.Controls
{
    internal static partial class ChainHelpers
    {
        internal static GridContainer GetRowContainer<T0>(T0 panel, int index, int key, int salt) where T0 : GridPanel
        {
            return panel.GetRowFromIndex(index);
        }
    }
}
