namespace beeAnalyzer
{
	public partial class BackTestReport_Monthly : BackTestReportBase_Signal
	{
	}
}
