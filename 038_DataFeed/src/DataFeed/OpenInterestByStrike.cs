/*
 * Builds per-strike open-interest chart data from an option chain. GetChartData walks the chain's
 * trading class and expiry selections, optionally limited to one, and passes each to
 * LoadDataByStrike. That method sums call and put open interest into two strike-keyed
 * dictionaries, whose combined strikes become a strike-sorted map of items.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace DataFeed
{
  public partial class OpenInterestByStrike : OpenInterest
  {
    public OpenInterestByStrike (OptionChain chain) : base (chain)
    {
    }

    /// <summary>
    /// A null selection aggregates every trading class and expiry; otherwise only the entries not
    /// unequal to it contribute.
    /// </summary>
    public SortedDictionary <double, ChartDataItem> GetChartData (OptionChainTradingClassExpirySelection selection)
    {
      var result = new SortedDictionary <double, ChartDataItem> ();

      if (m_chain == null)
        return result;

      var callData = new ConcurrentDictionary <double, double> ();
      var putData = new ConcurrentDictionary <double, double> ();

      var selections = m_chain.GetTradingClassesAndExpiries ();

      if (selections == null)
        return result;

      foreach (var s in selections)
      {
        if (s == null)
          continue;

        if (selection != null && selection != s)
          continue;

        LoadDataByStrike (callData, putData, s);
      }

      //Collect every strike that has call or put data
      var strikesUsed = new HashSet <double> ();

      foreach (var k in callData.Keys)
        strikesUsed.Add (k);

      foreach (var k in putData.Keys)
        strikesUsed.Add (k);

      //Now, for the strikes we are using
      foreach (var strike in strikesUsed)
      {
        double c;
        double p;

        // A strike found on only one side keeps 0 for the other, since Call and Put default to
        // zero.
        var d = new ChartDataItem {Strike = strike};
        if (callData.TryGetValue (strike, out c))
          {
          d.Call = c;
          }

        if (putData.TryGetValue (strike, out p))
          {
          d.Put = p;
          }

        // Add cannot meet a duplicate key here because the strikes come from a set.
        result.Add (strike, d);
      }

      return result;
    }

    private void LoadDataByStrike (ConcurrentDictionary <double, double> callData,
      ConcurrentDictionary <double, double> putData,
      OptionChainTradingClassExpirySelection subSelection)
    {
      if (callData == null)
        return;

      if (putData == null)
        return;

      if (m_chain == null)
        return;

      if (subSelection == null)
        return;

      var strikes = m_chain.GetStrikes (subSelection.TradingClass, subSelection.Expiry);

      // Any result other than a List<double>, including null, contributes nothing.
      if (strikes is List <double> == false)
        return;

      foreach (var strike in strikes)
      {
        OptionChainElement callElement;
        OptionChainElement putElement;

        m_chain.GetElements (subSelection.TradingClass, subSelection.Expiry, strike, out callElement, out putElement);

        if (callElement != null)
        {
          // Only open interest above double.Epsilon is recorded. The same strike seen under
          // several selections is summed, so call open interest of 100 and 50 gives 150.
          if (callElement.OpenInterest > double.Epsilon)
            callData.AddOrUpdate (strike, callElement.OpenInterest, (a, b) => b + callElement.OpenInterest);
        }

        if (putElement != null)
        {
          if (putElement.OpenInterest > double.Epsilon)
            putData.AddOrUpdate (strike, putElement.OpenInterest, (a, b) => b + putElement.OpenInterest);
        }
      }
    }

    public partial class ChartDataItem
    {
      /// <summary>
      /// NaN marks an unset strike; GetChartData always overwrites it.
      /// </summary>
      public double Strike = double.NaN;
      public double Call;
      public double Put;
    }
  }
}
