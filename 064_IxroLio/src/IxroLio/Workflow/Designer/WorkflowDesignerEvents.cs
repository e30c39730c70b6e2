/*
 * Provides one static, process-wide save-changes event for workflow strategies. Handlers are added
 * and removed through lock-free accessors. FireOnWorkflowSaveChanges then calls the handlers
 * registered at that moment and ignores null contexts.
 */
using galdaLio.Strategies;
using System;

namespace IxroLio.Workflow.Designer
{
    #region Public class WorkflowDesignerEvents
    public static class WorkflowDesignerEvents
    {
        #region Private
        private static OnWorkflowSaveChangesDelegate _onWorkflowSaveChanges;
        #endregion

        #region Events
        public static event OnWorkflowSaveChangesDelegate OnWorkflowSaveChanges
        {
            add
            {
                var prev = _onWorkflowSaveChanges;
                OnWorkflowSaveChangesDelegate comparand;

                // Builds the new handler list from a snapshot and publishes it only if no other
                // thread has changed the field meanwhile. If one has, it retries with the newer
                // value.
                do
                {
                    comparand = prev;
                    var next = (OnWorkflowSaveChangesDelegate)Delegate.Combine(comparand, value);

                    prev = System.Threading.Interlocked.CompareExchange(ref _onWorkflowSaveChanges, next, comparand);
                }
                while (prev != comparand);
            }
            remove
            {
                var prev = _onWorkflowSaveChanges;
                OnWorkflowSaveChangesDelegate comparand;

                do
                {
                    comparand = prev;
                    // When the last handler is removed, Delegate.Remove returns null, so a later
                    // fire call does nothing.
                    var next = (OnWorkflowSaveChangesDelegate)Delegate.Remove(comparand, value);

                    prev = System.Threading.Interlocked.CompareExchange(ref _onWorkflowSaveChanges, next, comparand);
                }
                while (prev != comparand);
            }
        }
        #endregion

        #region Methods
        public static void FireOnWorkflowSaveChanges(StrategyContext strategy)
        {
            if (strategy == null)
                return;

            // The field is read once, so a handler removed on another thread during this call may
            // still run.
            _onWorkflowSaveChanges?.Invoke(strategy);
        }
        #endregion
    }
    #endregion
}
