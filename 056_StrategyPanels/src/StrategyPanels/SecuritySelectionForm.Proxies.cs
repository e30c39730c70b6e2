using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;

namespace StrategyPanels
{
    // Proxy called through this form by the value-at-risk settings panel.
    internal sealed partial class SecuritySelectionForm : MetroForm
    {
        // Puts the caret back at the start of the input, as 064's ResetInput of the same name does.
        internal static void ResetInput<T>(T control) where T : VisualControlBase
        {
            control.ResetInputPosition();
        }
    }
}
