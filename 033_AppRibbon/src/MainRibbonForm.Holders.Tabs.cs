// A field and two holders of the form that the start's code names and no file of the start's build holds,
// typed by their use. AboutTabPanel stands in other builds' field blocks (MainRibbonForm.118.cs, 20.3.cs; its type
// AboutPanelState is built): MainRibbonForm.SmileTab.cs registers the chart tab it builds there. ActiveTabHolder and
// RibbonTabHolder stand in no file: MainRibbonForm.WorkspaceTab.cs and MainRibbonForm.ExamplesTab.cs register the tabs they build there.

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        internal AboutPanelState AboutTabPanel;

        // The tab MainRibbonForm.WorkspaceTab.cs builds, registered before its panel and items.
        internal static class ActiveTabHolder
        {
            public static DevComponents.DotNetBar.RibbonTabItem CurrentTab;
        }

        // The examples tab (MainRibbonForm.ExamplesTab.cs BuildRibbonTabs13), registered before it is filled.
        internal static class RibbonTabHolder
        {
            public static DevComponents.DotNetBar.RibbonTabItem ExamplesTab;
        }
    }
}
