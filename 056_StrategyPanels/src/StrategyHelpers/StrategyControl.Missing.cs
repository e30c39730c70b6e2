using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using beeUI;

namespace StrategyHelpers
{
    // The holder StrategyPanel2 names for its control set; no file holds it.
    internal static partial class StrategyControl
    {
        // StrategyPanel2's designer parts (_fui); no file declares it, its fields are the ones StrategyPanel2 and its
        // designer name, typed as the designer creates them.
        internal sealed class ControlSet
        {
            internal IContainer components;
            internal GroupPanel groupPanel;
            internal beeTableLayoutPanel leftTable;
            internal beeTableLayoutPanel rightTable;
            internal Label hintLabel;
            internal Label captionLabel;
            internal CheckBoxX infoCheckBox;
            internal CheckBoxX itmCheckBox;
            internal CheckBoxX atmCheckBox;
            internal ToolTip toolTip;
            internal StyleManagerAmbient styleAmbient;
        }
    }
}
