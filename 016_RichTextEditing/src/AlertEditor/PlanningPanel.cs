// Missing class of this namespace, written from its callers (EditorControl): the editor's toolbar and menu items, and a proxy wrapper.
using System.Windows.Forms;

namespace AlertEditor
{
    internal static class PlanningPanel
    {
        internal static string CombinePath<T0, T1>(T0 first, T1 second, int key, int check) where T0 : class where T1 : class => string.Concat((string)(object)first, (string)(object)second);

        internal sealed class ToolbarControls
        {
            internal bool IsDirty;
            internal RichTextBoxHost Dialogs;
            internal ToolStrip MainToolStrip;
            internal ToolStripComboBox PlanComboBox;
            internal ToolStripButton OpenButton;
            internal ToolStripButton NewButton;
            internal ToolStripButton DeleteButton;
            internal ToolStripButton RunButton;
            internal ToolStripButton ExportButton;
            internal ToolStripSeparator FirstSeparator;
            internal ToolStripSeparator SecondSeparator;
            internal ToolStripSeparator ThirdSeparator;
            internal ToolStripSeparator FourthSeparator;
            internal ToolStripMenuItem FileMenuItem;
            internal ToolStripMenuItem ViewMenuItem;
            internal ToolStripMenuItem ToolsMenuItem;
            internal ToolStripMenuItem HelpMenuItem;
            internal ToolStripMenuItem ExportMenuItem;
            internal ToolStripMenuItem PrintMenuItem;
            internal ToolStripMenuItem CloseMenuItem;
        }
    }
}
