/*
 * Static forwarding helpers for the chart part control, each of which sets or reads one property
 * or calls one method on the object passed in. Every helper ignores its key and salt arguments
 * except SetGreeksColors, where the two values together choose which colour property is assigned.
 * The static constructor registers a resource resolver once, before the class is first used. The
 * class holds no shared state apart from the chartSeries field.
 */
namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
    {
        private System.Windows.Forms.DataVisualization.Charting.Series chartSeries;

        [System.Security.SecuritySafeCritical]
        static ChartPartControl()
        {
            // The runtime runs a static constructor once, before the first instance is created or
            // any static member is accessed, so the resolver is registered before any helper below
            // can run.
            SimulationOptions.RegisterResourceResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlVisible<T0>(T0 control, bool visible, char key, short salt) where T0 : System.Windows.Forms.Control
        {
            control.Visible = visible;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCapStyle<T0>(T0 capStyle, Nevron.GraphicsCore.CapStyle style, short key, char salt) where T0 : Nevron.GraphicsCore.NCapStyle
        {
            capStyle.Style = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetProjectionZoom<T0>(T0 projection, float zoom, int key, int salt) where T0 : Nevron.GraphicsCore.NProjection
        {
            projection.Zoom = zoom;
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddToolStripItems<T0>(T0 items, System.Windows.Forms.ToolStripItem[] newItems, int key, int salt) where T0 : System.Windows.Forms.ToolStripItemCollection
        {
            items.AddRange(newItems);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetNegativeValueColor<T0>(T0 legs, short key, int salt) where T0 : galdaLio.Portfolio.PortfolioViewLegs
        {
            return legs.NegativeValueColor;
        }

        [System.Security.SecuritySafeCritical]
        internal static void InvokeTimerWork<T0>(T0 riskReward, short key, int salt) where T0 : IxroLio.Payoff.Controls.ctlXHistoryRiskReward
        {
            riskReward.DoTimerWork();
        }

        [System.Security.SecuritySafeCritical]
        internal static byte GetRedComponent(ref System.Drawing.Color color, int key, char salt)
        {
            return color.R;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderTopWidth<T0>(T0 style, int width, short key, int salt) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderTopWidth = width;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetComboDrawMode<T0>(T0 comboBox, System.Windows.Forms.DrawMode drawMode, int key, int salt) where T0 : System.Windows.Forms.ComboBox
        {
            comboBox.DrawMode = drawMode;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTabBoxImage<T0>(T0 colorTable, System.Drawing.Color color, short key, short salt) where T0 : DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable
        {
            colorTable.Image = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetNotionalMode<T0>(T0 security, DataFeed.NotionalMode mode, int key, int salt) where T0 : galdaLio.Security
        {
            security.NotionalMode = mode;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetMontecarloDays<T0>(T0 data, char key, char salt) where T0 : galdaLio.Portfolio.PortfolioData
        {
            return data.MontecarloAnalysisDays;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGreeksColors<T0>(T0 settings, System.Drawing.Color color, char key, char salt) where T0 : galdaLio.Portfolio.PortfolioViewGreeksSettings
        {
            // The XOR of salt and key, minus 77, picks the target property. With key 'A' (65) and
            // salt 12, 65 ^ 12 = 77 gives case 0, which sets BackgroundTopColor. An XOR of 78
            // gives case 1, which sets DisabledColor. Any other pair falls through the switch and
            // leaves the settings unchanged.
            switch ((salt ^ key) - 77)
            {
                case 0:
                    settings.BackgroundTopColor = color;
                    break;
                case 1:
                    settings.DisabledColor = color;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static string CombinePath(string[] parts, char key, int salt)
        {
            // Path.Combine joins the parts in array order and inserts separators only where
            // needed. A null array or a null element throws, and a rooted part discards every part
            // before it.
            return System.IO.Path.Combine(parts);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsAfter(System.DateTime first, System.DateTime second, short key, char salt)
        {
            // The comparison is strict, so equal instants return false. DateTime comparison uses
            // ticks alone, so two values of different Kind compare as if they were in the same
            // zone.
            return first > second;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetExchangeMode<T0>(T0 exchangeInfo, galdaLio.Strategies.StrategyMonetaryExchangeMode mode, char key, char salt) where T0 : galdaLio.Strategies.StrategyMonetaryExchangeInfo
        {
            exchangeInfo.ExchangeMode = mode;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetCommitment<T0>(T0 data, short key, int salt) where T0 : galdaLio.Portfolio.PortfolioData
        {
            return data.Commitment;
        }
    }
}
