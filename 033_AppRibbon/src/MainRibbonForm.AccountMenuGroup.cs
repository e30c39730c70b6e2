/*
 * Keeps the account ribbon's toggle buttons in step with a watchlist control and the order manager
 * obtained from it. UpdateWatchlistItems reads each option and writes it into the matching button,
 * skipping any button that is null. The summary bar is shown when a ctlBaseOrderManager is
 * obtained and hidden otherwise. AboutMenuGroup enables the pairs button only while InstanceCounts
 * holds more than one entry.
 */
using System.Windows.Forms;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class AccountMenuGroup
		{
			public void UpdateWatchlistItems(ctlWatchlist p)
			{
				// A null watchlist returns before any button is touched, so every button keeps its
				// earlier state, including the summary bar's visibility.
				if (p == null)
				{
					return;
				}
				if (this.ExportButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetChecked<ButtonItem>(this.ExportButton, SoundSettingsControl.GetWatchlistOption<ctlWatchlist>(p, 'ͫ', 809), 765, 728);
				}
				// The "as" cast yields null for any result that is not a ctlBaseOrderManager,
				// which sends control to the branch that hides the summary bar.
				ctlBaseOrderManager ctlBaseOrderManager = brameDor.Resources.Forms.FrmSettings.GetOrderManager<ctlWatchlist>(p, 441, 'Ə') as ctlBaseOrderManager;
				if (ctlBaseOrderManager != null)
				{
					if (this.SummaryBar != null)
					{
						brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.SetVisible<Control>(this.SummaryBar, true, '\u0008', 1);
					}
					if (this.ChartGroupButton != null)
					{
						brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetChecked<ButtonItem>(this.ChartGroupButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.GetGroupOption<ctlBaseOrderManager>(ctlBaseOrderManager, 1010, 944), 484, 449);
					}
					if (this.OrderManagerButton != null)
					{
						brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetChecked<ButtonItem>(this.OrderManagerButton, brameDor.frmAbout.GetOrderManagerOption<ctlBaseOrderManager>(ctlBaseOrderManager, 'ȉ', 'ț'), 356, 321);
					}
					if (this.ApplyAllButton != null)
					{
						brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetChecked<ButtonItem>(this.ApplyAllButton, brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetApplyAllOption<ctlBaseOrderManager>(ctlBaseOrderManager, 637, 604), 344, 381);
					}
					if (this.FilterCancelledButton != null)
					{
						// These three buttons take their state straight from order manager
						// properties rather than through the generic SetChecked helper.
						this.FilterCancelledButton.Checked = ctlBaseOrderManager.StatusFilterCancelled;
					}
					if (this.FilterRejectedButton != null)
					{
						this.FilterRejectedButton.Checked = ctlBaseOrderManager.StatusFilterRejected;
					}
					if (this.CloseButton != null)
					{
						this.CloseButton.Checked = ctlBaseOrderManager.LegendVisible;
					}
				}
				else if (this.SummaryBar != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.SetVisible<Control>(this.SummaryBar, false, 'Ĩ', 289);
				}
				// Set in both branches, because this state comes from the watchlist itself and not
				// from the order manager.
				if (this.ImportButton != null)
				{
					this.ImportButton.Checked = p.MicroChartVisible;
				}
			}
		}

		internal sealed class AboutMenuGroup
		{
			public void ApplyPairsButtonState()
			{
				if (this.PairsButton != null)
				{
					ButtonItem buttonItem = this.PairsButton;
					// Enabled only when the count exceeds 1: with one entry the button is
					// disabled, and with two or more it is enabled.
					int count = MainRibbonForm.InstanceCounts.Count;
					int num = 1;
					brameDor.Resources.Forms.frmUIPreview.SetEnabled<BaseItem>(buttonItem, count > num, 871, '\u0379');
				}
			}

			public RibbonTabItem PairsTab;

			public ButtonItem PairsButton;
		}
	}
}
