/*
 * Nested helper classes of the ribbon form hold references to ribbon tabs, bars and buttons, and
 * refresh their checked, enabled and visible states from a ctlStrategy. Each update method returns
 * at once when the strategy is null and skips any button field that is null, so any field may be
 * left unassigned. BacktestPanel turns one comparison index into the state of four mode buttons.
 * BacktestTab works out whether Clear is enabled from the strategy's open positions, then sets the
 * snapshots button. BackstageTab and ButtonBar only hold references.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.UI;
using galdaLio;

namespace App.Ribbon {
	internal sealed partial class MainRibbonForm : RibbonForm 
	{
		internal sealed partial class AlertRibbonBar
		{
			/// <summary>
			/// Export's checked state is the GetToggleState result. Refresh is enabled only while
			/// the current view is TabViewChart, and its checked state follows TriggerLevelsOpened
			/// whether or not it is enabled.
			/// </summary>
			public void ApplyTriggerState(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				if (p == null)
					return;

				if (ExportButton != null)
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetChecked(ExportButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetToggleState(p, 511, 429), 188, 153);

				// Returning here keeps the Export update above independent of whether
				// RefreshButton exists.
				if (RefreshButton == null)
					return;

				RefreshButton.Enabled = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.GetCurrentView(p, 849, '\u0316') == IxroLio.Payoff.Controls.ctlChartsCompound.CurrentViewEnum.TabViewChart;
				RefreshButton.Checked = p.TriggerLevelsOpened;
			}
		}

		internal sealed class BacktestPanel
		{
			public RibbonTabItem ModeTab;
			public ButtonItem ModeOneButton;
			public ButtonItem ModeTwoButton;
			public ButtonItem ModeThreeButton;
			public ButtonItem ModeFourButton;
			public ButtonItem ChartsButton;
			public ButtonItem ExtraButton;

			public void UpdateModeButtons(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				if (p == null)
					return;

				// Only ChartsButton is touched here; the mode buttons are handled by
				// UpdateModeStates.
				if (ChartsButton != null)
					ChartsButton.Checked = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetChartsState(p, 648, 709);
			}

			public void UpdateModeStates(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				if (p == null)
					return;

				// The index is read once and compared with 0 to 3, so at most one mode button ends
				// up checked. Index 2 checks ModeThreeButton and passes false for the others; an
				// index outside 0 to 3 unchecks all four.
				int index = global::App.Ribbon.SuperGridPanel.GetComparisonIndex(p, 829, '\u0354');

				if (ModeOneButton != null)
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetChecked(ModeOneButton, index == 0, 859, 894);

				if (ModeTwoButton != null)
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetChecked(ModeTwoButton, index == 1, 917, 944);

				if (ModeThreeButton != null)
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetChecked(ModeThreeButton, index == 2, 51, 22);

				if (ModeFourButton != null)
					ModeFourButton.Checked = index == 3;
			}
		}

		internal sealed class BackstageTab
		{
			public RibbonTabItem Tab;
		}

		internal sealed class BacktestTab
		{
			public RibbonTabItem ReportTab;
			public ButtonItem SnapshotsButton;
			public ButtonItem ExportButton;
			public ButtonItem ReportsButton;
			public ButtonItem ClearButton;
			public RibbonBar ReportBar;

			public void UpdateReportButtons(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				if (p == null)
					return;

				if (ExportButton != null)
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetChecked(ExportButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetToggleState(p, 995, 945), 682, 655);

				// The whole report bar is enabled only when the strategy has basket trades.
				if (ReportBar != null)
					ReportBar.Enabled = p.HasBasketTrades;
			}

			public void RefreshReportItems(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				if (p == null)
					return;

				if (ReportBar != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.SetControlVisible(ReportBar, brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.GetReportState(p, '\u0099', 204), '\u0003', 11);

					// The Reports button's enabled state changes only when both visibility checks
					// pass; otherwise it keeps its previous state.
					if (ReportsButton != null
						&& brameDor.frmCalcoliRapidi.IsItemVisible(ReportsButton, '8', '\u0011')
						&& brameDor.Resources.Forms.frmMainImages.IsControlVisible(ReportBar, 631, '\u024C'))
					{
						brameDor.Resources.Forms.frmUIPreview.SetItemEnabled(ReportsButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetReportsEnabled(p, 521, 575), 212, '\u00CA');
					}
				}

				if (ClearButton != null)
				{
					// Reads the strategy's securities in their listed order. If there is no
					// securities view or no list, Clear is disabled and the snapshot step below
					// still runs.
					List<Security> securities = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetSecuritiesView<AbstractPartControl>(p, '\u011C', 352)?.GetOrderedSecuritiesList();
					if (securities == null)
					{
						brameDor.Resources.Forms.frmUIPreview.SetItemEnabled(ClearButton, false, 234, '\u00F4');
						goto UpdateSnapshots;
					}

					// Clear ends up enabled only when at least one position is open and every open
					// position is an option. With options of quantity 2 and -1 and a stock of
					// quantity 0, the stock is skipped, the count is 2 and Clear is enabled.
					// Adding a stock of quantity 5 disables it.
					int optionCount = 0;
					foreach (Security security in securities)
					{
						// Null entries, disposed securities and those whose absolute quantity is
						// below double.Epsilon count as closed and are ignored.
						if (security == null
							|| global::App.Ribbon.BinaryExtensions.IsSecurityDisposed(security, 382, '\u012B')
							|| brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.AbsoluteValue(brameDor.Resources.Forms.Ribbon.RibbonTPOImages.GetQuantity(security, 943, '\u03DF'), '\u0330', 792) < double.Epsilon)
						{
							continue;
						}

						// A single open non-option position disables Clear at once and goes on to
						// the snapshot refresh below.
						if (!(security is Option))
						{
							brameDor.Resources.Forms.frmUIPreview.SetItemEnabled(ClearButton, false, 605, '\u0243');
							goto UpdateSnapshots;
						}

						optionCount++;
					}

					brameDor.Resources.Forms.frmUIPreview.SetItemEnabled(ClearButton, optionCount > 0, 129, '\u009F');
				}

				// Every path through the Clear logic, including a null ClearButton, reaches this
				// label.
				UpdateSnapshots:
				if (SnapshotsButton == null)
					return;

				// If any link in the chain is null, the flag is null and the comparison is false,
				// so the button is disabled and also unchecked, because Checked copies Enabled.
				bool? flag = ((AbstractPartControl)p)?.Strategy?.Settings?.SnapshotsEnabled;
				SnapshotsButton.Enabled = flag == true;
				SnapshotsButton.Checked = SnapshotsButton.Enabled;
			}
		}

		internal sealed partial class ButtonBar
		{
			public RibbonTabItem MainTab;
			public ButtonItem RunButton;
			public ButtonItem PrimaryItem;
			public ButtonItem PauseButton;
			public ButtonItem ResetButton;
			public ButtonItem AltResetItem;
			public ButtonItem OptionsItem;
			public ButtonItem ExportItem;
			public RibbonBar BasketRibbonBar;
			public RibbonBar ChainRibbonBar;
			public ButtonItem PreviewItem;
			public ButtonItem FilterButton;
			public ButtonItem DetailItem;
			public ButtonItem ExtraItem;
		}
	}
}
