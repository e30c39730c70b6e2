/*
 * Builds curves of five higher-order Greeks (zomma, color, veta, vomma, ultima) for an option
 * position across a range of underlying prices. All five methods take the same path: a disposed
 * option or a step count below one gives null, a missing or zero-quantity trade list gives an
 * all-zero array, and otherwise a disposable OptionCalc is stepped through the prices at one fixed
 * analysis date. Each sample is multiplied by PositionMultiplier.
 */
using System;

using elbeRen;

namespace galdaLio.Options
{
   public partial class Option : Security
   {
      /// <summary>
      /// Returns numSteps samples starting at xMin with spacing (xMax - xMin) / numSteps, so xMax
      /// itself is never sampled; for xMin 90, xMax 110 and numSteps 4 the prices are 90, 95, 100
      /// and 105.
      /// </summary>
      public override double[] GetCurveZomma(double xMin, double xMax, int numSteps, DateTime analysisDate)
      {
         if (IsDisposed)
            return null;

         double[] curve;
         // Zero or negative counts give null rather than an empty array, so callers must handle
         // null.
         if (numSteps < 1)
            return null;

         curve = new double[numSteps];

         // A null trade list and a zero quantity both yield zeros of full length, so the curve
         // still matches the requested x-axis.
         if (m_trades == null || m_trades.Quantity == 0) {
            Array.Clear(curve, 0, numSteps);
            return curve;
         }

         // If xMax is below xMin, delta is negative and the samples run downward in price.
         double delta = (xMax - xMin) / numSteps;
         double price = xMin;

         int index = 0;
         // The using block disposes the calculator even if reading a Greek throws partway through
         // the loop.
         using (OptionCalc optionCalc = CreateOptionCalcCopy()) {

            // The analysis date is set once while calculation is off; only the underlying price
            // changes per step.
            optionCalc.CalcEnabled = false;
            optionCalc.AnalysisDate = analysisDate;

            for (; index < numSteps; price += delta, ++index) {
               // Inputs are changed while CalcEnabled is false and the Greek is read only after it
               // is set back to true; keep that order when adding inputs.
               optionCalc.CalcEnabled = false;
               optionCalc.UnderlyingPrice = price;
               optionCalc.CalcEnabled = true;

               curve[index] = optionCalc.Zomma * PositionMultiplier;
            }
         }

         return curve;
      }

      /// <summary>
      /// Same sampling and edge cases as GetCurveZomma, reading Color at each price.
      /// </summary>
      public override double[] GetCurveColor(double xMin, double xMax, int numSteps, DateTime analysisDate)
      {
         if (IsDisposed)
            return null;

         double[] curve;
         if (numSteps < 1)
            return null;

         curve = new double[numSteps];

         if (m_trades == null || m_trades.Quantity == 0) {
            Array.Clear(curve, 0, numSteps);
            return curve;
         }

         double delta = (xMax - xMin) / numSteps;
         double price = xMin;

         int index = 0;
         using (OptionCalc optionCalc = CreateOptionCalcCopy()) {

            optionCalc.CalcEnabled = false;
            optionCalc.AnalysisDate = analysisDate;

            for (; index < numSteps; price += delta, ++index) {
               optionCalc.CalcEnabled = false;
               optionCalc.UnderlyingPrice = price;
               optionCalc.CalcEnabled = true;

               curve[index] = optionCalc.Color * PositionMultiplier;
            }
         }

         return curve;
      }

      /// <summary>
      /// Same sampling and edge cases as GetCurveZomma, reading Veta at each price.
      /// </summary>
      public override double[] GetCurveVeta(double xMin, double xMax, int numSteps, DateTime analysisDate)
      {
         if (IsDisposed)
            return null;

         double[] curve;
         if (numSteps < 1)
            return null;

         curve = new double[numSteps];

         if (m_trades == null || m_trades.Quantity == 0) {
            Array.Clear(curve, 0, numSteps);
            return curve;
         }

         double delta = (xMax - xMin) / numSteps;
         double price = xMin;

         int index = 0;
         using (OptionCalc optionCalc = CreateOptionCalcCopy()) {

            optionCalc.CalcEnabled = false;
            optionCalc.AnalysisDate = analysisDate;

            for (; index < numSteps; price += delta, ++index) {
               optionCalc.CalcEnabled = false;
               optionCalc.UnderlyingPrice = price;
               optionCalc.CalcEnabled = true;

               curve[index] = optionCalc.Veta * PositionMultiplier;
            }
         }

         return curve;
      }

      /// <summary>
      /// Same sampling and edge cases as GetCurveZomma, reading Vomma at each price.
      /// </summary>
      public override double[] GetCurveVomma(double xMin, double xMax, int numSteps, DateTime analysisDate)
      {
         if (IsDisposed)
            return null;

         double[] curve;
         if (numSteps < 1)
            return null;

         curve = new double[numSteps];

         if (m_trades == null || m_trades.Quantity == 0) {
            Array.Clear(curve, 0, numSteps);
            return curve;
         }

         double delta = (xMax - xMin) / numSteps;
         double price = xMin;

         int index = 0;
         using (OptionCalc optionCalc = CreateOptionCalcCopy()) {

            optionCalc.CalcEnabled = false;
            optionCalc.AnalysisDate = analysisDate;

            for (; index < numSteps; price += delta, ++index) {
               optionCalc.CalcEnabled = false;
               optionCalc.UnderlyingPrice = price;
               optionCalc.CalcEnabled = true;

               curve[index] = optionCalc.Vomma * PositionMultiplier;
            }
         }

         return curve;
      }

      /// <summary>
      /// Same sampling and edge cases as GetCurveZomma, reading Ultima at each price.
      /// </summary>
      public override double[] GetCurveUltima(double xMin, double xMax, int numSteps, DateTime analysisDate)
      {
         if (IsDisposed)
            return null;

         double[] curve;
         if (numSteps < 1)
            return null;

         curve = new double[numSteps];

         if (m_trades == null || m_trades.Quantity == 0) {
            Array.Clear(curve, 0, numSteps);
            return curve;
         }

         double delta = (xMax - xMin) / numSteps;
         double price = xMin;

         int index = 0;
         using (OptionCalc optionCalc = CreateOptionCalcCopy()) {

            optionCalc.CalcEnabled = false;
            optionCalc.AnalysisDate = analysisDate;

            // The price is built by repeated addition, so later points can drift slightly from
            // xMin + index * delta in floating point.
            for (; index < numSteps; price += delta, ++index) {
               optionCalc.CalcEnabled = false;
               optionCalc.UnderlyingPrice = price;
               optionCalc.CalcEnabled = true;

               curve[index] = optionCalc.Ultima * PositionMultiplier;
            }
         }

         return curve;
      }
   }
}
