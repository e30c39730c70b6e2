/*
 * Chart mouse, focus and legend handlers for the combined payoff control, sharing drag fields
 * (cachedIndex, anchorValue, chartView.IsActive/Threshold) and a legend page index with the rest
 * of the class. A left press that misses the legend records the drag start, and ClearDragState
 * resets it to -1/NaN. Legend clicks either toggle a series or change pageIndex. BuildLegend reads
 * pageIndex to choose which series to list, and AddSeriesLegendItem tags each item with its Series
 * so clicks can map back to it.
 */
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Controls
{
  public partial class ctlCombinedPayoff : AbstractPartControl
  {
    private void UpdateRangeOnDrag(object e, MouseEventArgs m)
    {
      // One wheel notch (Delta 120) gives x = 1. With lowerBound 50 and cachedValue -50, num1 =
      // 100 * 1 / 50 = 2, so the range becomes -48..48; a negative Delta widens it the same way.
      double x = m.Delta / 120.0;
      double num1 = (this.lowerBound.Value - this.cachedValue.Value) * x / 50.0;
      double num2 = this.cachedValue.Value + num1;
      double num3 = this.lowerBound.Value - num1;
      // Stops the range from collapsing or inverting when narrowing.
      if (num2 >= num3)
        return;
      // The lower edge stops at -100; the upper edge moves by the same amount, so the width is
      // kept and the range shifts up.
      if (num2 < -100.0)
      {
        num1 = -100.0 - num2;
        num2 = -100.0;
        num3 += num1;
      }
      this.cachedValue.Value = num2;
      this.lowerBound.Value = num3;
    }

    private void ResetSelectionOnLoad(object e, EventArgs m)
    {
      // -1 clears the selected zone.
      this.chartView.ZoneIndex = -1;
      Control control = this.chartView.HostControl;
      if (control == null)
        return;
      IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors.IsControlUsable<Control>(control, 'Ŵ', 259);
    }

    private void OnFocusCheck(object e, EventArgs m)
    {
      this.chartView.HostControl = null;
      // Only acts while this control's parent form is the active form; otherwise the host control
      // stays null.
      if (!ReferenceEquals(IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetActiveForm(666, 720), ctlComparisonPayoff.FindParentForm<Control>(this, 'Ε', 'Ϸ')))
        return;
      // Maps the native focused handle back to a managed control before the chart takes focus.
      IntPtr num = GetFocus();
      if (num != IntPtr.Zero)
        this.chartView.HostControl = IxroLio.Payoff.Forms.frmComparisonPayoffSettings.FindControlByHandle(num, 360, 312);
      this.chartView.RiskChart.Focus();
    }

    private void ClearDragState(object e, MouseEventArgs m)
    {
      this.chartView.IsActive = false;
      this.cachedIndex = -1;
      // NaN and -1 mark that no drag is in progress.
      this.anchorValue = double.NaN;
      this.chartView.Threshold = double.NaN;
    }

    private void HandleLegendClick(object e, MouseEventArgs m)
    {
      if (m.Button == MouseButtons.Left)
      {
        bool handled = false;
        HitTestResult hit = this.chartView.RiskChart.HitTest(m.X, m.Y);
        LegendItem legendItem = hit?.Object as LegendItem;
        if (legendItem != null)
        {
          handled = true;
          Series series = legendItem.Tag as Series;
          // Items built by AddSeriesLegendItem carry their Series in Tag; any other item is
          // treated as a paging button.
          if (series != null && this.chartView.RiskChart.Series.Contains(series))
          {
            series.Enabled = !series.Enabled;
            // Turning on any other series hides the payoff and history series.
            if (series.Enabled && series != this.chartView.PayoffSeries && series != this.chartView.HistorySeries)
            {
              this.chartView.PayoffSeries.Enabled = false;
              this.chartView.HistorySeries.Enabled = false;
            }
          }
          else if (legendItem.Enabled)
          {
            try
            {
              // The Tag is cast to LegendMode; the empty catch swallows a failed cast.
              ctlCombinedPayoff.LegendMode mode = (ctlCombinedPayoff.LegendMode) legendItem.Tag;
              if (mode == ctlCombinedPayoff.LegendMode.NextPage)
              {
                this.pageIndex += 1;
              }
              else if (mode == ctlCombinedPayoff.LegendMode.PreviousPage)
              {
                this.pageIndex -= 1;
                if (this.pageIndex < 0)
                  this.pageIndex = 0;
              }
              IxroLio.Payoff.Forms.frmComparisonPayoffSettings.InitializeChart<Chart>(this.chartView.RiskChart, 761, 756);
              Support.PayoffTemplateControl.UpdateControl<Control>(this.chartView.RiskChart, 'ȳ', 634);
            }
            catch
            {
            }
          }
        }
        // A click handled by the legend must not also start a drag.
        if (handled)
          return;
        this.chartView.IsActive = m.Button == MouseButtons.Left;
        if (this.chartView.IsActive)
        {
          // Stores the press X and the current range so drag handling can work from these starting
          // values.
          this.cachedIndex = m.X;
          this.chartView.Threshold = this.cachedValue.Value;
          this.anchorValue = this.lowerBound.Value;
        }
      }
      if (m.Button == MouseButtons.Right)
        this.chartContextMenu.Show(System.Windows.Forms.Cursor.Position);
    }

    private void BuildLegend(object e, CustomizeLegendEventArgs m)
    {
      if (m.LegendName == ctlChartsCompound.DecodeStringTable(null, 6, 15L, 925477961))
        return;
      m.LegendItems.Clear();
      List<Series> seriesList = new List<Series>()
      {
        this.chartView.PayoffSeries,
        this.chartView.HistorySeries
      };
      // Payoff and history always come first; the remaining series follow, sorted by legend text.
      foreach (Series series in this.chartView.RiskChart.Series.OrderBy<Series, string>((Func<Series, string>) (s => s.LegendText)))
      {
        if (!seriesList.Contains(series))
          seriesList.Add(series);
      }
      // Up to ten series fit without paging, so the second legend is hidden.
      if (seriesList.Count <= 10)
      {
        this.chartView.RiskChart.Legends[1].Enabled = false;
        foreach (Series m1 in seriesList)
          this.AddSeriesLegendItem(m, m1);
      }
      else
      {
        this.chartView.RiskChart.Legends[1].Enabled = true;
        this.AddSeriesLegendItem(m, seriesList[0]);
        this.AddSeriesLegendItem(m, seriesList[1]);
        // After the two fixed entries each page shows eight series: with 15 series, page 0 lists
        // indices 2..9 and enables the next button because 10 < 15.
        int start = 8 * this.pageIndex + 2;
        int num = start + 8;
        for (int index = start; index < num && index < seriesList.Count; ++index)
          this.AddSeriesLegendItem(m, seriesList[index]);
        this.chartView.RiskChart.Legends[1].CustomItems[0].Enabled = this.pageIndex != 0;
        this.chartView.RiskChart.Legends[1].CustomItems[1].Enabled = num < seriesList.Count;
      }
    }

    private void AddSeriesLegendItem(CustomizeLegendEventArgs e, Series m)
    {
      if (m == null)
        return;
      LegendItemsCollection items = e?.LegendItems;
      if (items == null)
        return;
      string text = m.LegendText;
      if (string.IsNullOrEmpty(text))
        text = m.Name;
      LegendItem legendItem = new LegendItem();
      // The click handler reads this Tag to toggle the series.
      legendItem.Tag = m;
      legendItem.SeriesName = m.Name;
      legendItem.ImageStyle = LegendImageStyle.Rectangle;
      Support.PayoffTemplateControl.SetLegendColors<LegendItem>(legendItem, Support.ColorSettingsControl.ResolveSeriesColor(695, 663), 789, 784);
      legendItem.Name = Guid.NewGuid().ToString();
      // Disabled series show their color at alpha 105.
      legendItem.Color = m.Enabled ? m.Color : Color.FromArgb(105, m.Color);
      LegendCell cell = new LegendCell(LegendCellType.Text, text, ContentAlignment.MiddleLeft)
      {
        ForeColor = m.Enabled ? m.Color : this.ChartHelpers
      };
      legendItem.Cells.Add(cell);
      items.Add(legendItem);
    }
  }
}
