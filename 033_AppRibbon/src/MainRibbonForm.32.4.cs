/*
 * Responds to a strategy change on the ribbon form. When the strategy control is a ctlStrategy
 * whose earlier settings are a WhatIfSettings, it builds new settings carrying a recomputed date
 * and applies them to the chart panel. If the earlier settings also pass both symbol checks and
 * have a non-zero initial price, it copies that price into the view-switcher inputs and resets the
 * others.
 */
using System;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.Strategy.Controls;
using IxroLio.Chain.Controls;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void HandleStrategyChanged(object sender, EventArgs e)
		{
			AbstractPartControl partControl = GetStrategyControl();
			ctlStrategy strategy = partControl as ctlStrategy;
			// Any other part control, or none, ends the handler with nothing changed.
			if (strategy == null)
			{
				return;
			}

			// The earlier settings are read before the new ones are applied, so the later symbol
			// and price checks see the old values.
			object previous = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetWhatIfSettings<ctlStrategy>(strategy, 931, 993);
			if (!(previous is WhatIfSettings))
			{
				return;
			}

			DateTime now = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetNow('˓', 687);
			DateTime start = brameDor.frmConnectDataFeed.GetDate(ref now, 200, '\u0086');
			start = brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.AddHours(ref start, brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.GetHour(ref now, 958, 961), 188, 'ð');
			// now is rebuilt from start plus the minute of the original now, and this value feeds
			// both the new settings and the expiry input.
			now = brameDor.frmCalcoliRapidiCommissioni.AddMinutes(ref start, brameDor.frmAccountsDetails.GetMinute(ref now, 'ģ', 260), 135, '\u0093');

			WhatIfSettings settings = new WhatIfSettings();
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.SetDateValue<WhatIfSettings>(settings, now, 37, 122);
			brameDor.Resources.Forms.Ribbon.RibbonOpen.SetFirstValue<WhatIfSettings>(settings, 0d, 901, 897);
			brameDor.Resources.Forms.frmUIPreview.SetIntValue<WhatIfSettings>(settings, int.MinValue, 'Ǳ', 'Ʊ');
			brameDor.Resources.Forms.Ribbon.RibbonOpen.SetSecondValue<WhatIfSettings>(settings, double.NaN, 'p', 105);
			brameDor.Resources.Forms.frmAbout.SetThirdValue<WhatIfSettings>(settings, double.NaN, 102, 82);
			brameDor.Resources.Forms.frmUIPreview.SetFourthValue<WhatIfSettings>(settings, 0d, '˒', 641);

			// This runs even when the checks below return early; only the input updates depend on
			// them.
			StrategyChartPanel.ApplyWhatIfSettings<ctlStrategy, WhatIfSettings>(strategy, settings, 852, '̮');

			WhatIfSettings previousSettings = previous as WhatIfSettings;
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.IsEmptyText(brameDor.Resources.UserControls.DataManager.GetSymbol<WhatIfSettings>(previousSettings, 'ͩ', '̾'), 1019, 991))
			{
				return;
			}
			if (brameDor.frmAccountsDetails.IsBlank(brameDor.Resources.UserControls.DataManager.GetSymbol<WhatIfSettings>(previousSettings, 'ñ', '¦'), 'ʔ', 'ʌ'))
			{
				return;
			}
			// NaN fails here as well as zero, because any comparison with NaN is false.
			if (!(Math.Abs(previousSettings.InitialPrice) > double.Epsilon))
			{
				return;
			}

			// isLoaded stays false while the inputs are set, and the finally block restores it
			// even if a setter throws.
			ActiveGroupState.isLoaded = false;
			try
			{
				ViewSwitcherHost.LowPriceInput.Value = previousSettings.InitialPrice;
				ViewSwitcherHost.HighPriceInput.Value = 0d;
				ViewSwitcherHost.StepInput.Value = 0d;
				ViewSwitcherHost.ExpiryDateInput.Value = now;
				ViewSwitcherHost.DaysLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonOpen.GetString(7, 1269779531, null);
			}
			finally
			{
				ActiveGroupState.isLoaded = true;
			}
		}
	}
}
