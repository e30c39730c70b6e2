/*
 * Computes value curves for a call option over a range of underlying prices. Below or at expiry
 * the intrinsic payoff max(price − strike, 0) is used, filled with SIMD vectors when the hardware
 * supports them. Before expiry a copy of the option is repriced at each point. GetPayoff returns
 * one curve for one analysis date. GetPayoffData fills a PayoffData with curves for the expiry,
 * now and Montecarlo dates, and with the Greek curves for now. Each repricing copy is set up with
 * CalcEnabled false and its AnalysisDate, then gets a new UnderlyingPrice and CalcEnabled true
 * before each read.
 */
using System;
using System.Numerics;
using DataFeed;

namespace elbeRen
{
   public abstract partial class OptionCalcAbstractCall: OptionCalc
   {  
      /// <summary>
      /// Fixes the series to CALL so that every derived call calculator reports its type without
      /// setting it itself.
      /// </summary>
      protected OptionCalcAbstractCall()
      {
         m_series  = OptionSeries.CALL;
      }

      /// <summary>
      /// The base constructor copies from rhs, then the series is forced to CALL whatever rhs held.
      /// </summary>
      protected OptionCalcAbstractCall(OptionCalc rhs)
         : base(rhs)
      {
         m_series = OptionSeries.CALL;
      }

      /// <summary>
      /// Intrinsic call value: with Strike 100, a price of 105 gives 5 and a price of 95 gives 0.
      /// </summary>
      public override double GetPayoffAtExpiry(double underlyingPrice)
      {
          return Math.Max(underlyingPrice - Strike, 0.0);
      }

      /// <summary>
      /// Samples numSteps points starting at xMin with spacing (xMax − xMin) / numSteps, so xMax
      /// itself is never sampled; null means bad input or a caught exception.
      /// </summary>
      public override double[] GetPayoff(double xMin, double xMax, int numSteps, DateTime analysisDate)
      {
         try
         {
            double[] lreturn = null;
            if(0 >= numSteps)
            {
               return null;
            }
                       
            // A difference below double.Epsilon happens in effect only when both bounds are equal,
            // which would give a step of zero.
            if(Math.Abs(xMax - xMin) < double.Epsilon)
            {
               return null;
            }

            // Reversed bounds are swapped, not rejected, so (110, 90) samples the same points as
            // (90, 110).
            if(xMin > xMax)
            {
               double temp = xMin;
               xMin        = xMax;
               xMax        = temp;
            }

            {
               double[] payoff = new double[numSteps];

               double x       = xMin;
               // Example: xMin 90, xMax 110, numSteps 4 gives step 5 and points 90, 95, 100, 105;
               // with Strike 100 the payoff is 0, 0, 0, 5.
               double step    = (xMax - xMin) / numSteps;

               // Once the analysis date has reached the option's expiry, the value is the
               // intrinsic payoff and no pricing model is needed.
               if(analysisDate >= ExpiryDate)
               {
                  if(Vector.IsHardwareAccelerated)
                  {
                     int vSize   = Vector<double>.Count;
                     // aa holds the offsets of the lanes in one vector, e.g. 0, s, 2s, 3s for a
                     // width of 4, so vX holds consecutive sample prices.
                     double[] aa = new double[vSize]; 
                     for(int i=0; i<vSize; i++) 
                     {
                        aa[i] = i * step;
                     }
                  
                     var vX    = new Vector<double>(x) + new Vector<double>(aa);
                     // Each vector iteration moves all lanes forward by a full vector width,
                     // 4·step for a width of 4.
                     var vStep = new Vector<double>(vSize * step);

                     var   vStrike = new Vector<double>(Strike);
                     int j = 0;
                     // The loop stores whole vectors only while j stays below numSteps − vSize,
                     // which keeps CopyTo inside the array bounds.
                     for(; j<numSteps-vSize; j+=vSize) 
                     {
                        var vPayoff = Vector.Max(vX - vStrike, Vector<double>.Zero);
                        vPayoff.CopyTo(payoff, j);                     
                        vX += vStep;
                     }                
                     // Lane 0 of vX is the price at index j, so the scalar tail continues from
                     // where the vector loop stopped.
                     x = vX[0];
                     // Raccolgo la parte residuale
                     for(; j<numSteps; j++) 
                     {
                        payoff[j] = this.GetPayoffAtExpiry(x);
                        x += step;
                     }
                  }
                  else
                  {
                     for(int i=0; i<numSteps; i++) 
                     {
                        payoff[i] = GetPayoffAtExpiry(x);
                        x+=step;
                     }
                  }
               }
               else
               {
                  // Before expiry each point is priced on a copy, so this instance's
                  // UnderlyingPrice and AnalysisDate are left untouched.
                  object clone = this.CreateCopy();

                  try
                  {
                     (clone as OptionCalc).CalcEnabled   = false;
                     (clone as OptionCalc).AnalysisDate  = analysisDate;
                     // For each point the underlying is set, then CalcEnabled is switched on
                     // before Price is read, matching the set-up order the copy needs.
                     for(int i=0; i<numSteps; i++) 
                     {
                        (clone as OptionCalc).UnderlyingPrice = x;
                        (clone as OptionCalc).CalcEnabled   = true;
                        payoff[i] = (clone as OptionCalc).Price;
                        x += step;
                     }
                  }
                  finally
                  {
                     // The copy is disposed in finally only when it implements IDisposable, even
                     // if pricing throws.
                     if(clone is IDisposable)
                     {
                        (clone as IDisposable).Dispose();
                     }
                  }
               }
               lreturn  = payoff;
               return lreturn;
            }
         }
         catch
         {
            // Any exception collapses to null, so callers can't tell a failed calculation from
            // invalid input.
            return null;
         }
      }

      /// <summary>
      /// Same range rules and null results as GetPayoff, but fills AtExpiry, AtNow, AtMontecarlo
      /// and the Greek curves of one PayoffData.
      /// </summary>
      public override PayoffData GetPayoffData(double xMin, double xMax, int numSteps, DateTime expiryDate, DateTime atNowDate, DateTime montecarloDate)
      {
         PayoffData lreturn = null;
         try
         {
            if(0 >= numSteps)
            {
               return null;
            }
                       
            if(Math.Abs(xMax - xMin) < double.Epsilon)
            {
               return null;
            }

            if(xMin > xMax)
            {
               double temp = xMin;
               xMin        = xMax;
               xMax        = temp;
            }

            // The range and the three dates are stored first, and the step and the output arrays
            // are then taken from this object.
            PayoffData payoffData = new PayoffData(){XMin = xMin, XMax = xMax, NumPoints = numSteps, AtNowAnalysisDate = atNowDate, AtExpiryAnalysisDate = expiryDate, AtMontecarloAnalysisDate = montecarloDate};
            {

               double x    = xMin;
               double step = payoffData.Step;
               x  = xMin;

               // expiryDate is the date for the AtExpiry curve. It gives intrinsic values when it
               // has reached the option's own ExpiryDate and model prices from a copy otherwise.
               if(expiryDate >= ExpiryDate)
               {
                  if(Vector.IsHardwareAccelerated)
                  {
                     int vSize   = Vector<double>.Count;
                     double[] aa = new double[vSize]; 
                     for(int i=0; i<vSize; i++) 
                     {
                        aa[i] = i * step;
                     }

                     var vX    = new Vector<double>(x) + new Vector<double>(aa);
                     var vStep = new Vector<double>(vSize * step);

                     var   vStrike = new Vector<double>(Strike);
                     int j = 0;
                     for(; j<numSteps-vSize; j+=vSize) 
                     {
                        var vPayoff = Vector.Max(vX - vStrike, Vector<double>.Zero);
                        vPayoff.CopyTo(payoffData.AtExpiry, j);
                        vX += vStep;
                     }
                     x = vX[0];
                     // Raccolgo la parte residuale
                     for(; j<numSteps; j++) 
                     {
                        payoffData.AtExpiry[j] = this.GetPayoffAtExpiry(x);
                        x += step;
                     }
                  }
                  else
                  {
                     for(int i=0; i<numSteps; i++) 
                     {                        
                        payoffData.AtExpiry[i] = this.GetPayoffAtExpiry(x);
                        x += step;
                     }
                  }
               }
               else
               {
                  object clone = this.CreateCopy();
                  try
                  {
                     (clone as OptionCalc).CalcEnabled   = false;
                     (clone as OptionCalc).AnalysisDate  = expiryDate;
                     for(int i=0; i<numSteps; i++) 
                     {
                        (clone as OptionCalc).UnderlyingPrice = x;
                        (clone as OptionCalc).CalcEnabled   = true;
                        payoffData.AtExpiry[i] = (clone as OptionCalc).Price;
                        x += step;
                     }
                  }
                  finally
                  {
                     if(clone is IDisposable)
                     {
                        (clone as IDisposable).Dispose();
                     }
                  }
               }
               {
                  // Once now is past expiry, AtNow is a copy of AtExpiry and DeltaCurve is set to
                  // 1.0 above strike and 0.0 elsewhere. Gamma, theta, vega and rho are not written in this branch.
                  if(atNowDate >= ExpiryDate)
                  {
                     // Copies exactly NumPoints values, the same count that was written into
                     // AtExpiry above.
                     Array.Copy(payoffData.AtExpiry, payoffData.AtNow, payoffData.NumPoints);
                     if(Vector.IsHardwareAccelerated)
                     {
                        int vSize = Vector<double>.Count;
                        int j = 0;
                        for(; j<numSteps-vSize; j++)
                        {
                           // Each price is recomputed as xMin + j·step instead of accumulated, and
                           // the test is strict, so a price equal to Strike gets delta 0.0.
                           payoffData.DeltaCurve[j] = (xMin + j * step) > Strike ? 1.0 : 0.0;
                        }
                        for(; j<numSteps; j++)
                        {
                           payoffData.DeltaCurve[j] = (xMin + j * step) > Strike ? 1.0 : 0.0;
                        }
                     }
                     else
                     {
                        for(int i = 0; i < numSteps; i++)
                        {
                           payoffData.DeltaCurve[i] = (xMin + i * step) > Strike ? 1.0 : 0.0;
                        }
                     }
                  }
                  else
                  {
                     x = xMin;

                     // A new copy is used for the now-date curves, so the AtExpiry copy's state
                     // can't carry over.
                     object clone = this.CreateCopy();
                     try
                     {
                        (clone as OptionCalc).CalcEnabled = false;
                        (clone as OptionCalc).AnalysisDate = atNowDate;
                        for(int i = 0; i < numSteps; i++)
                        {
                           (clone as OptionCalc).UnderlyingPrice = x;
                           (clone as OptionCalc).CalcEnabled = true;
                           payoffData.AtNow[i] = (clone as OptionCalc).Price;
                           // All five Greeks are read from the same copy right after Price, so
                           // they match the underlying just set.
                           payoffData.DeltaCurve[i] = (clone as OptionCalc).Delta;
                           payoffData.GammaCurve[i] = (clone as OptionCalc).Gamma;
                           payoffData.ThetaCurve[i] = (clone as OptionCalc).Theta;
                           payoffData.VegaCurve[i] = (clone as OptionCalc).Vega;
                           payoffData.RhoCurve[i] = (clone as OptionCalc).Rho;
                           x += step;
                        }
                     }
                     finally
                     {
                        if(clone != null)
                        {
                           (clone as IDisposable).Dispose();
                        }
                     }
                  }
               }

               // When the Montecarlo date equals the expiry date, the AtExpiry curve is reused
               // without repricing.
               if(montecarloDate == expiryDate)
               {  
                  Array.Copy(payoffData.AtExpiry, payoffData.AtMontecarlo, payoffData.NumPoints);  
               }
               else if(montecarloDate == atNowDate
                       || montecarloDate == DateTime.MinValue
                       || montecarloDate == DateTime.MaxValue
                       || montecarloDate.Year < 1970)
               {
                  // A Montecarlo date equal to now, MinValue, MaxValue or any year before 1970 is
                  // treated as no separate date, and the AtNow curve is reused.
                  Array.Copy(payoffData.AtNow, payoffData.AtMontecarlo, payoffData.NumPoints);  
               }
               else
               {
                  // Any other Montecarlo date is repriced from xMin on its own copy, with the same
                  // set-up order as the other curves.
                  x = xMin;
                  
                  {
                     object clone = this.CreateCopy();
                     try
                     {
                        (clone as OptionCalc).CalcEnabled   = false;
                        (clone as OptionCalc).AnalysisDate  = montecarloDate;
                        for(int i=0; i<numSteps; i++) 
                        {
                           (clone as OptionCalc).UnderlyingPrice = x;
                           (clone as OptionCalc).CalcEnabled   = true;
                           payoffData.AtMontecarlo[i] = (clone as OptionCalc).Price;
                           x += step;
                        }
                     }
                     finally
                     {
                        if(clone is IDisposable)
                        {
                           (clone as IDisposable).Dispose();
                        }
                     }
                  }
               }
            }
            lreturn = payoffData;
         }
         catch
         {
            return null;
         }
         return lreturn;
      } 
   }
}
