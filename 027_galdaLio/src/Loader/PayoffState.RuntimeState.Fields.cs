using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace Loader
{
public partial class PayoffState
{
internal partial class RuntimeState
{
public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<byte>> Payloads;
public System.Collections.Concurrent.ConcurrentDictionary<string, System.IO.FileSystemWatcher> FileWatchers;
public System.DateTime LastSaved;
public System.Threading.Timer Heartbeat;
public bool IsDisposing;
public calneVo.ThreadSafeBool IsRunning;
public bool IsClosing;
public System.Collections.Concurrent.ConcurrentDictionary<galdaLio.Strategies.StrategyContext, int> ContextRefCounts;
public double DailyPnlHigh;
public double MaxProfit;
public double MaxRisk;
public double TotalCredit;
public System.Collections.Generic.HashSet<string> ActiveKeys;
public int PvToCorrect;
public double MontecarloExpectedProfit;
public double MontecarloTotalAmount;
public string LastError;
public calneVo.ThreadSafeObject<Loader.PricingCache> SyncState;
public double MaxProfitValue { get => MaxProfit; set => MaxProfit = value; }
public double MaxRiskValue { get => MaxRisk; set => MaxRisk = value; }
public System.DateTime NextDividendsDate;
public double AvgDividendYield;
public double UnAccounted;
public double MontecarloMaxProfitChange;
public bool IsFXPortfolio;
public bool UseCorrelationForMontecarloResults;
public double CommitmentLong;
public double ValueAtRiskLong;
public int CurrencyDecimalDigits;
public string PortfolioFileName;
public double AtNowPercentOnMaxRisk;
public bool ႤႥ;
public System.EventHandler<galdaLio.Strategies.StrategyContext> ContextChanged;
public System.EventHandler<string> ErrorRaised;
public calneVo.ThreadSafeBool Ⴈ = new calneVo.ThreadSafeBool();
public string SelectedStrategyName;
public string LastMessage;
public double LastTotal;
public double ScaleFactor;
public System.DateTime LastLoadTime;
public string FilePath;
public bool IsDisposed;
public bool InVirtualCloneMode;
}
}
}
