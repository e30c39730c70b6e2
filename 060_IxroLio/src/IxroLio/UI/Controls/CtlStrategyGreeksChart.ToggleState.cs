namespace IxroLio.UI.Controls
{
    public partial class CtlStrategyGreeksChart
    {
        internal sealed class ToggleState
        {
            internal bool IsEnabled;
        }
    }
}
