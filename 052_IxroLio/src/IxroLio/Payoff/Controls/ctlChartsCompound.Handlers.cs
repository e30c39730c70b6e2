// Event handlers of ctlChartsCompound that its designer (.5) and InitOpenInterestView/InitGammaExposureView hook and no piece
// holds. The three tab-changing handlers do the one step their fields pin: the views are built on demand by the messages
// 1026-1034 (WndProc, .2), which nothing else posts, so a tab about to be shown posts the message of the view it holds
// (the tab-to-view map of GetCurrentPayoffPagerItem, SaveAsImage and the designer).
using DevComponents.DotNetBar;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlChartsCompound
    {
        // the pager (ChartControls.MainTabControl)
        private void HandleTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
        {
            if (e.NewValue == OpenInterestTab)
                PostPayoffMessage1031();
            else if (e.NewValue == GammaExposureTab)
                PostGreeksMessage(ChartControls.InnerTabControl.SelectedTabIndex);
            else if (e.NewValue == ChartControls.FifthTabItem)
                PostHistoryMessage(MainTabs.SelectedTabIndex);
            else if (e.NewValue == ChartControls.SecondTabItem)
                PostPayoffMessage1032();
            else if (e.NewValue == ChartControls.EighthTabItem)
                PostPayoffMessage1033();
            else if (e.NewValue == ChartControls.FirstTabItem)
                PostPayoffMessage1034();
        }

        // the greeks tabs (ChartControls.InnerTabControl)
        private void HandlePayoffTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
        {
            if (e.NewValue == SimplePayoffTab)
                PostGreeksMessage(0);
            else if (e.NewValue == ChartControls.SeventhTabItem)
                PostGreeksMessage(1);
            else if (e.NewValue == ChartControls.SixthTabItem)
                PostGreeksMessage(2);
        }

        // the history tabs (MainTabs)
        private void HandleGammaTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
        {
            if (e.NewValue == ChartControls.ThirdTabItem)
                PostHistoryMessage(0);
            else if (e.NewValue == ChartControls.FourthTabItem)
                PostHistoryMessage(1);
        }

        private void PostGreeksMessage(int index)
        {
            if (index == 0)
                PostPayoffMessage1028();
            else if (index == 1)
                PostPayoffMessage1029();
            else if (index == 2)
                PostPayoffMessage1030();
        }

        private void PostHistoryMessage(int index)
        {
            if (index == 0)
                PostPayoffMessage1026();
            else if (index == 1)
                PostPayoffMessage1027();
        }

        // These bodies are not pinned by any caller (the views' settings and view-changed events): they do nothing.
        private void OnOpenInterestSettingsChanged(object sender, System.EventArgs e)
        {
        }

        private void OnGammaExposureSettingsChanged(object sender, System.EventArgs e)
        {
        }
    }
}
