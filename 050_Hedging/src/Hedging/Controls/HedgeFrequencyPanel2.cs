/*
 * Hosts one numeric input for the strategy's hedge-frequency value, plus a set of static accessor
 * helpers. INT_FullRedraw copies HedgeFrequencyValue into the input and SaveHedgeFrequency copies
 * it back. Both act only when a strategy with settings exists and its HedgeFrequency mode is
 * MinPeriodicity. A save that changes the stored value raises the completed event. Each static
 * helper reads or writes one member of its argument only when the XOR of its two keys minus a
 * fixed constant gives the expected result; otherwise it returns a fixed fallback or does nothing.
 */
using System;

namespace Hedging.Controls
{
    internal sealed class HedgeFrequencyPanel2 : ControlHelpers
    {
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private beeUI.beeDoubleInput doubleInput1;
        /// <summary>
        /// Created with the instance rather than in InitializeComponent, which only fills its
        /// HeaderLabel; its Components container is released in Dispose.
        /// </summary>
        private StrategyReportPanel.HeaderControls headerControls = new StrategyReportPanel.HeaderControls();

        /// <summary>
        /// Runs before the first instance is built, so the resource resolver exists before
        /// InitializeComponent reads any resources.
        /// </summary>
        static HedgeFrequencyPanel2()
        {
            HedgeSettingsPanel.EnsureResourceResolver();
        }

        public HedgeFrequencyPanel2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The header container is disposed only on an explicit dispose, but its reference is
        /// cleared on both paths before the base cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                headerControls.Components?.Dispose();
            headerControls.Components = null;
            base.Dispose(disposing);
        }
        /// <summary>
        /// Returns without touching the input when there is no strategy or settings, or when the
        /// mode is not MinPeriodicity.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (strategy == null)
                return;
            if (strategy.Settings == null)
                return;
            if (strategy.Settings.HedgeFrequency != galdaLio.Strategies.HedgeFrequency.MinPeriodicity)
                return;

            doubleInput1.Value = strategy.Settings.HedgeFrequencyValue;
        }
        /// <summary>
        /// Uses the same three guards as INT_FullRedraw, so nothing is written outside
        /// MinPeriodicity mode. Example: stored 5 and input 5 returns early; input 7 stores 7 and
        /// raises the completed event once.
        /// </summary>
        public void SaveHedgeFrequency()
        {
            if (strategy == null)
                return;
            if (strategy.Settings == null)
                return;
            if (strategy.Settings.HedgeFrequency != galdaLio.Strategies.HedgeFrequency.MinPeriodicity)
                return;

            double value = doubleInput1.Value;
            // double.Epsilon is the smallest positive double, so only values that are equal or
            // almost equal count as unchanged.
            if (Math.Abs(value - strategy.Settings.HedgeFrequencyValue) <= double.Epsilon)
                return;

            strategy.Settings.HedgeFrequencyValue = value;
            RaiseCompleted(this, EventArgs.Empty);
        }
        /// <summary>
        /// Empty override, so starting this panel has no effect.
        /// </summary>
        public override void Start()
        {
        }
        public override void Stop()
        {
        }

        #region WinForms Designer generated code
        /// <summary>
        /// Places the header label in column 1 and the input in column 2 of row 1. The input steps
        /// by 1, has a minimum of 0 and reports value changes when it loses focus.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeFrequencyPanel2));
            tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            headerControls.HeaderLabel = new System.Windows.Forms.Label();
            doubleInput1 = new beeUI.beeDoubleInput();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)doubleInput1).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(headerControls.HeaderLabel, 1, 1);
            tableLayoutPanel1.Controls.Add(doubleInput1, 2, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label3
            // 
            resources.ApplyResources(headerControls.HeaderLabel, "label3");
            headerControls.HeaderLabel.Name = "label3";
            // 
            // doubleInput1
            // 
            resources.ApplyResources(doubleInput1, "doubleInput1");
            TradeStatisticsPanel.SetAutoSettings(doubleInput1, false, 179, 159);
            TradeStatisticsPanel.SetAutoSettings(doubleInput1, false, 961, 1004);
            doubleInput1.BackgroundStyle.Class = HedgeSettingsPanel3.LookupResourceText(7, 543690267, null, null);
            doubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            doubleInput1.ButtonCalculator.DisplayPosition = (int)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(4, 543689086, null, null));
            doubleInput1.ButtonCalculator.Image = (System.Drawing.Image)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(3, 543689028, null, null));
            doubleInput1.ButtonCalculator.Text = resources.GetString(HedgeSettingsPanel3.LookupResourceText(4, 543688894, null, null));
            doubleInput1.ButtonCalculator.Tooltip = resources.GetString(IxroLio.Hedging.Properties.Resources.LookupString(1417209060, 2, 7, typeof(IxroLio.Hedging.Views.ctlViewHedging)));
            doubleInput1.ButtonClear.DisplayPosition = (int)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(8, 543688856, null, null));
            doubleInput1.ButtonClear.Image = (System.Drawing.Image)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(0, 543688944, null, null));
            doubleInput1.ButtonClear.Text = resources.GetString(HedgeSettingsPanel3.LookupResourceText(7, 543688941, null, null));
            doubleInput1.ButtonClear.Tooltip = resources.GetString(IxroLio.Hedging.Properties.Resources.LookupString(1417208856, 8, 4, typeof(HedgeSettingsPanel3)));
            doubleInput1.ButtonCustom.DisplayPosition = (int)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(8, 543688911, null, null));
            doubleInput1.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(2, 543688742, null, null));
            doubleInput1.ButtonCustom.Text = resources.GetString(HedgeSettingsPanel3.LookupResourceText(4, 543688731, null, null));
            doubleInput1.ButtonCustom.Tooltip = resources.GetString(IxroLio.Hedging.Properties.Resources.LookupString(1417208881, 2, 5, typeof(IxroLio.Hedging.Resources.ctlSettingsWizardSecurities)));
            doubleInput1.ButtonCustom2.DisplayPosition = (int)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(0, 543688713, null, null));
            doubleInput1.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(3, 543688788, null, null));
            doubleInput1.ButtonCustom2.Text = resources.GetString(HedgeSettingsPanel3.LookupResourceText(4, 543688779, null, null));
            doubleInput1.ButtonCustom2.Tooltip = resources.GetString(IxroLio.Hedging.Properties.Resources.LookupString(1417208877, 15, 0, typeof(PositionChartPart)));
            doubleInput1.ButtonDropDown.DisplayPosition = (int)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(3, 543688613, null, null));
            doubleInput1.ButtonDropDown.Image = (System.Drawing.Image)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(1, 543688580, null, null));
            doubleInput1.ButtonDropDown.Text = resources.GetString(HedgeSettingsPanel3.LookupResourceText(5, 543688703, null, null));
            doubleInput1.ButtonDropDown.Tooltip = resources.GetString(IxroLio.Hedging.Properties.Resources.LookupString(1417208906, 3, 1, typeof(IxroLio.Hedging.SubViews.ctlSubviewSettings.TradeEventState)));
            doubleInput1.ButtonFreeText.DisplayPosition = (int)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(0, 543688658, null, null));
            doubleInput1.ButtonFreeText.Image = (System.Drawing.Image)resources.GetObject(HedgeSettingsPanel3.LookupResourceText(3, 543688498, null, null));
            doubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            doubleInput1.ButtonFreeText.Text = resources.GetString(HedgeSettingsPanel3.LookupResourceText(3, 543688469, null, null));
            doubleInput1.ButtonFreeText.Tooltip = resources.GetString(IxroLio.Hedging.Properties.Resources.LookupString(1417208931, 5, 5, typeof(IxroLio.Hedging.Views.ctlViewHedging)));
            doubleInput1.DisplayFormat = IxroLio.Hedging.Properties.Resources.LookupString(1417209241, 3, 4, typeof(HedgingSettingsPanel.HedgeFilterCache));
            doubleInput1.Increment = 1D;
            doubleInput1.MinValue = 0D;
            doubleInput1.Name = "doubleInput1";
            doubleInput1.ShowUpDown = true;
            doubleInput1.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            // 
            // HedgeFrequencyPanel2
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(tableLayoutPanel1);
            Name = IxroLio.Hedging.Properties.Resources.LookupString(1417209217, 15, 5, typeof(PerformanceChartPanel.AxisScaleUpdater));
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)doubleInput1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Returns the close only when key1 XOR key2 is 90. For example, keys 0 and 90 give 90. Any
        /// other pair yields a fixed constant instead of bar data.
        /// </summary>
        internal static double GetBarClose<T0>(T0 bar, short key1, short key2) where T0 : DataFeed.BarInterface
        {
            if ((key1 ^ key2) - 90 != 0)
                return 0.6152088265850141;
            return bar.Close;
        }

        /// <summary>
        /// Takes the absolute value only when the keys XOR to 66; otherwise a fixed constant comes
        /// back.
        /// </summary>
        internal static double GetAbsoluteValue(double value, char key1, char key2)
        {
            if ((key1 ^ key2) - 66 != 0)
                return 0.18723361347765755;
            return Math.Abs(value);
        }

        /// <summary>
        /// Returns null on a key mismatch, so callers must handle a missing grid.
        /// </summary>
        internal static System.Windows.Forms.DataVisualization.Charting.Grid GetMajorGrid<T0>(T0 axis, char key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            if ((key1 ^ key2) - 40 != 0)
                return null;
            return axis.MajorGrid;
        }

        /// <summary>
        /// A key mismatch returns 9 rather than the real interval.
        /// </summary>
        internal static int GetInterval<T0>(T0 periodicity, char key1, char key2) where T0 : DataFeed.PeriodicityPair
        {
            if ((key2 ^ key1) - 18 != 0)
                return 9;
            return periodicity.Interval;
        }

        /// <summary>
        /// The point is passed by ref, so a match changes the caller's struct; a mismatch leaves it
        /// as it was.
        /// </summary>
        internal static void SetPointX(ref System.Drawing.PointF point, float x, short key1, char key2)
        {
            if ((key1 ^ key2) - 70 == 0)
                point.X = x;
        }

        /// <summary>
        /// The XOR offset selects the property: 0 sets border, 1 fill, 2 label color. For example,
        /// an XOR of 54 sets Color; any other result changes nothing.
        /// </summary>
        internal static void ApplyPointColor<T0>(T0 properties, System.Drawing.Color color, char key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            switch ((key1 ^ key2) - 53)
            {
                case 0:
                    properties.BorderColor = color;
                    break;
                case 1:
                    properties.Color = color;
                    break;
                case 2:
                    properties.LabelForeColor = color;
                    break;
            }
        }

        /// <summary>
        /// When the keys match, chartArea is cast to string through object, so a non-string
        /// argument throws InvalidCastException.
        /// </summary>
        internal static void SetSeriesChartArea<T0, T1>(T1 series, T0 chartArea, char key1, char key2) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            if ((key1 ^ key2) - 10 == 0)
                series.ChartArea = (string)(object)chartArea;
        }

        /// <summary>
        /// Returns ChartElementType.Nothing on a mismatch, the same value a hit on empty space
        /// would report.
        /// </summary>
        internal static System.Windows.Forms.DataVisualization.Charting.ChartElementType GetChartElementType<T0>(T0 result, char key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.HitTestResult
        {
            if ((key2 ^ key1) - 22 != 0)
                return System.Windows.Forms.DataVisualization.Charting.ChartElementType.Nothing;
            return result.ChartElementType;
        }

        internal static void SetPictureImage<T0, T1>(T0 pictureBox, T1 image, char key1, int key2) where T0 : System.Windows.Forms.PictureBox where T1 : System.Drawing.Image
        {
            if ((key1 ^ key2) - 83 == 0)
                pictureBox.Image = image;
        }

        /// <summary>
        /// Null here means either a key mismatch or no edit control.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.IGridCellEditControl GetEditControl<T0>(T0 args, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridEditEventArgs
        {
            if ((key1 ^ key2) - 120 != 0)
                return null;
            return args.EditControl;
        }

        /// <summary>
        /// The name is cast to string before the lookup; a key mismatch returns null without
        /// consulting DataManager.
        /// </summary>
        internal static DataFeed.IDataFeed GetDataFeed<T0>(T0 name, short key1, char key2) where T0 : class
        {
            if ((key1 ^ key2) - 20 != 0)
                return null;
            return DataFeed.DataManager.SelectDataFeed((string)(object)name);
        }

        /// <summary>
        /// An XOR of 77 picks ButtonCustom, 78 picks ButtonCustom2, and anything else gives null.
        /// </summary>
        internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 control, short key1, char key2) where T0 : DevComponents.Editors.VisualControlBase
        {
            switch ((key1 ^ key2) - 77)
            {
                case 0:
                    return control.ButtonCustom;
                case 1:
                    return control.ButtonCustom2;
                default:
                    return null;
            }
        }

        internal static void SetItemStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, int key1, char key2) where T0 : DevComponents.DotNetBar.BaseItemControl
        {
            if ((key1 ^ key2) - 115 == 0)
                control.Style = style;
        }

        /// <summary>
        /// A mismatch returns the enum's default, its zero value.
        /// </summary>
        internal static galdaLio.Strategies.AutoOrdersPlaceMode GetHedgingPlaceMode<T0>(T0 settings, short key1, int key2) where T0 : galdaLio.Strategies.StrategySettings
        {
            if ((key1 ^ key2) - 86 != 0)
                return default(galdaLio.Strategies.AutoOrdersPlaceMode);
            return settings.HedgingPlaceMode;
        }

        /// <summary>
        /// A mismatch reports true, not the actual Enabled flag.
        /// </summary>
        internal static bool IsMoveEnabled<T0>(T0 smartMove, char key1, int key2) where T0 : DataFeed.OrderSmartMove
        {
            if ((key1 ^ key2) - 74 != 0)
                return true;
            return smartMove.Enabled;
        }

        internal static void SetHedgePriceType<T0>(T0 security, DataFeed.TradeLimitPrice priceType, int key1, int key2) where T0 : galdaLio.Security
        {
            if ((key2 ^ key1) - 60 == 0)
                security.HedgePriceType = priceType;
        }

        internal static void SetClearButtonVisible<T0>(T0 calendar, bool visible, short key1, short key2) where T0 : DevComponents.Editors.DateTimeAdv.MonthCalendarItem
        {
            if ((key1 ^ key2) - 19 == 0)
                calendar.ClearButtonVisible = visible;
        }

        /// <summary>
        /// An XOR of 101 applies the template and 102 prints; other values do nothing.
        /// </summary>
        internal static void RenderAndPrint<T0>(T0 charts, short key1, char key2) where T0 : IxroLio.Payoff.Controls.ctlChartsCompound
        {
            switch ((key1 ^ key2) - 101)
            {
                case 0:
                    charts.ApplyTemplate();
                    break;
                case 1:
                    charts.PrintChart();
                    break;
            }
        }
    }
}
