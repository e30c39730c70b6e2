/*
 * Two methods switch between alternative sets of three panels on the chart tab, each driven by the
 * selected index of a combo. Each returns without changing anything if its combo, any of its six
 * panels or the tab is null. Index 1 selects one set; every other index selects the other set. The
 * tab is then refreshed.
 */
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class ActionPanelGroup
		{
			//Public Methods 
			public void ApplyTabLayout()
			{
				if (FirstPeriodCombo == null)
				{
					return;
				}
				if (OrderPanel == null)
				{
					return;
				}
				if (TradePanel == null)
				{
					return;
				}
				if (StrikePanel == null)
				{
					return;
				}
				if (ExpiryPanel == null)
				{
					return;
				}
				if (ChartPanel == null)
				{
					return;
				}
				if (ReversePanel == null)
				{
					return;
				}
				if (ChartTab == null)
				{
					return;
				}

				if (FirstPeriodCombo.SelectedIndex == 1)
				{
					// Index 1 shows the strike, expiry and reverse panels; any other index shows
					// the order, trade and chart panels instead.
					OrderPanel.Visible = TradePanel.Visible = ChartPanel.Visible = false;
					StrikePanel.Visible = ExpiryPanel.Visible = ReversePanel.Visible = true;
				}
				else
				{
					StrikePanel.Visible = ExpiryPanel.Visible = ReversePanel.Visible = false;
					OrderPanel.Visible = TradePanel.Visible = ChartPanel.Visible = true;
				}

				ChartTab.Refresh();
			}

			public void ApplyChartLayout()
			{
				if (SecondPeriodCombo == null)
				{
					return;
				}
				if (SignalPanel == null)
				{
					return;
				}
				if (SpreadPanel == null)
				{
					return;
				}
				if (OptionsPanel == null)
				{
					return;
				}
				if (PricePanel == null)
				{
					return;
				}
				if (ChartPanel2 == null)
				{
					return;
				}
				if (ColumnPanel == null)
				{
					return;
				}
				if (ChartTab == null)
				{
					return;
				}

				if (SecondPeriodCombo.SelectedIndex == 1)
				{
					// Index 1 shows the options, price and column panels; any other index shows
					// the signal, spread and second chart panels.
					OptionsPanel.Visible = PricePanel.Visible = ColumnPanel.Visible = true;
					SignalPanel.Visible = SpreadPanel.Visible = ChartPanel2.Visible = false;
				}
				else
				{
					OptionsPanel.Visible = PricePanel.Visible = ColumnPanel.Visible = false;
					SignalPanel.Visible = SpreadPanel.Visible = ChartPanel2.Visible = true;
				}

				ChartTab.Refresh();
			}
		}
	}
}
