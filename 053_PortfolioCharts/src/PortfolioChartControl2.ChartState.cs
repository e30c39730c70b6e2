/*
 * Holds a handler that turns auto sizing on, and a nested per-chart state: axis baseline, range
 * and step, plus date-keyed call, put, net and open interest values and a set of expiry dates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using calneVo;
using IxroLio.Tools;

namespace PortfolioCharts
{
  internal sealed partial class PortfolioChartControl2 : AbstractPartControl
  {
    /// <summary>
    /// Only sets the flag to true; the sender and event arguments are not read.
    /// </summary>
    private void HandleAutoSizeChanged(object sender, EventArgs e)
    {
      this.m_autoSize = true;
    }

    private sealed class ChartState
    {
      public double Baseline;
      public double RangeMinimum;
      public double RangeMaximum;
      public double StepSize;
      /// <summary>
      /// These four maps are ConcurrentDictionary instances, so they can be written from more than
      /// one thread at once.
      /// </summary>
      public ConcurrentDictionary<DateTime, double> CallExposureByDate = new ConcurrentDictionary<DateTime, double>();
      public ConcurrentDictionary<DateTime, double> PutExposureByDate = new ConcurrentDictionary<DateTime, double>();
      public ConcurrentDictionary<DateTime, double> NetExposureByDate = new ConcurrentDictionary<DateTime, double>();
      public ConcurrentDictionary<DateTime, double> OpenInterestByDate = new ConcurrentDictionary<DateTime, double>();
      public HashSet<DateTime> ExpiryDates = new HashSet<DateTime>();
      public string Title = "b35074f6ca2942679347caede1c23de5".Substring(7, 8);
    }
  }
}
