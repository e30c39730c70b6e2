using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using veltaNix;
using DataFeed;
using System.Runtime.Serialization;
using System.Threading;
using beeUI;
using zalneBex;
using beeUserFunctionManager;

namespace lorreRia
{
  /// <summary>
  /// Every row in the watchlist has a RowTag object. This object stores all the row information: For example ask, bid and last prices.
  /// Since DataFeeds generate data in their own thread, the current table thread need to know when to update the values, thus this object has notifies for all updatable values.
  /// </summary>
  public partial class RowTag
  {
    internal const int MAGIC_NUMBER = 976439409;
    /// <summary>
    /// Format version of the binary writer. It is kept separate from the MAGIC_NUMBER marker so
    /// that older versions can still be read when the layout changes.
    /// </summary>
    private const int BINARYWRITER_VERSION = 4;
    /// <summary>
    /// The grid row belongs to the live table and is not serialized; it has to be assigned again
    /// after the object is restored.
    /// </summary>
    [System.NonSerialized]
    public DataGridViewRow gridRow;
    private DataFeed.ChartSelection m_chartSelection;

    /// <summary>
    /// The chart selection of this row.
    /// </summary>
    public DataFeed.ChartSelection ChartSelection
    {
      get => m_chartSelection;
      private set => m_chartSelection = value;
    }

    private int m_barsCount;//If interval changes then Bars count changes which means the table needs to know.
    public int BarsCount
    {
      get => m_barsCount;
      private set => m_barsCount = value;
    }

    /// <summary>
    /// Whether there is an active data download on this row
    /// </summary>
    public bool IsDownloading => m_downloadingHistoricalData.Value;

    [System.NonSerialized]
    private veltaNix.ValueItem m_bid;
    public double Bid
    {
      get => m_lightBid.Value;
      // The plain value is written first, then the refresh flags are set, so the table thread
      // never sees a flag before the new price is there. The alert item is updated last and only
      // when it exists; it is not serialized, so it can be null.
      set
      {
        m_lightBid.Value = value;
        // Both the per-column flag and the general row flag are raised. The grid can use the
        // general flag to skip rows that did not change and the specific flag to redraw just that
        // cell.
        UpdateUIBidPrice.Value = true;
        UpdateUI.Value = true;
        if (m_bid != null)
          m_bid.Value = value;
      }
    }

    [System.NonSerialized]
    private veltaNix.ValueItem m_ask;
    public double Ask
    {
      get => m_lightAsk.Value;
      set
      {
        m_lightAsk.Value = value;
        UpdateUIAskPrice.Value = true;
        UpdateUI.Value = true;
        if (m_ask != null)
          m_ask.Value = value;
      }
    }

    [System.NonSerialized]
    private veltaNix.ValueItem m_last;
    public double Last
    {
      get => m_lightLast.Value;
      set
      {
        m_lightLast.Value = value;
        UpdateUIPrice.Value = true;
        UpdateUI.Value = true;

        if (m_last != null)
          m_last.Value = value;
      }
    }

    [System.NonSerialized]
    private veltaNix.ValueItem m_profitLoss;
    public double ProfitLoss
    {
      get => m_lightProfitLoss.Value;
      // Position figures do not raise any refresh flags, unlike Bid, Ask and Last. A change to
      // these alone does not mark the row for redraw.
      set
      {
        m_lightProfitLoss.Value = value;
        if (m_profitLoss != null)
          m_profitLoss.Value = value;
      }
    }

    [System.NonSerialized]
    private veltaNix.ValueItem m_averagePrice;
    public double AveragePrice
    {
      get
      {
        return m_lightAveragePrice.Value;
      }
      set
      {
        m_lightAveragePrice.Value = value;
        if (m_averagePrice != null)
          m_averagePrice.Value = value;
      }
    }

    [System.NonSerialized]
    private veltaNix.ValueItem m_quantity;
    public double Quantity
    {
      get { return m_lightQuantity.Value; }
      set
      {
        m_lightQuantity.Value = value;
        if (m_quantity != null)
          m_quantity.Value = value;
      }
    }

    public veltaNix.ValueItem BidItem => m_bid;
    public veltaNix.ValueItem AskItem => m_ask;
    public veltaNix.ValueItem LastItem => m_last;
    public veltaNix.ValueItem ProfitLossItem => m_profitLoss;
    public veltaNix.ValueItem AveragePriceItem => m_averagePrice;
    public veltaNix.ValueItem QuantityItem => m_quantity;

    /// <summary>
    /// Gives the number of decimal digits of the price, derived from the minimum tick reported by the data feed.
    /// When it cannot be determined 6 is returned.
    /// </summary>
    public int DecimalDigits
    {
      get
      {
        // A negative value means not yet determined. Only a successful tick search stores a
        // result; every early return of 6 leaves the value negative so it is worked out again once
        // a price or data feed is available.
        if (m_decimalDigits < 0)
        {
          if (ChartSelection == null)
          {
            return 6;
          }
          else if (ChartSelection.SymbolSelection != null)
          {
            // The data feed may need a reference price to report the tick, because the tick can
            // vary with the price level. Last is tried first, then the last price of the
            // downloaded bars; a zero, negative or NaN price counts as missing.
            double last = Last;
            if (double.IsNaN(last) || last < Double.Epsilon)
            {
              if (m_Bars != null)
                last = m_Bars.GetLastPrice();
            }

            if (double.IsNaN(last) || last < Double.Epsilon)
            {
              return 6;
            }
            else
            {
              IDataFeed df = AvailableDataFeeds.GetByChartSelection(ChartSelection);
              if (df == null)
              {
                return 6;
              }
              else
              {
                double minTick = df.GetMinTick(ChartSelection.SymbolSelection, last);
                // Finds the smallest n for which minTick * 10^n is a whole number within 1E-7. For
                // example, a min tick of 0.25 gives 2.5 at n=1 and 25 at n=2, so 2 digits; a min
                // tick of 1 gives 0. If no n up to 15 qualifies, the fallback of 6 below is
                // returned and nothing is cached, so the search runs again on the next read.
                for (int n = 0; n <= 15; n++)
                {
                  double ticks = minTick * Math.Pow(10, n);
                  int ticks_n = (int)ticks;
                  // Written as a negated comparison so that a NaN min tick counts as whole at n=0
                  // and caches 0 digits, rather than running through all 16 tries.
                  if (!(ticks - ticks_n > 1E-7))
                  {
                    m_decimalDigits = n;
                    return m_decimalDigits;
                  }
                }
              }
            }
          }
          return 6;
        }
        else
        {
          return m_decimalDigits;
        }
      }
    }

    /// <summary>
    /// This is the string value used in formatting the bid/ask/last and also the chart's data window values.
    /// The strings value depends on the decimal digits, e.g. 0.000 or 0
    /// </summary>
    public string PriceFormat
    {
      get
      {
        string format = "0";
        // For example, 2 decimal digits gives "0.00" and 0 gives "0"; any value of 0 or below
        // gives just "0".
        int max_decimals = DecimalDigits;
        if (max_decimals > 0)
          format = format + "." + new string('0', max_decimals);
        return format;
      }
    }
    /// <summary>
    /// This returns the bars count, a value that determines how much historical data was downloaded.
    /// </summary>
    public int EffectiveBarsCount => m_Bars == null ? 0 : m_Bars.Count - 1;

    /// <summary>
    /// The range percent indicates the percentage of the rangeof the Bar Serie. It is used to calculate indicators such as RangeBars, Greens etc.
    /// </summary>
    public double RangePercent
    {
      get
      {
        return m_rangePercent;
      }
      set
      {
        SetRangePercent(value);
      }
    }

    public IReadOnlyList<RangeBarStatus> RangeBars => m_rangeBars.AsReadOnly();

    /// <summary>
    /// Gets the number of range bar swings.
    /// </summary>
    public int RangeBarsNumSwings => m_rangeBarsTotalNumSwings;

    /// <summary>
    /// Gets the number of green range bars.
    /// </summary>
    public int RangeBarsNumGreens => m_rangeBarsTotalNumGreens;

    /// <summary>
    /// Gets the number of red range bars.
    /// </summary>
    public int RangeBarsNumReds => m_rangeBarsTotalNumReds;

    /// <summary>
    /// Gets the max number of consecutive Greens
    /// </summary>
    public int RangeBarsMaxConsecutiveGreens => m_rangeBarsMaxConsecutiveGreens;

    /// <summary>
    /// Gets the max number of consecutive Reds
    /// </summary>
    public int RangeBarsMaxConsecutiveReds => m_rangeBarsMaxConsecutiveReds;

    /// <summary>
    /// Gets the current pattern
    /// </summary>
    public string RangeBarsCurrentPattern => RangeBarsPatternToString(m_rangeBarsPattern);

    [NonSerialized]
    private int m_rangeBarsTotalNumGreens;
    [NonSerialized]
    private int m_rangeBarsTotalNumReds;
    [NonSerialized]
    private int m_rangeBarsMaxConsecutiveGreens;
    [NonSerialized]
    private int m_rangeBarsMaxConsecutiveReds;
    [NonSerialized]
    private int m_rangeBarsTotalNumSwings;
    [NonSerialized]
    private RangeBarsPattern m_rangeBarsPattern;

    /// <summary>
    /// The tick volume at bid
    /// </summary>
    public double BidVolume => m_bidVolume;

    /// <summary>
    /// The tick volume at ask
    /// </summary>
    public double AskVolume => m_askVolume;

    /// <summary>
    /// The difference between ask and bid volume.
    /// </summary>
    public double BidAskVolume => m_askVolume - m_bidVolume;

    /// <summary>
    /// Gets the daily volume as reported by the data feed
    /// </summary>
    public double DailyVolume
    {
      get
      {
        double dailyVolume = m_dailyVolume.Value;
        // NaN and infinity are reported as 0, so callers that sum or show this value always get a
        // finite number.
        if (double.IsNaN(dailyVolume))
          return 0;
        if (double.IsInfinity(dailyVolume))
          return 0;
        return dailyVolume;
      }
    }

    /// <summary>
    /// Gets the broker implied volatility or other implied volatility (if set) of an option instrument.
    /// For all other type of instruments this value if <see cref="System.Double.NaN">NaN</see>.
    /// </summary>
    public double BrokerImpliedVolatility => m_brokerImpliedVolatility.Value;

    [NonSerialized]
    private double m_bidVolume;
    [NonSerialized]
    private double m_askVolume;

    public WatchlistRowStatus Status => m_rowStatus.Value;

    /// <summary>
    /// This object is suppossed to be read as read-only .i.e. do not write to it.
    /// </summary>
    public string DownloadErrorMessage => m_historicalDataError.Value;

    /// <summary>
    /// The set of actions executed when historical data are downloaded for this row.
    /// </summary>
    public event AfterHistoryDownloadHandler OnAfterHistoryDownload
    {
      add
      {
        // Lock-free add: the delegate is combined into a new instance and swapped in only if the
        // field still holds the value that was read. If another thread changed it in between, the
        // loop retries, so concurrent subscribers from feed and UI threads are not lost. The other
        // event accessors in this class follow the same pattern.
        AfterHistoryDownloadHandler prev, current;
        do
        {
          prev = m_afterHistoryDownload;
          current = (AfterHistoryDownloadHandler)Delegate.Combine(prev, value);
        }
        while (Interlocked.CompareExchange(ref m_afterHistoryDownload, current, prev) != prev);

      }
      remove
      {
        AfterHistoryDownloadHandler prev, current;
        do
        {
          prev = m_afterHistoryDownload;
          current = (AfterHistoryDownloadHandler)Delegate.Remove(prev, value);
        }
        while (Interlocked.CompareExchange(ref m_afterHistoryDownload, current, prev) != prev);

      }
    }
    private AfterHistoryDownloadHandler m_afterHistoryDownload;
    public delegate void AfterHistoryDownloadHandler(object sender, EventArgs Arg);
    public delegate void OnQuickAlertsShowListDelegate(RowTag row, AlertBase alert);
    public delegate bool OnGetInSessionFilterDelegate(RowTag sender);
    public delegate DevComponents.DotNetBar.SuperGrid.GridCell OnGetIndicatorCellDelegate(DataManagerScriptedIndicator indicator, int outputIndex, RowTag rowTag);

    /// <summary>
    /// Added in version 5 of the serialized form, so older streams are read with this field left at
    /// its default value instead of failing.
    /// </summary>
    [field: OptionalField(VersionAdded = 5)]
    protected DataFeed.OpenPosition m_manualPosition;
    private static OnQuickAlertsShowListDelegate m_quickAlertShowList;
    public static event OnQuickAlertsShowListDelegate OnQuickAlertsShowListEvent
    {
      add
      {
        OnQuickAlertsShowListDelegate prev, current;
        do
        {
          prev = m_quickAlertShowList;
          current = (OnQuickAlertsShowListDelegate)Delegate.Combine(prev, value);
        }
        while (Interlocked.CompareExchange(ref m_quickAlertShowList, current, prev) != prev);

      }
      remove
      {
        OnQuickAlertsShowListDelegate prev, current;
        do
        {
          prev = m_quickAlertShowList;
          current = (OnQuickAlertsShowListDelegate)Delegate.Remove(prev, value);
        }
        while (Interlocked.CompareExchange(ref m_quickAlertShowList, current, prev) != prev);

      }
    }

    private OnGetInSessionFilterDelegate m_onGetInSessionFilter;
    public event OnGetInSessionFilterDelegate OnGetInSessionFilter
    {
      add
      {
        OnGetInSessionFilterDelegate prev, current;
        do
        {
          prev = m_onGetInSessionFilter;
          current = (OnGetInSessionFilterDelegate)Delegate.Combine(prev, value);
        }
        while (Interlocked.CompareExchange(ref m_onGetInSessionFilter, current, prev) != prev);

      }
      remove
      {
        OnGetInSessionFilterDelegate prev, current;
        do
        {
          prev = m_onGetInSessionFilter;
          current = (OnGetInSessionFilterDelegate)Delegate.Remove(prev, value);
        }
        while (Interlocked.CompareExchange(ref m_onGetInSessionFilter, current, prev) != prev);

      }
    }

    private OnGetIndicatorCellDelegate m_onGetIndicatorCell;
    public event OnGetIndicatorCellDelegate OnGetIndicatorCell
    {
      add
      {
        OnGetIndicatorCellDelegate prev, current;
        do
        {
          prev = m_onGetIndicatorCell;
          current = (OnGetIndicatorCellDelegate)Delegate.Combine(prev, value);
        }
        while (Interlocked.CompareExchange(ref m_onGetIndicatorCell, current, prev) != prev);

      }
      remove
      {
        OnGetIndicatorCellDelegate prev, current;
        do
        {
          prev = m_onGetIndicatorCell;
          current = (OnGetIndicatorCellDelegate)Delegate.Remove(prev, value);
        }
        while (Interlocked.CompareExchange(ref m_onGetIndicatorCell, current, prev) != prev);

      }
    }

    private double m_fastTradingQuantity;
    public double FastTradingQuantity { get => m_fastTradingQuantity; set => m_fastTradingQuantity = value; }
  }
}
