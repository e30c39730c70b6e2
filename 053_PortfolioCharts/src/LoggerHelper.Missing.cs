namespace PortfolioCharts
{
    // The control box items' description PortfolioTabView's designer sets from its
    // resources (between the command parameter and the name, as the designers of 024 and 033 set the same items), which no file holds.
    internal partial class LoggerHelper
    {
        internal static void SetDescription<T0, T1>(T1 item, T0 text, int key1, int key2) where T0 : class where T1 : DevComponents.DotNetBar.BaseItem => item.Description = text as string;
    }
}
