using System;
using IxroLio.Workflow;
using IxroLio.Workflow.Diagram;

namespace StrategyAlertEditors
{
    // The condition editor's members the workflow designer (ctlFlowChartDesigner) uses, written from its calls.
    // ReloadCondition stands in for StrategyAlertEditor.cs's (left out, needs alertState): drop this one when that file comes in.
    internal sealed partial class StrategyAlertEditor
    {
        private event EventHandler<EventArgs> ValueChanged;
        private event EventHandler<EventArgs> StatusChanged;

        // The decision node being edited and its condition.
        internal RhomboidNode Node { get; set; }
        internal WorkflowCondition Condition { get; set; }
        internal Designer DiagramDesigner { get; set; }
        // True while the editor holds changes not yet applied to the node.
        internal bool IsReady { get; set; }
        internal bool ReadOnly { get; set; }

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
            IsReady = false;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        // Applies the pending edit (the designer's OnPropertiesChanged copies Condition onto the node).
        internal void RefreshCondition()
        {
            IsReady = false;
            StatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ReloadCondition()
        {
        }
    }
}
