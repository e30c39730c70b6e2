/*
 * Keeps the strategy control's what-if settings in step with inputs on the alerts tab. Price,
 * percent change and volatility inputs each push a new settings object carrying only the value
 * that changed. The price and percent handlers then write the paired input, with isLoaded cleared
 * so that handler returns at once. A repeating timer is restarted when any of four checks reports
 * Yes.
 */
using System;
using System.Threading;
using DevComponents.Editors;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
  {
    /// <summary>
    /// Flips the button first, then copies its new checked state to the strategy's crosshair flag.
    /// Nothing happens if there is no strategy control or it has no parent.
    /// </summary>
    private void ApplyCrosshairSetting(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategyControl() as ctlStrategy;
      if (strategy == null)
        return;
      if (strategy.Parent == null)
        return;
      AlertsTab.ActionButton.Checked = !AlertsTab.ActionButton.Checked;
      strategy.HasWhatIfCrosshair = AlertsTab.ActionButton.Checked;
    }

    private void StartRefreshTimer()
    {
      // The old timer is always disposed, even if the form is closing or no new timer is started.
      if (ribbonControl.Timer != null)
      {
        ribbonControl.Timer.Dispose();
        ribbonControl.Timer = (System.Threading.Timer) null;
      }
      if (IsDisposed || Disposing)
        return;
      try
      {
        // The non-short-circuit | makes all four checks run every time. A timer starts if any of
        // them returns Yes.
        if (EvaluateWhatIfSettings() == ActionResult.Yes | ApplyWhatIfSettings() == ActionResult.Yes | BuildStrategySettings() == ActionResult.Yes | UpdateExpiryCountdown() == ActionResult.Yes)
        {
          // RefreshTick first fires after 500 ms and then every 500 ms on a thread-pool thread.
          System.Threading.Timer timer = new System.Threading.Timer(new TimerCallback(RefreshTick), (object) null, 500, 500);
          ribbonControl.Timer = timer;
        }
      }
      catch (Exception ex)
      {
        // A failing check is only logged, which leaves no timer running.
        zalneBex.Logger.Iceberg.Error(ex);
      }
    }

    private void UpdateWhatIfPrice()
    {
      if (IsDisposed || Disposing)
        return;
      if (!isLoaded)
        return;
      ctlStrategy strategy = GetStrategyControl() as ctlStrategy;
      if (strategy == null)
        return;
      WhatIfSettings current = strategy.StrategyWhatIfSettings;
      if (current == null)
        return;
      double price = AlertsTab.BeginningValueInput.Value;
      // If the price is unchanged, nothing is pushed and the percent is not rewritten.
      if (Math.Abs(price - current.UnderlyingPrice) < double.Epsilon)
        return;
      // Only UnderlyingPrice carries a value here; every other field holds NaN or MinValue.
      strategy.StrategyWhatIfSettings = new WhatIfSettings()
      {
        AnalysisDate = DateTime.MinValue,
        PriceChange = double.NaN,
        PriceDecimalDigits = int.MinValue,
        PriceIncrement = double.NaN,
        UnderlyingPrice = price,
        VolatilityChange = double.NaN
      };
      // The percent is skipped when InitialPrice is NaN, infinite or zero, which avoids dividing
      // by zero.
      if (double.IsNaN(current.InitialPrice) || double.IsInfinity(current.InitialPrice) || !(Math.Abs(current.InitialPrice) > double.Epsilon))
        return;
      // For example, a price of 110 against an InitialPrice of 100 gives 110 * 100 / 100 - 100 =
      // 10.
      double percent = price * 100.0 / current.InitialPrice - 100.0;
      // The finally block restores isLoaded even if the write throws.
      isLoaded = false;
      try
      {
        AlertsTab.EndValueInput.Value = percent;
      }
      finally
      {
        isLoaded = true;
      }
    }

    private void UpdateWhatIfPriceFromPercent()
    {
      if (IsDisposed || Disposing)
        return;
      if (!isLoaded)
        return;
      ctlStrategy strategy = GetStrategyControl() as ctlStrategy;
      if (strategy == null)
        return;
      WhatIfSettings current = strategy.StrategyWhatIfSettings;
      if (current == null)
        return;
      double percent = AlertsTab.EndValueInput.Value;
      if (Math.Abs(percent - current.PriceChange) < double.Epsilon)
        return;
      strategy.StrategyWhatIfSettings = new WhatIfSettings()
      {
        AnalysisDate = DateTime.MinValue,
        PriceChange = percent,
        PriceDecimalDigits = int.MinValue,
        PriceIncrement = double.NaN,
        UnderlyingPrice = double.NaN,
        VolatilityChange = double.NaN
      };
      if (double.IsNaN(current.InitialPrice) || double.IsInfinity(current.InitialPrice) || !(Math.Abs(current.InitialPrice) > double.Epsilon))
        return;
      // This is the inverse of the price-to-percent step: 10 percent on an InitialPrice of 100
      // gives (10 + 100) * 100 / 100 = 110.
      double price = (percent + 100.0) * current.InitialPrice / 100.0;
      isLoaded = false;
      try
      {
        AlertsTab.BeginningValueInput.Value = price;
      }
      finally
      {
        isLoaded = true;
      }
    }

    private void ApplyWhatIfSettings2()
    {
      if (IsDisposed || Disposing)
        return;
      if (!isLoaded)
        return;
      ctlStrategy strategy = GetStrategyControl() as ctlStrategy;
      if (strategy == null)
        return;
      WhatIfSettings current = strategy.StrategyWhatIfSettings;
      if (current == null)
        return;
      // Volatility has no paired input, so only the settings are pushed.
      double volatility = AlertsTab.LimitInput.Value;
      if (Math.Abs(volatility - current.VolatilityChange) < double.Epsilon)
        return;
      strategy.StrategyWhatIfSettings = new WhatIfSettings()
      {
        AnalysisDate = DateTime.MinValue,
        PriceChange = double.NaN,
        PriceDecimalDigits = int.MinValue,
        PriceIncrement = double.NaN,
        UnderlyingPrice = double.NaN,
        VolatilityChange = volatility
      };
    }
  }
}
