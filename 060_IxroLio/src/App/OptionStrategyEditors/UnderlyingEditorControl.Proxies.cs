using System.Drawing;

namespace App.OptionStrategyEditors
{
    // Colour proxy: the table that maps its keys to a colour is not in the source, so it gives no colour.
    internal partial class UnderlyingEditorControl
    {
        internal static Color GetStatusColor(int key1, int key2)
        {
            return Color.Empty;
        }
    }
}
