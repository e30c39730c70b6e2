using System.Drawing;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Strategy.Resources
{
    // The proxy holder the strategy pieces call (StrategyPartControl, StrategyPanel3, SecurityPickerForm, ...); no file holds
    // it. Here only the state SecurityPickerForm keeps in it (its proxy members come with the proxies).
    internal static partial class ctlTrades_it
    {
        // SecurityPickerForm's parts and state: the fields its designer creates and its handlers read and set.
        [StructLayout(LayoutKind.Auto)]
        internal struct ControlSet
        {
            internal Color NegativeColor;
            internal Color PositiveColor;
            internal bool HandleChanges;
            internal bool AllowSplit;
            internal PanelEx Panel;
            internal ButtonX CreateButton;
            internal ButtonX SplitButton;
            internal GridColumn NameColumn;
        }
    }
}
