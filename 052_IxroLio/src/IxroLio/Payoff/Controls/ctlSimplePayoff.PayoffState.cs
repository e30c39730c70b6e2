/*
 * Adds a currency check to the payoff control and gives its nested PayoffState lock-guarded
 * get/set accessors over scalar fields and over members of its chart data. Every accessor locks on
 * the PayoffState instance itself, so calls on the same instance are serialized. The dictionaries
 * are exposed as fields and are not covered by that lock; they rely on ConcurrentDictionary's own
 * thread safety. Accessor names differ from the fields they touch, so check the body before
 * relying on a name.
 */
using System;
using System.Collections.Concurrent;

using galdaLio;
using galdaLio.Strategies;
using IxroLio.UI;
using SymbolManagerConnector;
using Support;

namespace IxroLio.Payoff.Controls
{
  public partial class ctlSimplePayoff : AbstractPartControl
  {
    /// <summary>
    /// True when the description's Name equals the ISOCurrencyCode found for the control's
    /// strategy; string == is an ordinal, case-sensitive comparison.
    /// </summary>
    private bool MatchesBaseCurrency(CurrencyDescription e)
    {
      return e.Name == ColorSettingsPanel.FindStrategyCurrency<StrategyContext>(strategy, '\u0175', 323).ISOCurrencyCode;
    }

    private sealed partial class PayoffState
    {
      /// <summary>
      /// Readonly only fixes which dictionary each field refers to; any holder of the state can
      /// still add, change or remove entries.
      /// </summary>
      public readonly ConcurrentDictionary<double, double> Prices;
      public readonly ConcurrentDictionary<double, double> SecondaryPriceCache;
      public readonly ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> SecurityCurves;
      public readonly ConcurrentDictionary<double, double> TertiaryPriceCache;
      public readonly ConcurrentDictionary<double, double> Cache;
      private double[] SpotPrices;
      private double[] ProfitValues;
      private double[] PayoffValues;
      private double ReferencePrice;
      private double[] ExpiryPrices;
      private double LowerBound;
      private double UpperBound;
      private double StartPrice;
      private double EndPrice;
      private double MinimumProfit;
      private double MaximumProfit;
      private Tuple<double, double> PriceRange;
      private double BreakEvenPrice;
      private string Title;
      private double CurrentPrice;
      private string Label;
      /// <summary>
      /// Unlike the caches above, this field is not readonly, so the dictionary itself can be
      /// replaced.
      /// </summary>
      public ConcurrentDictionary<double, double> OptionPriceCache;
      private int level;
      /// <summary>
      /// The Detail accessors read and write members of this object under the same lock as the
      /// scalar fields.
      /// </summary>
      private PayoffSettingsControl2.PayoffChartData PayoffModel;

      /// <summary>
      /// Returns ReferencePrice; SetPayment below writes the same field.
      /// </summary>
      public double GetPayment()
      {
        // C# does not guarantee atomic reads and writes of double, so the lock also prevents a
        // torn value when a read and a write happen at the same time.
        lock (this)
        {
          return ReferencePrice;
        }
      }

      public void SetPayment(double e)
      {
        lock (this)
        {
          ReferencePrice = e;
        }
      }

      public double GetDetailAmount()
      {
        lock (this)
        {
          return PayoffModel.Amount;
        }
      }

      public void SetDetailAmount(double e)
      {
        lock (this)
        {
          PayoffModel.Amount = e;
        }
      }

      /// <summary>
      /// Returns Title, while GetTag returns Label; neither has a setter here.
      /// </summary>
      public string GetLabel()
      {
        lock (this)
        {
          return Title;
        }
      }

      public string GetTag()
      {
        lock (this)
        {
          return Label;
        }
      }

      public string GetDetailTitle()
      {
        lock (this)
        {
          return PayoffModel.Label;
        }
      }

      /// <summary>
      /// Returns the stored Tuple reference; Tuple's items are read-only, so callers cannot change
      /// the stored range through it.
      /// </summary>
      public Tuple<double, double> GetRange()
      {
        lock (this)
        {
          return PriceRange;
        }
      }

      public Tuple<double, double> GetDetailRange()
      {
        lock (this)
        {
          return PayoffModel.Range;
        }
      }

      /// <summary>
      /// The strike pair maps to LowerBound, and the premium pair to UpperBound.
      /// </summary>
      public double GetStrike()
      {
        lock (this)
        {
          return LowerBound;
        }
      }

      public void SetStrike(double e)
      {
        lock (this)
        {
          LowerBound = e;
        }
      }

      /// <summary>
      /// The rate pair maps to BreakEvenPrice.
      /// </summary>
      public double GetRate()
      {
        lock (this)
        {
          return BreakEvenPrice;
        }
      }

      public void SetRate(double e)
      {
        lock (this)
        {
          BreakEvenPrice = e;
        }
      }

      public double GetPremium()
      {
        lock (this)
        {
          return UpperBound;
        }
      }

      public void SetPremium(double e)
      {
        lock (this)
        {
          UpperBound = e;
        }
      }

      public double GetDetailWeight()
      {
        lock (this)
        {
          return PayoffModel.Weight;
        }
      }

      public void SetDetailWeight(double e)
      {
        lock (this)
        {
          PayoffModel.Weight = e;
        }
      }

      /// <summary>
      /// The yield and notional pairs map to MinimumProfit and MaximumProfit.
      /// </summary>
      public double GetYield()
      {
        lock (this)
        {
          return MinimumProfit;
        }
      }

      public void SetYield(double e)
      {
        lock (this)
        {
          MinimumProfit = e;
        }
      }

      public double GetNotional()
      {
        lock (this)
        {
          return MaximumProfit;
        }
      }

      public void SetNotional(double e)
      {
        lock (this)
        {
          MaximumProfit = e;
        }
      }

      /// <summary>
      /// The duration and convexity pairs map to StartPrice and EndPrice.
      /// </summary>
      public double GetDuration()
      {
        lock (this)
        {
          return StartPrice;
        }
      }

      public void SetDuration(double e)
      {
        lock (this)
        {
          StartPrice = e;
        }
      }

      public double GetConvexity()
      {
        lock (this)
        {
          return EndPrice;
        }
      }

      public void SetConvexity(double e)
      {
        lock (this)
        {
          EndPrice = e;
        }
      }
    }
  }
}
