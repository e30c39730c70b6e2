/*
 * ComputeOptions prices one option per grid column in parallel. It reads each column's UserData as
 * a strike and looks up the matching chain element for the scenario's base value date and
 * m_optionType. It then configures and evaluates an OptionCalc and copies its price, greeks and
 * time value into a TheoreticalQuotation keyed by that column. The parallel bodies share
 * p_scenario, m_optionType and the surface, and only read them.
 */
#region Using Directives

using elbeRen;
using galdaLio.Underlyings;
using beeTheoreticals;
using beeTheoreticalsUI.Properties;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion


namespace beeTheoreticalsUI.Controls
{

  public partial class ctlAdjustVolatilityCurve : UserControl
  {


    /// <summary>
    /// Lists the six values that each TheoreticalQuotation receives from the calculator.
    /// </summary>
    public enum GreeksChartProperty
    {
       Price,
       Delta,
       Gamma,
       Theta,
       Vega,
       Rho
    }


    #region Compute Options

    void ComputeOptions()
    {
      // Each key is a GridColumn whose UserData is expected to hold a boxed double strike.
      var selStrike = m_columnValues.Keys;

      DateTime valueDate = p_scenario.BaseValueDate;
      DateTime expiry = p_scenario.BaseValueDate;
      double riskFreeRate = this.try_IRCurrentContract;
      TheoreticalSurface surface = p_scenario.Surface;
      double daysToExpiry = (expiry - valueDate).TotalDays;
      // Concurrency level is the processor count and capacity is the column count, so inserting
      // one quotation per column never forces a resize.
      ConcurrentDictionary<GridColumn, TheoreticalQuotation> quotations = new ConcurrentDictionary<GridColumn, TheoreticalQuotation>(Environment.ProcessorCount, selStrike.Count());
      Parallel.ForEach(selStrike, item =>
      {
        if (item != null)
        {
          if (item.UserData != null)
          {
            try
            {
              // A non-double UserData throws here, the empty catch swallows it, and that column
              // simply gets no quotation.
              double strike = (double)item.UserData;
              OptionChainElement element = p_scenario.currUnderlying.OptionChain.GetElement(expiry, strike, m_optionType) as OptionChainElement;
              if (!(element is null))
              {
                // The using block disposes the calculator even when a setter or evaluation throws.
                using (OptionCalc optionCalc = element.ToOptionCalc() as OptionCalc)
                {
                  if (optionCalc != null)
                  {
                    optionCalc.Evaluate(false);
                    optionCalc.SetValuationDate(valueDate);
                    optionCalc.SetExpirationDate(expiry);
                    optionCalc.SetRiskFreeRate(riskFreeRate);
                    optionCalc.SetDividendYield(OptionCalc.DEFAULT_RISK_FREE_RATE);
                    optionCalc.SetVolatility(strike);
                    optionCalc.SetTheoreticalPrice(surface.OptionPrice(daysToExpiry, riskFreeRate, strike, p_scenario.currUnderlying.CurrentTheoreticalPrice));
                    optionCalc.Evaluate(true);
                    TheoreticalQuotation quotation = new TheoreticalQuotation();
                    quotation.Quote(optionCalc.Quotation);
                    quotation.Price = optionCalc.Price;
                    quotation.Delta = optionCalc.Delta;
                    quotation.Gamma = optionCalc.Gamma;
                    quotation.Theta = optionCalc.Theta;
                    quotation.Vega = optionCalc.Vega;
                    quotation.Rho = optionCalc.Rho;
                    quotation.TimeValue = optionCalc.TimeValue;

                    // Dictionary keys are unique, so each column is written once and the update
                    // delegate only matters on a repeat.
                    quotations.AddOrUpdate(item, quotation, (column, existing) => quotation);
                  }
                }
              }
            }
            catch
            {

            }
          }
        }
      });
    }

    #endregion
  }
}
