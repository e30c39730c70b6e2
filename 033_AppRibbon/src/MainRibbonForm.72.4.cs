/*
 * Moves the 3D analysis chart settings between a portfolio control and this panel's buttons,
 * combos and numeric and date inputs. BindPortfolioInputs reads the portfolio's chart tool, X and
 * Y evaluator inputs and output measure into the controls, and ApplyInputs writes newly built X
 * and Y inputs and the measure back. Both methods turn the portfolio's chart redraw flag off while
 * they write several settings. The static builders give default ranges for a parameter index,
 * using the latest expiry of a portfolio or strategy. Indices 0 to 3 mean Price, Time, Volatility
 * and Rate in both combos and in CreateEvaluatorInput.
 */
using System;
using System.Linq;
using galdaLio;
using beeUI;
using DataFeed;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using DevComponents.Editors;

namespace App.Ribbon
{
  internal partial class MainRibbonForm
  {
    internal sealed partial class SettingsPanel2
    {
      public void BindPortfolioInputs(ctlIxroLioPortfolio p)
      {
        if (p == null) return;

        // Redraw stays off while many settings are written; the finally block turns it back on
        // even when an exception is logged.
        p.Analysis_Chart3D_RedrawEnabled = false;
        try
        {
          Chart3DTool chart3DTool = p.Analysis_Chart3D_Tool;
          // The three buttons work as one choice for the chart tool; any other tool value leaves
          // all three unchecked.
          ApplyButton.Checked = chart3DTool == Chart3DTool.All;
          FirstModeButton.Checked = chart3DTool == Chart3DTool.Implied;
          CancelButton.Checked = chart3DTool == Chart3DTool.Historical;

          OptionEvaluatorInput xInput = p.Analysis_Chart3D_InputX;
          if (xInput != null)
          {
            switch (xInput.InputParameter)
            {
              // Uses the same index order as CreateEvaluatorInput; a parameter not listed leaves
              // the current selection as it is.
              case InputParameterType.Price: ExpiryCombo.SelectedIndex = 0; break;
              case InputParameterType.Time: ExpiryCombo.SelectedIndex = 1; break;
              case InputParameterType.Volatility: ExpiryCombo.SelectedIndex = 2; break;
              case InputParameterType.Rate: ExpiryCombo.SelectedIndex = 3; break;
            }
            ((DoubleInput)LowerBoundInput).Value = xInput.Minimum;
            ((DoubleInput)EndInput).Value = xInput.Maximum;
            // The same minimum and maximum fill both the numeric and the date inputs. FromOADate
            // throws for values outside the OLE date range, and the empty catch then leaves the
            // date pickers unchanged.
            try
            {
              StartDateInput.Value = DateTime.FromOADate(xInput.Minimum);
              ExpiryDateInput.Value = DateTime.FromOADate(xInput.Maximum);
            }
            catch { }
          }
          else
          {
            // With no X input, takes the first index that differs from the Y combo's current
            // selection, so the axes differ, e.g. Y at 0 gives X index 1. The Y combo is only set
            // further down, so its earlier selection is compared.
            for (int i = 0; i < ExpiryCombo.Items.Count; i++)
            {
              if (ChartTypeCombo.SelectedIndex != i)
              {
                ExpiryCombo.SelectedIndex = i;
                break;
              }
            }
          }

          OptionEvaluatorInput yInput = p.Analysis_Chart3D_InputY;
          if (yInput != null)
          {
            switch (yInput.InputParameter)
            {
              case InputParameterType.Price: ChartTypeCombo.SelectedIndex = 0; break;
              case InputParameterType.Time: ChartTypeCombo.SelectedIndex = 1; break;
              case InputParameterType.Volatility: ChartTypeCombo.SelectedIndex = 2; break;
              case InputParameterType.Rate: ChartTypeCombo.SelectedIndex = 3; break;
            }
            ((DoubleInput)MinimumInput).Value = yInput.Minimum;
            ((DoubleInput)MaximumInput).Value = yInput.Maximum;

            try
            {
              EndDateInput.Value = DateTime.FromOADate(yInput.Minimum);
              MaximumDateInput.Value = DateTime.FromOADate(yInput.Maximum);
            }
            catch { }
          }
          else
          {
            // Here the X combo has already been set above, so Y takes the first index that X does
            // not use.
            for (int i = 0; i < ChartTypeCombo.Items.Count; i++)
            {
              if (ExpiryCombo.SelectedIndex != i)
              {
                ChartTypeCombo.SelectedIndex = i;
                break;
              }
            }
          }
          // Selects the combo item by the measure's integer enum value.
          ComboItem.SetComboItem(OutputMeasureCombo, (int)p.Analysis_Chart3D_OutputMeasure);
        }
        catch (Exception ex)
        {
          // Errors are logged and not rethrown.
          zalneBex.Logger.Iceberg.Error(ex);
        }
        finally
        {
          p.Analysis_Chart3D_RedrawEnabled = true;
        }
      }

      public void ApplyInputs(ctlIxroLioPortfolio p)
      {
        if (p == null) return;

        object xInput = CreateEvaluatorInputFromControls(ExpiryCombo, LowerBoundInput, EndInput, StartDateInput, ExpiryDateInput);
        object yInput = CreateEvaluatorInputFromControls(ChartTypeCombo, MinimumInput, MaximumInput, EndDateInput, MaximumDateInput);
        // If either axis cannot be built, the method returns and the portfolio is not changed.
        if (!(xInput is OptionEvaluatorInput)) return;
        if (yInput as OptionEvaluatorInput == null) return;

        p.Analysis_Chart3D_RedrawEnabled = false;
        p.Analysis_Chart3D_InputX = xInput as OptionEvaluatorInput;
        p.Analysis_Chart3D_InputY = yInput as OptionEvaluatorInput;
        AnalysisMeasureType measure = (AnalysisMeasureType)ComboItem.GetComboValue(OutputMeasureCombo, 1);
        p.Analysis_Chart3D_OutputMeasure = measure;
        p.Analysis_Chart3D_RedrawEnabled = true;
      }

      /// <summary>
      /// Returns a default range for a parameter index, or null for any index outside 0 to 3.
      /// </summary>
      private static OptionEvaluatorInput CreateEvaluatorInput(int p, DateTime expiry)
      {
        InputParameterType Parameter = InputParameterType.Price;
        double Minimum = 0.0;
        double Maximum = 0.0;
        double Step = 0.0;
        bool IsPercent = true;

        switch (p)
        {
          case 0:
            Parameter = InputParameterType.Price;
            // Percent ranges: Price and Volatility go from -10 to +10 in steps of 1.
            Minimum = -10.0;
            Maximum = 10.0;
            Step = 1.0;
            break;

          case 1:
            Parameter = InputParameterType.Time;
            Minimum = DateTime.Now.Date.ToOADate();
            Maximum = expiry.Date.ToOADate();
            // Uses about 50 steps in whole days, e.g. a 120 day span gives 2.4, rounded up to 3.
            // An expiry later on the same day gives a step of 0.
            Step = Math.Ceiling((Maximum - Minimum) / 50.0);
            IsPercent = false;
            break;

          case 2:
            Parameter = InputParameterType.Volatility;
            Minimum = -10.0;
            Maximum = 10.0;
            Step = 1.0;
            break;

          case 3:
            Parameter = InputParameterType.Rate;
            // The rate range also has IsPercent set to true.
            Minimum = -0.1;
            Maximum = 0.1;
            Step = 0.02;
            break;

          default:
            return null;
        }

        return new OptionEvaluatorInput()
        {
          InputParameter = Parameter,
          Minimum = Minimum,
          Maximum = Maximum,
          Step = Step,
          IsPercent = IsPercent
        };
      }

      public static OptionEvaluatorInput BuildEvaluatorInputFromPortfolio(int p, ctlIxroLioPortfolio portfolio)
      {
        if (portfolio == null) return null;
        if (portfolio.Portfolio == null) return null;

        DateTime now = DateTime.Now;
        // Takes the latest expiry. An empty list gives default(DateTime), which equals MinValue.
        DateTime expirationDate = portfolio.Portfolio.Expiries.OrderBy(x => x).LastOrDefault();

        bool noExpiry = expirationDate == DateTime.MinValue;
        bool openEnded = expirationDate == DateTime.MaxValue;
        // Missing, open-ended or past expiries fall back to 30 days from now, so the Time range
        // ends after today's date.
        if (noExpiry || openEnded || expirationDate <= now) expirationDate = now.AddDays(30);

        return CreateEvaluatorInput(p, expirationDate);
      }

      public static OptionEvaluatorInput BuildEvaluatorInputFromStrategy(int p, ctlStrategy strategy)
      {
        if (strategy == null) return null;
        if (strategy.Strategy == null) return null;
        if (strategy.Strategy.Expiries == null) return null;
        // An empty or null expiry list returns null here, while the portfolio builder uses the
        // 30-day fallback instead.
        if (strategy.Strategy.Expiries.Count < 1) return null;

        DateTime now = DateTime.Now;
        DateTime expirationDate = strategy.Strategy.Expiries.Select(x => x.Expiry).OrderBy(x => x).LastOrDefault();

        bool noExpiry = expirationDate == DateTime.MinValue;
        bool openEnded = expirationDate == DateTime.MaxValue;
        if (noExpiry || openEnded || expirationDate <= now) expirationDate = now.AddDays(30);

        return CreateEvaluatorInput(p, expirationDate);
      }
    }
  }
}
