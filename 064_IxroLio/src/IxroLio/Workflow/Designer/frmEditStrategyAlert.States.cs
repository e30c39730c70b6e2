using System;
using beeUI;

namespace IxroLio.Workflow.Designer
{
    public partial class frmEditStrategyAlert : DevComponents.DotNetBar.Metro.MetroForm
    {
        // The state OnUnderlyingChanged/OnSecuritySelected (.5) hand to the strategy's run-once actions: once the added
        // options or futures are in, the operand's selectors are rebuilt for the chosen source (messages 1025/1026, WndProc).
        internal sealed class FuturesActionState
        {
            internal frmEditStrategyAlert Owner;
            internal WorkflowItemSource Source;

            internal void PostSourceMessage()
            {
                UIExtensions.PostMessage(Owner.alertOptions.handleRef, 1025u, (IntPtr)(int)Source, IntPtr.Zero);
            }
        }

        internal sealed class ItemSourceSenderB
        {
            internal frmEditStrategyAlert Owner;
            internal WorkflowItemSource Source;

            internal void PostSourceMessage()
            {
                UIExtensions.PostMessage(Owner.alertOptions.handleRef, 1026u, (IntPtr)(int)Source, IntPtr.Zero);
            }
        }
    }
}
