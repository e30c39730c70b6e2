using DevComponents.DotNetBar;
namespace beeOptimizer
{
	public partial class ResultAnalyzer : RibbonForm
	{
	}
}
