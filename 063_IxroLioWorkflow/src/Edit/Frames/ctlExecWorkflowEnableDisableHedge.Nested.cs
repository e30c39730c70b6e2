/*
 * Declares two nested reference holders for the hedge editor frame: a class grouping a label, an
 * integer input, a check box and two group panels, and a struct carrying a component container;
 * neither adds behavior.
 */
using System.ComponentModel;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using IxroLio.Workflow.Diagram;

namespace IxroLio.Workflow.Edit.Frames
{
    public partial class ctlExecWorkflowEnableDisableHedge : IxroLio.Workflow.Edit.Frames.ctlWorkflowItemBaseEditor
    {
        internal sealed class HedgeEditorControls
        {
            internal global::System.Windows.Forms.Label label;
            internal global::DevComponents.Editors.IntegerInput integerInput;
            internal global::DevComponents.DotNetBar.Controls.CheckBoxX checkBox;
            internal global::DevComponents.DotNetBar.Controls.GroupPanel groupPanel;
            internal global::DevComponents.DotNetBar.Controls.GroupPanel secondGroupPanel;
            /// <summary>
            /// The empty constructor leaves all five fields null.
            /// </summary>
            internal HedgeEditorControls()
            {
            }
        }
        /// <summary>
        /// Auto layout lets the runtime choose field order.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ComponentsHolder
        {
            internal System.ComponentModel.IContainer components;
        }
    }
}
