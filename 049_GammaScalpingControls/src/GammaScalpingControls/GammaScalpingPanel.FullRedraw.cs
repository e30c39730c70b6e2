/*
 * Rebuilds every control on the gamma scalping panel from the strategy's GammaScalping object in
 * one pass. If there is no such object, or the strategy has basket trades, the whole panel is
 * disabled and nothing else is touched. Otherwise the settings inputs are filled in, and the
 * Started flag together with a non-null StartStatus picks one of two states. When running, the
 * inputs are locked, the price labels show values captured at start, and the grid lists one row
 * per level. When not running, the inputs are unlocked, every status label reads NotAvailable, and
 * the grid is emptied.
 */
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace GammaScalpingControls
{
	internal sealed partial class GammaScalpingPanel : IxroLio.UI.AbstractPartControl
	{
		protected override void INT_FullRedraw()
		{
			// The flag is cleared for the length of the redraw and set again only at the very end,
			// so after the early return below it stays false.
			isInitialized = false;

			var gammaScalping = Strategy?.GammaScalping;
			// Both cases return before any child control is updated, so those controls keep
			// whatever they showed last.
			if (gammaScalping == null || Strategy.HasBasketTrades)
			{
				Enabled = false;
				return;
			}

			hintLabel.Text = gammaScalping.AlertSound;
			Enabled = true;
			applyButton.Enabled = true;
			levelsInput.Value = gammaScalping.NumLevels;

			var gsMultiplier = gammaScalping.Multiplier;

			// Stays -1 when no combo item matches, and then the current selection is left as it
			// is.
			var curSymIdx = -1;

			/////////////////////////////////
			// (COMBO) Levels multiplier
			for (var cbLevelSetIdx = 0; cbLevelSetIdx < gridState.SymbolComboBox.Items.Count; cbLevelSetIdx++)
			{
				// The loop has no break, so if several items carry the same multiplier, the last
				// one wins.
				if (gridState.SymbolComboBox.Items[cbLevelSetIdx] is beeUI.ComboItem ciCurrent
					&& (GammaScalpingLevelsMultiplier)ciCurrent.Value == gsMultiplier)
				{
					curSymIdx = cbLevelSetIdx;
				}
			}
			if (curSymIdx >= 0)
			{
				gridState.SymbolComboBox.SelectedIndex = curSymIdx;
			}
			PopulateUnderlyings();
			alertSoundTextBox.Text = gammaScalping.AlertSound;
			emailCheckBox.Checked = gammaScalping.NotifyViaEMail;

			// Started alone is not enough, because the labels below read
			// StartStatus.UnderlyingPrice.
			if (gammaScalping.Started && gammaScalping.StartStatus != null)
			{
				/////////////////////////////////
				// Enable / Disable
				applyButton.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.ApplyButtonActiveText;
				// While the strategy runs, every settings input is locked so its shown values
				// match the running configuration.
				levelsInput.Enabled = false;
				gridState.SymbolComboBox.Enabled = false;
				multiplierCombo.Enabled = false;
				alertSoundTextBox.Enabled = false;
				gridState.ApplyButton.Enabled = false;
				gridState.CloseButton.Enabled = false;
				emailCheckBox.Enabled = false;

				/////////////////////////////////
				// QUOTES ...
				var startPrice = gammaScalping.StartStatus.UnderlyingPrice;
				// The symbol's own price formatting is preferred, with three decimals as the
				// fallback when the underlying or its symbol is null.
				expiryLabel.Text = Strategy.UserDefinedMainUnderlying?.Symbol?.GetPriceString(startPrice)
					?? FormatDecimal(startPrice, 3);
				gridState.StatusLabel.Text = FormatDecimal(gammaScalping.StartStatus.UnderlyingPrice, 3);
				hintLabel2.Text = FormatDecimal(gammaScalping.StartStatus.UnderlyingPrice, 3);

				var callSeries = gammaScalping.Call;
				if (callSeries != null)
				{
					gridState.NoteLabel.Text = FormatDecimal(callSeries.ZeroLevel, 5);
					gridState.DetailLabel.Text = FormatDecimal(callSeries.ZeroLevel, 0);
					// ZeroLevel is given as a percentage of the start price, so a zero level of
					// 105 against a start price of 100 shows as "105.00%". The invariant culture
					// keeps the dot as the decimal separator, and N2 adds group separators, as in
					// "1,234.50%".
					var callPct = callSeries.ZeroLevel / startPrice * 100d;
					multiplierLabel.Text = string.Format("{0}%", callPct.ToString("N" + 2, CultureInfo.InvariantCulture));
					if (Strategy.UserDefinedMainUnderlying?.Symbol != null)
					{
						thetaLabel.Text = Strategy.UserDefinedMainUnderlying.Symbol.GetPriceString(callSeries.ZeroLevel);
					}
					else
					{
						thetaLabel.Text = FormatDecimal(callSeries.ZeroLevel, 3);
					}
				}
				else
				{
					gridState.NoteLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
					gridState.DetailLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
					multiplierLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
					thetaLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				}

				var putSeries = gammaScalping.Put;
				if (putSeries != null)
				{
					optionsLabel.Text = FormatDecimal(putSeries.ZeroLevel, 5);
					gridState.BidLabel.Text = FormatDecimal(putSeries.ZeroLevel, 0);
					// Same percentage as the call side: put zero level divided by start price,
					// times 100.
					var putPct = putSeries.ZeroLevel / startPrice * 100d;
					gridState.StrikeLabel.Text = string.Format("{0}%", putPct.ToString("N" + 2, CultureInfo.InvariantCulture));
					if (Strategy.UserDefinedMainUnderlying?.Symbol != null)
					{
						gridState.ThetaLabel.Text = Strategy.UserDefinedMainUnderlying?.Symbol?.GetPriceString(gammaScalping.Put.ZeroLevel);
					}
					else
					{
						gridState.ThetaLabel.Text = FormatDecimal(gammaScalping.Put.ZeroLevel, 3);
					}
				}
				else
				{
					optionsLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
					gridState.BidLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
					gridState.StrikeLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
					gridState.ThetaLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				}

				// The keys run from 1 to NumLevels and never repeat, so Add cannot throw, and the
				// sorted map hands the rows to the grid in ascending order.
				var exitLevelsByIdx = new SortedDictionary<int, Tuple<double, double>>();

				var numCallLevels = gammaScalping.Call?.Levels?.Length ?? 0;
				var numPutLevels = gammaScalping.Put?.Levels?.Length ?? 0;
				// The loop runs NumLevels times even when either array is shorter; a missing entry
				// becomes NaN, and rounding leaves NaN unchanged, so that grid cell holds NaN.
				for (var i = 0; i < gammaScalping.NumLevels; i++)
				{
					var ha = i < numCallLevels
							? gammaScalping.Call.Levels[i]
							: Double.NaN;

					var la = i < numPutLevels
							? gammaScalping.Put.Levels[i]
							: Double.NaN;

					if (Strategy.UserDefinedMainUnderlying != null)
					{
						// Both sides are rounded to the underlying's price precision, so with 2
						// digits 101.2349 becomes 101.23.
						ha = Math.Round(ha, Strategy.UserDefinedMainUnderlying.PriceDecimalDigits);
						la = Math.Round(la, Strategy.UserDefinedMainUnderlying.PriceDecimalDigits);
					}

					exitLevelsByIdx.Add(i + 1, new Tuple<double, double>(ha, la));
				}
				// The old rows are about to be removed, so any stored group or row selection index
				// would point at nothing.
				selectedGroupIndex = selectedRowIndex = -1;

				// Begin/EndDataUpdate bracket the clear and the adds so the grid processes them as
				// one batch.
				gridState.SuggestionGrid.PrimaryGrid.BeginDataUpdate();

				gridState.SuggestionGrid.PrimaryGrid.Rows.Clear();
				using (var gridLevelSets_dataSrc = exitLevelsByIdx.GetEnumerator())
				{
					GridRow gridRow;
					while (gridLevelSets_dataSrc.MoveNext())
					{
						var dynamicKeyValurPair = gridLevelSets_dataSrc.Current;
						// Each row holds three cells: the one-based level number, the call level
						// and the put level.
						gridRow = new GridRow(dynamicKeyValurPair.Key, dynamicKeyValurPair.Value.Item1, dynamicKeyValurPair.Value.Item2);

						gridState.SuggestionGrid.PrimaryGrid.Rows.Add(gridRow);

						// The default row background is taken once, from the first row added, and
						// kept in unsetColor; later redraws reuse it because it is no longer
						// Color.Empty.
						if (unsetColor == Color.Empty)
						{
							unsetColor = gridRow.GetEffectiveRowStyle().Background.Color1;
						}
					}
				}

				gridState.SuggestionGrid.PrimaryGrid.EndDataUpdate();
			}
			else
			{
				/////////////////////////////////
				// Enable / Disable
				applyButton.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.ApplyButtonInactiveText;
				// When not running, all inputs are unlocked for editing.
				levelsInput.Enabled = true;
				gridState.SymbolComboBox.Enabled = true;
				multiplierCombo.Enabled = true;
				alertSoundTextBox.Enabled = true;
				gridState.ApplyButton.Enabled = true;
				gridState.CloseButton.Enabled = true;
				emailCheckBox.Enabled = true;

				expiryLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				gridState.StatusLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				hintLabel2.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				gridState.NoteLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				gridState.DetailLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				optionsLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				gridState.BidLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				multiplierLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				gridState.StrikeLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				thetaLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				gridState.ThetaLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				vegaLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				gridState.ChainLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				captionLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				gridState.SpotLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;
				ivLabel.Text = IxroLio.GammaScalping.Resources.CtlSettingsAndStatus.NotAvailable;

				// Only ivLabel has its color reset here; no other label's color changes in this
				// branch.
				ivLabel.ForeColor = accentColor;

				// The grid is emptied inside the same update bracket, so it shows no level rows
				// while nothing is running.
				gridState.SuggestionGrid.PrimaryGrid.BeginDataUpdate();
				gridState.SuggestionGrid.PrimaryGrid.Rows.Clear();
				gridState.SuggestionGrid.PrimaryGrid.EndDataUpdate();
			}

			// Reached only after one of the two branches has finished filling every control.
			isInitialized = true;
		}
	}
}
