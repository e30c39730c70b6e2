// The designer step of the flatten dialog SecuritySelectionForm that sets
// its grid's row header offset: the panel's RowHeaderIndexOffset, which its other version's designer (SecuritySelectionForm.2)
// sets to the same 1 at the same step, after ReadOnly and before RowHeaderWidth. The trailing keys are obfuscation and are ignored.
using DevComponents.DotNetBar.SuperGrid;

namespace StrategyPanels
{
    partial class PriceFilterDialog
    {
        internal static void SetRowHeaderMetrics<T0>(T0 panel, int offset, int key1, char key2) where T0 : GridPanel
        {
            panel.RowHeaderIndexOffset = offset;
        }
    }
}
