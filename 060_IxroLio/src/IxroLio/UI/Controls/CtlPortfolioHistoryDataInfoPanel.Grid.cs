using System.IO;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataInfoPanel
    {
        // The row whose cell is being edited, or null while no editor is open.
        internal static GridRow GetEditorRow<T0>(T0 grid, int key1, int key2) where T0 : SuperGridControl
        {
            return grid.EditorActive ? grid.ActiveRow : null;
        }

        internal static string JoinPathOrText(string path, string text, int key1, char key2)
        {
            return string.IsNullOrEmpty(text) ? path : Path.Combine(path, text);
        }
    }
}
