namespace IxroLio.Workflow.Core.Resources
{
	internal static class ctlExecWorkflow
	{
		// Formats the text with one argument.
		internal static string ႠႤ<T, U>(T format, U arg, int a, int b)
		{
			return string.Format(format as string, arg);
		}
	}
}
