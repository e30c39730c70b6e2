/*
 * Fills three combo boxes with the trading-class and expiry entries of an option chain reached
 * through a strategy control, then picks an entry in a fourth box and syncs one checked item.
 * LoadOptionChain first restores each box's selection by matching it against a stored selection,
 * falling back to fixed default positions. It then selects the ExpiryCombo item whose integer
 * value equals a count read from the control, with fallbacks. Drawing on the control is switched
 * off for the whole update and always switched back on in the finally block.
 * AccountTile.RefreshOptionChain forwards a non-null control to LoadComboBoxItems.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using beeUI;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class LogPanel
		{
			public LogPanel()
			{
			}

			private void LoadOptionChain(ctlStrategy p)
			{
				// Returns quietly when the control or any of the four combo boxes is missing.
				// ActionItem is optional and is checked separately further down.
				if (p == null || FirstComboItem == null || FarTermCombo == null || StrikeCombo == null || ExpiryCombo == null)
				{
					return;
				}
				try
				{
					p.VolatilityDrawEnabled = false;
					// This lookup uses "as", so a value of another type gives null and simply
					// matches nothing. The two casts below throw instead, and the catch block logs
					// that.
					OptionChainTradingClassExpirySelection firstSelection =
						(object)frmDatafeedConnectionLost.GetOptionChainSelection(p, 862, 786) as OptionChainTradingClassExpirySelection;
					OptionChainTradingClassExpirySelection secondSelection =
						(OptionChainTradingClassExpirySelection)(object)frmDatafeedConnectionLost.GetOptionChainSelection(p, 201, 132);
					OptionChainTradingClassExpirySelection thirdSelection =
						(OptionChainTradingClassExpirySelection)Common.ResolveOptionChainSelection(p, 564, '\u0254');
					int skewStrikeCount = RibbonIcebergStrategyCharts.GetSkewStrikeCount(p, '\u008D', '\u0095');

					// The boxes are cleared before the chain is checked, so they stay empty when
					// no chain is available. ExpiryCombo is never cleared; its items are only
					// searched.
					FirstComboItem.Items.Clear();
					FarTermCombo.Items.Clear();
					StrikeCombo.Items.Clear();

					// The block runs only when the strategy context, its main underlying and the
					// option chain are all non-null. The same chain is fetched again for the list
					// below.
					if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 343, 348) != null
						&& RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(
							RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 674, 681), 860, 781) != null
						&& RibbonFile.GetOptionChain<galdaLio.Underlyings.Underlying>(
							RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(
								RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 376, 371), 268, 349), '\u02EF', '\u02F1') != null)
					{
						List<OptionChainTradingClassExpirySelection> expiries =
							RibbonFile.GetOptionChain<galdaLio.Underlyings.Underlying>(
								RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(
									RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 137, 130), 210, 131), '\u0303', '\u031D')
								.GetTradingClassesAndExpiries();
						// An empty list returns here and skips the ExpiryCombo and ActionItem
						// steps. The finally block still re-enables drawing.
						if (expiries == null || expiries.Count < 1)
						{
							return;
						}

						// The index counts only the entries added, so null entries, which are not
						// added, do not move it.
						int index = 0;
						foreach (OptionChainTradingClassExpirySelection selection in expiries)
						{
							if (selection != null)
							{
								FirstComboItem.Items.Add(selection);
								FarTermCombo.Items.Add(selection);
								StrikeCombo.Items.Add(selection);
								// If several entries match, the last one wins, because each match
								// overwrites SelectedIndex.
								if (RibbonPremiumIntelligence.AreEqualExpirySelections(firstSelection, selection, 982, '\u0385'))
								{
									FirstComboItem.SelectedIndex = index;
								}
								if (RibbonPremiumIntelligence.AreEqualExpirySelections(secondSelection, selection, 26, 'I'))
								{
									FarTermCombo.SelectedIndex = index;
								}
								if (RibbonPremiumIntelligence.AreEqualExpirySelections(thirdSelection, selection, 209, '\u0082'))
								{
									StrikeCombo.SelectedIndex = index;
								}
								index++;
							}
						}

						// The defaults are clamped to the item count. With two items, FarTermCombo
						// gets Min(1, 1) = 1 and StrikeCombo also gets 1. With one item, every box
						// gets 0.
						if (FirstComboItem.Items.Count > 0 && FirstComboItem.SelectedIndex < 0)
						{
							FirstComboItem.SelectedIndex = 0;
						}
						if (FarTermCombo.Items.Count > 0 && FarTermCombo.SelectedIndex < 0)
						{
							FarTermCombo.SelectedIndex = Math.Min(1, FarTermCombo.Items.Count - 1);
						}
						if (StrikeCombo.Items.Count > 0 && StrikeCombo.SelectedIndex < 0)
						{
							StrikeCombo.SelectedIndex = Math.Min(2, StrikeCombo.Items.Count - 1);
						}
					}

					ComboItem matchingItem = null;
					ComboItem fallbackItem = null;
					foreach (ComboItem comboItem in ExpiryCombo.Items)
					{
						if (comboItem == null)
						{
							continue;
						}
						// Any Value that cannot be unboxed to int, including a null Value, is
						// treated as -1.
						int value = -1;
						try
						{
							value = (int)comboItem.Value;
						}
						catch
						{
							value = -1;
						}
						// The loop never stops early, so the last item with each value is kept.
						if (value == 17)
						{
							fallbackItem = comboItem;
						}
						if (value == skewStrikeCount)
						{
							matchingItem = comboItem;
						}
					}

					// The order of preference is the count match, then the item with value 17,
					// then the first item.
					if (matchingItem != null)
					{
						ExpiryCombo.SelectedItem = matchingItem;
					}
					else if (fallbackItem != null)
					{
						ExpiryCombo.SelectedItem = fallbackItem;
					}
					else if (ExpiryCombo.Items.Count > 0)
					{
						ExpiryCombo.SelectedIndex = 0;
					}

					if (ActionItem != null)
					{
						ActionItem.Checked = p.VolatilityViewSkewByStrikeGetCrosshair();
					}
				}
				catch (Exception value)
				{
					// On failure the boxes keep whatever was filled before the exception.
					zalneBex.Logger.Iceberg.Error(value);
				}
				finally
				{
					p.VolatilityDrawEnabled = true;
				}
			}
		}

		internal sealed partial class AccountTile
		{
			public void RefreshOptionChain(ctlStrategy p)
			{
				// A null control is ignored.
				if (p != null)
				{
					this.LoadComboBoxItems(p);
				}
			}

			public RibbonTabItem OptionChainTab;

			public ComboBoxItem FirstComboBox;

			public ComboBoxItem SecondComboBox;

			public ComboBoxItem ThirdCombo;
		}
	}
}
