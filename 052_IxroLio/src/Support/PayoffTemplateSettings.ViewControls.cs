// Greeks charts that ctlChartsCompound creates, stores in its PayoffTemplateSettings.ViewControls and reads back under
// these names (the holder did not declare them).
namespace Support
{
    internal sealed partial class PayoffTemplateSettings
    {
        internal sealed partial class ViewControls
        {
            internal IxroLio.UI.Controls.CtlStrategyGreeksChart GreeksAtNowChart;
            internal IxroLio.UI.Controls.CtlStrategyGreeksChart TrackedGreeksChart;
        }
    }
}
