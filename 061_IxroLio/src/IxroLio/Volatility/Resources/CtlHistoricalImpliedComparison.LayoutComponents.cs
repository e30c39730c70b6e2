// The layout holder of the simplified skew view (CtlSkewnessSimplifiedView): its panels and components container,
// written from their uses there; no file of the part holds the class.
using System.ComponentModel;

namespace IxroLio.Volatility.Resources
{
    internal partial class CtlHistoricalImpliedComparison
    {
        internal sealed class LayoutComponents
        {
            internal DevComponents.DotNetBar.PanelEx MainPanel;

            internal DevComponents.DotNetBar.Controls.GroupPanel PrimaryGroupPanel;

            internal DevComponents.DotNetBar.Controls.GroupPanel SecondaryGroupPanel;

            internal IContainer Components;
        }
    }
}
