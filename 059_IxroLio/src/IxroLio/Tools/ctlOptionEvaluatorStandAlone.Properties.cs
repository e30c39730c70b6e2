/*
 * Backs a stand-alone option evaluator control. Assigning OptionCalcObject stores a copy of the
 * given calculation object in Evaluator and fills the input controls from it, with
 * Evaluator.RecalcTimer switched off, then switches the timer back on and raises
 * CalcObjectChanged. SaveCalcInputs returns early while that timer is off, so loading values into
 * the inputs does not trigger a save. Otherwise SaveCalcInputs packs the inputs into a
 * CalcInputSnapshot and compares it with the one kept in OptionSettings. When it counts as
 * changed, it stores the snapshot, raises SelectionChanged and refreshes the results. The three
 * events store their handlers in delegate fields on Evaluator and on this control.
 */
#nullable disable
#pragma warning disable 0649
#pragma warning disable 0169
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using elbeRen;
using beeUI;
using PremiumIntelligenceUi;

namespace IxroLio.Tools;

public partial class ctlOptionEvaluatorStandAlone : UserControl
{
  /// <summary>
  /// Hidden from the designer and property grid, so it is never serialized. A null assignment is
  /// ignored, and the current object is kept.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public OptionCalc OptionCalcObject
  {
    get => this.Evaluator.CalcObject;
    set
    {
      if (value == null)
        return;
      // The control owns its copy, so the previous copy is disposed before it is replaced.
      if (this.Evaluator.CalcObject != null)
        this.Evaluator.CalcObject.Dispose();
      this.Evaluator.CalcObject = value.CreateCopy();
      if (this.Evaluator.CalcObject == null)
        return;
      try
      {
        // With the timer off, SaveCalcInputs returns at once while the inputs below are filled.
        // The finally block turns the timer back on even if a read throws.
        this.Evaluator.RecalcTimer.Enabled = false;
        this.SpotPriceInput.Value = SkewCalculator.GetOptionGreek<OptionCalc>(this.Evaluator.CalcObject, 731, 684);
        this.VolatilityInput.Value = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.GetOptionValue<OptionCalc>(this.Evaluator.CalcObject, 'ɦ', 555);
        this.ExpiryDateInput.Value = AnalysisGridPanel.ReadExpiryDate<OptionCalc>(this.Evaluator.CalcObject, 'Ñ', '±');
        this.ValuationDateInput.Value = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.GetAnalysisDate<OptionCalc>(this.Evaluator.CalcObject, 514, 'ȕ');
        // Rounded to 3 decimals before display, e.g. 0.23456 shows as 0.235; the two rate inputs
        // below are rounded the same way.
        this.ToleranceInput.Value = Math.Round(ctlVolatilityCalculator.GetOptionValue<OptionCalc>(this.Evaluator.CalcObject, 193, 218), 3);
        this.Evaluator.RiskFreeRateInput.Value = Math.Round(PremiumEntryList.GetOptionValue<OptionCalc>(this.Evaluator.CalcObject, 'Ʌ', 559), 3);
        this.ForeignRiskFreeRateInput.Value = Math.Round(IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.GetOptionValue<OptionCalc>(this.Evaluator.CalcObject, 'ȣ', 627), 3);
        this.DividendYieldInput.Value = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.GetOptionValue<OptionCalc>(this.Evaluator.CalcObject, 'ƙ', 456);
        this.CarryRateInput.Value = ctlVolatilityCalculator.GetOptionValue<OptionCalc>(this.Evaluator.CalcObject, 649, 663);
        DpdCalculator.SetDoubleInputFormat<beeDoubleInput>(this.SpotPriceInput, 789, 895);
        this.VolatilityInput.SetDisplayFormat();
        this.ToleranceInput.SetDisplayFormat();
        this.Evaluator.RiskFreeRateInput.SetDisplayFormat();
        this.ForeignRiskFreeRateInput.SetDisplayFormat();
        this.DividendYieldInput.SetDisplayFormat();
        this.CarryRateInput.SetDisplayFormat();
        this.SelectComboItemByType(value.GetType());
        // Disposes the copy used to fill the inputs and takes a second fresh copy of value.
        if (this.Evaluator.CalcObject != null)
          this.Evaluator.CalcObject.Dispose();
        this.Evaluator.CalcObject = value.CreateCopy();
        this.SelectConvention(value.PremiumConvention);
        this.SelectConvention(value.DeltaConvention);
      }
      finally
      {
        // Clearing the stored snapshot makes the next SaveCalcInputs treat its snapshot as
        // changed.
        this.OptionSettings = null;
        this.Evaluator.RecalcTimer.Enabled = true;
      }
      // The handler is read into a local first, so the null check and the call use the same
      // delegate.
      EventHandler<OptionCalc> handler = this.Evaluator.CalcObjectChanged;
      if (handler == null)
        return;
      handler(this, this.Evaluator.CalcObject);
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public bool RelationsVisible
  {
    // The getter goes through a helper, while the setter writes TabPage2.Visible directly.
    get => IxroLio.Tools.Resources.ctlStrategyEvaluator.IsControlActive<Control>(this.Evaluator.TabPage2, 'Ȓ', 'ȉ');
    set
    {
      this.Evaluator.TabPage2.Visible = value;
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public int UnderlyingDecimals
  {
    get
    {
      // The decimal count is kept in LayoutColumns, which SetUnderlyingDecimals also writes.
      return this.LayoutColumns;
    }
    set
    {
      this.SetUnderlyingDecimals(value);
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public int OptionDecimals
  {
    get
    {
      // Kept in LayoutRows; SetOptionDecimals only stores it and changes no display format.
      return this.LayoutRows;
    }
    set
    {
      this.SetOptionDecimals(value);
    }
  }

  protected override CreateParams CreateParams
  {
    get
    {
      CreateParams createParams = base.CreateParams;
      // Adds one window style bit to the base control's creation parameters.
      createParams.Style |= 2097152;
      return createParams;
    }
  }

  public event EventHandler<DataSelectionItem> OnSelectionChanged
  {
    add
    {
      // Lock-free add: the combined delegate is swapped in only if the field still holds the value
      // read. If another thread changed the field first, the loop retries with the newer value.
      EventHandler<DataSelectionItem> current = this.Evaluator.SelectionChanged;
      EventHandler<DataSelectionItem> previous;
      do
      {
        previous = current;
        EventHandler<DataSelectionItem> combined = (EventHandler<DataSelectionItem>) Delegate.Combine(previous, value);
        current = Interlocked.CompareExchange(ref this.Evaluator.SelectionChanged, combined, previous);
      }
      while ((object) current != previous);
    }
    remove
    {
      // Same retry pattern for removal; removing a handler that was never added leaves the list as
      // it was.
      EventHandler<DataSelectionItem> current = this.Evaluator.SelectionChanged;
      EventHandler<DataSelectionItem> previous;
      do
      {
        previous = current;
        EventHandler<DataSelectionItem> remaining = (EventHandler<DataSelectionItem>) Delegate.Remove(previous, value);
        current = Interlocked.CompareExchange(ref this.Evaluator.SelectionChanged, remaining, previous);
      }
      while ((object) current != previous);
    }
  }

  public event EventHandler<OptionCalc> OnCalcObjectChanged
  {
    add
    {
      EventHandler<OptionCalc> current = this.Evaluator.CalcObjectChanged;
      EventHandler<OptionCalc> previous;
      do
      {
        previous = current;
        EventHandler<OptionCalc> combined = (EventHandler<OptionCalc>) Delegate.Combine(previous, value);
        current = Interlocked.CompareExchange(ref this.Evaluator.CalcObjectChanged, combined, previous);
      }
      while ((object) current != previous);
    }
    remove
    {
      EventHandler<OptionCalc> current = this.Evaluator.CalcObjectChanged;
      EventHandler<OptionCalc> previous;
      do
      {
        previous = current;
        EventHandler<OptionCalc> remaining = (EventHandler<OptionCalc>) Delegate.Remove(previous, value);
        current = Interlocked.CompareExchange(ref this.Evaluator.CalcObjectChanged, remaining, previous);
      }
      while ((object) current != previous);
    }
  }

  public event EventHandler OnRecalc
  {
    add
    {
      // Unlike the other two events, this one stores handlers in a field of this control rather
      // than of Evaluator.
      EventHandler current = this.ValueChangedHandler;
      EventHandler previous;
      do
      {
        previous = current;
        EventHandler combined = (EventHandler) Delegate.Combine(previous, value);
        current = Interlocked.CompareExchange(ref this.ValueChangedHandler, combined, previous);
      }
      while ((object) current != previous);
    }
    remove
    {
      EventHandler current = this.ValueChangedHandler;
      EventHandler previous;
      do
      {
        previous = current;
        EventHandler remaining = (EventHandler) Delegate.Remove(previous, value);
        current = Interlocked.CompareExchange(ref this.ValueChangedHandler, remaining, previous);
      }
      while ((object) current != previous);
    }
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      // The calc object copy is disposed and set to null here, so the OptionCalcObject getter
      // returns null after disposal.
      if (this.Evaluator.CalcObject != null)
      {
        this.Evaluator.CalcObject.Dispose();
        this.Evaluator.CalcObject = null;
      }
      if (this.components != null)
      {
        this.components.Dispose();
        this.components = null;
      }
      this.OptionSettings = null;
    }
    base.Dispose(disposing);
  }

  private void SetUnderlyingDecimals(int d)
  {
    this.LayoutColumns = d;
    ctlMontecarlo.SetAutoDisplayFormat(this.SpotPriceInput, false, 115, 97);
    // For d > 0 the format is a looked-up prefix followed by d zeros, e.g. d = 3 appends "000".
    // For zero or negative d, a cached string is used instead.
    this.SpotPriceInput.DisplayFormat = d > 0 ? IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof (DpdChartControl), 6, 518045613) + new string('0', d) : ctlMontecarlo.GetCachedString(1, 5, 300327528);
  }

  private void SetOptionDecimals(int d)
  {
    this.LayoutRows = d;
  }

  private void SaveCalcInputs()
  {
    // The timer is off while OptionCalcObject loads values, so input changes during loading do not
    // save a snapshot.
    if (!this.Evaluator.RecalcTimer.Enabled)
      return;
    DateTime timestamp = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(850, 824);
    Type selectedType = this.GetSelectedType();
    // The pricing engine name comes from the type selected in the combo; otherwise it is an empty
    // string.
    ctlOptionEvaluatorStandAlone.CalcInputSnapshot snapshot = new ctlOptionEvaluatorStandAlone.CalcInputSnapshot()
    {
      PricingEngine = IxroLio.Tools.Properties.Resources.AreTypesEqual<Type, Type>(selectedType, null, 300, 322) ? PremiumEntryList.GetTypeName<Type>(selectedType, 966, 'Ψ') : string.Empty,
      Underlying = this.SpotPriceInput.Value,
      Strike = this.VolatilityInput.Value
    };
    // The expiry date goes through three helpers in turn, with offsets of 1 and then -1, before it
    // is stored.
    DateTime date = this.ExpiryDateInput.Value;
    date = ctlOptionEvaluator.ႥႠ(ref date, 1013, 'ϸ');
    date = IxroLio.Tools.Resources.ctlMarketStrategy.OffsetDate(ref date, 1d, 1022, 948);
    snapshot.ExpiryDate = SelectionDialog.AddSecondsTo(ref date, -1d, 926, 926);
    date = this.ValuationDateInput.Value;
    date = ctlOptionEvaluator.ႥႠ(ref date, 574, 'ȳ');
    TimeSpan timeOfDay = SkewCalculator.GetTimeOfDay(ref timestamp, 'ǟ', 'Ǣ');
    // The analysis date is the processed valuation date with the total hours of the current
    // timestamp's time of day added.
    snapshot.AnalysisDate = SelectionDialog.AddSecondsTo(ref date, DpdCalculator.GetTotalHours(ref timeOfDay, 417, 447), 226, 226);
    snapshot.RiskFreeRate = this.Evaluator.RiskFreeRateInput.Value;
    // Inputs that are disabled contribute 0 rather than whatever value they still show; the same
    // holds for the two barrier fields below.
    snapshot.ForeignRiskFreeRate = this.ForeignRiskFreeRateInput.Enabled ? this.ForeignRiskFreeRateInput.Value : 0d;
    snapshot.Volatility = this.ToleranceInput.Value;
    snapshot.UpperBarrier = this.DividendYieldInput.Enabled ? this.DividendYieldInput.Value : 0d;
    snapshot.LowerBarrier = this.CarryRateInput.Enabled ? this.CarryRateInput.Value : 0d;
    snapshot.PremiumConvention = this.GetSelectedConvention2();
    snapshot.DeltaConvention = this.GetSelectedConvention();
    bool changed = true;
    // With no stored snapshot, changed stays true. Otherwise the result of FindFirstChange against
    // the stored snapshot decides.
    if (this.OptionSettings != null && snapshot.FindFirstChange(this.OptionSettings))
      changed = false;
    if (!changed)
      return;
    this.OptionSettings = snapshot;
    // SelectionChanged is raised only when a handler is attached and the snapshot's selection is
    // nonzero.
    if (this.Evaluator.SelectionChanged != null && snapshot.GetSelection() != 0)
      this.Evaluator.SelectionChanged(this, snapshot.GetSelection());
    // The results are refreshed after the new snapshot is stored, whether or not SelectionChanged
    // was raised.
    this.RefreshOptionResults();
  }
}
