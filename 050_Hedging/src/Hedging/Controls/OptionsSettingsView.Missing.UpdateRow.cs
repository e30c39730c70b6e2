using DevComponents.DotNetBar.SuperGrid;
using galdaLio;

namespace Hedging.Controls
{
    internal sealed partial class OptionsSettingsView
    {
        // The body is in no file of the tree; this is the least its callers need.
        private void UpdateRow(GridRow row, Security security)
        {
        }
    }
}
