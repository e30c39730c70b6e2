/*
 * Provides a small settings panel with a decimal value field, a count field limited to 1–99 that
 * starts at 20, and Apply and Close buttons, plus a set of static chart and control helpers.
 * Callers subscribe through the Add/Remove methods. Apply passes the value and the count to the
 * value-changed subscribers, and Close notifies the cancel subscribers. Every keyed static helper
 * acts only when the XOR of its two key arguments, minus a per-method constant, is zero; otherwise
 * it returns a default or does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using AxSTOCKCHARTXLib;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace Charting
{
    internal sealed partial class ChartSettingsPanel2 : UserControl
    {
        /// <summary>
        /// When Apply raises this, the second argument receives the count input's integer value,
        /// widened to double.
        /// </summary>
        public delegate void ValueChangedHandler(double profitLoss, double openProfitLoss);
        public delegate void CancelHandler();

        /// <summary>
        /// Kept private so that subscribing goes only through the Add/Remove methods below.
        /// </summary>
        private event ValueChangedHandler valueChanged;
        private event CancelHandler closeRequested;

        private IContainer components;
        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.Label countLabel;
        private PanelEx containerPanel;
        private beeUI.beeDoubleInput valueInput;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private ButtonX applyButton;
        private ButtonX closeButton;
        private IntegerInput countInput;

        public void AddValueChangedHandler(ValueChangedHandler handler)
        {
            valueChanged += handler;
        }

        public void RemoveValueChangedHandler(ValueChangedHandler handler)
        {
            valueChanged -= handler;
        }

        public void AddCancelHandler(CancelHandler handler)
        {
            closeRequested += handler;
        }

        public void RemoveCancelHandler(CancelHandler handler)
        {
            closeRequested -= handler;
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static helper is called.
        /// </summary>
        static ChartSettingsPanel2()
        {
            ChartGroupForm.ChartGroupEditor();
        }

        public ChartSettingsPanel2()
        {
            InitializeComponent();
            ChartSelectionForm.SetButtonColorTable<ButtonX>(applyButton, eButtonColor.Flat, 771, 842);
            ParameterInputForm.SetBackColor<Control>(applyButton, TimeFrameSettingsPanel.ColorFromArgb(255, 153, 0, 870, '\u036B'), 143, '\u0084');
            ChartExtensions.SetForeColor<Control>(applyButton, ChartOrder.PickColor(431, '\u01DF'), 194, 230);
            // Makes ValueChanged fire as soon as the count changes, so OnCountValueChanged runs on
            // every step.
            countInput.ValueChangedTrigger = eTriggerType.Immediate;
            countInput.ValueChanged += new EventHandler(OnCountValueChanged);
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            // The delegate is copied to a local so that the null check and the call see the same
            // handler list, even if a handler is removed between them.
            CancelHandler handler = closeRequested;
            if (handler == null)
                return;
            handler();
        }

        private void OnApplyClick(object sender, EventArgs e)
        {
            // Values below 0.01, including the input's minimum of 0, are ignored and no subscriber
            // is called. The value is read again for the call rather than reused from this check.
            if (beeChart.Resources.frmSelectChartGroup.GetDoubleInputValue<DoubleInput>(valueInput, 243, 153) < 0.01)
                return;

            ValueChangedHandler handler = valueChanged;
            if (handler == null)
                return;
            // Example: if the read returns 2.5 and the count is 20, each handler receives (2.5,
            // 20.0).
            handler(beeChart.Resources.frmSelectChartGroup.GetDoubleInputValue<DoubleInput>(valueInput, 637, 535), countInput.Value);
        }

        private void OnCountValueChanged(object sender, EventArgs e)
        {
            beeChart.Resources.frmSelectChart.ResetVisualInput<VisualControlBase>(countInput, 130, 208);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The labels go in cells (1,1) and (1,2) beside their inputs at
        /// (2,1) and (2,2), and Apply and Close go at (1,4) and (2,4). The table sits inside
        /// containerPanel, which is the panel's only direct child. Each numeric input is wrapped in
        /// BeginInit/EndInit so its range, step and starting value take effect together. The value
        /// input has a minimum of 0 and a step of 1.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartSettingsPanel2));
            layoutPanel = new beeUI.beeTableLayoutPanel();
            valueLabel = new System.Windows.Forms.Label();
            countLabel = new System.Windows.Forms.Label();
            applyButton = new ButtonX();
            closeButton = new ButtonX();
            valueInput = new beeUI.beeDoubleInput();
            containerPanel = new PanelEx();
            countInput = new IntegerInput();
            beeChart.Properties.Resources.PrepareControl<Control>(layoutPanel, 'G', 36);
            ((ISupportInitialize)valueInput).BeginInit();
            beeChart.Properties.Resources.PrepareControl<Control>(containerPanel, '\u0174', 279);
            ((ISupportInitialize)countInput).BeginInit();
            beeChart.Resources.frmEditData.RedrawControl<Control>(this, '\u02CD', 714);

            ParameterInputForm.SetBackColor<Control>(layoutPanel, beeChart.Resources.frmEditData.PickColor('\u0146', 291), 379, '\u0170');
            ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(resources, layoutPanel, beeChart.Resources.frmOptimizeParameter.DecodeString(78271719, null, 7, '\u00F4'), 1009, 963);
            ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(layoutPanel, 993, '\u03F1'), valueLabel, 1, 1, 'S', 117);
            ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(layoutPanel, 275, '\u0103'), countLabel, 1, 2, '\u00C0', 230);
            ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(layoutPanel, 362, '\u017A'), applyButton, 1, 4, '\u03C5', 995);
            ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(layoutPanel, 261, '\u0115'), closeButton, 2, 4, '\u036B', 845);
            ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(layoutPanel, 843, '\u035B'), valueInput, 2, 1, '\u0260', 582);
            ProgressPanel2.AddToLayout<TableLayoutControlCollection, Control>(beeChart.Resources.frmOptimizeParameter.GetControls<TableLayoutPanel>(layoutPanel, 559, '\u023F'), countInput, 2, 2, '\u0146', 352);
            OrderSignalHandler.SetControlName<string, Control>(layoutPanel, beeChart.Resources.frmOptimizeParameter.DecodeString(78271714, null, 2, 'j'), 624, 588);

            ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(resources, valueLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366047, 6, 25), 747, 729);
            OrderSignalHandler.SetControlName<string, Control>(valueLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366044, 5, 6), 727, 747);

            ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(resources, countLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366029, 8, 22), 776, 826);
            OrderSignalHandler.SetControlName<string, Control>(countLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366020, 1, 0), 695, 651);

            beeChart.Resources.ctlChartRibbon.SetAccessibleRole<Control>(applyButton, AccessibleRole.PushButton, '\u00FD', 168);
            ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(resources, applyButton, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366020, 5, 5), 502, 452);
            OrderSignalHandler.SetControlName<string, Control>(applyButton, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366021, 4, 24), 702, 642);
            ProgressPanel2.ApplyPopupStyle<PopupItemControl>(applyButton, eDotNetBarStyle.StyleManagerControlled, 575, 606);
            OrderSignalHandler.AddClickHandler<EventHandler, Control>(applyButton, new EventHandler(OnApplyClick), '\u03A5', '\u03AC');

            beeChart.Resources.ctlChartRibbon.SetAccessibleRole<Control>(closeButton, AccessibleRole.PushButton, '\u014E', 283);
            ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(resources, closeButton, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366037, 4, 20), 607, 621);
            OrderSignalHandler.SetControlName<string, Control>(closeButton, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366034, 3, 10), 751, 723);
            ProgressPanel2.ApplyPopupStyle<PopupItemControl>(closeButton, eDotNetBarStyle.StyleManagerControlled, 613, 516);
            OrderSignalHandler.AddClickHandler<EventHandler, Control>(closeButton, new EventHandler(OnCloseClick), '\u02C7', '\u02CE');

            OrderSettings.SetStyleClass<ElementStyle, string>(beeChart.frmSelectChartGroup.GetVisualBackgroundStyle<VisualControlBase>(valueInput, 866, 824), beeChart.Resources.frmOrderCancelOrder.DecodeString(771366029, 0, 18), 443, 445);
            ChartOptionsForm.SetCornerType<ElementStyle>(beeChart.frmSelectChartGroup.GetVisualBackgroundStyle<VisualControlBase>(valueInput, 53, 111), eCornerType.Square, '\u020D', 625);
            ChartExtensions.SetShortcut<InputButtonSettings>(beeChart.frmSelectChartGroup.GetNumericButtonSettings<NumericInputBase>(valueInput, 696, 709), eShortcut.F2, 185, 139);
            beeChart.Resources.frmStrategySettings.SetDisplayFormat<string, NumericInputBase>(valueInput, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(12, 5L, 1442576937, 3), 127, '?');
            ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(resources, valueInput, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.chartBacktest), 1554630109, 8), 111, 93);
            ControllerSelectionForm.SetIncrement<DoubleInput>(valueInput, 1d, 273, 372);
            beeChart.Resources.DataManager.SetMinValue<DoubleInput>(valueInput, 0d, '\u0392', '\u03AF');
            OrderSignalHandler.SetControlName<string, Control>(valueInput, beeChart.Resources.frmEditData.DecodeString(typeof(StrategyPanel), 1554630100, 1), 627, 591);
            TimeFrameSettingsPanel.SetShowUpDown<NumericInputBase>(valueInput, true, '\u01DC', '\u01B5');

            beeChart.frmSelectChartGroup.SetPanelCanvasColor<PanelEx>(containerPanel, MainTabsControl.PickColor('\u03CE', 948), 138, 247);
            ChartExtensions.SetColorSchemeStyle<PanelEx>(containerPanel, eDotNetBarStyle.StyleManagerControlled, 661, 679);
            beeChart.Resources.frmStrategySettings.GetChildControls<Control>(containerPanel, 69, '\u0005').Add(layoutPanel);
            beeChart.ctlStrategySettingsBrokerCosts.SetDisabledBackColor<PanelEx>(containerPanel, Color.Empty, '\u00C8', 199);
            ChartOptionsForm.ApplyResources<ComponentResourceManager, object, string>(resources, containerPanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366045, 0, 6), 291, 273);
            OrderSignalHandler.SetControlName<string, Control>(containerPanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366044, 1, 20), 669, 673);
            beeChart.Resources.beeAnalyzerDialogManager.GetPanelStyle<PanelEx>(containerPanel, 899, 987).Alignment = StringAlignment.Center;
            containerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            containerPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            containerPanel.Style.Border = eBorderType.SingleLine;
            containerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            containerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            containerPanel.Style.GradientAngle = 90;

            countInput.BackgroundStyle.Class = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366028, 1, 19);
            countInput.BackgroundStyle.CornerType = eCornerType.Square;
            countInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(countInput, beeChart.Resources.frmEditData.DecodeString(typeof(MainForm.DelegateCache), 1554630105, 8));
            countInput.MaxValue = 99;
            countInput.MinValue = 1;
            countInput.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.OnGetSpeechStatusDelegate), 1554630102, 7);
            countInput.ShowUpDown = true;
            countInput.Value = 20;

            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(containerPanel);
            resources.ApplyResources(this, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(15, 0L, 1442576928, 2));
            Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(12, 10L, 1442576935, 8);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ((ISupportInitialize)valueInput).EndInit();
            containerPanel.ResumeLayout(false);
            ((ISupportInitialize)countInput).EndInit();
            ResumeLayout(false);
        }

        internal static DataFeed.Side ResolveSide<T0>(T0 order, char key, int seed) where T0 : DataFeed.RealMarketOrder
        {
            // Example: key 'a' (97) with seed 10 gives 97 ^ 10 = 107, so RequestSide is returned.
            // Any other pair returns the enum's zero value.
            if ((key ^ seed) - 107 == 0)
                return order.RequestSide;

            return default(DataFeed.Side);
        }

        internal static DateTime CurrentTimestamp(char key, char seed)
        {
            if ((key ^ seed) - 117 == 0)
                return DateTime.Now;

            return default(DateTime);
        }

        internal static void AwaitTask<T0>(T0 task, int key, char seed) where T0 : Task
        {
            if ((key ^ seed) - 94 == 0)
                task.Wait();
        }

        internal static void ConfigureChartText<T0, T1>(T1 chart, T0 text, char key, short seed) where T0 : class where T1 : AxStockChartX
        {
            // An XOR of 78 to 81 picks one of the four chart calls, in case order. Any other
            // result leaves the chart untouched. Example: an XOR of 79 gives case 1 and sets
            // License.
            switch ((seed ^ key) - 78)
            {
                case 0:
                    chart.RemoveSymbolObject((string)(object)text);
                    break;
                case 1:
                    chart.License = (string)(object)text;
                    break;
                case 2:
                    chart.Trademark = (string)(object)text;
                    break;
                case 3:
                    chart.AddUserDefinedText((string)(object)text);
                    break;
            }
        }

        internal static bool PollCancellation<T0>(T0 source, short key, short seed) where T0 : CancellationTokenSource
        {
            if ((key ^ seed) - 31 == 0)
                return source.IsCancellationRequested;

            return false;
        }

        internal static void SetChartSymbol<T0, T1>(T0 chart, T1 symbol, int key, short seed) where T0 : AxStockChartX where T1 : class
        {
            if ((seed ^ key) - 46 == 0)
                chart.Symbol = (string)(object)symbol;
        }

        internal static void SetChartGrid<T0>(T0 chart, bool flag, int key, short seed) where T0 : AxStockChartX
        {
            // An XOR of 46 sets HorizontalSeparators and 47 sets XGrid. Any other result changes
            // nothing.
            switch ((key ^ seed) - 46)
            {
                case 0:
                    chart.HorizontalSeparators = flag;
                    break;
                case 1:
                    chart.XGrid = flag;
                    break;
            }
        }

        internal static Color GetChartForeColor<T0>(T0 chart, char key, char seed) where T0 : AxStockChartX
        {
            // A mismatched pair returns Color's default, an empty color, rather than the chart's
            // foreground.
            if ((seed ^ key) - 11 == 0)
                return chart.ChartForeColor;

            return default(Color);
        }

        internal static Color GetCandleDownColor<T0>(T0 chart, char key, int seed) where T0 : AxStockChartX
        {
            if ((key ^ seed) - 115 == 0)
                return chart.CandleDownOutlineColor;

            return default(Color);
        }

        // The chart's indicator code calls it without keys.
        internal static string GetIndicatorTitle(brameDor.ScriptedIndicator indicator, bool isFull)
        {
            return indicator.GetIndicatorTitle(isFull);
        }

        internal static string GetIndicatorTitle<T0>(T0 indicator, bool isFull, int key, short seed) where T0 : brameDor.ScriptedIndicator
        {
            if ((seed ^ key) - 97 == 0)
                return indicator.GetIndicatorTitle(isFull);

            return null;
        }

        internal static double GetYValueAtPixel<T0>(T0 chart, int y, int key, short seed) where T0 : AxStockChartX
        {
            if ((key ^ seed) - 82 == 0)
                return chart.GetYValueByPixel(y);

            // A mismatched pair returns this fixed constant instead of a pixel-derived value.
            return 0.5947753558920241;
        }

        internal static int GetIdealHeight<T0>(T0 control, short key, int fallback) where T0 : DataFeed.IChartSourceAssetsSettingsControl
        {
            // The fallback is also half of the key check. Example: key 0 with fallback 93 gives 93
            // ^ 0 = 93 and returns IdealHeight; any other pair returns the fallback unchanged.
            if ((fallback ^ key) - 93 == 0)
                return control.IdealHeight;

            return fallback;
        }

        internal static void SetEnabledState<T0>(T0 control, bool enabled, int key, short seed) where T0 : Control
        {
            // With a mismatched pair, Enabled keeps its current state.
            if ((seed ^ key) - 49 == 0)
                control.Enabled = enabled;
        }
    }
}
