using System;
using IxroLio.Workflow;
using IxroLio.Workflow.Diagram;

namespace StrategyAlertEditors
{
    // The condition editor's members the workflow designer (ctlFlowChartDesigner) uses, typed by its calls.
    internal sealed partial class StrategyAlertEditor
    {
        private event EventHandler<EventArgs> ValueChanged;
        private event EventHandler<EventArgs> StatusChanged;

        // The decision node being edited (its text follows the edit on every tick) and its condition: setting the
        // condition fills the controls from it (PopulateEditor); ReloadCondition writes them back into it.
        internal RhomboidNode Node
        {
            get { return alertState.SelectedNode; }
            set { alertState.SelectedNode = value; }
        }

        internal WorkflowCondition Condition
        {
            get { return alertState.PrimaryCondition; }
            set
            {
                alertState.PrimaryCondition = value;
                PopulateEditor();
            }
        }

        internal Designer DiagramDesigner
        {
            get { return alertState.Designer; }
            set { alertState.Designer = value; }
        }

        // True while the editor holds changes not yet applied to the node.
        internal bool IsReady
        {
            get { return alertState.AllowEdit; }
        }

        private bool readOnly;

        internal bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                SetReadOnly(value);
            }
        }

        internal void AddValueChanged(EventHandler<EventArgs> handler)
        {
            ValueChanged += handler;
        }

        internal void AddStatusChanged(EventHandler<EventArgs> handler)
        {
            StatusChanged += handler;
        }

        // Drops the pending edit (the designer's OnPropertiesCleared restores the node's label).
        internal void RaiseValueChanged()
        {
            alertState.AllowEdit = false;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        // Applies the pending edit (the designer's OnPropertiesChanged reloads Condition and copies it onto the node).
        internal void RefreshCondition()
        {
            alertState.AllowEdit = false;
            StatusChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
