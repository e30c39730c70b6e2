/*
 * Nested holder inside the main ribbon form that keeps a reference to a ribbon tab.
 */
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed class AboutPanelState
        {
            public DevComponents.DotNetBar.RibbonTabItem ChartTab;
        }
    }
}
