/*
 * Builds chart points from portfolio history records and switches the chart's time grouping.
 * CreateDataPoint picks a y value from a record according to displayMode, adds it to the series
 * through a helper that returns its index, and tags the point with its date and axis label.
 * CollectHistoryDates gathers distinct period keys across strategies for chartHost.Periodicity.
 * ApplyPeriodicity sets that periodicity, raises m_fullRedrawRequired, sets the title and calls
 * FullRedraw, so later date collection and point creation use the new grouping.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar;
using galdaLio;
using galdaLio.Analysis;
using galdaLio.Misc;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
  #region Classes
  sealed partial class PortfolioHistoryControl : AbstractPartControl
  {
    #region Properties

    /// <summary>
    /// displayMode holds one of these values, and each value routes CreateDataPoint to a different
    /// helper call; a value that matches no case leaves y as NaN.
    /// </summary>
    private enum SeriesKind
    {
      ReferencePrice = 0,
      StrikePrice = 1,
      UnderlyingAssetSymbol = 2,
      UnderlyingAssetCloseLevel = 3,
      UnderlyingAssetHighLevel = 4,
      UnderlyingAssetLowLevel = 5,
      UnderlyingAssetImpliedVolatilityLevel = 6,
      UnderlyingAssetOptionHistoricalVolatilityLevel = 7,
      NoOfOptionsReciprocal = 8,
      NoOfOptionsContracts = 9,
      PartState = 10
    }
    #endregion
    /// <summary>
    /// Returns null when the series is missing, when the tag compares equal to DateTime.MinValue or
    /// DateTime.MaxValue, or when the helper reports a negative index; otherwise returns the stored
    /// point.
    /// </summary>
    private DataPoint CreateDataPoint(Series series, int pointIndex, DateTime tag, string label, PortfolioHistoryData val)
    {
      // NaN stays when val is null or no case matches, and the point is then marked empty below.
      double y = double.NaN;

      if (series == null ||
          PortfolioSimulationWizard.AreDatesEqual(tag, DateTime.MinValue, 343, 312) ||
          PortfolioSimulationWizard.AreDatesEqual(tag, DateTime.MaxValue, 936, 967))
        return null;

      if (val != null)
      {
        switch (displayMode)
        {
          case SeriesKind.ReferencePrice:
            y = PortfolioGridControl.GetDeltaOrAtNow(val, 806, 807) + SimulationOptions.GetUnaccountedAmount(val, 902, '\u0382');
            break;
          case SeriesKind.StrikePrice:
            y = PortfolioGridControl.GetDeltaOrAtNow(val, 915, 914);
            break;
          case SeriesKind.UnderlyingAssetSymbol:
            y = PortfolioChartControl3.GetHistoryValue(val, 337, 329);
            break;
          case SeriesKind.UnderlyingAssetCloseLevel:
            y = CorrelationPartControl.GetPortfolioHistoryValue(val, '\u037F', 800);
            break;
          case SeriesKind.UnderlyingAssetHighLevel:
            y = PortfolioChartControl3.GetHistoryValue(val, 516, 541);
            break;
          case SeriesKind.UnderlyingAssetLowLevel:
            y = ControlDockHelper.GetHistoryMetric(val, 975, 915);
            break;
          case SeriesKind.UnderlyingAssetImpliedVolatilityLevel:
            y = PortfolioGridControl.GetDeltaOrAtNow(val, 701, 703);
            break;
          case SeriesKind.UnderlyingAssetOptionHistoricalVolatilityLevel:
            y = CorrelationPartControl.GetPortfolioHistoryValue(val, '\u01B8', 472);
            break;
          case SeriesKind.NoOfOptionsReciprocal:
            y = ControlDockHelper.GetHistoryMetric(val, 502, 427);
            break;
          case SeriesKind.NoOfOptionsContracts:
            y = ctlGreeksHistogram.GetGreekValue(val, 225, 245);
            break;
          case SeriesKind.PartState:
            y = ControlDockHelper.GetHistoryMetric(val, 828, 866);
            break;
        }
      }

      // The point is read back from series.Points at the returned index rather than built here, so
      // a negative index means nothing was stored.
      int pointInx = PayoffChartControl.AddDataPoint(PortfolioWorkspaceControl.GetDataPoints(series, 322, 342), pointIndex, y, 1018, 949);
      if (pointInx < 0)
        return null;

      DataPoint p = series.Points[pointInx];

      if (p != null)
      {
        p.AxisLabel = label;
        p.Tag       = tag;

        // Example: if earlier points hold 0 and 0, a new 0 is hidden; if one earlier point holds
        // 5, a new 0 is drawn. The new point itself holds 0, so it never counts as positive. The
        // check scans the whole series for each zero value.
        if (double.IsNaN(y))
          p.IsEmpty = true;
        else
        if (Math.Abs(y) < double.Epsilon)
        {
          if (!series.Points.Any(dp => dp.YValues[0] > 0))
            p.IsEmpty = true;
        }
      }

      return p;
    }

    /// <summary>
    /// Returns an empty set when the portfolio, its strategies or the host periodicity is null.
    /// Strategies without history data, or for which HasStrategyAlerts returns true, add no dates.
    /// </summary>
    private HashSet<DateTime> CollectHistoryDates()
    {
      var serieData = new HashSet<DateTime>();

      if (portfolio == null || portfolio.Strategies == null)
        return serieData;

      if (this.chartHost.Periodicity == null)
        return serieData;

      foreach (var item in portfolio.Strategies)
      {
        if (item.Value?.HistoryData == null)
          continue;

        if (HasStrategyAlerts(item.Value, 34, '7'))
          continue;

        var strategyData = item.Value.HistoryData.GetDataFromPeriodicity(this.chartHost.Periodicity);

        if (strategyData == null)
          continue;

        foreach (var data in strategyData)
        {
          // Each raw key is mapped for the current periodicity, and the set keeps one entry per
          // mapped key even when several strategies produce it.
          DateTime key = MultiTimeframeHistory<PortfolioHistoryData>.GetDataKeyByPeriodicity(data.Key, this.chartHost.Periodicity);
          serieData.Add(key);
        }
      }

      return serieData;
    }

    /// <summary>
    /// A null pair is ignored and causes no redraw.
    /// </summary>
    private void ApplyPeriodicity(PeriodicityPair p)
    {
      if (p == null)
        return;

      // The periodicity and the redraw flag are set before FullRedraw so the redraw sees both.
      this.chartHost.Periodicity = p;
      m_fullRedrawRequired = true;

      // One title is used when the helper reports daily, weekly or monthly, and the other title
      // for any other periodicity.
      if (ctlStrategiesQuickAlerts.GetPeriodicity(p, 543, 617) == Periodicity.Daily ||
          ctlStrategiesQuickAlerts.GetPeriodicity(p, 892, 778) == Periodicity.Weekly ||
          ctlStrategiesQuickAlerts.GetPeriodicity(p, 614, 528) == Periodicity.Monthly)
      {
        this.chartHost.Title = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(3, 1365469645, typeof(HedgeHistoryPanel.MeshViewModel));
      } else
      {
        this.chartHost.Title = HedgeSettingsPanel.DecryptString(1272593949, 7, typeof(StrategyPartControl.CellLoadHandler));
      }
      
      FullRedraw();
    }
  
  }
  #endregion
}
