/*
 * Configures and redraws a WinForms user control that charts option evaluation results in two
 * dimensions. Most property state lives in the shared chartState object, and each setter reacts to
 * its change. Setting InputParameter stores a new input, shows or hides the main series, picks an
 * X-axis label format for the input's parameter kind, and reprocesses only while redrawing is
 * enabled. Clearing HasCrosshair resets the cursor and crosshair, and enabling RedrawEnabled
 * triggers a full DrawChart.
 */
#pragma warning disable

namespace IxroLio.Tools
{
  using IxroLio.Tools.Resources;
  using IxroLio.UI;
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Windows.Forms.DataVisualization.Charting;
  using elbeRen;
  using galdaLio.Analysis;
  using System.Drawing;
  using DevComponents.DotNetBar.SuperGrid;
  using IxroLio.Tools.Forms;
  using DevComponents.DotNetBar.SuperGrid.Style;

  public partial class ctlOptionEvaluatorChart2D : UserControl
  {
    /// <summary>
    /// Holds the input, decimal counts, redraw flag, cursor position, cursor strip line and
    /// crosshair that the properties below read and write.
    /// </summary>
    private global::PremiumIntelligenceUi.PremiumEntryList.ChartState chartState;
    public Func<OptionCalc> OnGetOptionCalcObject;
    private ChartPoint[] points;
    private Series ChartSeries;
    private Series breakevenSeries;
    private Series thirdSeries;
    private Series SecondarySeries;
    private bool IsRendering;
    private int lastIndex;
    private readonly Color accentColor;
    private Chart chart;
    private SaveFileDialog exportDialog;
    private Label statusLabel;
    private DevComponents.DotNetBar.PanelEx chartPanel;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public OptionEvaluatorInput InputParameter
    {
      get => chartState.Input;
      set
      {
        if (value == null)
          return;
        // An input equal to the current one, by ctlMontecarlo.AreOptionInputsEqual, returns early,
        // so reassigning the same values causes no reconfiguration or redraw.
        if (chartState.Input != null && ctlMontecarlo.AreOptionInputsEqual(chartState.Input, value, 'ʽ', 'ʍ'))
          return;
        chartState.Input = value;
        if (chartState.Input == null)
          return;
        switch (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType(chartState.Input, 615, 'ɂ'))
        {
          case InputParameterType.UnderlyingPrice:
            ChartSeries.IsVisibleInLegend = true;
            ChartSeries.Enabled = true;
            // The format is a looked-up prefix plus one '0' per decimal; for example
            // UnderlyingDecimals 3 appends "000". With zero or negative decimals a cached string
            // is used instead.
            chart.ChartAreas[0].AxisX.LabelStyle.Format = chartState.UnderlyingDecimals > 0
              ? frmVolatilityCalculator.LookupString(typeof (FrmExportSettings), 7, 518045612) + new string('0', chartState.UnderlyingDecimals)
              : ctlMontecarlo.GetCachedString(5, 22, 300327532);
            break;
          case InputParameterType.Volatility:
            // Volatility, Skewness and Kurtosis all hide the main series from both the plot and
            // the legend. An unrecognised parameter kind leaves the series and format as they
            // were.
            ChartSeries.IsVisibleInLegend = false;
            ChartSeries.Enabled = false;
            chart.ChartAreas[0].AxisX.LabelStyle.Format = frmVolatilityCalculator.LookupString(typeof (global::PremiumIntelligenceUi.ResourceKeyHolder), 7, 518045367);
            break;
          case InputParameterType.Skewness:
            ChartSeries.IsVisibleInLegend = false;
            ChartSeries.Enabled = false;
            chart.ChartAreas[0].AxisX.LabelStyle.Format = frmVolatilityCalculator.LookupString(typeof (SkewCalculator.OptionMarketPriceClosure), 6, 518044539);
            break;
          case InputParameterType.Kurtosis:
            ChartSeries.IsVisibleInLegend = false;
            ChartSeries.Enabled = false;
            chart.ChartAreas[0].AxisX.LabelStyle.Format = frmVolatilityCalculator.LookupString(typeof (global::PremiumIntelligenceUi.SymbolGridControl.OptionChainLoadClosure), 8, 518044533);
            break;
          default:
            break;
        }
        // While redrawing is disabled the input is only stored and the axis reconfigured, with no
        // processing.
        if (chartState.RedrawEnabled)
          ProcessInputParameters();
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool HasCrosshair
    {
      // The crosshair flag is kept in the IsRendering field, not in chartState.
      get => IsRendering;
      set
      {
        if (IsRendering == value)
          return;
        IsRendering = value;
        if (IsRendering)
          return;
        // Turning the crosshair off sets both cursor coordinates to -1, passes negative infinity
        // as the cursor strip line's offset, and empties the crosshair collection.
        chartState.CursorX = chartState.CursorY = -1;
        IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.SetStripLineOffset(chartState.CursorStripLine, double.NegativeInfinity, 122, 'r');
        chartState.CrossHair.Clear();
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool RedrawEnabled
    {
      get => chartState.RedrawEnabled;
      set
      {
        // Disabling only records the flag; enabling also redraws at once.
        chartState.RedrawEnabled = value;
        if (!value)
          return;
        DrawChart();
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public int UnderlyingDecimals
    {
      get => chartState.UnderlyingDecimals;
      // Assignment goes through UpdateAxisXLabelFormat instead of writing chartState directly.
      set => UpdateAxisXLabelFormat(value);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public int OptionDecimals
    {
      get => chartState.OptionDecimals;
      // As with UnderlyingDecimals, the setter routes through UpdateAxisYLabelFormat.
      set => UpdateAxisYLabelFormat(value);
    }
  }
}
