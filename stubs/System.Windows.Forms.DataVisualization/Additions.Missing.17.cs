// Stand-in for System.Windows.Forms.DataVisualization.Charting (the chart library): the horizontal line annotation
// 061's RealTimeVolatilityPanel.ValueSelection.cs names, modelled on VerticalLineAnnotation.
namespace System.Windows.Forms.DataVisualization.Charting
{
	public class HorizontalLineAnnotation : LineAnnotation
	{
	}
}
