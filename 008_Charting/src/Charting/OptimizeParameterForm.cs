/*
 * Shows a modal dialog for editing an optimization parameter's start, end and step values, and
 * also holds static forwarding helpers and nested holders for groups of option controls.
 * EditParameter builds the form, fills the three text boxes from the parameter, shows the dialog
 * and, on OK, writes back each value that parses with the invariant culture. OnOkClick is the gate
 * for OK: it sets DialogResult only when start is below end and step is positive, otherwise it
 * shows an error and the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using fenviLin;
using beeOptimizer;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ComboItem = DevComponents.Editors.ComboItem;

namespace Charting
{
    internal sealed partial class OptimizeParameterForm : RibbonForm
    {
        private System.Windows.Forms.Label stepLabel;
        private ButtonX okButton;
        private ButtonX cancelButton;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private RibbonControl ribbon;
        private QatCustomizeItem qatCustomizeItem;
        private TextBoxX startTextBox;
        private TextBoxX endTextBox;
        /// <summary>
        /// Groups the title, value and hint labels, the text box whose value becomes ParamStep, and
        /// the content panel, all created in InitializeComponent; its Components container is
        /// disposed in Dispose.
        /// </summary>
        private beeChart.Resources.beeAnalyzerDialogManager.DialogControls dialogControls;

        /// <summary>
        /// Returns false for a null parameter or when the dialog is not accepted, and true after
        /// OK; the parameter is changed only on OK.
        /// </summary>
        public static bool EditParameter(beeScripts.Param parameter)
        {
            double p;
            bool y;
            if (parameter == null)
            {
                return false;
            }
            OptimizeParameterForm form = new OptimizeParameterForm();
            try
            {
                form.dialogControls.TitleLabel.Text = beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.frmOptimizeParameter.GetLabelText(), ExportHelpers.GetDeclarationName(parameter, '>', 24), 978, 'ό');
                double value = parameter.StartValue;
                form.startTextBox.Text = value.ToString(beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('˚', 'ː'));
                // Whatever is placed in the end box is what gets written back to EndValue on OK,
                // and the next box's value goes back to ParamStep.
                value = beeChart.Resources.frmOrderCancelOrder.GetParamValue(parameter, 105, '\n');
                form.endTextBox.Text = value.ToString(beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('à', 'ê'));
                value = beeChart.Resources.frmOrderCancelOrder.GetParamValue(parameter, 160, 'Ä');
                form.dialogControls.TextBox.Text = value.ToString(beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('˽', '˷'));
                // OK can only come from OnOkClick after its range check passes; the cancel button
                // carries DialogResult.Cancel.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    y = false;
                }
                else
                {
                    // Each field is written only if its text parses, so a box holding "abc" leaves
                    // that property unchanged while the method still returns true.
                    if (double.TryParse(form.startTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out p))
                    {
                        parameter.StartValue = p;
                    }
                    if (double.TryParse(form.endTextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out p))
                    {
                        parameter.EndValue = p;
                    }
                    if (double.TryParse(form.dialogControls.TextBox.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out p))
                    {
                        parameter.ParamStep = p;
                    }
                    y = true;
                }
            }
            finally
            {
                // Runs whether the dialog closed normally or threw, so the form's controls and
                // components are always released.
                if (form != null)
                {
                    form.Dispose();
                }
            }
            return y;
        }

        public OptimizeParameterForm()
        {
            this.InitializeComponent();
            // The icon path is built under the application's base directory; the icon is loaded
            // only if that file exists, otherwise the form keeps its default icon.
            string iconPath = MainTabsControl.BuildPathText<string, string, string>(ProgressPanel2.GetAppDomain(667, '˞').BaseDirectory, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(7, 4L, 1442576950, 6), IndexRangeEventArgs.ResolveString(13, 7, 1836971039, 6L), 583, 'ə');
            if (File.Exists(iconPath))
            {
                this.Icon = new System.Drawing.Icon(iconPath);
            }
            // Boxes start empty so that EditParameter is the only source of their contents.
            this.startTextBox.Text = string.Empty;
            this.endTextBox.Text = string.Empty;
            this.dialogControls.TextBox.Text = string.Empty;
        }

        /// <summary>
        /// A failed TryParse leaves its out value at 0, so a blank or bad box counts as zero. With
        /// start 1, end 10 and step 0.5 the dialog closes with OK. A blank start box reads as 0 and
        /// passes if end is 5 and step is 1.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            double p;
            double.TryParse(this.startTextBox.Text, NumberStyles.Any, beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('̾', '̴'), out p);
            double x;
            double.TryParse(this.endTextBox.Text, NumberStyles.Any, beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('ʡ', 'ʫ'), out x);
            double y;
            double.TryParse(this.dialogControls.TextBox.Text, NumberStyles.Any, beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('ģ', 'ĩ'), out y);
            // Start must be strictly below end and step strictly positive: start 10 and end 5
            // fail, start and end both 5 fail, and step 0 fails.
            if (p >= x || y <= 0.0)
            {
                // Returning without setting DialogResult keeps the dialog open so the user can
                // correct the values.
                beeDialogs.ShowTaskError(beeChart.Resources.frmOptimizeParameter.GetLocalizedText(), beeChart.Resources.frmOptimizeParameter.GetCachedText(), true, null);
                return;
            }
            base.DialogResult = DialogResult.OK;
        }

        private void OnShown(object sender, EventArgs e)
        {
            // Runs on each Shown event, after the resources applied in InitializeComponent, so
            // this 400 by 230 size is what the user sees.
            SettingsPanel.SetFormSize(this, new System.Drawing.Size(400, 230), 'ˈ', 731);
        }

        protected override void Dispose(bool disposing)
        {
            // Only a true disposing call releases the component container; the base class handles
            // the rest in both cases.
            if (disposing)
            {
                if (this.dialogControls.Components != null)
                {
                    this.dialogControls.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies their resources and places them in the grid: labels in
        /// column 1, the start, end and step boxes in column 4 on rows 2 to 4, and OK and Cancel on
        /// row 6. It then configures the ribbon's quick access toolbar texts, docks the panel and
        /// ribbon, and resumes layout last.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(OptimizeParameterForm));
            this.dialogControls.TitleLabel = new System.Windows.Forms.Label();
            this.dialogControls.ValueLabel = new System.Windows.Forms.Label();
            this.dialogControls.HintLabel = new System.Windows.Forms.Label();
            this.stepLabel = new System.Windows.Forms.Label();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.startTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.endTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.dialogControls.TextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ribbon = new DevComponents.DotNetBar.RibbonControl();
            this.qatCustomizeItem = new DevComponents.DotNetBar.QatCustomizeItem();
            this.dialogControls.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            beeChart.Properties.Resources.PrepareControl(this.layoutPanel, 'Þ', 189);
            beeChart.Properties.Resources.PrepareControl(this.dialogControls.ContentPanel, '˾', 669);
            beeChart.Resources.frmEditData.RedrawControl(this, '̐', 791);
            this.layoutPanel.SetColumnSpan(this.dialogControls.TitleLabel, 5);
            componentResourceManager.ApplyResources(this.dialogControls.TitleLabel, beeChart.Resources.frmOptimizeParameter.DecodeString(78271714, null, 2, 'K'));
            this.dialogControls.TitleLabel.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78271714, null, 2, 'ò');
            componentResourceManager.ApplyResources(this.dialogControls.ValueLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366023, 6, 11));
            this.layoutPanel.SetColumnSpan(this.dialogControls.ValueLabel, 2);
            this.dialogControls.ValueLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366025, 8, 15);
            componentResourceManager.ApplyResources(this.dialogControls.HintLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366037, 4, 1));
            this.layoutPanel.SetColumnSpan(this.dialogControls.HintLabel, 2);
            this.dialogControls.HintLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366033, 0, 23);
            componentResourceManager.ApplyResources(this.stepLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366042, 7, 11));
            this.layoutPanel.SetColumnSpan(this.stepLabel, 2);
            this.stepLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366040, 5, 28);
            this.okButton.AccessibleRole = AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(this.okButton, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366022, 3, 28));
            this.okButton.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366019, 6, 19);
            this.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.okButton.Click += new EventHandler(this.OnOkClick);
            this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            componentResourceManager.ApplyResources(this.cancelButton, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366033, 4, 25));
            this.cancelButton.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366038, 3, 22);
            this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.layoutPanel.BackColor = beeChart.Resources.frmEditData.PickColor('Ù', 188);
            componentResourceManager.ApplyResources(this.layoutPanel, SignalColorEditor.DecodeString(3, 1637666670, 14, 11L));
            this.layoutPanel.Controls.Add(this.cancelButton, 4, 6);
            this.layoutPanel.Controls.Add(this.okButton, 2, 6);
            this.layoutPanel.Controls.Add(this.stepLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.dialogControls.HintLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.dialogControls.ValueLabel, 1, 2);
            this.layoutPanel.Controls.Add(this.dialogControls.TitleLabel, 1, 0);
            this.layoutPanel.Controls.Add(this.startTextBox, 4, 2);
            this.layoutPanel.Controls.Add(this.endTextBox, 4, 3);
            this.layoutPanel.Controls.Add(this.dialogControls.TextBox, 4, 4);
            this.layoutPanel.Name = SignalColorEditor.DecodeString(6, 1637666667, 8, 3L);
            this.startTextBox.Border.Class = beeChart.Resources.frmOptimizeParameter.DecodeString(78272018, null, 8, 'G');
            this.startTextBox.Border.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.startTextBox, 2);
            componentResourceManager.ApplyResources(this.startTextBox, SignalColorEditor.DecodeString(3, 1637666096, 21, 2L));
            this.startTextBox.Name = SignalColorEditor.DecodeString(7, 1637666100, 31, 12L);
            this.startTextBox.PreventEnterBeep = true;
            this.endTextBox.Border.Class = beeChart.Resources.frmOptimizeParameter.DecodeString(78272027, null, 1, '¦');
            this.endTextBox.Border.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.endTextBox, 2);
            componentResourceManager.ApplyResources(this.endTextBox, beeChart.Resources.frmOptimizeParameter.DecodeString(78272043, null, 6, '1'));
            this.endTextBox.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272041, null, 4, 'B');
            this.endTextBox.PreventEnterBeep = true;
            this.dialogControls.TextBox.Border.Class = beeChart.Resources.frmOptimizeParameter.DecodeString(78272018, null, 8, 'Ð');
            this.dialogControls.TextBox.Border.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.dialogControls.TextBox, 2);
            componentResourceManager.ApplyResources(this.dialogControls.TextBox, IndexRangeEventArgs.ResolveString(8, 3, 1836971461, 10L));
            this.dialogControls.TextBox.Name = IndexRangeEventArgs.ResolveString(3, 7, 1836971457, 6L);
            this.dialogControls.TextBox.PreventEnterBeep = true;
            this.ribbon.BackgroundStyle.CornerType = eCornerType.Square;
            this.ribbon.CaptionVisible = true;
            componentResourceManager.ApplyResources(this.ribbon, beeChart.Resources.frmOptimizeParameter.DecodeString(78272117, null, 0, 'Ì'));
            this.ribbon.KeyTipsFont = new System.Drawing.Font(IndexRangeEventArgs.ResolveString(16, 8, 1836971065, 13L), 7f);
            this.ribbon.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272113, null, 4, '\u0092');
            TradeParams.AddItems(TimeFrameSettingsPanel.GetSubItems(this.ribbon, 42, '<'), new DevComponents.DotNetBar.BaseItem[]
            {
                this.qatCustomizeItem
            }, 396, 'ƻ');
            this.ribbon.Style = eDotNetBarStyle.StyleManagerControlled;
            beeChart.Resources.frmStrategySettings.SetMaximizeRibbonText(this.ribbon.SystemText, componentResourceManager.GetString(beeChart.Resources.frmEditData.DecodeString(typeof(DataEditForm.ColumnId), 1554630188, 2)), 412, 'ǰ');
            beeChart.Resources.frmSelectChartGroup.SetMinimizeRibbonText(this.ribbon.SystemText, componentResourceManager.GetString(ControllerSelectionForm.LookupString('4', 2, 1681117459)), 1015, 921);
            CodeEventArgs.ApplyQatTexts(this.ribbon.SystemText, componentResourceManager.GetString(SignalColorEditor.DecodeString(2, 1637666220, 4, 11L)), 'ʩ', '˦');
            ParameterInputForm.SetQatCustomizeLabel(this.ribbon.SystemText, componentResourceManager.GetString(beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(2, 3L, 1442576704, 2)), 938, 'ε');
            CodeEventArgs.ApplyQatTexts(this.ribbon.SystemText, componentResourceManager.GetString(IndexRangeEventArgs.ResolveString(28, 6, 1836971523, 9L)), 'Ļ', 'ū');
            this.ribbon.SystemText.QatDialogAddButton = componentResourceManager.GetString(beeChart.Resources.frmOrderCancelOrder.DecodeString(771366659, 6, 1));
            this.ribbon.SystemText.QatDialogCancelButton = componentResourceManager.GetString(beeChart.Resources.frmOptimizeParameter.DecodeString(78272493, null, 7, 'P'));
            this.ribbon.SystemText.QatDialogCaption = componentResourceManager.GetString(beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.OpenPositionRedraw), 1554629071, 3));
            this.ribbon.SystemText.QatDialogCategoriesLabel = componentResourceManager.GetString(ControllerSelectionForm.LookupString('\u008F', 7, 1681117688));
            this.ribbon.SystemText.QatDialogOkButton = componentResourceManager.GetString(SignalColorEditor.DecodeString(0, 1637666176, 13, 0L));
            this.ribbon.SystemText.QatDialogPlacementCheckbox = componentResourceManager.GetString(beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(1, 8L, 1442576803, 4));
            this.ribbon.SystemText.QatDialogRemoveButton = componentResourceManager.GetString(IndexRangeEventArgs.ResolveString(19, 1, 1836971556, 12L));
            this.ribbon.SystemText.QatPlaceAboveRibbonText = componentResourceManager.GetString(beeChart.Resources.frmOrderCancelOrder.DecodeString(771366690, 5, 31));
            this.ribbon.SystemText.QatPlaceBelowRibbonText = componentResourceManager.GetString(beeChart.Resources.frmOptimizeParameter.DecodeString(78272459, null, 4, '1'));
            this.ribbon.SystemText.QatRemoveItemText = componentResourceManager.GetString(beeChart.Resources.frmEditData.DecodeString(typeof(ChartResourceKey), 1554629099, 7));
            this.ribbon.TabGroupHeight = 14;
            this.qatCustomizeItem.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(15, 3L, 1442576777, 4);
            this.dialogControls.ContentPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.dialogControls.ContentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.dialogControls.ContentPanel.Controls.Add(this.layoutPanel);
            this.dialogControls.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            componentResourceManager.ApplyResources(this.dialogControls.ContentPanel, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.ChartRefreshAction), 1554630316, 0));
            this.dialogControls.ContentPanel.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.HLineAddState), 1554630312, 4);
            this.dialogControls.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.dialogControls.ContentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.dialogControls.ContentPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.dialogControls.ContentPanel.Style.Border = eBorderType.SingleLine;
            this.dialogControls.ContentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.dialogControls.ContentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.dialogControls.ContentPanel.Style.GradientAngle = 90;
            this.AutoScaleMode = AutoScaleMode.None;
            componentResourceManager.ApplyResources(this, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(15, 14L, 1442576930, 0));
            base.Controls.Add(this.dialogControls.ContentPanel);
            base.Controls.Add(this.ribbon);
            this.EnableGlass = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272434, null, 4, '²');
            base.Shown += new EventHandler(this.OnShown);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.dialogControls.ContentPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        [SecuritySafeCritical]
        static OptimizeParameterForm()
        {
            // Runs once before the type is first used.
            ChartGroupForm.ChartGroupEditor();
        }

        /// <summary>
        /// key1 and key2 are not read; the result's VettoreRisultati array is returned as is.
        /// </summary>
        [SecuritySafeCritical]
        internal static BackTestResultsOptimizzer[] GetOptimizationResults<T0>(T0 result, int key1, short key2) where T0 : OptimizationResult
        {
            return result.VettoreRisultati;
        }

        /// <summary>
        /// first and second are cast with "as string", so a non-string argument reaches Calcola as
        /// null; the trailing keys are not read.
        /// </summary>
        [SecuritySafeCritical]
        internal static BackTestResults RunBackTest<T0, T1, T2>(T0 tester, T2 first, T1 second, fenviLin.TimeFrame timeFrame, ItaretionMethod method, System.Guid id, BeckTestEngineOptions options, short key1, char key2) where T0 : BackTester where T1 : class where T2 : class
        {
            return tester.Calcola(first as string, second as string, timeFrame, method, id, options);
        }

        [SecuritySafeCritical]
        internal static STOCKCHARTXLib.ZOrder GetObjectZOrder<T0, T1>(T1 chart, T0 name, char key1, char key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
        {
            // A non-string name becomes null before it reaches the chart call.
            return chart.get_ObjectZOrder(name as string);
        }

        [SecuritySafeCritical]
        internal static void SetObjectColor<T0, T1>(T1 chart, T0 name, uint color, short key1, int key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.set_ObjectColor(name as string, color);
        }

        /// <summary>
        /// Replaces every occurrence of oldChar; the key parameters are not read.
        /// </summary>
        [SecuritySafeCritical]
        internal static string ReplaceString<T0>(T0 text, char oldChar, char newChar, char key1 = default, short key2 = default) where T0 : class
        {
            return (text as string).Replace(oldChar, newChar);
        }

        [SecuritySafeCritical]
        internal static void EditDate<T0>(T0 chart, int record, double date, int key1, short key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            // Forwards the record index and date to EditJDate without checking either.
            chart.EditJDate(record, date);
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Color PickColor(short key1, char key2)
        {
            // The case is (key2 XOR key1) minus 99: key1 0 with key2 'd' (100) gives 1 and
            // DarkGreen; results outside 0 to 2 give the default, empty Color.
            switch ((key2 ^ key1) - 99)
            {
                case 0:
                    return System.Drawing.Color.PaleGreen;
                case 1:
                    return System.Drawing.Color.DarkGreen;
                case 2:
                    return System.Drawing.Color.Fuchsia;
                default:
                    return default(System.Drawing.Color);
            }
        }

        [SecuritySafeCritical]
        internal static void ZoomYAxis<T0>(T0 chart, int value, char key1, short key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.ZoomInYAxis(value);
        }

        [SecuritySafeCritical]
        internal static void AttachKeyPress<T0, T1>(T0 control, T1 handler, short key1, char key2) where T0 : System.Windows.Forms.Control where T1 : class
        {
            // A handler that is not a KeyPressEventHandler is cast to null before it is attached.
            control.KeyPress += handler as System.Windows.Forms.KeyPressEventHandler;
        }

        [SecuritySafeCritical]
        internal static void SetGaugeSigma<T0>(T0 frame, float value, short key1, short key2) where T0 : DevComponents.Instrumentation.GaugeFrame
        {
            // (key1 XOR key2) minus 94 selects the property: key1 94 with key2 0 gives 0 and sets
            // BackSigmaScale, 1 sets FrameSigmaFocus, and any other result changes nothing.
            switch ((key1 ^ key2) - 94)
            {
                case 0:
                    frame.BackSigmaScale = value;
                    break;
                case 1:
                    frame.FrameSigmaFocus = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static Keys GetKeyCode<T0>(T0 args, short key1, char key2) where T0 : System.Windows.Forms.KeyEventArgs
        {
            return args.KeyCode;
        }

        [SecuritySafeCritical]
        internal static void SetTabStop<T0>(T0 control, bool value, char key1, short key2) where T0 : System.Windows.Forms.Control
        {
            control.TabStop = value;
        }

        /// <summary>
        /// Holds references to a chart and its option controls; the empty constructor leaves every
        /// field null until a caller assigns it.
        /// </summary>
        internal sealed class OptionsState
        {
            internal beeChart.ctlChart2 Chart;

            internal IChartSourceAssetsSettingsControl AssetsSettings;

            internal beeTableLayoutPanel Layout;

            internal SuperTabControlPanel FirstTabPanel;

            internal SuperTabControlPanel SecondTabPanel;

            internal SuperTabItem TabItem;

            internal ColorPickerPanel Colors;

            internal PanelEx Panel;

            internal ButtonX Button;

            internal beeUI.ctlFontSelection FontSelection;

            internal OptionsState()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order these fields; the struct only groups references
        /// to one set of option controls.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct OptionControls
        {
            internal IContainer Components;

            internal beeUI.beeTableLayoutPanel Layout;

            internal System.Windows.Forms.Label Label;

            internal CheckBoxX FirstCheckBox;

            internal CheckBoxX SecondCheckBox;

            internal CheckBoxX ThirdCheckBox;

            internal PanelEx Panel;

            internal ComboBoxEx ComboBox;

            internal ComboItem ComboItem;
        }

        /// <summary>
        /// Groups the layout, label, three combo items, integer input and check box for one period
        /// setting; like OptionControls it is copied by value when assigned.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct PeriodControls
        {
            internal beeTableLayoutPanel Layout;

            internal System.Windows.Forms.Label Label;

            internal ComboItem FirstItem;

            internal ComboItem SecondItem;

            internal ComboItem ThirdItem;

            internal IntegerInput IntegerInput;

            internal CheckBoxX CheckBox;
        }
    }
}
