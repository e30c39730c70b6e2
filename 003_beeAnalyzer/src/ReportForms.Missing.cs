// The advanced property grid form the chart reports open on their chart (new
// MyPropertygridFormAdvanced(chart).Show()): no file holds it; it is the property grid form (MyPropertygridForm) on the
// object it is given, the least its callers need.
namespace beeAnalyzer
{
    public partial class MyPropertygridFormAdvanced : MyPropertygridForm
    {
        public MyPropertygridFormAdvanced(object obj) : base(obj)
        {
        }
    }
}
