/*
 * Provides a base settings panel for chart price styles. The static Create factory picks one
 * concrete subclass for a PriceStyleEnum value, and callers then work with that panel through the
 * virtual GetParameters, SetParameters, ApplyParameters2 and Reset members, which do nothing in
 * this base class. A subclass records the style it edits through SetPriceStyle, and GetPriceStyle
 * reads it back. Change listeners are kept as one combined delegate in the cu field of a holder
 * object: AddChanged and RemoveChanged swap that delegate atomically, and OnChanged invokes it
 * with this panel as the sender.
 */
#pragma warning disable CS8600
#pragma warning disable CS8601
#pragma warning disable CS8602
#pragma warning disable CS8603
#pragma warning disable CS8604
#pragma warning disable CS8618
#pragma warning disable CS8625

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using StockChartDX;
using beeUI;

namespace App.ChartSettings
{
  internal class PriceStyleSettingsPanel : UserControl {
    /// <summary>
    /// Only SetPriceStyle writes this field, so until a subclass calls it, GetPriceStyle returns
    /// the enum's default value.
    /// </summary>
    private PriceStyleEnum priceStyle;
    internal IContainer Components;
    internal beeSuperGrid SuperGrid;
    internal System.Windows.Forms.Label TitleLabel;
    internal System.Windows.Forms.Label NameLabel;
    internal System.Windows.Forms.Label ValueLabel;
    internal CheckBoxX EnableCheckBox;
    internal CheckBoxX ShowCheckBox;
    internal CheckBoxX FillCheckBox;
    internal ColorPickerButton FillColorPicker;
    internal System.Windows.Forms.Label BorderLabel;
    internal System.Windows.Forms.Label BorderWidthLabel;
    internal ColorPickerButton BorderColorPicker;
    internal CheckBoxX BorderCheckBox;
    internal CheckBoxX GridCheckBox;
    internal ColorPickerButton GridColorPicker;
    internal ComboBoxEx LineStyleComboBox;
    internal System.Windows.Forms.Label LineStyleLabel;
    internal CheckBoxX LineCheckBox;
    internal CheckBoxX LineWidthCheckBox;
    internal System.Windows.Forms.Label LineWidthLabel;
    internal System.Windows.Forms.Label UpColorLabel;
    internal CheckBoxX UpCheckBox;
    internal ColorPickerButton UpColorPicker;
    internal IntegerInput UpWidthInput;
    internal CheckBoxX UpFillCheckBox;
    internal System.Windows.Forms.Label DownColorLabel;
    internal System.Windows.Forms.Label DownWidthLabel;
    internal System.Windows.Forms.Label DownStyleLabel;
    internal System.Windows.Forms.Label DownBorderLabel;
    internal ColorPickerButton DownColorPicker;
    internal ColorPickerButton DownBorderColorPicker;
    internal System.Windows.Forms.Label DownFillLabel;
    internal CheckBoxX DownFillCheckBox;
    internal System.Windows.Forms.Label WickLabel;
    internal System.Windows.Forms.Label WickWidthLabel;
    internal System.Windows.Forms.Label WickColorLabel;
    internal ColorPickerButton WickColorPicker;
    internal System.Windows.Forms.Label WickLabelTwo;
    internal beeDoubleInput WickWidthInput;
    internal ColorPickerButton WickBorderColorPicker;
    internal System.Windows.Forms.Label HollowLabel;
    internal System.Windows.Forms.Label HollowWidthLabel;
    internal System.Windows.Forms.Label HollowColorLabel;
    internal System.Windows.Forms.Label ShadowLabel;
    internal System.Windows.Forms.Label ShadowWidthLabel;
    internal ColorPickerButton ShadowColorPicker;
    internal IntegerInput ShadowWidthInput;
    internal ColorPickerButton HollowColorPicker;
    internal System.Windows.Forms.Label VolumeLabel;
    internal ComboBoxEx VolumeStyleComboBox;
    internal ColorPickerButton VolumeUpColorPicker;
    internal ColorPickerButton VolumeDownColorPicker;
    internal IntegerInput VolumeWidthInput;
    internal System.Windows.Forms.Label TickLabel;
    internal IntegerInput TickWidthInput;
    internal ColorPickerButton TickColorPicker;
    internal ColorPickerButton TickBorderColorPicker;
    internal ComboBoxEx TickStyleComboBox;
    internal System.Windows.Forms.Label TickLabelTwo;
    internal System.Windows.Forms.Label RangeLabel;
    internal PanelEx OptionsPanel;
    internal ButtonX ApplyButton;
    internal System.Windows.Forms.Label RangeWidthLabel;
    internal ColorPickerButton RangeColorPicker;
    internal ColorPickerButton RangeBorderColorPicker;
    internal System.Windows.Forms.Label RangeStyleLabel;
    internal ColorPickerButton RangeUpColorPicker;
    internal ColorPickerButton RangeDownColorPicker;
    internal IntegerInput SizeInput;
    internal ComboBoxEx SizeComboBox;
    internal System.Windows.Forms.Label SizeLabel;
    internal ColorPickerButton SizeColorPicker;
    internal ColorPickerButton SizeBorderColorPicker;
    internal ComboBoxEx MarkerStyleComboBox;
    internal System.Windows.Forms.Label MarkerLabel;
    internal System.Windows.Forms.Label MarkerWidthLabel;
    internal ColorPickerButton MarkerColorPicker;
    internal Slider ScaleSlider;
    /// <summary>
    /// AddChanged, RemoveChanged and OnChanged all read and write the listener delegate held here,
    /// so every listener of this panel lives in this one holder instance.
    /// </summary>
    private ComboItem2.PriceStyleChangeHolder changeHolder = new ComboItem2.PriceStyleChangeHolder();

    /// <summary>
    /// Returns null in this base class, so any caller must handle a null result from a panel that
    /// does not override it.
    /// </summary>
    public virtual PriceStyleParameters GetParameters() => null;

    /// <summary>
    /// Ignores its argument here, as do ApplyParameters2 and Reset, so a panel that does not
    /// override them accepts calls without any effect.
    /// </summary>
    public virtual void SetParameters(PriceStyleParameters a)
    {
    }
 
    public PriceStyleEnum GetPriceStyle()
    {
      return this.priceStyle;
    }
 
    protected void SetPriceStyle(PriceStyleEnum a)
    {
      this.priceStyle = a;
    }
 
    /// <summary>
    /// Adds the handler without a lock. Each pass reads the current delegate, builds a new combined
    /// one and tries to store it. If another thread replaced the field in between, the store is
    /// skipped and the loop retries with the fresh value, so no concurrent add or remove is lost.
    /// </summary>
    public void AddChanged(EventHandler a)
    {
      EventHandler eventHandler1;
      EventHandler eventHandler3;
      do
      {
        eventHandler1 = this.changeHolder.cu;
        EventHandler eventHandler2 = (EventHandler) System.Delegate.Combine(eventHandler1, a);
        // Stores the new delegate only if the field still holds eventHandler1, and returns the
        // value it found either way; a mismatch means the swap failed.
        eventHandler3 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.changeHolder.cu, eventHandler2, eventHandler1);
      }
      while (eventHandler3 != eventHandler1);
    }

    /// <summary>
    /// Uses the same retry loop as AddChanged. Delegate.Remove drops the last occurrence of the
    /// handler. If the handler was never added, the list stays the same, and removing the only
    /// handler leaves the field null.
    /// </summary>
    public void RemoveChanged(EventHandler a)
    {
      EventHandler eventHandler1;
      EventHandler eventHandler3;
      do
      {
        eventHandler1 = this.changeHolder.cu;
        EventHandler eventHandler2 = (EventHandler) System.Delegate.Remove(eventHandler1, a);
        eventHandler3 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.changeHolder.cu, eventHandler2, eventHandler1);
      }
      while (eventHandler3 != eventHandler1);
    }

    /// <summary>
    /// Maps each of the sixteen listed styles to a new panel. For example, psCandleVolume gives an
    /// EquiVolumeSettingsPanel, while psEquiVolume gives an EquiVolumeStyleForm. Any other value
    /// leaves ps null, and that null is returned unchanged, so callers must check for it.
    /// </summary>
    public static PriceStyleSettingsPanel Create(PriceStyleEnum s)
    {
      PriceStyleSettingsPanel ps = null;
      switch (s)
      {
        case PriceStyleEnum.psCandleChart:
          ps = new CandlesFootprintStyleEditor();
          break;
        case PriceStyleEnum.psCandleImbalance:
          ps = new ImbalanceSettingsControl();
          break;
        case PriceStyleEnum.psPointAndFigure:
          ps = new PointAndFigureStyleForm();
          break;
        case PriceStyleEnum.psLineOnClose:
          ps = new LineOnCloseSettingsPanel();
          break;
        case PriceStyleEnum.Bars:
          ps = new BarStylePanel();
          break;
        case PriceStyleEnum.psRenko:
          ps = new RenkoStyleEditor();
          break;
        case PriceStyleEnum.psEquiVolume:
          ps = new EquiVolumeStyleForm();
          break;
        case PriceStyleEnum.psCandleVolume:
          ps = new EquiVolumeSettingsPanel();
          break;
        case PriceStyleEnum.Line:
          ps = new LastPriceLineSettingsPanel();
          break;
        case PriceStyleEnum.psHeikinAshi:
          ps = new HeikinAshiStyleForm();
          break;
        case PriceStyleEnum.psHeatmap:
          ps = new HeatmapSettingsForm();
          break;
        case PriceStyleEnum.psCandleFootprint:
          ps = new FootprintStyleSettingsForm();
          break;
        case PriceStyleEnum.HollowCandles:
          ps = new PriceStyleOptionsControl();
          break;
        case PriceStyleEnum.psTPO:
          ps = new TpoStylePanel();
          break;
        case PriceStyleEnum.psThreeLineBreak:
          ps = new ThreeLineBreakStyleForm();
          break;
        case PriceStyleEnum.psArea:
          ps = new PriceStyleAreaDialog();
          break;
      }
      return ps;
    }

    public virtual void ApplyParameters2(PriceStyleParameters a)
    {
    }
 
    public virtual void Reset()
    {
    }
 
    /// <summary>
    /// Copies the delegate into a local before the null check, so a concurrent RemoveChanged that
    /// empties the field cannot make the call below run on null.
    /// </summary>
    protected virtual void OnChanged()
    {
      EventHandler cu = this.changeHolder.cu;
      if (cu == null)
        return;
      cu((object) this, EventArgs.Empty);
    }
  }
}
