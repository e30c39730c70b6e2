/*
 * Computes a two-point volatility smile for the selected expiry of the strategy's main underlying
 * and hands it to the UI thread through a queue. The strikes shown are stored in
 * viewState.Strikes. A separate strike list drives the computation. For each strike, the implied
 * volatility of the call and the put is converted to a delta by a Black-Scholes calculator, and
 * the results are kept in a dictionary keyed by delta. The volatilities at the deltas nearest
 * +0.25 and -0.25 are enqueued with the underlying on pendingUpdates, and a window message is
 * posted to the control's own handle.
 */
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

#nullable disable
namespace VolatilityCharts
{
  internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
  {
    /// <summary>
    /// Returns nothing; its only effects are viewState.Strikes, one tuple on pendingUpdates and the
    /// window messages it sends or posts. It needs a strategy, a main underlying and an expiry
    /// selection, or it does nothing past the first message.
    /// </summary>
    private void ComputeVolatilitySmile()
    {
      try
      {
        ImpliedVolatilityChart2.DistanceCalculator distanceCalculator = new ImpliedVolatilityChart2.DistanceCalculator();
        // Both early exits come before any message or state change, so a disposed control is left
        // untouched.
        if (IsControlDisposed<Control>(this, 'ɖ', 605))
          return;
        if (IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady<Control>(this, 'ʱ', 693))
          return;
        // The message is sent after both early exits but before the guard below, so it goes out
        // even when that guard fails.
        UiPropertyHelpers.SendWindowMessage(this.HWND, 1026U, IntPtr.Zero, IntPtr.Zero, 530, 'ə');
        // The strategy, its main underlying and viewState.ExpirySelection must all be present, and
        // IsContextReady must be false; otherwise the method ends with no further change.
        if (this.strategy != null && !ChartPartControl.IsContextReady<StrategyContext>(this.strategy, 752, 765) && IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(this.strategy, 184, 176) != null && IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(this.strategy, 90, 82) != null && this.viewState.ExpirySelection != null)
        {
          // The timestamp is taken once so that every volatility lookup and both calculators use
          // the same time.
          DateTime now = UiPropertyHelpers.GetTimestamp(8, 84);
          // Reference is used twice: the DistanceCalculator's ordering methods use it, and both
          // calculators receive it as the underlying price.
          distanceCalculator.Reference = ImpliedVolatilityChart.GetNetPriceValue<string, Underlying>(IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(this.strategy, 153, 145), IxroLio.Volatility.Resources.CtlSkewness.GetAnalysisDate<StrategyContext>(this.strategy, 231, '¤'), IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 980, 902), IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 175, 242), IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetLastPrice<Security>(IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(this.strategy, 423, 431), 672, 'ˮ'), 220, 133);
          // The chain's strikes are ordered by ComputeDeviation and the first StrikeCount are
          // kept. For example, a StrikeCount of 10 keeps 10 of 40 strikes, while a chain with 6
          // strikes keeps all 6.
          List<double> list = GetOptionsChain<Underlying>(IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(this.strategy, 489, 481), 'ɇ', 618).GetStrikes(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 313, 363), IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 687, 754)).OrderBy<double, double>(new Func<double, double>(distanceCalculator.ComputeDeviation)).Take<double>(this.StrikeCount).ToList<double>();
          this.viewState.Strikes = list;
          // List.Sort reorders the same list that was just assigned, leaving viewState.Strikes in
          // ascending order.
          this.viewState.Strikes.Sort();
          Underlying underlying = IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(this.strategy, 900, 908);
          if (GetOptionsChain<Underlying>(underlying, 'Ƨ', 394) != null)
          {
            List<double> strikes = GetOptionsChain<Underlying>(underlying, 'ɫ', 582).GetStrikes(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 483, 433), IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 271, 338));
            if (strikes != null)
            {
              // This list uses ComputeOffset as its ordering key. It drives the computation below
              // and is independent of viewState.Strikes.
              strikes = strikes.OrderBy<double, double>(new Func<double, double>(distanceCalculator.ComputeOffset)).ToList<double>();
              if (strikes.Count > this.StrikeCount)
                strikes = strikes.Take<double>(this.StrikeCount).ToList<double>();
              // The sorted map iterates strikes in ascending order. Add throws ArgumentException
              // on a repeated strike, and the outer catch then logs it and ends the method.
              SortedDictionary<double, SortedDictionary<OptionSeries, OptionChainElement>> elementsByStrike = new SortedDictionary<double, SortedDictionary<OptionSeries, OptionChainElement>>();
              OptionChainElement elementCall = null;
              OptionChainElement elementPut = null;
              foreach (double key in strikes)
              {
                // The call and put elements for this strike are loaded into the two ref variables.
                SerializationExtensions.LoadOptionChainElements<string, OptionChain>(GetOptionsChain<Underlying>(underlying, '\u0010', 61), IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 353, 307), IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 603, 518), key, ref elementCall, ref elementPut, 295, 267);
                var obj = new SortedDictionary<OptionSeries, OptionChainElement>();
                // Only non-null elements are stored. A strike with neither still gets an empty
                // map, which the later loop passes over because neither TryGetValue succeeds.
                if (elementCall != null)
                  obj.Add(OptionSeries.CALL, elementCall);
                if (elementPut != null)
                  obj.Add(OptionSeries.PUT, elementPut);
                elementsByStrike.Add(key, obj);
              }
              // The dictionary is keyed by delta, with each ChainEntry holding the delta in
              // Maximum and the volatility in Minimum.
              Dictionary<double, ChainEntry> dictionary = new Dictionary<double, ChainEntry>();
              OptionCalcBlackScholesCall blackScholesCall = new OptionCalcBlackScholesCall();
              OptionCalcBlackScholesPut blackScholesPut = new OptionCalcBlackScholesPut();
              // The settings shared by every strike are applied once here: calculation off,
              // analysis date, expiry, default risk-free rate and underlying price. Only the
              // volatility and the strike change per strike.
              SetCalcEnabled<OptionCalc>(blackScholesCall, false, 'Ƈ', 430);
              SetCalcEnabled<OptionCalc>(blackScholesPut, false, 'ʄ', 685);
              IxroLio.Volatility.Properties.Resources.SetAnalysisDate<OptionCalc>(blackScholesCall, now, 'ú', 207);
              IxroLio.Volatility.Properties.Resources.SetAnalysisDate<OptionCalc>(blackScholesPut, now, '˕', 736);
              IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.SetExpiryDate<OptionCalc>(blackScholesCall, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 424, 501), 930, 1012);
              IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.SetExpiryDate<OptionCalc>(blackScholesPut, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 393, 468), 692, 738);
              IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetOptionParameters<OptionCalc>(blackScholesCall, OptionCalc.DEFAULT_RISK_FREE_RATE, '\u037E', '͈'); // key U+037E (text tools fold it into U+003B): SetOptionParameters acts only on its pair
              IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetOptionParameters<OptionCalc>(blackScholesPut, OptionCalc.DEFAULT_RISK_FREE_RATE, 'Þ', 'è');
              UiPropertyHelpers.SetUnderlyingPrice<OptionCalc>(blackScholesCall, distanceCalculator.Reference, 'ˑ', '˚');
              UiPropertyHelpers.SetUnderlyingPrice<OptionCalc>(blackScholesPut, distanceCalculator.Reference, 'ʤ', 'ʯ');
              foreach (KeyValuePair<double, SortedDictionary<OptionSeries, OptionChainElement>> keyValuePair in (IEnumerable<KeyValuePair<double, SortedDictionary<OptionSeries, OptionChainElement>>>) elementsByStrike)
              {
                double key = keyValuePair.Key;
                SortedDictionary<OptionSeries, OptionChainElement> elements = keyValuePair.Value;
                if (elements != null)
                {
                  OptionChainElement callElement = null;
                  OptionChainElement putElement = null;
                  if (elements.TryGetValue(OptionSeries.CALL, out callElement))
                  {
                    if (callElement != null)
                    {
                      // This is the call's implied volatility at this strike for the selected
                      // trading class and expiry, taken at the captured time.
                      double callImpliedVolatility = ComputeOptionVolatility<Underlying, string>(underlying, OptionSeries.CALL, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 43, 121), IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(this.viewState.ExpirySelection, 849, 780), now, key, 'Ȝ', 'ɝ');
                      // Both bounds are exclusive, so a value of exactly 0.2 or 1000.0 is skipped,
                      // as is 0.15. A value of 25.0 is used.
                      if (callImpliedVolatility > 0.2 && callImpliedVolatility < 1000.0)
                      {
                        // The volatility and strike are set while calculation is off. Delta is
                        // read only after calculation is switched back on with both new inputs in
                        // place.
                        SetCalcEnabled<OptionCalc>(blackScholesCall, false, 'Ǉ', 494);
                        IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetOptionParameters<OptionCalc>(blackScholesCall, callImpliedVolatility, '̤', '̓');
                        IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.SetOptionStrike<OptionCalc>(blackScholesCall, key, 572, 'ș');
                        SetCalcEnabled<OptionCalc>(blackScholesCall, true, '͔', 893);
                        var entry = new ChainEntry()
                        {
                          Maximum = IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetOptionDelta<OptionCalc>(blackScholesCall, 777, 847),
                          Minimum = callImpliedVolatility
                        };
                        // Removing before adding makes the latest entry win on an equal delta.
                        // Puts at a strike are handled after its call, and higher strikes after
                        // lower ones, so those replace earlier entries.
                        if (dictionary.ContainsKey(entry.Maximum))
                          dictionary.Remove(entry.Maximum);
                        dictionary.Add(entry.Maximum, entry);
                      }
                    }
                  }
                  if (elements.TryGetValue(OptionSeries.PUT, out putElement))
                  {
                    if (putElement != null)
                    {
                      // The put path follows the same steps as the call path, through direct
                      // properties rather than helper calls.
                      double putImpliedVolatility = underlying.GetOptionVolatility(OptionSeries.PUT, this.viewState.ExpirySelection.TradingClass, this.viewState.ExpirySelection.Expiry, now, key);
                      if (putImpliedVolatility > 0.2 && putImpliedVolatility < 1000.0)
                      {
                        blackScholesPut.CalcEnabled = false;
                        blackScholesPut.Volatility = putImpliedVolatility;
                        blackScholesPut.Strike = key;
                        blackScholesPut.CalcEnabled = true;
                        // The Delta property is cast to double before it is used as the dictionary
                        // key.
                        double delta = (double) blackScholesPut.Delta;
                        var entry = new ChainEntry()
                        {
                          Maximum = delta,
                          Minimum = putImpliedVolatility
                        };
                        if (dictionary.ContainsKey(entry.Maximum))
                          dictionary.Remove(entry.Maximum);
                        dictionary.Add(entry.Maximum, entry);
                      }
                    }
                  }
                }
              }
              blackScholesCall.Dispose();
              blackScholesPut.Dispose();
              // Both lookups run FindNearest over the same key list, with targets of +0.25 for the
              // call side and -0.25 for the put side.
              double nearestCallDelta = dictionary.Keys.ToList<double>().FindNearest(0.25);
              double nearestPutDelta = dictionary.Keys.ToList<double>().FindNearest(-0.25);
              ChainEntry callEntry = null;
              ChainEntry putEntry = null;
              double callVolatility = 0.0;
              double putVolatility = 0.0;
              // When a key is absent, TryGetValue leaves the entry null, so the matching
              // volatility stays 0.0 in the queued tuple.
              dictionary.TryGetValue(nearestCallDelta, out callEntry);
              dictionary.TryGetValue(nearestPutDelta, out putEntry);
              if (callEntry != null)
                callVolatility = callEntry.Minimum;
              if (putEntry != null)
                putVolatility = putEntry.Minimum;
              // The tuple holds the underlying, then the call-side volatility, then the put-side
              // volatility.
              Tuple<Underlying, double, double> update = new Tuple<Underlying, double, double>(underlying, callVolatility, putVolatility);
              // The tuple is enqueued before the message is posted, so the queue already holds it
              // when the message arrives.
              this.pendingUpdates.Enqueue(update);
              beeUI.UIExtensions.PostMessage(this.HWND, 1027U, IntPtr.Zero, IntPtr.Zero);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Every exception is logged and swallowed. An exception anywhere before the enqueue leaves
        // pendingUpdates unchanged.
        Logger.Iceberg.Error(ex);
      }
    }
  }
}
