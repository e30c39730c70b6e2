/*
 * Wires up the 2D option evaluator panel in the main ribbon form and builds the input ranges that
 * drive its chart. InitializeEvaluatorPanel creates the evaluator control, subscribes a per-panel
 * closure to its view and selection events and docks it. ApplySelection hands a data selection to
 * a context object whose RunEvaluator is queued on the UI thread. The three static builders and
 * RefreshEvaluatorInput map a parameter index (0 MinMax, 1 Days, 2 Vol, 3 Int) to an
 * OptionEvaluatorInput, and any other index yields no input.
 */
using System;
using System.Windows.Forms;

using elbeRen;
using galdaLio;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Tools;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm
{
  /// <summary>
  /// With a calc, missing axis parameters default to 2; without one, the parameterless constructor
  /// is used and both axis parameters are ignored. Event handlers are attached before
  /// CreateDockItem, so events raised once the control is docked already reach the closure.
  /// </summary>
  private void InitializeEvaluatorPanel(OptionCalc calc = null, int? xParameter = null, int? yParameter = null)
  {
    var closure = new EvaluatorClosure
    {
      Form = this,
    };
    closure.Evaluator = calc is not null
      ? new ctlOptionEvaluator(calc, xParameter ?? 2, yParameter ?? 2)
      : new();
    closure.Evaluator.Dock = DockStyle.Fill;
    closure.Evaluator.ViewChanged += closure.OnViewChanged;
    closure.Evaluator.OnSelectionChanged += closure.OnSelectionChanged;
    CreateDockItem(closure.Evaluator, RibbonIcebergOptionsEvaluator2D.GetTitle(), ViewMode.OptionEvaluator2D, Guid.Empty);
  }

  private void ApplySelection(ctlOptionEvaluator evaluator, DataSelectionItem selection)
  {
    var context = new EvaluatorContext
    {
      Form = this,
      Selection = selection,
    };
    context.Evaluator = evaluator;
    // The disposal check runs here, before queuing, so a panel already closed or closing is never
    // posted.
    if (context.Evaluator is null ||
        context.Evaluator.IsDisposed ||
        context.Evaluator.Disposing)
    {
      return;
    }
    // BeginInvoke posts RunEvaluator to the form's message queue, so it runs later on the UI
    // thread instead of inside this call.
    BeginInvoke(new MethodInvoker(context.RunEvaluator));
  }

  /// <summary>
  /// Derives a default range from the evaluator's current values. For example, a strike of 100
  /// gives 90 to 110, and a volatility of 0.2 gives 0.1 to 0.3. The Days range always starts at 0.
  /// Strike bounds keep five decimals, while volatility and rate bounds keep two.
  /// </summary>
  private static OptionEvaluatorInput BuildEvaluatorInput(int parameterIndex, ctlOptionEvaluator evaluator)
  {
    if (evaluator is null)
      return null;
    var parameterType = InputParameterType.MinMax;
    var minimum = 0d;
    var maximum = 0d;
    switch (parameterIndex)
    {
      case 0:
        minimum = Math.Round(evaluator.Strike * 0.90, 5);
        maximum = Math.Round(evaluator.Strike * 1.10, 5);
        break;
      case 1:
        parameterType = InputParameterType.Days;
        minimum = 0d;
        maximum = evaluator.DaysToExpiration;
        break;
      case 2:
        parameterType = InputParameterType.Vol;
        minimum = Math.Round(evaluator.Volatility * 0.5, 2);
        maximum = Math.Round(evaluator.Volatility * 1.5, 2);
        break;
      case 3:
        parameterType = InputParameterType.Int;
        minimum = Math.Round(evaluator.RiskFreeRate * 0.5, 2);
        maximum = Math.Round(evaluator.RiskFreeRate * 1.5, 2);
        break;
      default: return null;
    }
    return new OptionEvaluatorInput
    {
      InputParameter = parameterType,
      Minimum = minimum,
      Maximum = maximum
    };
  }

  /// <summary>
  /// Reads the bounds straight from the two numeric inputs. Any missing control, or a combo index
  /// outside 0 to 3, returns null.
  /// </summary>
  private static OptionEvaluatorInput BuildEvaluatorInputFromDates(ComboBoxItem parameterCombo, beeDoubleInput minimumInput, beeDoubleInput maximumInput, DateTimeInput startDateInput, DateTimeInput endDateInput)
  {
    if (parameterCombo is null || minimumInput is null || maximumInput is null || startDateInput is null || endDateInput is null)
      return null;
    var input = new OptionEvaluatorInput
    {
      Minimum = minimumInput.Value,
      Maximum = maximumInput.Value
    };
    switch (parameterCombo.SelectedIndex)
    {
      case 0:
        input.InputParameter = InputParameterType.MinMax;
        break;
      case 1:
        input.InputParameter = InputParameterType.Days;
        // For Days, the numeric bounds are replaced by the picked dates as OLE Automation values.
        // Taking .Date drops the time of day, so a whole day maps to a whole number.
        input.Minimum = startDateInput.Value.Date.ToOADate();
        input.Maximum = endDateInput.Value.Date.ToOADate();
        break;
      case 2:
        input.InputParameter = InputParameterType.Vol;
        break;
      case 3:
        input.InputParameter = InputParameterType.Int;
        break;
      default:
        return null;
    }
    return input;
  }

  /// <summary>
  /// Works the same way as BuildEvaluatorInputFromDates, but also carries the strike field's value
  /// into the input, whatever parameter is chosen.
  /// </summary>
  private static OptionEvaluatorInput BuildEvaluatorInputWithDates(
    ComboBoxItem parameterCombo,
    beeDoubleInput minimumInput,
    beeDoubleInput maximumInput,
    beeDoubleInput strikeInput,
    DateTimeInput startDateInput,
    DateTimeInput endDateInput)
  {
    if (parameterCombo is null || minimumInput is null || maximumInput is null ||
        strikeInput is null || startDateInput is null || endDateInput is null)
      return null;
    var input = new OptionEvaluatorInput
    {
      Minimum = minimumInput.Value,
      Maximum = maximumInput.Value,
      Strike = strikeInput.Value
    };
    switch (parameterCombo.SelectedIndex)
    {
      case 0:
        input.InputParameter = InputParameterType.MinMax;
        break;
      case 1:
        input.InputParameter = InputParameterType.Days;
        input.Minimum = startDateInput.Value.Date.ToOADate();
        input.Maximum = endDateInput.Value.Date.ToOADate();
        break;
      case 2:
        input.InputParameter = InputParameterType.Vol;
        break;
      case 3:
        input.InputParameter = InputParameterType.Int;
        break;
      default:
        return null;
    }
    return input;
  }

  /// <summary>
  /// Rebuilds the chart input from the SpreadInput controls. An index outside 0 to 3 returns before
  /// Chart2D_Input is touched, so the previous input stays in place.
  /// </summary>
  private void RefreshEvaluatorInput(ctlOptionEvaluator evaluator)
  {
    if (evaluator is null || evaluator.IsDisposed || evaluator.Disposing)
      return;
    var input = new OptionEvaluatorInput();
    switch (SpreadInput.ModelComboItem.SelectedIndex)
    {
      case 0:
        input.InputParameter = InputParameterType.MinMax;
        break;
      case 1:
        input.InputParameter = InputParameterType.Days;
        break;
      case 2:
        input.InputParameter = InputParameterType.Vol;
        break;
      case 3:
        input.InputParameter = InputParameterType.Int;
        break;
      default:
        return;
    }
    if (input.InputParameter == InputParameterType.Days)
    {
      // Unlike the static builders, these keep the time of day because .Date is not applied.
      input.Minimum = SpreadInput.StartDateInput.Value.ToOADate();
      input.Maximum = SpreadInput.EndDateInput.Value.ToOADate();
      // An unset start such as DateTime.MinValue converts to 0, so any value below 1 falls back to
      // the current moment.
      if (input.Minimum < 1d)
        input.Minimum = DateTime.Now.ToOADate();
    }
    else
    {
      input.Minimum = SpreadInput.VolatilityInput.Value;
      input.Maximum = SpreadInput.MaxPriceInput.Value;
    }
    evaluator.Chart2D_Input = input;
  }
}
