/*
 * Ribbon handlers of the main form fetch the current strategy control with GetStrategy and pass it
 * to helper calls, and most of them do nothing when none is found. StartRefreshTimer throws away
 * any existing timer and starts a 500 ms polling timer when any of four settings steps reports
 * ChartMode.Retry. ProcessWhatIfPricing and CalculateWhatIfPrice keep two inputs in step:
 * PriceInput2 holds an absolute price and PriceInput holds a percentage change from the what-if
 * InitialPrice. Each method clears ribbonControl.isRunning while it writes the other input, so a
 * write that re-enters either method stops at its isRunning check.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using galdaLio;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Chain.Controls;
using IxroLio.Chain.WhatIfSnapshots;
using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void OpenStrategyEditor(object sender, EventArgs e)
		{
			ctlStrategy ctlStrategy = GetStrategy();
			if (ctlStrategy != null)
			{
				brameDor.SplashScreen.InvokeStrategy<ctlStrategy>(ctlStrategy, 855, 'ͷ');
			}
		}

		private void ShowStrategyPanel(object sender, EventArgs e)
		{
			ctlStrategy ctlStrategy = GetStrategy();
			if (ctlStrategy == null)
			{
				return;
			}
			// The four panel handlers differ only in the index they pass, 0 to 3, and in the extra
			// arguments; each refreshes the mode buttons only after the selection call.
			IcebergSettingsPanel.ApplyStrategySelection<ctlStrategy>(ctlStrategy, 0, 76, 62);
			Data.UpdateModeButtons(ctlStrategy);
		}

		private void ShowPartControl(object sender, EventArgs e)
		{
			ctlStrategy ctlStrategy = GetStrategy();
			if (ctlStrategy == null)
			{
				return;
			}
			IcebergSettingsPanel.ApplyStrategySelection<ctlStrategy>(ctlStrategy, 1, 527, 637);
			Data.UpdateModeButtons(ctlStrategy);
		}

		private void ShowStrategyDetails(object sender, EventArgs e)
		{
			ctlStrategy ctlStrategy = GetStrategy();
			if (ctlStrategy == null)
			{
				return;
			}
			IcebergSettingsPanel.ApplyStrategySelection<ctlStrategy>(ctlStrategy, 2, 611, 529);
			Data.UpdateModeButtons(ctlStrategy);
		}

		private void OpenPartDetails(object sender, EventArgs e)
		{
			ctlStrategy ctlStrategy = GetStrategy();
			if (ctlStrategy == null)
			{
				return;
			}
			IcebergSettingsPanel.ApplyStrategySelection<ctlStrategy>(ctlStrategy, 3, 601, 555);
			Data.UpdateModeButtons(ctlStrategy);
		}

		private void OpenStrategySettings(object sender, EventArgs e)
		{
			ctlStrategy ctlStrategy = GetStrategy();
			if (ctlStrategy != null)
			{
				brameDor.SplashScreen.InvokeStrategy<ctlStrategy>(ctlStrategy, 372, 'ŕ');
			}
		}

		private void ShowStrategyBrowser(object sender, EventArgs e)
		{
			ctlStrategy ctlStrategy = GetStrategy();
			if (ctlStrategy == null)
			{
				return;
			}
			WelcomeForm.InvokeStrategyCommand<ctlStrategy>(ctlStrategy, 732, 767);
		}

		private void RefreshStrategyView(object sender, EventArgs e)
		{
			ctlStrategy ctlStrategy = GetStrategy();
			if (ctlStrategy != null)
			{
				brameDor.SplashScreen.InvokeStrategy<ctlStrategy>(ctlStrategy, 1, '#');
			}
			// HandleStrategySelection runs even when there is no strategy, unlike the
			// InvokeStrategy call above it.
			HandleStrategySelection(sender, e);
		}

		private void ShowWhatIfPlanSnapshots(object sender, EventArgs e)
		{
			ctlStrategy ctlStrategy = GetStrategy();
			// The snapshot window opens even without a strategy, and then it gets null instead of
			// a context.
			FrmWhatIfPlanSnapshots.ShowWindowForStrategy((ctlStrategy != null) ? WelcomePanel.GetStrategyContext<AbstractPartControl>(ctlStrategy, 974, 931) : null);
		}

		private void ApplyWhatIfSettings(object sender, EventArgs e)
		{
			ctlStrategy ctlStrategy = GetStrategy();
			if (ctlStrategy == null)
			{
				return;
			}
			StrategyContext context = WelcomePanel.GetStrategyContext<AbstractPartControl>(ctlStrategy, 489, 388);
			if (context == null)
			{
				return;
			}
			// This flips SettingsButton by reading its checked state and setting the opposite. The
			// next line copies the new state to the crosshair flag, so the two lines must stay in
			// this order.
			RibbonOrderManager.SetChecked<ButtonItem>(Data.SettingsButton, !brameDor.MethodExtensions.GetChecked<ButtonItem>(Data.SettingsButton, 211, '¡'), 28, 112);
			ctlStrategy.HasWhatIfCrosshair = Data.SettingsButton.Checked;
		}

		private void StartRefreshTimer()
		{
			object p;
			if (refreshTimer != null)
			{
				UiStrings.DisposeTimer<System.Threading.Timer>(refreshTimer, 578, 621);
				refreshTimer = null;
			}
			// The old timer is already disposed at this point, so returning here leaves no polling
			// timer at all.
			if (StreamExtensions.ReadControlFlags<Control>(this, 'Ǜ', 'ǵ') || RibbonIcebergStrategyVolatilityCone.CheckControlState<Control>(this, 670, 743))
			{
				return;
			}
			try
			{
				// The non-short-circuit | runs all four steps even after one of them returns
				// Retry.
				if ((ApplyWhatIfSettings() == ChartMode.Retry) |
					(SyncWhatIfSettings() == ChartMode.Retry) |
					(AssignStrategyWhatIfSettings() == ChartMode.Retry) |
					(RefreshExpiryLabel() == ChartMode.Retry))
				{
					// OnPollingTick first fires after 500 ms and then every 500 ms, with a null
					// state.
					refreshTimer = new System.Threading.Timer(new TimerCallback(OnPollingTick), null, 500, 500);
				}
			}
			catch (Exception ex)
			{
				p = ex;
				// The exception is logged and not rethrown, so refreshTimer stays null when the
				// failure comes before the timer is created.
				zalneBex.Logger.Iceberg.Error(p as Exception);
			}
		}

		private void ProcessWhatIfPricing()
		{
			ctlStrategy p;
			object obj;
			double d;
			WhatIfSettings obj2;
			double num;
			if (StreamExtensions.ReadControlFlags<Control>(this, 'Į', 'Ā') || RibbonIcebergStrategyVolatilityCone.CheckControlState<Control>(this, 720, 681))
			{
				return;
			}
			// isRunning is false while the sibling method writes this method's input, and
			// returning here stops the two from looping.
			if (!ribbonControl.isRunning)
			{
				return;
			}
			p = GetStrategy();
			if (p == null)
			{
				return;
			}
			obj = CharResourceSource.GetActiveTool<ctlStrategy>(p, 910, 'ϵ');
			if (!(obj is WhatIfSettings))
			{
				return;
			}
			d = frmOldFileFormatNotification.GetInputValue<DoubleInput>(Data.PriceInput2, 'Ȱ', 624);
			// If the typed price matches the active what-if price to within double.Epsilon,
			// nothing changes.
			if (RibbonIcebergStrategyVolatilityCone.AbsoluteValue(d - RibbonIcebergStrategyVegaInOut.GetPrice<WhatIfSettings>((WhatIfSettings)obj, 724, '˛'), 449, 502) < double.Epsilon)
			{
				return;
			}
			RibbonIcebergStrategyHedgingCharts.ProcessInput<VisualControlBase>(Data.PriceInput2, 'Ω', 978);
			// The new settings carry the typed price, while the date, days and volatility get the
			// sentinel values DateTime.MinValue, int.MinValue and NaN.
			obj2 = new WhatIfSettings();
			CtlSettingsMessages.SetDate<WhatIfSettings>(obj2, DateTime.MinValue, 357, 'ķ');
			MainTabbedForm.SetPriceChange<WhatIfSettings>(obj2, double.NaN, 656, '˫');
			ctlSidebarBacktest.SetDays<WhatIfSettings>(obj2, int.MinValue, 498, 424);
			RibbonStockScanner.SetVolatility<WhatIfSettings>(obj2, double.NaN, 'Q', '\u0011');
			frmUIPreview.SetPrice<WhatIfSettings>(obj2, d, 685, 689);
			frmUIPreview.SetPrice<WhatIfSettings>(obj2, double.NaN, 77, 80);
			RibbonFile.AssignWhatIf<WhatIfSettings, ctlStrategy>(p, obj2, 'ƈ', 'ǐ');
			// obj is still the tool read before AssignWhatIf. Its InitialPrice must be finite and
			// non-zero before a percentage can be taken from it.
			if (double.IsNaN(RibbonIcebergStrategyPlanning.GetInitialValue<WhatIfSettings>((WhatIfSettings)obj, 157, 'Õ')))
			{
				return;
			}
			if (double.IsInfinity(((WhatIfSettings)obj).InitialPrice))
			{
				return;
			}
			if (!(Math.Abs(((WhatIfSettings)obj).InitialPrice) > double.Epsilon))
			{
				return;
			}
			// Converts a price to a percentage change: a price of 110 with an InitialPrice of 100
			// gives 110*100/100-100 = 10.
			num = d * 100d / ((WhatIfSettings)obj).InitialPrice - 100d;
			// The flag is cleared only for this one write, and finally restores it even if the
			// setter throws.
			ribbonControl.isRunning = false;
			try
			{
				((DoubleInput)Data.PriceInput).Value = num;
			}
			finally
			{
				ribbonControl.isRunning = true;
			}
		}

		private void CalculateWhatIfPrice()
		{
			ctlStrategy p;
			object obj;
			double b;
			WhatIfSettings obj2;
			double num;
			if (StreamExtensions.ReadControlFlags<Control>(this, '̹', '̗') || RibbonIcebergStrategyVolatilityCone.CheckControlState<Control>(this, 97, 24))
			{
				return;
			}
			if (!ribbonControl.isRunning)
			{
				return;
			}
			p = GetStrategy();
			if (p == null)
			{
				return;
			}
			obj = CharResourceSource.GetActiveTool<ctlStrategy>(p, 726, 'ʭ');
			if (!(obj is WhatIfSettings))
			{
				return;
			}
			b = frmOldFileFormatNotification.GetInputValue<DoubleInput>(Data.PriceInput, 'Ϳ', 831);
			// The typed percentage is compared with the active tool's price change, not with its
			// price.
			if (RibbonIcebergStrategyVolatilityCone.AbsoluteValue(b - StreamExtensions.GetPriceChange<WhatIfSettings>((WhatIfSettings)obj, 923, 911), 646, 689) < double.Epsilon)
			{
				return;
			}
			RibbonIcebergStrategyHedgingCharts.ProcessInput<VisualControlBase>(Data.PriceInput, '¹', 194);
			obj2 = new WhatIfSettings();
			CtlSettingsMessages.SetDate<WhatIfSettings>(obj2, DateTime.MinValue, 958, 'Ϭ');
			// Unlike ProcessWhatIfPricing, this fills the price change and leaves both price
			// fields NaN.
			MainTabbedForm.SetPriceChange<WhatIfSettings>(obj2, b, 365, 'Ė');
			ctlSidebarBacktest.SetDays<WhatIfSettings>(obj2, int.MinValue, 553, 627);
			RibbonStockScanner.SetVolatility<WhatIfSettings>(obj2, double.NaN, 'ʱ', '˱');
			frmUIPreview.SetPrice<WhatIfSettings>(obj2, double.NaN, 726, 714);
			frmUIPreview.SetPrice<WhatIfSettings>(obj2, double.NaN, 35, 62);
			RibbonFile.AssignWhatIf<WhatIfSettings, ctlStrategy>(p, obj2, 'Ǎ', 'ƕ');
			if (double.IsNaN(RibbonIcebergStrategyPlanning.GetInitialValue<WhatIfSettings>((WhatIfSettings)obj, 318, 'Ŷ')))
			{
				return;
			}
			if (double.IsInfinity(((WhatIfSettings)obj).InitialPrice))
			{
				return;
			}
			if (!(Math.Abs(((WhatIfSettings)obj).InitialPrice) > double.Epsilon))
			{
				return;
			}
			// The inverse of ProcessWhatIfPricing: a change of 10 with an InitialPrice of 100
			// gives (10+100)*100/100 = 110.
			num = (b + 100d) * ((WhatIfSettings)obj).InitialPrice / 100d;
			ribbonControl.isRunning = false;
			try
			{
				((DoubleInput)Data.PriceInput2).Value = num;
			}
			finally
			{
				ribbonControl.isRunning = true;
			}
		}
	}
}
