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

        internal static void RefreshControlLayout<T0>(T0 control, int key1, char key2) where T0 : System.Windows.Forms.Control
        {
            control.SuspendLayout();
        }

        internal static void SetShortcut<T0>(T0 settings, DevComponents.DotNetBar.eShortcut shortcut, int key1, int key2) where T0 : DevComponents.Editors.InputButtonSettings
        {
            settings.Shortcut = shortcut;
        }
    }
}
