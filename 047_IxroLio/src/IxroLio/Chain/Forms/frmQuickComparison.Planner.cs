// The proxies the what-if snapshots window
// (FrmWhatIfPlanSnapshots, ctlWhatIfPlanner, WhatIfPlanGrid) calls; the chain controls' other proxies stand in ChainBlob.Proxies.cs.
using System.Drawing;

namespace IxroLio.Chain.Forms
{
    internal sealed partial class frmQuickComparison
    {
        internal static int Luminance(Color color, int key, int salt)
        {
            return calneVo.Extensions.Luminance(color);
        }

        // The planner's designer calls below stand where ctlWhatIfPlanner.cs's plain designer block sets the same
        // PrimaryGrid properties in the same order: RowHeaderIndexOffset, ShowCheckBox; the last, after
        // ShowTreeButton, is the panel's one int property that follows it in that order, VirtualRowHeight.
        internal static void SetGridPanelIndex<T0>(T0 panel, int value, int key, char salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.RowHeaderIndexOffset = value;
        }

        internal static void SetContainerFlag<T0>(T0 container, bool value, char key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(object)container).ShowCheckBox = value;
        }

        internal static void SetGridPanelHeight<T0>(T0 panel, int value, int key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.VirtualRowHeight = value;
        }

        // The Description column of a plan element (WhatIfPlanGrid): the element's one text member.
        internal static string GetSecurityName<T0>(T0 element, int key, char salt) where T0 : galdaLio.WhatIf.WhatIfPlanElement
        {
            return element.SecurityName;
        }

        // Shows a message box (title, text), as 009's ShowMessageForm does with the same arguments.
        internal static System.Windows.Forms.Form ShowMessage<T0, T1, T2>(T2 title, T0 message, bool modal, T1 owner, int key = 0, int salt = 0) where T0 : class where T1 : System.Windows.Forms.IWin32Window where T2 : class
        {
            return beeUI.beeDialogs.ShowTaskMessage(title as string, message as string, modal, owner);
        }
    }
}
