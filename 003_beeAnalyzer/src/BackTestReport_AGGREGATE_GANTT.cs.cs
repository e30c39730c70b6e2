/*
 * Two nested holder classes pair a Testo label with IsPositivePeak and IsOpenTrade flags.
 * TagPerInterval also carries one TimeInterval_Jalvizo, while TagPerPoints exposes a
 * TimePeriodCollection field. Neither class computes anything, so callers set the flags after
 * construction and read them back.
 */
using fenviLin;
using Itenso.TimePeriod;

namespace beeAnalyzer;

public partial class BackTestReport_AGGREGATE_GANTT : BackTestReportBase_Aggregate
{
  public partial class TagPerInterval
  {
    private string _testo;
    private bool _isPositivePeak;
    private bool _isOpenTrade;
    private TimeInterval_Jalvizo _atMarketInterval;

    /// <summary>
    /// Both flags start false. Only Testo and the interval come from the caller, and a null is
    /// stored as given.
    /// </summary>
    public TagPerInterval(string Testo, TimeInterval_Jalvizo AtMarketInterval)
    {
      this._isPositivePeak = false;
      this._isOpenTrade = false;
      this._testo = Testo;
      this._atMarketInterval = AtMarketInterval;
    }

    public TimeInterval_Jalvizo AtMarketInterval
    {
      get => this._atMarketInterval;
      set => this._atMarketInterval = value;
    }

    public string Testo
    {
      get => this._testo;
      set => this._testo = value;
    }

    public bool IsPositivePeak
    {
      get => this._isPositivePeak;
      set => this._isPositivePeak = value;
    }

    public bool IsOpenTrade
    {
      get => this._isOpenTrade;
      set => this._isOpenTrade = value;
    }
  }

  public partial class TagPerPoints
  {
    private string _testo;
    private bool _isPositivePeak;
    /// <summary>
    /// Public field with no initializer, and the constructor does not set it, so it stays null
    /// until a caller assigns it.
    /// </summary>
    public TimePeriodCollection MyTimePeriodCollection;
    private bool _isOpenTrade;

    public TagPerPoints(string Testo)
    {
      this._isPositivePeak = false;
      this._isOpenTrade = false;
      this._testo = Testo;
    }

    public string Testo
    {
      get => this._testo;
      set => this._testo = value;
    }

    public bool IsPositivePeak
    {
      get => this._isPositivePeak;
      set => this._isPositivePeak = value;
    }

    public bool IsOpenTrade
    {
      get => this._isOpenTrade;
      set => this._isOpenTrade = value;
    }
  }
}
