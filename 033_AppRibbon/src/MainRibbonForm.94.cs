/*
 * Ribbon event handlers that push a changed setting into the active watchlist's order manager or
 * the implied-compare control, then reflect the result back onto a ribbon item. The filter
 * handlers share one pattern: look up the watchlist, get its order manager, write the inverse of a
 * value read from that manager, then copy a manager property into the item's Checked state. The
 * nested context classes carry what their handlers need (the owning form, specific ribbon items,
 * chart selections) as public fields, which must be set before the handlers run.
 * ChartSelectionContext hands itself to a WatchlistCapture so that a later call can load the
 * stored selections into a newly created watchlist view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Volatility.Controls.Charts;
using brameDor;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private sealed partial class FilterHandlers
		{
			internal void UpdateLegendItem(object sender, EventArgs e)
			{
				// A missing watchlist and a null result from GetOrderManager are handled the same
				// way: orderManager ends up null and the handler changes nothing.
				dalmeRel.ctlWatchlist watchlist = Owner.GetWatchlist();
				DataFeed.ctlBaseOrderManager orderManager;
				if (watchlist == null)
				{
					orderManager = null;
				}
				else
				{
					orderManager = ComponentHelpers.GetOrderManager<dalmeRel.ctlWatchlist>(watchlist, 847, 787);
				}

				if (orderManager != null)
				{
					// The checkbox is set from LegendVisible after this call, so the ribbon shows
					// the manager's state rather than the item's own click state.
					brameDor.Properties.Resources.ToggleLegend<DataFeed.ctlBaseOrderManager>(orderManager, '΅', 924);
					LegendItem.Checked = orderManager.LegendVisible;
				}
			}

			internal void UpdateWaitingItem(object sender, EventArgs e)
			{
				dalmeRel.ctlWatchlist watchlist = Owner.GetWatchlist();
				DataFeed.ctlBaseOrderManager orderManager;
				if (watchlist == null)
				{
					orderManager = null;
				}
				else
				{
					orderManager = ComponentHelpers.GetOrderManager<dalmeRel.ctlWatchlist>(watchlist, 18, 78);
				}

				if (orderManager != null)
				{
					// The value written is the negation of what the getter returns. For example,
					// if the getter yields true, false is passed on. MenuItemTwo then copies
					// StatusFilterWaiting from the manager.
					RibbonIcebergStrategyWhatIf.SetStatusFilterWaiting<DataFeed.ctlBaseOrderManager>(orderManager, !CtlSettingsSpeech.IsStatusFilterActive<DataFeed.ctlBaseOrderManager>(orderManager, 'Ƃ', 506), 304, 380);
					MenuItemTwo.Checked = orderManager.StatusFilterWaiting;
				}
			}

			internal void UpdatePartiallyFilledItem(object sender, EventArgs e)
			{
				dalmeRel.ctlWatchlist watchlist = Owner.GetWatchlist();
				DataFeed.ctlBaseOrderManager orderManager;
				if (watchlist == null)
				{
					orderManager = null;
				}
				else
				{
					orderManager = ComponentHelpers.GetOrderManager<dalmeRel.ctlWatchlist>(watchlist, 427, 503);
				}

				if (orderManager != null)
				{
					// This uses the same read-negate-write pattern as the other filter handlers.
					// The checked state comes from StatusFilterPartiallyFilled, whatever value the
					// setter leaves there.
					RibbonIcebergOptionsEvaluator3D.SetStatusFilters<DataFeed.ctlBaseOrderManager>(orderManager, !RibbonOverSpreadWatchlist.GetEditableState<DataFeed.ctlBaseOrderManager>(orderManager, 866, '̳'), 352, 270);
					MenuItemThree.Checked = orderManager.StatusFilterPartiallyFilled;
				}
			}

			internal void UpdateFilledItem(object sender, EventArgs e)
			{
				dalmeRel.ctlWatchlist watchlist = Owner.GetWatchlist();
				DataFeed.ctlBaseOrderManager orderManager;
				if (watchlist == null)
				{
					orderManager = null;
				}
				else
				{
					orderManager = ComponentHelpers.GetOrderManager<dalmeRel.ctlWatchlist>(watchlist, 775, 859);
				}

				if (orderManager != null)
				{
					// The item is checked from StatusFilterFilled, read back after the write.
					RibbonIcebergStrategyCharts.SetStatusFilterFilled<DataFeed.ctlBaseOrderManager>(orderManager, !RibbonIcebergStrategyWhatIf.GetStatusFilterFilled<DataFeed.ctlBaseOrderManager>(orderManager, 31, 32), 820, '̕');
					FilledItem.Checked = orderManager.StatusFilterFilled;
				}
			}

			internal void UpdateCancelledItem(object sender, EventArgs e)
			{
				dalmeRel.ctlWatchlist watchlist = Owner.GetWatchlist();
				DataFeed.ctlBaseOrderManager orderManager;
				if (watchlist == null)
				{
					orderManager = null;
				}
				else
				{
					orderManager = ComponentHelpers.GetOrderManager<dalmeRel.ctlWatchlist>(watchlist, 79, 19);
				}

				if (orderManager != null)
				{
					// CancelledItem mirrors StatusFilterCancelled on the manager after the new
					// value is written.
					RibbonOverSpreadScanner.SetStatusFilterCancelled<DataFeed.ctlBaseOrderManager>(orderManager, !MainWindowWorkspace.GetStatusFilterCancelled<DataFeed.ctlBaseOrderManager>(orderManager, 'ɨ', 583), 'ć', 382);
					CancelledItem.Checked = orderManager.StatusFilterCancelled;
				}
			}

			internal void UpdateRejectedItem(object sender, EventArgs e)
			{
				dalmeRel.ctlWatchlist watchlist = Owner.GetWatchlist();
				DataFeed.ctlBaseOrderManager orderManager;
				if (watchlist == null)
				{
					orderManager = null;
				}
				else
				{
					orderManager = ComponentHelpers.GetOrderManager<dalmeRel.ctlWatchlist>(watchlist, 861, 769);
				}

				if (orderManager != null)
				{
					// MenuItemSix is synced from StatusFilterRejected once the call returns.
					RibbonIcebergOptionsEvaluator3D.SetStatusFilters<DataFeed.ctlBaseOrderManager>(orderManager, !CtlSettingsSpeech.IsStatusFilterActive<DataFeed.ctlBaseOrderManager>(orderManager, 'ǽ', 388), 694, 729);
					MenuItemSix.Checked = orderManager.StatusFilterRejected;
				}
			}
		}

		/// <summary>
		/// Holds the owning form and the chart selections that a delayed callback later applies to
		/// a new watchlist view.
		/// </summary>
		private sealed class ChartSelectionContext
		{
			public MainRibbonForm Owner;

			public DataFeed.ChartSelectionList Selections;

			internal void OpenSymbolPicker()
			{
				// The capture object keeps this context and reads Context.Selections only when
				// ApplySelections runs. Any change to Selections made before then is therefore
				// picked up.
				WatchlistCapture capture = new WatchlistCapture();
				capture.Context = this;
				capture.Watchlist = Owner.CreateWatchlistView();
				if (capture.Watchlist != null)
				{
					// The callback is scheduled only when CreateWatchlistView returned a view.
					// With a null view nothing is loaded.
					FrmSettings.InvokeDelayed<Action>(200, new Action(capture.ApplySelections), 'Į', 361);
				}
			}
		}

		/// <summary>
		/// Pairs the watchlist view with the context so the delayed Action has both without extra
		/// parameters.
		/// </summary>
		private sealed class WatchlistCapture
		{
			public dalmeRel.ctlWatchlist Watchlist;

			public ChartSelectionContext Context;

			internal void ApplySelections()
			{
				frmAbout.LoadSymbols<dalmeRel.ctlWatchlist, DataFeed.ChartSelectionList>(Watchlist, Context.Selections, true, 182, 243);
			}
		}

		/// <summary>
		/// Owner and both button items must be assigned before either handler fires, because the
		/// handlers dereference them without null checks.
		/// </summary>
		private sealed class RibbonTabContext
		{
			public ButtonItem SymbolOneItem;

			public ButtonItem SymbolTwoItem;

			public MainRibbonForm Owner;

			internal void UpdateSymbolOne(object sender, EventArgs e)
			{
				ctlImpliedCompare compare = Owner.GetImpliedCompare() as ctlImpliedCompare;
				if (compare == null)
				{
					return;
				}

				// Each early return leaves Symbol1 and the button text unchanged.
				if (TradingSettingsPanel.IsControlReady<Control>(compare, 937, 948))
				{
					return;
				}

				if (TradingSettingsPanel.IsControlReady<Control>(compare, 937, 949))
				{
					return;
				}

				// The data feed is chosen from the control's current symbol selection. A result
				// that is not an IDataFeed stops the handler.
				DataFeed.IDataFeed dataFeed = DataFeedGridForm.SelectDataFeedFor<DataFeed.SymbolSelection>(RibbonIcebergStrategyVolatilitySkew.GetSymbolSelection<ctlImpliedCompare>(compare, 923, 940), 501, 457) as DataFeed.IDataFeed;
				if (dataFeed == null)
				{
					return;
				}

				// Multiple selections are requested, but only the first one is used further down.
				// A non-List result or an empty list ends the handler with nothing changed.
				List<DataFeed.SymbolSelection> selections = dataFeed.SelectSymbols(DataFeed.SymbolSelectionFlags.ReturnMultipleSelections, RibbonIcebergStrategyVolatilitySkew.GetSymbolSelection<ctlImpliedCompare>(compare, 311, 256), null) as List<DataFeed.SymbolSelection>;
				if (selections == null || selections.Count < 1)
				{
					return;
				}

				// Stops when comparing the first selection with null reports true.
				if (frmAccountsDetails.AreSymbolSelectionsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(selections[0], null, 238, 143))
				{
					return;
				}

				// The control is updated first, then the button text is set to the selection's
				// Name and redrawn so the ribbon shows the new symbol.
				compare.Symbol1 = selections[0];
				SymbolOneItem.Text = selections[0].Name;
				SymbolOneItem.Refresh();
			}

			/// <summary>
			/// Does the same as UpdateSymbolOne but targets Symbol2 and SymbolTwoItem. Its feed
			/// lookup goes through a different helper.
			/// </summary>
			internal void UpdateSymbolTwo(object sender, EventArgs e)
			{
				ctlImpliedCompare compare = Owner.GetImpliedCompare() as ctlImpliedCompare;
				if (compare == null)
				{
					return;
				}

				if (TradingSettingsPanel.IsControlReady<Control>(compare, 223, 194))
				{
					return;
				}

				if (TradingSettingsPanel.IsControlReady<Control>(compare, 112, 108))
				{
					return;
				}

				DataFeed.IDataFeed dataFeed = DataFeedGridForm.SelectDataFeedFor<DataFeed.SymbolSelection>(ThemeSelectorControl.GetSymbolSelection<ctlImpliedCompare>(compare, 785, 799), 101, 89) as DataFeed.IDataFeed;
				if (dataFeed == null)
				{
					return;
				}

				List<DataFeed.SymbolSelection> selections = dataFeed.SelectSymbols(DataFeed.SymbolSelectionFlags.ReturnMultipleSelections, ThemeSelectorControl.GetSymbolSelection<ctlImpliedCompare>(compare, 51, 61), null) as List<DataFeed.SymbolSelection>;
				if (selections == null || selections.Count < 1)
				{
					return;
				}

				if (frmAccountsDetails.AreSymbolSelectionsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(selections[0], null, 617, 520))
				{
					return;
				}

				compare.Symbol2 = selections[0];
				SymbolTwoItem.Text = selections[0].Name;
				SymbolTwoItem.Refresh();
			}
		}

		/// <summary>
		/// Feeds the two periodicity combo boxes into the implied-compare control. Owner and both
		/// items must be set first.
		/// </summary>
		private sealed class PeriodicityPanelContext
		{
			public ComboBoxItem TimeFrameItem;

			public ComboBoxItem NumBarsItem;

			public MainRibbonForm Owner;

			internal void UpdateTimeFrame(object sender, EventArgs e)
			{
				ctlImpliedCompare compare = Owner.GetImpliedCompare() as ctlImpliedCompare;
				if (compare == null)
				{
					return;
				}

				if (TradingSettingsPanel.IsControlReady<Control>(compare, 497, 492))
				{
					return;
				}

				if (TradingSettingsPanel.IsControlReady<Control>(compare, 145, 141))
				{
					return;
				}

				// The `as` cast returns null when the selected item is not a PeriodicityPair. In
				// that case TimeFrame keeps its old value.
				DataFeed.PeriodicityPair periodicity = frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(TimeFrameItem, 'Σ', 896) as DataFeed.PeriodicityPair;
				if (periodicity != null)
				{
					compare.TimeFrame = periodicity;
				}
			}

			internal void UpdateNumBars(object sender, EventArgs e)
			{
				ctlImpliedCompare compare = Owner.GetImpliedCompare() as ctlImpliedCompare;
				if (compare == null)
				{
					return;
				}

				if (TradingSettingsPanel.IsControlReady<Control>(compare, 849, 844))
				{
					return;
				}

				if (TradingSettingsPanel.IsControlReady<Control>(compare, 671, 643))
				{
					return;
				}

				// -1 serves as the "no usable value" marker. The unboxing cast throws if the
				// selected item is null or is not a boxed int, and the catch falls back to -1.
				int numBars = -1;
				try
				{
					numBars = (int)frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(NumBarsItem, '"', 1);
				}
				catch
				{
					numBars = -1;
				}

				// Only positive counts are applied. For example, a boxed 50 sets NumBars to 50,
				// while a string "50", a 0, or a failed cast leave NumBars as it was.
				if (numBars > 0)
				{
					compare.NumBars = numBars;
				}
			}
		}
	}
}
