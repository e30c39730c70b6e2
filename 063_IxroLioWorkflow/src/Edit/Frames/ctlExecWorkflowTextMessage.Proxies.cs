namespace IxroLio.Workflow.Edit.Frames
{
    // The obfuscation table read by WorkflowOperatorClass.ToString is not in the source: it stands here unfilled.
    public partial class ctlExecWorkflowTextMessage
    {
        internal static char[] Ⴍ = new char[538];
    }
}
