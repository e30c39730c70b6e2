using DevComponents.DotNetBar.SuperGrid;
using galdaLio;

namespace Hedging.Controls
{
    internal sealed partial class OptionsSettingsView
    {
        // The body is in no file of the tree; written as the least its callers need (H4).
        private void UpdateRow(GridRow row, Security security)
        {
        }
    }
}
