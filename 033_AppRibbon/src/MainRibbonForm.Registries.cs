// Holders the start's code names and no file holds: the ribbon items the tab builders register so that
// later code reaches them, typed by their use.
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        // The cointegration tab's items (BuildRibbon16, MainRibbonForm.CointegrationTab.cs).
        internal static class ItemRegistry
        {
            public static RibbonTabItem CointegrationTab;
            public static ButtonItem CointegrationView0Button;
            public static ButtonItem CointegrationView1Button;
            public static ButtonItem CointegrationView2Button;
            public static ButtonItem CointegrationView3Button;
            public static ButtonItem CointegrationView4Button;
            public static ButtonItem AlertsButton;
            public static RibbonBar AlertsBar;
            public static ButtonItem CrosshairButton;
            public static ButtonItem LinkedZoomButton;
            public static ButtonItem AutoLevelsButton;
            public static ButtonItem OptimizedLevelsButton;
            public static ButtonItem ManualLevelsButton;
            public static beeDoubleInput HighLevelInput;
            public static beeDoubleInput LowLevelInput;
        }

        // The strategy tab's items (InitializeRibbonMenus, MainRibbonForm.StrategyRibbonMenus.cs).
        internal static class RibbonItemRegistry
        {
            public static RibbonTabItem StrategyTab;
            public static ButtonItem SpeechSettingsButton;
            public static ButtonItem MessageSettingsButton;
            public static ButtonItem AlertSettingsButton;
            public static ButtonItem WindowSettingsButton;
            public static ButtonItem MonitorButton;
            public static ButtonItem CrosshairButton;

            // One index selects which of the four settings buttons is checked (0 speech, 1 messages,
            // 2 alerts, 3 window), as the other build's strategy ribbon does (NewsPanel2.UpdateButtonStates).
            public static void RefreshStrategyRibbon(ctlStrategy p)
            {
                if (p == null)
                {
                    return;
                }
                int index = p.ComparisonStrategyIndex;
                if (SpeechSettingsButton != null)
                {
                    SpeechSettingsButton.Checked = index == 0;
                }
                if (MessageSettingsButton != null)
                {
                    MessageSettingsButton.Checked = index == 1;
                }
                if (AlertSettingsButton != null)
                {
                    AlertSettingsButton.Checked = index == 2;
                }
                if (WindowSettingsButton != null)
                {
                    WindowSettingsButton.Checked = index == 3;
                }
            }
        }
    }
}
