// Stand-in for DevComponents DotNetBar (not served): the bar manager's layout text, which the report window copies
// (BackTestReportBase_Aggregate.GetLayoutDefinition). It holds what is set.
namespace DevComponents.DotNetBar
{
    public partial class DotNetBarManager
    {
        public string LayoutDefinition { get; set; } = "";
    }
}
