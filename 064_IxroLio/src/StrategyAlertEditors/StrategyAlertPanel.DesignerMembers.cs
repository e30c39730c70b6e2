using System.Windows.Forms;
using IxroLio.Workflow;

namespace StrategyAlertEditors
{
    // The properties panel's members the workflow designer (ctlFlowChartDesigner) uses, typed by its calls.
    internal sealed partial class StrategyAlertPanel
    {
        // The panel holding the item's editors (enabled only for executors with trades).
        internal Control EditorPanel => this;

        // The edited item's name, shown in the designer's status line.
        internal string Title => EditedItem != null ? EditedItem.Name : string.Empty;

        internal bool ReadOnly { get; set; }
    }
}
