namespace IxroLio.Workflow.Designer
{
	public partial class ctlWorkflowList
	{
		// Its body is in no file: INT_Redraw calls it after the rows are refreshed; it repaints the designer, as the list's
		// other updates of the shown workflow do.
		private void RedrawDesigner()
		{
			this.FlowChart.Invalidate();
		}
	}
}
