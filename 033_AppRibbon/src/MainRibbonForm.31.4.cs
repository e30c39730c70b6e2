/*
 * Event handlers for the ribbon form that adjust the what-if date of the current strategy control
 * and update the days label and expiry input to match. The first four handlers do no work
 * themselves: after two checks on the form they queue another method to run later through
 * BeginInvoke. The three strategy handlers read the control's current what-if settings and build a
 * new settings object with only a date set. They apply that object to the control, then write the
 * display inputs while ActiveGroupState.isLoaded is cleared.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;
using brameDor.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    /// <summary>
    /// Either check returning true ends the handler. Otherwise BeginInvoke posts
    /// RefreshRibbonPanels to run later on the form's UI thread, after the current event returns.
    /// The three handlers below use the same pattern.
    /// </summary>
    private void HandleRibbonRefresh(object p, EventArgs @as)
    {
      if (RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(this, 'ɮ', 'ș'))
        return;
      if (RibbonIcebergStrategyFinder.IsControlDisposing<Control>(this, 333, 'Ŷ'))
        return;
      this.BeginInvoke(new MethodInvoker(this.RefreshRibbonPanels));
    }

    private void HandleSettingsChanged(object p, EventArgs @as)
    {
      if (RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(this, '\u0094', 'ã'))
        return;
      if (RibbonIcebergStrategyFinder.IsControlDisposing<Control>(this, 932, 'Ο'))
        return;
      this.BeginInvoke(new MethodInvoker(this.ApplySettingsChanges));
    }

    private void HandleWindowResize(object p, EventArgs @as)
    {
      if (RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(this, 'ǥ', 'ƒ'))
        return;
      if (RibbonIcebergStrategyFinder.IsControlDisposing<Control>(this, 543, 'Ȥ'))
        return;
      this.BeginInvoke(new MethodInvoker(this.ApplyStrategyWhatIf));
    }

    private void HandleOptionsClick(object p, EventArgs @as)
    {
      if (RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(this, 'Ȓ', 'ɥ'))
        return;
      if (RibbonIcebergStrategyFinder.IsControlDisposing<Control>(this, 50, '\t'))
        return;
      this.BeginInvoke(new MethodInvoker(this.UpdateDaysToExpiry));
    }

    /// <summary>
    /// Moves the what-if date back to the previous date that is not a Saturday or Sunday and
    /// applies it to the strategy control.
    /// </summary>
    private void HandleStrategySelection(object p, EventArgs @as)
    {
      IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = (IxroLio.Strategy.Controls.ctlStrategy) this.GetStrategyControl();
      if (ctlStrategy == null)
        return;
      WhatIfSettings whatIfSettings = RibbonIcebergStrategyVegaInOut.GetWhatIfSettings<IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 262, 324) as WhatIfSettings;
      if (whatIfSettings == null)
        return;
      DateTime date = ctlOptimizationEstimate.GetWhatIfDate<WhatIfSettings>(whatIfSettings, 835, 884);
      // Returns when the date matches DateTime.MinValue or DateTime.MaxValue, because a shift past
      // those bounds would leave DateTime's range.
      if (StrategyChartPanel.IsSameDate(date, DateTime.MinValue, 478, 'Ɔ') || StrategyChartPanel.IsSameDate(date, DateTime.MaxValue, 449, 'ƙ'))
        return;
      // The do-while steps at least once, so the date always moves. With one-day steps, a Monday
      // goes to Sunday, then Saturday, and stops on Friday.
      do
      {
        date = ctlSidebarBacktest.ShiftDate(ref date, -1.0, 236, '§');
      }
      while (brameDor.frmAbout.GetDayOfWeek(ref date, 'đ', 'ű') == DayOfWeek.Saturday || brameDor.frmAbout.GetDayOfWeek(ref date, 'Ʃ', 'ǉ') == DayOfWeek.Sunday);
      // Only the date carries a value. Every other field gets NaN, or int.MinValue for the days
      // offset, so the new settings change only the date.
      WhatIfSettings newSettings = new WhatIfSettings();
      RibbonOverSpreadWatchlist.SetWhatIfDate<WhatIfSettings>(newSettings, date, 562, 621);
      RibbonOpen.SetWhatIfPriceChange<WhatIfSettings>(newSettings, double.NaN, 714, 718);
      frmUIPreview.SetWhatIfDaysOffset<WhatIfSettings>(newSettings, int.MinValue, '·', 'χ');
      RibbonOpen.SetWhatIfRateChange<WhatIfSettings>(newSettings, double.NaN, 'ʥ', 700);
      brameDor.Resources.Forms.frmAbout.SetWhatIfDividendChange<WhatIfSettings>(newSettings, double.NaN, 1014, 962);
      frmUIPreview.SetWhatIfVolatilityChange<WhatIfSettings>(newSettings, double.NaN, 'ő', 258);
      StrategyChartPanel.ApplyWhatIfSettings<IxroLio.Strategy.Controls.ctlStrategy, WhatIfSettings>(ctlStrategy, newSettings, 681, '˓');
      // Rebuilds "now" from its date part, shifts it by the offset GetTimeOffset derives from now,
      // and then adds now's minute-of-hour.
      DateTime now = RibbonIcebergOptionsEvaluator3D.GetNow('Ô', 168);
      DateTime start = brameDor.frmConnectDataFeed.GetDatePart(ref now, 441, 'Ƿ');
      start = ctlSidebarBacktest.ShiftDate(ref start, ctlSidebarStrategy.GetTimeOffset(ref now, 733, 674), 958, 'ϲ');
      now = start.AddMinutes(now.Minute);
      // The label shows the fractional day count from that rebuilt time to the what-if date. It is
      // formatted with the invariant culture, so the decimal separator does not follow the user's
      // locale, and a cached suffix string is appended.
      this.ViewSwitcherHost.DaysLabel.Text = (date - now).TotalDays.ToString(FrmNotifyFeatureTriggerLevels.DecodeString(1, null, 352863682, null), CultureInfo.InvariantCulture) + WatchlistSettingsPanel.GetCachedString(2, null, typeof(MainRibbonForm.ExpiryDisplayItem), 1626914249);
      // The flag is false only while the expiry input's value is set. The finally block restores
      // it to true even if setting the value throws.
      this.ActiveGroupState.isLoaded = false;
      try
      {
        this.ViewSwitcherHost.ExpiryDateInput.Value = date;
      }
      finally
      {
        this.ActiveGroupState.isLoaded = true;
      }
    }

    /// <summary>
    /// Mirrors the previous handler but steps forward by 1.0. With one-day steps, a Friday passes
    /// Saturday and Sunday and lands on Monday. A different cached suffix string is appended to the
    /// day count.
    /// </summary>
    private void HandleStrategyRefresh(object p, EventArgs @as)
    {
      IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = this.GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
      if (ctlStrategy == null)
        return;
      WhatIfSettings whatIfSettings = RibbonIcebergStrategyVegaInOut.GetWhatIfSettings<IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 56, 122) as WhatIfSettings;
      if (whatIfSettings == null)
        return;
      DateTime date = ctlOptimizationEstimate.GetWhatIfDate<WhatIfSettings>(whatIfSettings, 179, 132);
      if (StrategyChartPanel.IsSameDate(date, DateTime.MinValue, 838, '̞') || StrategyChartPanel.IsSameDate(date, DateTime.MaxValue, 536, 'ɀ'))
        return;
      do
      {
        date = ctlSidebarBacktest.ShiftDate(ref date, 1.0, 420, 'ǯ');
      }
      while (brameDor.frmAbout.GetDayOfWeek(ref date, 'ł', 'Ģ') == DayOfWeek.Saturday || brameDor.frmAbout.GetDayOfWeek(ref date, 'ȳ', 'ɓ') == DayOfWeek.Sunday);
      WhatIfSettings newSettings = new WhatIfSettings();
      RibbonOverSpreadWatchlist.SetWhatIfDate<WhatIfSettings>(newSettings, date, 473, 390);
      RibbonOpen.SetWhatIfPriceChange<WhatIfSettings>(newSettings, double.NaN, 812, 808);
      frmUIPreview.SetWhatIfDaysOffset<WhatIfSettings>(newSettings, int.MinValue, 'Å', '\u0085');
      RibbonOpen.SetWhatIfRateChange<WhatIfSettings>(newSettings, double.NaN, 'ϐ', 969);
      brameDor.Resources.Forms.frmAbout.SetWhatIfDividendChange<WhatIfSettings>(newSettings, double.NaN, 167, 147);
      frmUIPreview.SetWhatIfVolatilityChange<WhatIfSettings>(newSettings, double.NaN, '΄', 983);
      StrategyChartPanel.ApplyWhatIfSettings<IxroLio.Strategy.Controls.ctlStrategy, WhatIfSettings>(ctlStrategy, newSettings, 688, 'ˊ');
      DateTime now = RibbonIcebergOptionsEvaluator3D.GetNow('ª', 214);
      DateTime start = brameDor.frmConnectDataFeed.GetDatePart(ref now, 580, 'Ȋ');
      start = ctlSidebarBacktest.ShiftDate(ref start, ctlSidebarStrategy.GetTimeOffset(ref now, 796, 867), 623, 'ȣ');
      now = start.AddMinutes(now.Minute);
      this.ViewSwitcherHost.DaysLabel.Text = (date - now).TotalDays.ToString(FrmNotifyFeatureTriggerLevels.DecodeString(1, null, 352863682, null), CultureInfo.InvariantCulture) + WatchlistSettingsPanel.GetCachedString(8, null, typeof(MainRibbonForm.CalendarImageHolder), 1626914243);
      this.ActiveGroupState.isLoaded = false;
      try
      {
        this.ViewSwitcherHost.ExpiryDateInput.Value = date;
      }
      finally
      {
        this.ActiveGroupState.isLoaded = true;
      }
    }

    /// <summary>
    /// Resets the what-if date to the current time, rebuilt from its date, offset and minute parts.
    /// It needs only that the control's current settings are non-null, since their date is never
    /// read.
    /// </summary>
    private void HandleWhatIfUpdate(object p, EventArgs @as)
    {
      IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = this.GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
      if (ctlStrategy == null)
        return;
      if (RibbonIcebergStrategyVegaInOut.GetWhatIfSettings<IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 675, 737) == null)
        return;
      DateTime now = RibbonIcebergOptionsEvaluator3D.GetNow('˦', 666);
      DateTime start = brameDor.frmConnectDataFeed.GetDatePart(ref now, 724, 'ʚ');
      start = ctlSidebarBacktest.ShiftDate(ref start, ctlSidebarStrategy.GetTimeOffset(ref now, 920, 999), 142, 'Â');
      // Here the minute part comes through GetMinutePart and ShiftMinutes rather than the
      // now.Minute and AddMinutes calls the other handlers use.
      now = brameDor.frmCalcoliRapidiCommissioni.ShiftMinutes(ref start, brameDor.frmAccountsDetails.GetMinutePart(ref now, 'Ʒ', 400), 121, 'm');
      WhatIfSettings newSettings = new WhatIfSettings();
      RibbonOverSpreadWatchlist.SetWhatIfDate<WhatIfSettings>(newSettings, now, 349, 258);
      RibbonOpen.SetWhatIfPriceChange<WhatIfSettings>(newSettings, double.NaN, 849, 853);
      frmUIPreview.SetWhatIfDaysOffset<WhatIfSettings>(newSettings, int.MinValue, '͢', '̢');
      RibbonOpen.SetWhatIfRateChange<WhatIfSettings>(newSettings, double.NaN, '\u0381', 920);
      brameDor.Resources.Forms.frmAbout.SetWhatIfDividendChange<WhatIfSettings>(newSettings, double.NaN, 113, 69);
      // The volatility field is set directly on the object rather than through a helper call.
      newSettings.VolatilityChange = double.NaN;
      // The settings are assigned to the control's StrategyWhatIfSettings property instead of
      // going through ApplyWhatIfSettings as in the handlers above.
      ctlStrategy.StrategyWhatIfSettings = newSettings;
      // No day count is computed here. The label gets a fixed decoded string.
      this.ViewSwitcherHost.DaysLabel.Text = RibbonOpen.DecodeString(3, 1269779535, null);
      // Same guard as above: isLoaded is false while the input is set to the current time and
      // restored in finally.
      this.ActiveGroupState.isLoaded = false;
      try
      {
        this.ViewSwitcherHost.ExpiryDateInput.Value = now;
      }
      finally
      {
        this.ActiveGroupState.isLoaded = true;
      }
    }
  }
}
