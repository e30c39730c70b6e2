/*
 * Resets an option's quotes and can restore them, either from the latest market quote or from a
 * model price built with the underlying's volatility. It also hands out pricing-calculator copies,
 * decides whether settlement timing may be changed for a given analysis date, and reruns the
 * calculation with the last analysis date.
 */
using elbeRen;
using System;
using System.Windows.Forms;
using DataFeed;
using System.Xml.Serialization;
using Analysis;
using Numerical;
using beeCorrelation;
using MathNet.Numerics.LinearAlgebra;
using Montecarlo;
using beeCorrelation.StatisticalModelCreator;
using zalneBex;
using Models;
using beeInterfaces;
using elbeRen;
using beeStatistics;
using beeLongOps;
using galdaLio.Analysis;
using beeTasks;
using StrategyForecastWrapper;
using xlwnet.IO;
using beeCorrelation.Calibration;
using beeInterpreter.Enumerators;
using galdaLio.Resources;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;

namespace galdaLio
{
  public partial class Option : Security
  {
    public virtual void Zero(bool immediateRealTimeRestore = false)
    {
      // The zeroed flag is cleared again only when the model-price branch below writes new prices.
      m_zeroed = true;
      Bid = Ask = Last = 0;
      if (immediateRealTimeRestore == false)
        return;
      if (m_symbol == null)
        return;

      Tick tick;
      tick = SymbolManager.LatestQuoteMBF(m_symbol.ID);

      // A stored quote goes through normal quote processing and takes priority over model pricing.
      if (tick != null)
      {
        OnNewQuoteProcessing(tick);
        return;
      }

      // Without an underlying or a calculator, the prices stay at zero.
      if (m_underlying == null || Calculator == null)
        return;

      double volatility = m_underlying.GetOptionVolatility(Series, TradingClass, ExpiryDate, DateTime.Now, Strike);

      // The calculator copy is disposed after use, and Bid and Ask both get the same model price,
      // with Bid marked stale.
      using (elbeRen.OptionCalc calc = CreateOptionCalcCopy(false))
      {
        calc.Volatility = volatility;
        base.Bid = calc.Price;
        base.Ask = calc.Price;
        BidStale = true;
        isCacheValid = true;
        m_zeroed = false;
      }
    }

    public virtual elbeRen.OptionCalc GetCalcObjectCopy()
    {
      return CreateOptionCalcCopy(true);
    }

    /// <summary>
    /// Determines if the time to settlement can be changed on-the-fly. that's if security can be recalibrated 'in the background'
    /// </summary>
    /// <param name="analysisDate"></param>
    /// <returns></returns>
    public virtual bool CanChangeSettlement(System.DateTime analysisDate)
    {
      // Settlement is refused for sentinel expiries (minimum, maximum, year 1970), expired
      // options, and zero quantity.
      if (ExpiryDate == DateTime.MinValue)
        return false;

      if (ExpiryDate == DateTime.MaxValue)
        return false;

      if (ExpiryDate.Year == 1970)
        return false;

      if (ExpiryDate < analysisDate)
        return false;

      if (Quantity == 0)
        return false;

      return true;
    }

    public override void Calculate()
    {
      // If no earlier calculation date is stored, the current time is used instead.
      DateTime analysisDate = m_lastCalcAnalysisDate;
      if (analysisDate == DateTime.MinValue)
        analysisDate = DateTime.Now;
      Calculate(analysisDate, false);
    }
  }
}
