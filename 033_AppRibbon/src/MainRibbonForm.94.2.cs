/*
 * Loads a strategy control's hedging-chart settings into ribbon widgets. The apply button's check
 * mirrors the context's HedgingChartsEnabled flag. Hedge securities and active non-hedge options
 * from the context's ordered list fill two combo boxes. Each combo then selects the item matching
 * the stored security, contract, time frame or bar count, or falls back to its first item. The
 * time-frame and bar-count combos must already hold their items, since this method only selects
 * among them.
 */
using galdaLio;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using System.Collections.Generic;
using System.Linq;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class AlertsListControl
		{
			private void PopulateStrategyRibbon(ctlStrategy p)
			{
				// A null control leaves every widget, including the button's check, unchanged.
				if (p == null)
				{
					return;
				}

				if (p.Context != null && p.Context.Settings != null)
				{
					ApplyButton.Checked = p.Context.Settings.HedgingChartsEnabled;
				}
				else
				{
					ApplyButton.Checked = false;
				}

				// Without a context the button has just been unchecked, but the combos keep
				// whatever items and selections they held before.
				if (p.Context == null)
				{
					return;
				}

				// The same ordered list feeds both combos, so hedge securities and options appear
				// in the context's order.
				List<Security> securities = p.Context.GetOrderedSecuritiesList();

				SecurityComboBox.Items.Clear();
				foreach (Security security in securities.Where(s => s.UseForHedge))
				{
					SecurityComboBox.Items.Add(security);
				}
				foreach (object item in SecurityComboBox.Items)
				{
					Security security = item as Security;
					if (security != null && security == p.HedgingChartsSecurity)
					{
						SecurityComboBox.SelectedItem = item;
						break;
					}
				}
				// The fallback also covers a null stored security, because the loop above matched
				// nothing.
				if (SecurityComboBox.SelectedItem == null && SecurityComboBox.Items.Count > 0)
				{
					SecurityComboBox.SelectedIndex = 0;
				}

				AccountCombo.Items.Clear();
				foreach (Security security in securities)
				{
					Option option = security as Option;
					if (option != null && option.IsActive && !option.UseForHedge)
					{
						AccountCombo.Items.Add(security);
					}
				}
				foreach (object item in AccountCombo.Items)
				{
					Security security = item as Security;
					if (security != null && security == p.HedgingChartsContract)
					{
						AccountCombo.SelectedItem = item;
						break;
					}
				}
				if (AccountCombo.SelectedItem == null && AccountCombo.Items.Count > 0)
				{
					AccountCombo.SelectedIndex = 0;
				}

				// -1 stands for no time frame, so a null time frame matches only a pair whose
				// Seconds is -1, otherwise the first pair is chosen.
				int seconds = -1;
				if (p.HedgingChartsThresholdsTimeFrame != null)
				{
					seconds = p.HedgingChartsThresholdsTimeFrame.Seconds;
				}
				// Clearing first lets the null check below detect a failed match instead of
				// keeping an old selection.
				ModeCombo.SelectedIndex = -1;
				foreach (object item in ModeCombo.Items)
				{
					PeriodicityPair periodicity = item as PeriodicityPair;
					if (periodicity != null && periodicity.Seconds == seconds)
					{
						ModeCombo.SelectedItem = periodicity;
						break;
					}
				}
				if (ModeCombo.SelectedItem == null && ModeCombo.Items.Count > 0)
				{
					ModeCombo.SelectedIndex = 0;
				}

				int barsCount = p.HedgingChartsThresholdsBarsCount;
				BarsCountComboBox.SelectedIndex = -1;
				foreach (object item in BarsCountComboBox.Items)
				{
					// The unboxing cast needs every item to be a boxed int; any other item type
					// throws InvalidCastException.
					if ((int)item == barsCount)
					{
						BarsCountComboBox.SelectedItem = item;
						break;
					}
				}
				if (BarsCountComboBox.SelectedItem == null && BarsCountComboBox.Items.Count > 0)
				{
					BarsCountComboBox.SelectedIndex = 0;
				}

				// Reset so a null delta time frame does not reuse the thresholds value.
				seconds = -1;
				if (p.HedgingChartsDeltaTimeFrame != null)
				{
					seconds = p.HedgingChartsDeltaTimeFrame.Seconds;
				}
				PeriodicityComboBox.SelectedIndex = -1;
				foreach (object item in PeriodicityComboBox.Items)
				{
					PeriodicityPair periodicity = item as PeriodicityPair;
					if (periodicity != null && periodicity.Seconds == seconds)
					{
						PeriodicityComboBox.SelectedItem = periodicity;
						break;
					}
				}
				if (PeriodicityComboBox.SelectedItem == null && PeriodicityComboBox.Items.Count > 0)
				{
					PeriodicityComboBox.SelectedIndex = 0;
				}
			}
		}
	}
}
