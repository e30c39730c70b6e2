/*
 * Two methods of the chart tab each switch a set of ribbon items between two opposite groups,
 * chosen by whether a selector's SelectedIndex is 1, and then redraw the tab. Each method first
 * checks that every item it touches exists, so calling it before those controls are set does
 * nothing.
 */
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class ChartTabItem
        {
            ///////////////////////////////////////////////////////
            /// <summary>
            /// This method refreshes the visibility of the parameters option relationships
            /// </summary>
            public void UpdateStrategyRibbon()
            {
                // If any item or the tab itself is missing, the method ends before anything
                // changes, so there is never a partial visibility update or a refresh.
                if ((null == ChartTypeItem))
                    return;
                if ((null == BuyLegItem))
                    return;
                if ((null == SellLegItem))
                    return;
                if ((null == RangeItem))
                    return;
                if ((null == DetailItem))
                    return;
                if ((null == ScenarioPanel))
                    return;
                if ((null == ChartPanel))
                    return;
                if (null == RibbonTab)
                    return;

                //
                if (ChartTypeItem.SelectedIndex == 1)
                {
                    // Index 1 shows the range, detail and chart group and hides the buy leg, sell
                    // leg and scenario group, so the two groups are always set opposite each
                    // other.
                    RangeItem.Visible = DetailItem.Visible = ChartPanel.Visible = true;
                    BuyLegItem.Visible = SellLegItem.Visible = ScenarioPanel.Visible = false;
                }
                else
                {
                    // Every other index, including -1 when nothing is selected, takes this branch
                    // and shows the leg and scenario group instead.
                    RangeItem.Visible = DetailItem.Visible = ChartPanel.Visible = false;
                    BuyLegItem.Visible = SellLegItem.Visible = ScenarioPanel.Visible = true;
                }
                //
                RibbonTab.Refresh();
            }

            ///////////////////////////////////////////////////////
            /// <summary>
            /// This method refreshes the visibility of the parameters option relationships
            /// </summary>
            public void UpdateAlertRibbon()
            {
                // This uses the same all-or-nothing guard as the strategy update, over the alert
                // items set below.
                if ((null == ChartStyleItem))
                    return;
                if ((null == CallItem))
                    return;
                if ((null == DividendPanel))
                    return;
                if ((null == DatePanel))
                    return;
                if ((null == ExpiryPanel))
                    return;
                if ((null == ExpiryItem))
                    return;
                if ((null == ApplyItem))
                    return;
                if (null == RibbonTab)
                    return;

                //
                if (ChartStyleItem.SelectedIndex == 1)
                {
                    DatePanel.Visible = ExpiryPanel.Visible = ApplyItem.Visible = true;
                    CallItem.Visible = DividendPanel.Visible = ExpiryItem.Visible = false;
                }
                else
                {
                    // Any index other than 1 shows the call, dividend and expiry items, and the
                    // tab is refreshed after either branch.
                    DatePanel.Visible = ExpiryPanel.Visible = ApplyItem.Visible = false;
                    CallItem.Visible = DividendPanel.Visible = ExpiryItem.Visible = true;
                }
                //
                RibbonTab.Refresh();
            }
        }
    }
}
