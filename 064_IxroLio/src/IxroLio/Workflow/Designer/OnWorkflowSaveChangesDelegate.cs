using galdaLio.Strategies;

namespace IxroLio.Workflow.Designer
{
    // Handler of WorkflowDesignerEvents.OnWorkflowSaveChanges: gets the strategy whose workflows were saved.
    public delegate void OnWorkflowSaveChangesDelegate(StrategyContext strategy);
}
