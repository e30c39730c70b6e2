/*
 * Reprices one slice of a spot grid for a chart: the slice index picks a run of grid points and
 * one calculator from Context.Calcs, and each point's scaled price is added into
 * Chart.AtMontecarlo. PricingParameters only holds inputs and Greeks.
 */
using calneVo;
using elbeRen;
using galdaLio.Underlyings;
using DataFeed;
using Loader;

namespace galdaLio.Options.FX
{
  public partial class FXOptionDoubleTouchWindow : Option
  {
    #region Interables
    private sealed partial class ChainLoopContext
    {
      internal void AccumulateMontecarlo(int index)
      {
        // Slice index covers points from index*Stride up to but not including index*Stride+Stride,
        // e.g. Stride 50 and index 2 give points 100 to 149.
        int start = index * Context.Stride;
        int end = start + Context.Stride;

        // When index equals the CountIterations result minus one, the slice runs to Context.Count,
        // covering points past the last whole Stride.
        if (index == UnderlyingCommodity.CountIterations('\u0200', 595) - 1)
        {
          end = Context.Count;
        }

        var calc = Context.Calcs[index];

        for (int i = start; i < end; i++)
        {
          // The calculator is switched off while its date, spot and volatility are set, and
          // switched back on before Price is read.
          FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, 'P', 109);
          FXOptionDoubleTouchWindow.SetAnalysisDate(calc, AnalysisDate, 250, 244);
          ChainSelection.SetUnderlyingPrice(calc, Context.Spot + Context.Step * i, 183, 199);

          if (ChartState.ReadVolatility(calc, '\u0374', 879) < double.Epsilon && Context.Window.m_underlying != null) // key U+0374 (text tools fold it into U+02B9): ReadVolatility reads the volatility only for its pair
          {
            FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(calc, Context.Window.m_underlying.HistoricalVolatility, 598, 566);
          }

          FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, true, '\u033A', 775);

          // Adds to the existing entry, so repeated calls accumulate.
          Context.Chart.AtMontecarlo[i] += calc.Price * Context.Scale;
        }
      }
    }

    internal sealed class PricingParameters
    {
      internal double Spot;
      internal double Volatility;
      internal double Rate;
      internal double Dividend;
      internal double Strike;
      internal double Expiry;
      internal double Time;
      internal double Delta;
      internal double Gamma;
      internal double Vega;
      internal double Theta;
      internal double Rho;
      internal double Vanna;

      internal PricingParameters()
      {
      }
    }
    #endregion
  }
}
