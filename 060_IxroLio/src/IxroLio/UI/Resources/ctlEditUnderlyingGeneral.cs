using System.ComponentModel;
using DevComponents.DotNetBar;
using beeUI;
using IxroLio.UI.Controls;

namespace IxroLio.UI.Resources
{
    // Written from its callers: frmSelectOptions keeps its designer controls in this holder. The class's .resx is not
    // in the source.
    internal sealed partial class ctlEditUnderlyingGeneral
    {
        internal sealed class DesignerControls
        {
            internal IContainer Components;
            internal beeTableLayoutPanel TableLayout;
            internal CtlChainPreview ChainPreview;
            internal RibbonControl Ribbon;
            internal RibbonPanel RibbonPanel;
        }
    }
}
