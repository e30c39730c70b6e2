/*
 * Shows or hides pairs of settings panels depending on two combo selections, and holds helpers
 * that copy an option evaluator's minimum and maximum into the panel's numeric and date inputs.
 * Each layout method returns early if any control it touches is null, then toggles two pairs of
 * panels and refreshes the analysis tab. The binder classes reach the panel through a shared
 * PortfolioCapture whose Owner must be set first.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Portfolio;
using galdaLio;
using beeUI;
using DataFeed;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
internal sealed partial class SettingsPanel2
{
public SettingsPanel2()
{
}

public void ApplyExpiryLayout()
{
if (this.ExpiryCombo == null)
{
return;
}
if (this.FirstDatePanel == null)
{
return;
}
if (this.ExpiryHost == null)
{
return;
}
if (this.FirstVolumePanel == null)
{
return;
}
if (this.SecondVolumePanel == null)
{
return;
}
if (this.AnalysisTab == null)
{
return;
}
// Index 1 shows both volume panels and hides the date panel and expiry host; any other index,
// including -1 with nothing selected, does the reverse.
if (this.ExpiryCombo.SelectedIndex == 1)
{
this.FirstVolumePanel.Visible = (this.SecondVolumePanel.Visible = true);
this.FirstDatePanel.Visible = (this.ExpiryHost.Visible = false);
}
else
{
this.FirstVolumePanel.Visible = (this.SecondVolumePanel.Visible = false);
this.FirstDatePanel.Visible = (this.ExpiryHost.Visible = true);
}
this.AnalysisTab.Refresh();
}

public void ApplyStrikeLayout()
{
if (this.ChartTypeCombo == null)
{
return;
}
if (this.FirstStrikePanel == null)
{
return;
}
if (this.DateHost == null)
{
return;
}
if (this.FirstFilterPanel == null)
{
return;
}
if (this.ButtonHost == null)
{
return;
}
if (this.AnalysisTab == null)
{
return;
}
// Same scheme: index 1 shows the filter panel and button host, anything else the strike panel and
// date host.
if (this.ChartTypeCombo.SelectedIndex == 1)
{
this.FirstFilterPanel.Visible = (this.ButtonHost.Visible = true);
this.FirstStrikePanel.Visible = (this.DateHost.Visible = false);
}
else
{
this.FirstFilterPanel.Visible = (this.ButtonHost.Visible = false);
this.FirstStrikePanel.Visible = (this.DateHost.Visible = true);
}
this.AnalysisTab.Refresh();
}

[Serializable]
internal sealed class DateSelectors
{
public static readonly DateSelectors Instance = new DateSelectors();

public static Func<DateTime, DateTime> DateSelector;

public static Func<OptionChainTradingClassExpirySelection, DateTime> ExpirySelector;

public static Func<DateTime, DateTime> DateNormalizer;

public DateSelectors()
{
}

/// <summary>
/// SelectDate and NormalizeDate return their argument unchanged; SelectExpiry reads the selection's
/// ExpiryDate.
/// </summary>
internal DateTime SelectDate(DateTime p)
{
return p;
}

internal DateTime SelectExpiry(OptionChainTradingClassExpirySelection p)
{
return p.ExpiryDate;
}

internal DateTime NormalizeDate(DateTime p)
{
return p;
}
}

private sealed class PortfolioCapture
{
public SettingsPanel2 Owner;

public ctlIxroLioPortfolio Portfolio;

/// <summary>
/// Owner and Portfolio must both be set before this runs.
/// </summary>
internal void ApplyPortfolio()
{
this.Owner.ApplyInputs(this.Portfolio);
}
}

private sealed class InputBinder
{
public OptionEvaluatorInput Input;

public PortfolioCapture Capture;

internal void ApplyInputValues()
{
this.Capture.Owner.LowerBoundInput.Value = this.Input.Minimum;
this.Capture.Owner.EndInput.Value = this.Input.Maximum;
// The same minimum and maximum are also read as OLE Automation dates, where the whole part counts
// days and the fraction is the time of day, so 1.5 is noon one day after the base.
this.Capture.Owner.StartDateInput.Value = DateTime.FromOADate(this.Input.Minimum);
this.Capture.Owner.ExpiryDateInput.Value = DateTime.FromOADate(this.Input.Maximum);
}
}

private sealed class HandlerHolder
{
public OptionEvaluatorInput Input;

public PortfolioCapture Capture;

internal void ApplyRangeValues()
{
// Fills a different set of inputs than ApplyInputValues, from the same range.
this.Capture.Owner.MinimumInput.Value = this.Input.Minimum;
this.Capture.Owner.MaximumInput.Value = this.Input.Maximum;
this.Capture.Owner.EndDateInput.Value = DateTime.FromOADate(this.Input.Minimum);
this.Capture.Owner.MaximumDateInput.Value = DateTime.FromOADate(this.Input.Maximum);
}
}
}
}
