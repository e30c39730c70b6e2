/*
 * Keeps ribbon tabs, buttons and numeric inputs in small classes nested in MainRibbonForm, and
 * copies the state of a control onto them. UpdateOrderFilterState reads flags from a
 * ctlBaseOrderManager. UpdateSpreadViewState reads the view, pair and level settings from a
 * ctlSpreadViewControl. NewsPanel.UpdateButtonStates needs no source and simply resets its
 * buttons. Every field is public and starts null, so each update checks every item before using it
 * and skips the ones not yet assigned; nothing is cached, and each call reads its source again.
 */
using System.Windows.Forms;
using lorriTix;
using brameDor;
using brameDor.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class NewsPanel
		{
			/// <summary>
			/// Passes false to SetButtonState for the load, save and refresh buttons and clears
			/// Checked on the filter and clear buttons. It reads no other state, so calling it
			/// again gives the same result.
			/// </summary>
			public void UpdateButtonStates()
			{
				if (this.LoadButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.LoadButton, false, 1012, 977);
				}
				if (this.SaveButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.SaveButton, false, 1017, 988);
				}
				if (this.RefreshButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.RefreshButton, false, 54, 19);
				}
				if (this.FilterButton != null)
				{
					this.FilterButton.Checked = false;
				}
				if (this.ClearButton != null)
				{
					this.ClearButton.Checked = false;
				}
			}
		}

		internal sealed class ActiveSearchType
		{
			/// <summary>
			/// This is the only member of the class and starts null until it is assigned.
			/// </summary>
			public RibbonTabItem StrategyTab;
		}

		internal sealed class ButtonStyle
		{
			/// <summary>
			/// On a null manager it returns at once and leaves every item as it was. Otherwise the
			/// filter, apply and secondary buttons get booleans computed from p through helper
			/// calls. RejectedFilterItem and LegendItem copy StatusFilterRejected and LegendVisible
			/// directly from p.
			/// </summary>
			public void UpdateOrderFilterState(ctlBaseOrderManager p)
			{
				if (p == null)
				{
					return;
				}
				if (this.OrderFilterButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.OrderFilterButton, RibbonIcebergStrategyTrades.GetOrderManagerFlag<ctlBaseOrderManager>(p, 594, 528), 428, 393);
				}
				if (this.OrderApplyButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.OrderApplyButton, frmAbout.GetOrderManagerState<ctlBaseOrderManager>(p, ',', '>'), 407, 434);
				}
				if (this.OrderSecondaryButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.OrderSecondaryButton, FrmNotifyFeatureTriggerLevels.GetOrderManagerOption<ctlBaseOrderManager>(p, 612, 581), 809, 780);
				}
				if (this.ActiveFilterItem != null)
				{
					this.ActiveFilterItem.Checked = RibbonIcebergStrategyTrades.GetOrderManagerFlag<ctlBaseOrderManager>(p, 644, 711);
				}
				if (this.RejectedFilterItem != null)
				{
					this.RejectedFilterItem.Checked = p.StatusFilterRejected;
				}
				if (this.LegendItem != null)
				{
					this.LegendItem.Checked = p.LegendVisible;
				}
			}

			/// <summary>
			/// These references start null, which is why UpdateOrderFilterState checks each one
			/// before use.
			/// </summary>
			public RibbonTabItem OrderTab;

			public ButtonItem OrderSaveButton;

			public ButtonItem OrderLoadButton;

			public ButtonItem OrderFilterButton;

			public ButtonItem OrderApplyButton;

			public ButtonItem OrderSecondaryButton;

			public ButtonItem ActiveFilterItem;

			public ButtonItem RejectedFilterItem;

			public ButtonItem LegendItem;
		}

		internal sealed class ButtonItems
		{
			/// <summary>
			/// On a null p it returns with no change. Each view button compares the current
			/// TCointergationView with one value. While the view stays the same, at most one of
			/// ShowChart, Watchlist, Scan, Pairs and Backtest is passed true; for example, with
			/// Zscore only WatchlistButton gets true.
			/// </summary>
			public void UpdateSpreadViewState(ctlSpreadViewControl p)
			{
				ctlSpreadViewControl.ZScoreLevelType zscoreLevelType;
				if (p == null)
				{
					return;
				}
				if (this.MainBar != null)
				{
					// The && stops before IsFromWatchlist is read when the first pair lookup
					// returns null, so a missing pair gives false instead of an exception.
					RibbonIcebergStrategyComparison.SetControlState<Control>(this.MainBar, RibbonChart_it.GetCointegrationPair<ctlSpreadViewControl>(p, 618, 615) != null && RibbonChart_it.GetCointegrationPair<ctlSpreadViewControl>(p, 783, 770).IsFromWatchlist, 'À', 201);
				}
				if (this.ShowChartButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.ShowChartButton, RibbonTPOImages.GetCointegrationView<ctlSpreadViewControl>(p, 400, 461) == TCointergationView.PricesOrLevels, 700, 665);
				}
				if (this.WatchlistButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.WatchlistButton, RibbonTPOImages.GetCointegrationView<ctlSpreadViewControl>(p, 633, 548) == TCointergationView.Zscore, 214, 243);
				}
				if (this.ScanButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.ScanButton, RibbonTPOImages.GetCointegrationView<ctlSpreadViewControl>(p, 399, 466) == TCointergationView.R2AndVR, 749, 712);
				}
				if (this.PairsButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.PairsButton, RibbonTPOImages.GetCointegrationView<ctlSpreadViewControl>(p, 460, 401) == TCointergationView.StationarityPvalues, 617, 588);
				}
				if (this.BacktestButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.BacktestButton, RibbonTPOImages.GetCointegrationView<ctlSpreadViewControl>(p, 582, 539) == TCointergationView.CordiTestRej, 350, 379);
				}
				// HedgeButton is updated only when both the pair and its assets actions exist.
				// Otherwise it keeps whatever state it had before.
				if (this.HedgeButton != null && RibbonChart_it.GetCointegrationPair<ctlSpreadViewControl>(p, 365, 352) != null && chartBacktest.GetAssetsActions<CointegrationPair>(RibbonChart_it.GetCointegrationPair<ctlSpreadViewControl>(p, 967, 970), 12, 52) != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.HedgeButton, RibbonIcebergStrategyHedgingSettings.HasAssetsActions<AssetsActionsClass>(chartBacktest.GetAssetsActions<CointegrationPair>(RibbonChart_it.GetCointegrationPair<ctlSpreadViewControl>(p, 806, 811), 861, 869), 823, 888), 309, 272);
				}
				if (this.DetailsButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.DetailsButton, DataManager.GetBacktestFlag<ctlSpreadViewControl>(p, 718, 672), 66, 103);
				}
				if (this.ExportButton != null)
				{
					RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.ExportButton, ThemePickerControl.ReadCrosshairState<ctlSpreadViewControl>(p, 615, 531), 851, 886);
				}
				// The threshold inputs are filled from p's upper and lower levels whatever the
				// level type is. The switch below only decides whether they can be edited.
				if (this.UpperThresholdInput != null)
				{
					RibbonBroker.SetInputValue<DoubleInput>(this.UpperThresholdInput, frmCalcoliRapidi.GetUpperLevel<ctlSpreadViewControl>(p, 867, 810), 279, 'Ű');
				}
				if (this.LowerThresholdInput != null)
				{
					RibbonBroker.SetInputValue<DoubleInput>(this.LowerThresholdInput, RibbonChartImages.GetLowerLevel<ctlSpreadViewControl>(p, 444, 391), 125, '\u001A');
				}
				// The level type picks which of ActiveButton, ReportButton and ReloadButton is on
				// and whether the thresholds are enabled. A value outside the three cases leaves
				// all five items untouched.
				zscoreLevelType = RibbonOverSpreadView.GetZScoreLevelType<ctlSpreadViewControl>(p, 178, '·');
				switch (zscoreLevelType)
				{
				// In the ZScore case, ActiveButton and ReportButton go through SetButtonState,
				// while the other two cases write Checked directly. Both threshold inputs are
				// disabled.
				case ctlSpreadViewControl.ZScoreLevelType.ZScore:
					if (this.ActiveButton != null)
					{
						RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.ActiveButton, true, 678, 643);
					}
					if (this.ReportButton != null)
					{
						RibbonIcebergStrategyGeneral.SetButtonState<ButtonItem>(this.ReportButton, false, 658, 695);
					}
					if (this.ReloadButton != null)
					{
						this.ReloadButton.Checked = false;
					}
					if (this.UpperThresholdInput != null)
					{
						this.UpperThresholdInput.Enabled = false;
					}
					if (this.LowerThresholdInput != null)
					{
						this.LowerThresholdInput.Enabled = false;
					}
					break;
				// In the Profit case only ReportButton is checked, and both threshold inputs stay
				// disabled.
				case ctlSpreadViewControl.ZScoreLevelType.Profit:
					if (this.ActiveButton != null)
					{
						this.ActiveButton.Checked = false;
					}
					if (this.ReportButton != null)
					{
						this.ReportButton.Checked = true;
					}
					if (this.ReloadButton != null)
					{
						this.ReloadButton.Checked = false;
					}
					if (this.UpperThresholdInput != null)
					{
						this.UpperThresholdInput.Enabled = false;
					}
					if (this.LowerThresholdInput != null)
					{
						this.LowerThresholdInput.Enabled = false;
					}
					break;
				// In the Manual case ReloadButton is checked and both threshold inputs are
				// enabled. This is the only case in which the inputs are editable.
				case ctlSpreadViewControl.ZScoreLevelType.Manual:
					if (this.ActiveButton != null)
					{
						this.ActiveButton.Checked = false;
					}
					if (this.ReportButton != null)
					{
						this.ReportButton.Checked = false;
					}
					if (this.ReloadButton != null)
					{
						this.ReloadButton.Checked = true;
					}
					if (this.UpperThresholdInput != null)
					{
						this.UpperThresholdInput.Enabled = true;
					}
					if (this.LowerThresholdInput != null)
					{
						this.LowerThresholdInput.Enabled = true;
					}
					break;
				}
			}

			/// <summary>
			/// Every field starts null until assigned, and UpdateSpreadViewState checks each one,
			/// so a partly filled set is handled.
			/// </summary>
			public RibbonTabItem MainTab;

			public RibbonBar MainBar;

			public ButtonItem ShowChartButton;

			public ButtonItem WatchlistButton;

			public ButtonItem ScanButton;

			public ButtonItem PairsButton;

			public ButtonItem BacktestButton;

			public ButtonItem HedgeButton;

			public ButtonItem ExportButton;

			public ButtonItem DetailsButton;

			public ButtonItem ActiveButton;

			public ButtonItem ReportButton;

			public ButtonItem ReloadButton;

			/// <summary>
			/// It is declared as beeDoubleInput but passed to SetInputValue&lt;DoubleInput&gt;, so
			/// the type must convert to DoubleInput.
			/// </summary>
			public beeDoubleInput LowerThresholdInput;

			public beeDoubleInput UpperThresholdInput;
		}

		/// <summary>
		/// The class holds the monitor tab and three buttons and has no methods of its own.
		/// </summary>
		internal sealed class AccountTabSection
		{
			public RibbonTabItem MonitorTab;

			public ButtonItem AlertsButton;

			public ButtonItem ScanMonitorButton;

			public ButtonItem MonitorDetailsButton;
		}

		internal sealed partial class CointegrationRibbonBinder
		{
			/// <summary>
			/// These public fields hold a tab and its two buttons and start null until assigned.
			/// </summary>
			public RibbonTabItem GroupTab;

			public ButtonItem GroupFirstButton;

			public ButtonItem GroupSecondButton;
		}
	}
}
