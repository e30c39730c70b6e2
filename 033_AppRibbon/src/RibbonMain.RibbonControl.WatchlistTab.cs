/*
 * Declares a nested holder whose one field references a ribbon tab item.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        internal sealed class ReportGroup
        {
            public DevComponents.DotNetBar.RibbonTabItem Tab;
        }
    }
}
