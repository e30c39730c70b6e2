/*
 * Keeps a strategy control's what-if settings in step with the ribbon's price, percent-change,
 * volatility and expiry inputs. A thread-pool timer, started and stopped from key events, fires
 * every 500 ms and hands each tick to the UI thread. Each apply method reads one input, compares
 * it with the strategy's current WhatIfSettings and, past a tolerance, assigns a new settings
 * object carrying only that value, with the other fields set to NaN, MinValue or int.MinValue. The
 * price and percent methods then rewrite each other's input from InitialPrice. Each returns
 * Unavailable when its input is disposed, or NotApplied without a strategy control or settings.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using zalneBex;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void StartRefreshTimer(object p, KeyEventArgs @as)
		{
			if (this.refreshTimer2 != null)
			{
				// An existing timer is rescheduled rather than replaced, so repeated key presses
				// keep a single timer and restart its 500 ms delay.
				this.refreshTimer2.Change(500, 500);
				return;
			}
			this.refreshTimer2 = new System.Threading.Timer(RefreshTimerTick, null, 500, 500);
		}

		private void StopRefreshTimer(object p, KeyEventArgs @as)
		{
			if (this.refreshTimer2 == null)
			{
				return;
			}
			this.refreshTimer2.Dispose();
			this.refreshTimer2 = null;
		}

		private void RefreshTimerTick(object p)
		{
			// The callback runs on a thread-pool thread; BeginInvoke needs a created handle and
			// fails on a disposed form, so ticks arriving after teardown are dropped.
			if (!this.IsHandleCreated || this.IsDisposed)
			{
				return;
			}
			this.BeginInvoke(new MethodInvoker(OnRefreshTimerElapsed));
		}

		private FormLayoutState ApplyUnderlyingPriceChange()
		{
			if (this.ViewSwitcherHost.LowPriceInput.IsDisposed)
			{
				return FormLayoutState.Unavailable;
			}
			ctlStrategy strategy = GetStrategyControl() as ctlStrategy;
			if (strategy == null)
			{
				return FormLayoutState.NotApplied;
			}
			WhatIfSettings settings = strategy.StrategyWhatIfSettings;
			if (settings == null)
			{
				return FormLayoutState.NotApplied;
			}

			double underlyingPrice = this.ViewSwitcherHost.LowPriceInput.Value;
			// One step at the precision GetDecimalDigits reports: if it returns 2, the tolerance
			// is 10^-2 = 0.01.
			double tolerance = Math.Pow(10.0, -GetDecimalDigits(underlyingPrice));
			// The negated comparison means a NaN on either side also returns early, with nothing
			// assigned.
			if (!(Math.Abs(underlyingPrice - settings.UnderlyingPrice) > tolerance))
			{
				return FormLayoutState.Applied;
			}

			WhatIfSettings changed = new WhatIfSettings();
			changed.AnalysisDate = DateTime.MinValue;
			changed.UnderlyingPriceChange = double.NaN;
			changed.PriceDecimalDigits = int.MinValue;
			changed.PriceIncrement = double.NaN;
			changed.UnderlyingPrice = underlyingPrice;
			changed.VolatilityChange = double.NaN;
			strategy.StrategyWhatIfSettings = changed;

			// The percent input can only be derived from a finite, nonzero InitialPrice; otherwise
			// the new price stays assigned and the percent input is left as it was.
			if (double.IsNaN(settings.UnderlyingPrice)
				|| double.IsInfinity(settings.InitialPrice)
				|| !(Math.Abs(settings.InitialPrice) > double.Epsilon))
			{
				return FormLayoutState.Applied;
			}

			// For example, price 110 with InitialPrice 100 gives 110 * 100 / 100 - 100 = 10
			// percent.
			double percentChange = underlyingPrice * 100.0 / settings.InitialPrice - 100.0;
			// The paired input is written with isLoaded cleared, and the finally restores the flag
			// even if the setter throws.
			this.ActiveGroupState.isLoaded = false;
			try
			{
				this.ViewSwitcherHost.HighPriceInput.Value = percentChange;
			}
			finally
			{
				this.ActiveGroupState.isLoaded = true;
			}
			return FormLayoutState.Applied;
		}

		private FormLayoutState ApplyVolatilityPriceChange()
		{
			if (this.ViewSwitcherHost.HighPriceInput.IsDisposed)
			{
				return FormLayoutState.Unavailable;
			}
			ctlStrategy strategy = GetStrategyControl() as ctlStrategy;
			if (strategy == null)
			{
				return FormLayoutState.NotApplied;
			}
			WhatIfSettings settings = strategy.StrategyWhatIfSettings;
			if (settings == null)
			{
				return FormLayoutState.NotApplied;
			}

			double percentChange = this.ViewSwitcherHost.HighPriceInput.Value;
			// A fixed 0.01-point threshold; a NaN stored change makes the test false, so nothing
			// is assigned.
			if (!(Math.Abs(percentChange - settings.UnderlyingPriceChange) > 0.01))
			{
				return FormLayoutState.Applied;
			}

			WhatIfSettings changed = new WhatIfSettings();
			changed.AnalysisDate = DateTime.MinValue;
			changed.UnderlyingPriceChange = percentChange;
			changed.PriceDecimalDigits = int.MinValue;
			changed.PriceIncrement = double.NaN;
			changed.UnderlyingPrice = double.NaN;
			changed.VolatilityChange = double.NaN;
			strategy.StrategyWhatIfSettings = changed;

			if (double.IsNaN(settings.UnderlyingPrice)
				|| double.IsInfinity(settings.InitialPrice)
				|| !(Math.Abs(settings.InitialPrice) > double.Epsilon))
			{
				return FormLayoutState.Applied;
			}

			// Inverse of the price-to-percent formula: 10 percent with InitialPrice 100 gives (10
			// + 100) * 100 / 100 = 110.
			double underlyingPrice = (percentChange + 100.0) * settings.InitialPrice / 100.0;
			this.ActiveGroupState.isLoaded = false;
			try
			{
				this.ViewSwitcherHost.LowPriceInput.Value = underlyingPrice;
			}
			finally
			{
				this.ActiveGroupState.isLoaded = true;
			}
			return FormLayoutState.Applied;
		}

		private FormLayoutState CreateStrategyWhatIf()
		{
			if (this.ViewSwitcherHost.StepInput.IsDisposed)
			{
				return FormLayoutState.Unavailable;
			}
			ctlStrategy strategy = GetStrategyControl() as ctlStrategy;
			if (strategy == null)
			{
				return FormLayoutState.NotApplied;
			}
			WhatIfSettings settings = strategy.StrategyWhatIfSettings;
			if (settings == null)
			{
				return FormLayoutState.NotApplied;
			}

			double volatilityChange = this.ViewSwitcherHost.StepInput.Value;
			// Applied is returned whether or not a new settings object was assigned.
			if (Math.Abs(volatilityChange - settings.VolatilityChange) > 0.01)
			{
				WhatIfSettings changed = new WhatIfSettings();
				changed.AnalysisDate = DateTime.MinValue;
				changed.UnderlyingPriceChange = double.NaN;
				changed.PriceDecimalDigits = int.MinValue;
				changed.PriceIncrement = double.NaN;
				changed.UnderlyingPrice = double.NaN;
				changed.VolatilityChange = volatilityChange;
				strategy.StrategyWhatIfSettings = changed;
			}
			return FormLayoutState.Applied;
		}

		private FormLayoutState UpdateExpiryLabel()
		{
			if (this.ViewSwitcherHost.ExpiryDateInput.IsDisposed)
			{
				return FormLayoutState.Unavailable;
			}
			ctlStrategy strategy = GetStrategyControl() as ctlStrategy;
			if (strategy == null)
			{
				return FormLayoutState.NotApplied;
			}
			WhatIfSettings settings = strategy.StrategyWhatIfSettings;
			if (settings == null)
			{
				return FormLayoutState.NotApplied;
			}

			DateTime expiry = DateTime.MinValue;
			// A failing read is logged and leaves expiry at MinValue, which the next check treats
			// as no date.
			try
			{
				expiry = this.ViewSwitcherHost.ExpiryDateInput.Value;
			}
			catch (Exception ex)
			{
				Logger.Error("", ex);
			}

			if (expiry == DateTime.MinValue || expiry == DateTime.MaxValue)
			{
				return FormLayoutState.Applied;
			}

			DateTime current = settings.AnalysisDate;
			// A stored analysis date within one day of the input counts as unchanged.
			if (current != DateTime.MinValue
				&& current != DateTime.MaxValue
				&& Math.Abs((current - expiry).TotalDays) < 1.0)
			{
				return FormLayoutState.Applied;
			}

			WhatIfSettings changed = new WhatIfSettings();
			changed.AnalysisDate = expiry;
			changed.UnderlyingPriceChange = double.NaN;
			changed.PriceDecimalDigits = int.MinValue;
			changed.PriceIncrement = double.NaN;
			changed.UnderlyingPrice = double.NaN;
			changed.VolatilityChange = double.NaN;
			strategy.StrategyWhatIfSettings = changed;

			// Current time truncated to the minute: 14:37:52 becomes 14:37:00.
			DateTime dateTime = DateTime.Now;
			DateTime date = dateTime.Date;
			date = date.AddHours(dateTime.Hour);
			dateTime = date.AddMinutes(dateTime.Minute);

			LabelItem labelItem = this.ViewSwitcherHost.DaysLabel;
			TimeSpan value = expiry - dateTime;
			// Days to expiry with three decimals in invariant culture; 36 hours ahead shows
			// "1.500", and a past expiry shows a negative value.
			labelItem.Text = value.TotalDays.ToString("F3", CultureInfo.InvariantCulture) + "";
			return FormLayoutState.Applied;
		}
  	}
}
