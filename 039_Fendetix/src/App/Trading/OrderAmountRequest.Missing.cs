namespace App.Trading
{
    internal sealed partial class OrderAmountRequest
    {
        /// <summary>The account tabs' panel and tab control (AccountsTabsControl's designer creates them).</summary>
        internal sealed class TabPanelHost
        {
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal DevComponents.DotNetBar.SuperTabControl TabControl;
        }
    }
}
