// Members of the workflow tab that its own code and the forward test panel
// (ForwardTestUi.ControlHelpers) call and no file holds, written from their callers.
namespace App.ForwardCurves
{
    internal sealed partial class WorkflowPanel
    {
        // Whether the tab is in use (set when it is built, cleared when it is emptied): the forward test reads it.
        public bool IsActive
        {
            get { return isActive; }
        }

        // After the steps are loaded again, the step shown gets back the zoom stored for it (100% when none is stored).
        private void REBUILD_Zoom()
        {
            if (this.designer.Document == null) return;
            if (this.designer.Workflow is IxroLio.Workflow.WorkflowItem item)
            {
                this.designer.Document.Zoom = zooms.TryGetValue(item.ID, out float zoom) ? zoom : 1F;
            }
        }
    }
}
