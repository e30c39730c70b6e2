/*
 * Sets a style property on a DotNetBar input button or a chart template, each only when the two
 * key arguments XOR to a fixed value; otherwise nothing changes.
 */
namespace PortfolioCharts
{
    internal sealed partial class SecurityFactory : SecurityPricer
    {
        [System.Security.SecuritySafeCritical]
        internal static void ApplyButtonShortcut<T0>(T0 settings, DevComponents.DotNetBar.eShortcut shortcut, short firstKey, short secondKey) where T0 : DevComponents.Editors.InputButtonSettings
        {
            // For example, firstKey 100 and secondKey 29 give 121, so the shortcut is assigned.
            if ((firstKey ^ secondKey) == 121)
            {
                settings.Shortcut = shortcut;
            }
        }
        [System.Security.SecuritySafeCritical]
        internal static void ApplyGridColor<T0>(T0 template, System.Drawing.Color color, char firstKey, int secondKey) where T0 : galdaLio.Strategies.PayoffChartTemplate
        {
            // The char is promoted to int before the XOR, so a key of 'A' (65) needs secondKey 22.
            if ((secondKey ^ firstKey) == 87)
            {
                template.GridColor = color;
            }
        }
    }
}
