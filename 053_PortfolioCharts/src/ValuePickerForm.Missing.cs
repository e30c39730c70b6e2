namespace PortfolioCharts
{
    // Whether the grid's editor is open, which PortfolioPartControl checks beside its
    // editor cell before it refreshes a cell, which no file holds.
    internal static partial class ValuePickerForm
    {
        internal static bool GetEditorActive<T0>(T0 grid, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl => grid.EditorActive;
    }
}
