using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace beeAnalyzer
{
    public partial class BackTestReport_Time : global::beeAnalyzer.BackTestReportBase_Signal
    {
    }
}
