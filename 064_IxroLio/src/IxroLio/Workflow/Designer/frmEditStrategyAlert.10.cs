/*
 * Holds small static pass-through helpers for the alert-editing form and a struct grouping its
 * grid, menu items, separator and panel. The helpers set a tab index, read a Tag, read the admin
 * flag and save a workflow item in binary form.
 */
using calneVo;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IxroLio.Workflow.Core;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IxroLio.Workflow.Designer
{
    public partial class frmEditStrategyAlert : MetroForm
    {
        #region Methods
        private static void SetControlTabIndex<T>(T sender, int index) where T : Control
        {
            sender.TabIndex = index;
        }
        private static object GetTag<T>(T sender) where T : Nevron.UI.WinForm.Controls.NLightUIObject
        {
            return sender.Tag;
        }
        private static bool CheckAdminAccess()
        {
            return UserInfo.Admin;
        }
        private static bool SaveWorkflowItem<T, U>(U item, T properties) where T : class where U : WorkflowItem
        {
            // With `as string`, any properties value that is not a string reaches SaveToFileBinary
            // as null.
            return item.SaveToFileBinary(properties as string);
        }
        #endregion

        #region Nested types
        /// <summary>
        /// Auto layout lets the runtime order the fields in memory, so this struct cannot be
        /// marshalled to unmanaged code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct FormControls
        {
            internal IContainer components;
            internal beeSuperGrid superGrid;
            internal ToolStripMenuItem menuItemPrimary;
            internal ToolStripMenuItem menuItemSecondary;
            internal ToolStripMenuItem menuItemTertiary;
            internal ToolStripMenuItem menuItemQuaternary;
            internal ToolStripSeparator menuSeparator;
            internal ToolStripMenuItem menuItemExtra;
            internal PanelEx panel;
        }
        #endregion
    }
}
