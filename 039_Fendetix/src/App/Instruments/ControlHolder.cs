/*
 * Bundles a table layout panel, an ambient style manager and a tooltip as three fields.
 */
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;

namespace App.Instruments
{
    internal sealed class ControlHolder
    {
        internal beeTableLayoutPanel layoutPanel;

        internal StyleManagerAmbient styleManager;

        internal ToolTip toolTip;
    }
}
