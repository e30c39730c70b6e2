/*
 * Shows a fixed-border dialog in which one or two numeric text boxes, picked by a mode string, are
 * prefilled from the caller's list of doubles and read back when OK is pressed. The constructor
 * builds the controls and resets every box and label. It then compares the mode against four texts
 * in turn and fills only the controls for the first match. OnOkClick parses the boxes one after
 * another and returns at the first failure, so the dialog stays open; otherwise it appends three
 * values to Results and sets DialogResult to OK. OnShown adjusts the form size once it appears,
 * and the static helpers at the end wrap single property or library calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
namespace Charting {
    internal sealed partial class ParameterInputForm : DevComponents.DotNetBar.Metro.MetroForm {
        /// <summary>
        /// Output of the dialog, empty until OK succeeds; each accepted click appends exactly three
        /// entries in box order (first, second, third), with 0 for any box whose value was not
        /// parsed, so a caller reads indexes 0 to 2 after the dialog returns OK.
        /// </summary>
        public System.Collections.Generic.List<double> Results = new System.Collections.Generic.List<double>();
        internal DevComponents.DotNetBar.ButtonX OkButton;
        /// <summary>
        /// Created with controls.Components as its container, so it is disposed together with that
        /// container in Dispose.
        /// </summary>
        public System.Windows.Forms.ToolTip Hints;
        public System.Windows.Forms.Label StartLabel;
        public System.Windows.Forms.Label MiddleLabel;
        public System.Windows.Forms.Label ValueLabel;
        private System.Windows.Forms.Label FirstUnitLabel;
        private System.Windows.Forms.Label SecondUnitLabel;
        private DevComponents.DotNetBar.PanelEx MainPanel;
        private DevComponents.DotNetBar.Controls.TextBoxX FirstValueBox;
        private DevComponents.DotNetBar.Controls.TextBoxX ThirdValueBox;
        /// <summary>
        /// Holds the second input box, the status label, the table layout and the components
        /// container; InitializeComponent stores controls into it, which is why the constructor
        /// creates it before calling InitializeComponent.
        /// </summary>
        private IndexRangeEventArgs.DialogControls controls;
        public ParameterInputForm(string mode, System.Collections.Generic.List<double> values) {
            controls = new IndexRangeEventArgs.DialogControls();
            InitializeComponent();
            string iconPath = MainTabsControl.BuildPathText<string, string, string>(beeChart.frmSelectChartGroup.GetBaseDirectory<System.AppDomain>(ProgressPanel2.GetAppDomain(504, 'ƽ'), 86, 35), beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(1, 1L, 1442576950, 6), IndexRangeEventArgs.ResolveString(8, 7, 1836971039, 8L), 691, 'ʭ');
            // The icon is loaded only when the file exists, since new Icon(path) throws for a
            // missing file; otherwise the form keeps its default icon.
            if (ChartOptionsForm.FileExists<string>(iconPath, '\u0004', 120)) {
                DataEditorControl.SetFormIcon<DevComponents.DotNetBar.OfficeForm, System.Drawing.Icon>(this, new System.Drawing.Icon(iconPath), 'Ł', 300);
            }
            // Each box gets its own select handler and the same numeric key-press handler; the
            // three select handlers each name one fixed box, so they must stay paired with the box
            // they are attached to.
            beeChart.Resources.frmObjectProperties.AddSelectHandler<System.EventHandler, System.Windows.Forms.Control>(FirstValueBox, new System.EventHandler(SelectFirstValueText), 1011, 'ο');
            beeChart.Resources.frmObjectProperties.AddSelectHandler<System.EventHandler, System.Windows.Forms.Control>(controls.InputBox, new System.EventHandler(SelectSecondValueText), 878, '̢');
            beeChart.Resources.frmObjectProperties.AddSelectHandler<System.EventHandler, System.Windows.Forms.Control>(ThirdValueBox, new System.EventHandler(SelectThirdValueText), 436, 'Ǹ');
            OptimizeParameterForm.AttachKeyPress<System.Windows.Forms.Control, System.Windows.Forms.KeyPressEventHandler>(FirstValueBox, new System.Windows.Forms.KeyPressEventHandler(beeUI.beeNumericUpDown.UpDownKeyPress), 349, 'Ŕ');
            OptimizeParameterForm.AttachKeyPress<System.Windows.Forms.Control, System.Windows.Forms.KeyPressEventHandler>(controls.InputBox, new System.Windows.Forms.KeyPressEventHandler(beeUI.beeNumericUpDown.UpDownKeyPress), 117, '|');
            OptimizeParameterForm.AttachKeyPress<System.Windows.Forms.Control, System.Windows.Forms.KeyPressEventHandler>(ThirdValueBox, new System.Windows.Forms.KeyPressEventHandler(beeUI.beeNumericUpDown.UpDownKeyPress), 31, '\u0016');
            // Every box and label is reset here, before the branches below run, so only the branch
            // that matches the mode fills them in; a mode matching none of the four texts leaves
            // them as reset.
            ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(FirstValueBox, false, 'ˁ', '˺');
            ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(controls.InputBox, false, 'Ǡ', 'Ǜ');
            ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(ThirdValueBox, false, 'Ŷ', 'ō');
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(ValueLabel, string.Empty, 562, 577);
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(MiddleLabel, string.Empty, 943, 988);
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(StartLabel, string.Empty, 693, 710);
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(FirstUnitLabel, string.Empty, 869, 790);
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(SecondUnitLabel, string.Empty, 491, 408);
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(controls.StatusLabel, string.Empty, 697, 714);
            // The mode is kept on controls.Title and read back as kind; the else-if chain tests
            // kind against four texts and only the first match runs.
            controls.Title = mode;
            string kind = controls.Title;
            if (beeChart.Resources.ctlSidebarBacktest.TextMatches<string, string>(kind, beeChart.Resources.frmEditData.DecodeString(typeof(BacktestChartPanel.CompletedRelay), 1554630259, 3), 366, 'Ţ')) {
                // This mode fills two boxes, so values must hold at least two entries, or the
                // values[1] read below throws ArgumentOutOfRangeException from the List indexer.
                beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(FirstValueBox, values[0].ToString(ControllerSelectionForm.LookupString('Â', 2, 1681117545), beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('\u008E', '\u0084')), 214, 165);
                beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(ValueLabel, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.DividendApplier), 1554630252, 2), 49, 66);
                ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(FirstValueBox, true, 'g', '\\');
                ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(ValueLabel, true, 'ʅ', 'ʾ');
                beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(FirstUnitLabel, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.PendingAction), 1554630310, 6), 531, 608);
                beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(controls.InputBox, values[1].ToString(ControllerSelectionForm.LookupString('½', 0, 1681117547), beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('͍', '͇')), 902, 1013);
                beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(MiddleLabel, beeChart.Resources.frmEditData.DecodeString(typeof(AlertsPanel.SendAlertClosure), 1554630165, 0), 302, 349);
                ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(controls.InputBox, true, 'ˠ', '˛');
                ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(MiddleLabel, true, '¸', '\u0083');
                beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(SecondUnitLabel, beeChart.Resources.frmEditData.DecodeString(typeof(AlertsPanel.CounterCache), 1554630149, 0), 335, 316);
            } else if (beeChart.Resources.ctlSidebarBacktest.TextMatches<string, string>(kind, ControllerSelectionForm.LookupString('Ü', 5, 1681117473), 395, 'Ƈ')) {
                // Single-box mode: only values[0] is read, so a one-entry list is enough, and the
                // middle row keeps the state set by the reset above.
                beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(FirstValueBox, values[0].ToString(ControllerSelectionForm.LookupString('>', 0, 1681117547), beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('ɐ', 'ɚ')), 962, 945);
                beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(ValueLabel, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(14, 8L, 1442576751, 0), 723, 672);
                ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(FirstValueBox, true, 'ϣ', 'Ϙ');
                ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(ValueLabel, true, 'Γ', 'Ψ');
                FirstUnitLabel.Text = beeChart.Resources.frmOptimizeParameter.DecodeString(78272016, null, 2, '\u0013');
            } else if (beeChart.Resources.ctlSidebarBacktest.TextMatches<string, string>(kind, SignalColorEditor.DecodeString(5, 1637666302, 5, 12L), 125, 'q')) {
                // Formatted with InvariantCulture, so the prefilled text uses a period as the
                // decimal separator whatever the user's culture, for example 1.5 rather than 1,5.
                FirstValueBox.Text = values[0].ToString(ControllerSelectionForm.LookupString('\u001D', 3, 1681117544), System.Globalization.CultureInfo.InvariantCulture);
                ValueLabel.Text = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.PanelContext), 1554630250, 4);
                FirstValueBox.Visible = true;
                ValueLabel.Visible = true;
                FirstUnitLabel.Text = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366675, 7, 16);
            } else if (beeChart.Resources.ctlSidebarBacktest.TextMatches<string, string>(kind, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(6, 6L, 1442576740, 0), 553, 'ȥ')) {
                // Two-box mode with invariant formatting; like the first branch it reads
                // values[1], so the list needs two entries. No branch in this constructor makes
                // ThirdValueBox visible.
                FirstValueBox.Text = values[0].ToString(ControllerSelectionForm.LookupString('[', 2, 1681117545), System.Globalization.CultureInfo.InvariantCulture);
                ValueLabel.Text = beeChart.Resources.frmEditData.DecodeString(typeof(ChartTextKey), 1554630161, 4);
                FirstValueBox.Visible = true;
                ValueLabel.Visible = true;
                controls.InputBox.Text = values[1].ToString(ControllerSelectionForm.LookupString('ê', 7, 1681117548), System.Globalization.CultureInfo.InvariantCulture);
                MiddleLabel.Text = beeChart.Resources.frmEditData.DecodeString(typeof(AlertsPanel.ListItemClosure), 1554630154, 7);
                controls.InputBox.Visible = true;
                MiddleLabel.Visible = true;
                SecondUnitLabel.Text = beeChart.Resources.frmEditData.DecodeString(typeof(ExpertListControl.AlertClosure), 1554630205, 4);
            }
        }
        /// <summary>
        /// Handles the OK button, and also the Enter key through AcceptButton. Each of the three
        /// try blocks reads one box; a failed parse or an exception returns early without touching
        /// Results or DialogResult, so the dialog stays open. Example: the first box holds "2.5"
        /// and the second box's text fails to parse. The second block returns, Results stays empty,
        /// and the user can correct the text and press OK again.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e) {
            // These zero defaults are what Results receives for any box that is skipped rather
            // than parsed.
            double first = 0d;
            double second = 0d;
            double third = 0d;
            try {
                if (beeChart.Resources.Common.GetControlState<System.Windows.Forms.Control>(FirstValueBox, 'Ͽ', 950)) {
                    if (!OrderSignalHandler.TryParseValue<string>(beeChart.Resources.ctlSidebarBacktest.GetControlText<System.Windows.Forms.Control>(FirstValueBox, 263, 'ŋ'), ref first, 749, 685)) {
                        ControllerSelectionForm.IsControlAlive<System.Windows.Forms.Control>(FirstValueBox, 388, 397);
                        return;
                    }
                }
            } catch (Exception ex) {
                // An exception while reading the first box is logged and then handled the same way
                // as a failed parse.
                beeChart.beeOptimizationDialogManager.LogError<Exception, zalneBex.Logger>(beeChart.Resources.ctlSidebarBacktest.ResolveLogger(15, '\u0003'), ex, 992, 935);
                if (beeChart.Resources.Common.GetControlState<System.Windows.Forms.Control>(FirstValueBox, 'Ȥ', 621)) {
                    ControllerSelectionForm.IsControlAlive<System.Windows.Forms.Control>(FirstValueBox, 189, 180);
                }
                return;
            }
            // Same pattern for controls.InputBox; this block runs only after the first box has
            // passed.
            try {
                if (beeChart.Resources.Common.GetControlState<System.Windows.Forms.Control>(controls.InputBox, 'ŏ', 262)) {
                    if (!OrderSignalHandler.TryParseValue<string>(beeChart.Resources.ctlSidebarBacktest.GetControlText<System.Windows.Forms.Control>(controls.InputBox, 189, 'ñ'), ref second, 288, 352)) {
                        ControllerSelectionForm.IsControlAlive<System.Windows.Forms.Control>(controls.InputBox, 764, 757);
                        return;
                    }
                }
            } catch (Exception ex) {
                beeChart.beeOptimizationDialogManager.LogError<Exception, zalneBex.Logger>(beeChart.Resources.ctlSidebarBacktest.ResolveLogger(296, 'Ĥ'), ex, 42, 109);
                if (beeChart.Resources.Common.GetControlState<System.Windows.Forms.Control>(controls.InputBox, 'Ī', 355)) {
                    ControllerSelectionForm.IsControlAlive<System.Windows.Forms.Control>(controls.InputBox, 768, 777);
                }
                return;
            }
            try {
                // Checked through Visible directly; while the box stays hidden, third remains 0.
                if (ThirdValueBox.Visible) {
                    if (!calneVo.Extensions.ToDouble(ThirdValueBox.Text, out third)) {
                        ThirdValueBox.Focus();
                        return;
                    }
                }
            } catch (Exception ex) {
                // Logged to the main logger, then handled like a failed parse of the third box.
                zalneBex.Logger.Main.Error(ex);
                if (ThirdValueBox.Visible) {
                    ThirdValueBox.Focus();
                }
                return;
            }
            // Reached only when all three blocks passed; the values are appended to any earlier
            // entries rather than replacing them, so the list grows by three per accepted click.
            Results.Add(first);
            Results.Add(second);
            Results.Add(third);
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Runs on the Shown event and resizes the whole form once. Width is passed to
        /// GetLargerValue together with 360. Height is raised to at least 180: a reported 150
        /// becomes 180, while 200 stays 200.
        /// </summary>
        private void OnShown(object sender, EventArgs e) {
            int width = beeChart.Resources.chartSignal.GetLargerValue(OptimizationEstimateControl.GetControlWidth<System.Windows.Forms.Control>(this, 697, 'ʈ'), 360, 260, 301);
            int height = Math.Max(ChartExtensions.GetControlHeight<System.Windows.Forms.Control>(this, 226, 222), 180);
            this.Size = new System.Drawing.Size(width, height);
        }
        /// <summary>
        /// Disposes the components container, which also disposes the Hints tooltip registered with
        /// it, before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (controls.Components != null) {
                    controls.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region "Designer generated codes"
        /// <summary>
        /// Builds a 5-column, 7-row table filling MainPanel, both 360 by 142. Columns are 8, 50%,
        /// 100, 50% and 8 pixels; 360 minus 116 fixed leaves 244, so each percent column is 122,
        /// fitting a 116-wide label plus default 3-pixel margins. Rows are 8, 26, 26, 26, filler,
        /// 28 and 8; 142 minus 122 leaves 20 for the filler. The OK placement (2, 5) and its
        /// location (133, 109), which is 8+122+3 across and 8+78+20+3 down, read those pairs as
        /// column then row.
        /// </summary>
        private void InitializeComponent() {
            controls.Components = new System.ComponentModel.Container();
            OkButton = new DevComponents.DotNetBar.ButtonX();
            Hints = new System.Windows.Forms.ToolTip(controls.Components);
            StartLabel = new System.Windows.Forms.Label();
            MiddleLabel = new System.Windows.Forms.Label();
            ValueLabel = new System.Windows.Forms.Label();
            controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            FirstUnitLabel = new System.Windows.Forms.Label();
            SecondUnitLabel = new System.Windows.Forms.Label();
            controls.StatusLabel = new System.Windows.Forms.Label();
            FirstValueBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            controls.InputBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            ThirdValueBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            MainPanel = new DevComponents.DotNetBar.PanelEx();
            beeChart.Properties.Resources.PrepareControl<System.Windows.Forms.Control>(controls.LayoutPanel, 'ɹ', 538);
            beeChart.Properties.Resources.PrepareControl<System.Windows.Forms.Control>(MainPanel, 'ȵ', 598);
            beeChart.Resources.frmEditData.RedrawControl<System.Windows.Forms.Control>(this, 'ł', 325);
            // 
            // OkButton
            // 
            beeChart.Resources.ctlChartRibbon.SetAccessibleRole<System.Windows.Forms.Control>(OkButton, System.Windows.Forms.AccessibleRole.PushButton, 'ȹ', 620);
            beeChart.Resources.beeAnalyzerDialogManager.ApplyDock<System.Windows.Forms.Control>(OkButton, System.Windows.Forms.DockStyle.Fill, 'ɖ', 587);
            beeChart.Resources.frmSelectChartGroup.SetControlLocation<System.Windows.Forms.Control>(OkButton, new System.Drawing.Point(133, 109), 'ή', 992);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(OkButton, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366041, 4, 2), 321, 381);
            IndexRangeEventArgs.ApplyControlSize<System.Windows.Forms.Control>(OkButton, new System.Drawing.Size(94, 22), 'Ŗ', 'Ą');
            ProgressPanel2.ApplyPopupStyle<DevComponents.DotNetBar.PopupItemControl>(OkButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 200, 169);
            TimeFrameSettingsPanel.ApplyPosition<System.Windows.Forms.Control>(OkButton, 40, 693, 'ʔ');
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(OkButton, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(10, 1L, 1442576760, 0), 918, 997);
            OrderSignalHandler.AddClickHandler<System.EventHandler, System.Windows.Forms.Control>(OkButton, new System.EventHandler(OnOkClick), '̄', '̍');
            // 
            // StartLabel
            // 
            CodeEventArgs.ApplyCursor<System.Windows.Forms.Cursor, System.Windows.Forms.Control>(StartLabel, beeChart.Resources.frmEditData.GetCursor('Ɍ', 612), 883, '̧');
            beeChart.Resources.beeAnalyzerDialogManager.ApplyDock<System.Windows.Forms.Control>(StartLabel, System.Windows.Forms.DockStyle.Fill, 'ɾ', 611);
            beeChart.Resources.frmSelectChartGroup.SetControlLocation<System.Windows.Forms.Control>(StartLabel, new System.Drawing.Point(11, 60), '÷', 185);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(StartLabel, SignalColorEditor.DecodeString(3, 1637666670, 24, 11L), 188, 128);
            beeChart.Resources.ctlChartRibbon.SetRightToLeft<System.Windows.Forms.Control>(StartLabel, System.Windows.Forms.RightToLeft.No, 789, 884);
            IndexRangeEventArgs.ApplyControlSize<System.Windows.Forms.Control>(StartLabel, new System.Drawing.Size(116, 26), 'Ȧ', 'ɴ');
            TimeFrameSettingsPanel.ApplyPosition<System.Windows.Forms.Control>(StartLabel, 26, 869, '\u0344');
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(StartLabel, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Properties.Settings), 1554630153, 4), 232, 155);
            SetTextAlign<System.Windows.Forms.Label>(StartLabel, System.Drawing.ContentAlignment.MiddleRight, 535, 'ȯ');
            ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(StartLabel, false, 'd', '_');
            // 
            // MiddleLabel
            // 
            CodeEventArgs.ApplyCursor<System.Windows.Forms.Cursor, System.Windows.Forms.Control>(MiddleLabel, beeChart.Resources.frmEditData.GetCursor('ϲ', 986), 349, 'ĉ');
            beeChart.Resources.beeAnalyzerDialogManager.ApplyDock<System.Windows.Forms.Control>(MiddleLabel, System.Windows.Forms.DockStyle.Fill, '˞', 707);
            beeChart.Resources.frmSelectChartGroup.SetControlLocation<System.Windows.Forms.Control>(MiddleLabel, new System.Drawing.Point(11, 34), 'x', 54);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(MiddleLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366043, 2, 10), 866, 862);
            beeChart.Resources.ctlChartRibbon.SetRightToLeft<System.Windows.Forms.Control>(MiddleLabel, System.Windows.Forms.RightToLeft.No, 23, 118);
            IndexRangeEventArgs.ApplyControlSize<System.Windows.Forms.Control>(MiddleLabel, new System.Drawing.Size(116, 26), 'Ł', 'ē');
            TimeFrameSettingsPanel.ApplyPosition<System.Windows.Forms.Control>(MiddleLabel, 25, 868, 'ͅ');
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(MiddleLabel, IndexRangeEventArgs.ResolveString(21, 7, 1836971544, 10L), 28, 111);
            SetTextAlign<System.Windows.Forms.Label>(MiddleLabel, System.Drawing.ContentAlignment.MiddleRight, 399, 'Ʒ');
            ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(MiddleLabel, false, 'ß', 'ä');
            // 
            // ValueLabel
            // 
            CodeEventArgs.ApplyCursor<System.Windows.Forms.Cursor, System.Windows.Forms.Control>(ValueLabel, beeChart.Resources.frmEditData.GetCursor('ͱ', 857), 578, 'Ȗ');
            beeChart.Resources.beeAnalyzerDialogManager.ApplyDock<System.Windows.Forms.Control>(ValueLabel, System.Windows.Forms.DockStyle.Fill, '̹', 804);
            beeChart.Resources.frmSelectChartGroup.SetControlLocation<System.Windows.Forms.Control>(ValueLabel, new System.Drawing.Point(11, 8), 'Ͳ', 828);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(ValueLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366037, 4, 2), 985, 997);
            beeChart.Resources.ctlChartRibbon.SetRightToLeft<System.Windows.Forms.Control>(ValueLabel, System.Windows.Forms.RightToLeft.No, 894, 799);
            IndexRangeEventArgs.ApplyControlSize<System.Windows.Forms.Control>(ValueLabel, new System.Drawing.Size(116, 26), '̟', '͍');
            TimeFrameSettingsPanel.ApplyPosition<System.Windows.Forms.Control>(ValueLabel, 24, 522, 'ȫ');
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(ValueLabel, IndexRangeEventArgs.ResolveString(31, 3, 1836971548, 2L), 764, 655);
            SetTextAlign<System.Windows.Forms.Label>(ValueLabel, System.Drawing.ContentAlignment.MiddleRight, 444, 'Ƅ');
            ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(ValueLabel, false, 'ǹ', 'ǂ');
            // 
            // LayoutPanel
            // 
            SetBackColor<System.Windows.Forms.Control>(controls.LayoutPanel, beeChart.Resources.frmEditData.PickColor('ǿ', 410), 316, 'ķ');
            DataEditForm.SetColumnCount<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 5, '\u0098', 163);
            ControllerSelectionForm.AddColumnStyle<System.Windows.Forms.ColumnStyle, System.Windows.Forms.TableLayoutColumnStyleCollection>(DataEditForm.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 68, 54), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8f), 562, 577);
            ControllerSelectionForm.AddColumnStyle<System.Windows.Forms.ColumnStyle, System.Windows.Forms.TableLayoutColumnStyleCollection>(DataEditForm.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 55, 69), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f), 701, 718);
            ControllerSelectionForm.AddColumnStyle<System.Windows.Forms.ColumnStyle, System.Windows.Forms.TableLayoutColumnStyleCollection>(DataEditForm.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 686, 732), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100f), 34, 81);
            ControllerSelectionForm.AddColumnStyle<System.Windows.Forms.ColumnStyle, System.Windows.Forms.TableLayoutColumnStyleCollection>(DataEditForm.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 91, 41), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f), 857, 810);
            ControllerSelectionForm.AddColumnStyle<System.Windows.Forms.ColumnStyle, System.Windows.Forms.TableLayoutColumnStyleCollection>(DataEditForm.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 883, 769), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8f), 833, 818);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 116, 'd'), OkButton, 2, 5, 'Β', 948);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 607, 'ɏ'), StartLabel, 1, 3, 'Ø', 254);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 766, 'ˮ'), MiddleLabel, 1, 2, 'Ň', 353);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 1022, 'Ϯ'), ValueLabel, 1, 1, '\n', 44);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 45, '='), FirstUnitLabel, 3, 1, 'Ë', 237);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 615, 'ɷ'), SecondUnitLabel, 3, 2, 'Ê', 236);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 274, 'Ă'), controls.StatusLabel, 3, 3, 'Ū', 332);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 550, 'ȶ'), FirstValueBox, 2, 1, 'Ȳ', 532);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 891, 'ͫ'), controls.InputBox, 2, 2, '£', 133);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 927, 'Ώ'), ThirdValueBox, 2, 3, '˹', 735);
            beeChart.Resources.beeAnalyzerDialogManager.ApplyDock<System.Windows.Forms.Control>(controls.LayoutPanel, System.Windows.Forms.DockStyle.Fill, 'ǡ', 508);
            beeChart.Resources.frmSelectChartGroup.SetControlLocation<System.Windows.Forms.Control>(controls.LayoutPanel, new System.Drawing.Point(0, 0), '͝', 787);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(controls.LayoutPanel, beeChart.Resources.frmOptimizeParameter.DecodeString(78271714, null, 2, '\u001A'), 422, 410);
            TradeParams.SetRowCount<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 7, 931, 981);
            beeChart.Resources.beeAnalyzerDialogManager.AddRowStyle<System.Windows.Forms.RowStyle, System.Windows.Forms.TableLayoutRowStyleCollection>(TimeFrameSettingsPanel.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 854, '̝'), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8f), 413, 'ǥ');
            beeChart.Resources.beeAnalyzerDialogManager.AddRowStyle<System.Windows.Forms.RowStyle, System.Windows.Forms.TableLayoutRowStyleCollection>(TimeFrameSettingsPanel.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 144, 'Û'), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f), 255, '\u0087');
            beeChart.Resources.beeAnalyzerDialogManager.AddRowStyle<System.Windows.Forms.RowStyle, System.Windows.Forms.TableLayoutRowStyleCollection>(TimeFrameSettingsPanel.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 395, 'ǀ'), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f), 493, 'ƕ');
            beeChart.Resources.beeAnalyzerDialogManager.AddRowStyle<System.Windows.Forms.RowStyle, System.Windows.Forms.TableLayoutRowStyleCollection>(TimeFrameSettingsPanel.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 200, '\u0083'), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f), 120, '\0');
            beeChart.Resources.beeAnalyzerDialogManager.AddRowStyle<System.Windows.Forms.RowStyle, System.Windows.Forms.TableLayoutRowStyleCollection>(TimeFrameSettingsPanel.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 644, 'ˏ'), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f), 911, 'Ϸ');
            beeChart.Resources.beeAnalyzerDialogManager.AddRowStyle<System.Windows.Forms.RowStyle, System.Windows.Forms.TableLayoutRowStyleCollection>(TimeFrameSettingsPanel.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 693, '˾'), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28f), 92, '$');
            beeChart.Resources.beeAnalyzerDialogManager.AddRowStyle<System.Windows.Forms.RowStyle, System.Windows.Forms.TableLayoutRowStyleCollection>(TimeFrameSettingsPanel.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(controls.LayoutPanel, 341, 'Ğ'), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8f), 567, 'ɏ');
            IndexRangeEventArgs.ApplyControlSize<System.Windows.Forms.Control>(controls.LayoutPanel, new System.Drawing.Size(360, 142), 'Ϳ', '̭');
            TimeFrameSettingsPanel.ApplyPosition<System.Windows.Forms.Control>(controls.LayoutPanel, 33, 271, 'Į');
            // 
            // FirstUnitLabel
            // 
            ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(FirstUnitLabel, true, 'Ɔ', 'ƺ');
            beeChart.Resources.beeAnalyzerDialogManager.ApplyDock<System.Windows.Forms.Control>(FirstUnitLabel, System.Windows.Forms.DockStyle.Fill, 'Ǎ', 464);
            beeChart.Resources.frmSelectChartGroup.SetControlLocation<System.Windows.Forms.Control>(FirstUnitLabel, new System.Drawing.Point(233, 8), 'Ǒ', 415);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(FirstUnitLabel, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.ChartRenderer), 1554630103, 2), 74, 118);
            IndexRangeEventArgs.ApplyControlSize<System.Windows.Forms.Control>(FirstUnitLabel, new System.Drawing.Size(116, 26), 'ɮ', 'ȼ');
            TimeFrameSettingsPanel.ApplyPosition<System.Windows.Forms.Control>(FirstUnitLabel, 33, 889, '͘');
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(FirstUnitLabel, SignalColorEditor.DecodeString(6, 1637666566, 20, 4L), 364, 287);
            SetTextAlign<System.Windows.Forms.Label>(FirstUnitLabel, System.Drawing.ContentAlignment.MiddleLeft, 723, '˫');
            // 
            // SecondUnitLabel
            // 
            ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(SecondUnitLabel, true, '\u0097', '«');
            beeChart.Resources.beeAnalyzerDialogManager.ApplyDock<System.Windows.Forms.Control>(SecondUnitLabel, System.Windows.Forms.DockStyle.Fill, '\u0099', 132);
            beeChart.Resources.frmSelectChartGroup.SetControlLocation<System.Windows.Forms.Control>(SecondUnitLabel, new System.Drawing.Point(233, 34), '¦', 232);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(SecondUnitLabel, SignalColorEditor.DecodeString(0, 1637666075, 22, 2L), 982, 1002);
            IndexRangeEventArgs.ApplyControlSize<System.Windows.Forms.Control>(SecondUnitLabel, new System.Drawing.Size(116, 26), 'ϫ', 'ι');
            TimeFrameSettingsPanel.ApplyPosition<System.Windows.Forms.Control>(SecondUnitLabel, 34, 178, '\u0093');
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(SecondUnitLabel, beeChart.Resources.frmOptimizeParameter.DecodeString(78271638, null, 6, 'z'), 275, 352);
            SetTextAlign<System.Windows.Forms.Label>(SecondUnitLabel, System.Drawing.ContentAlignment.MiddleLeft, 302, 'Ė');
            // 
            // StatusLabel
            // 
            ChartSettingsPanel.ApplyVisibility<System.Windows.Forms.Control>(controls.StatusLabel, true, 'Ȏ', 'Ȳ');
            beeChart.Resources.beeAnalyzerDialogManager.ApplyDock<System.Windows.Forms.Control>(controls.StatusLabel, System.Windows.Forms.DockStyle.Fill, 'ʊ', 663);
            beeChart.Resources.frmSelectChartGroup.SetControlLocation<System.Windows.Forms.Control>(controls.StatusLabel, new System.Drawing.Point(233, 60), 'ǡ', 431);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(controls.StatusLabel, ControllerSelectionForm.LookupString('n', 6, 1681117342), 280, 292);
            IndexRangeEventArgs.ApplyControlSize<System.Windows.Forms.Control>(controls.StatusLabel, new System.Drawing.Size(116, 26), 'Ô', '\u0086');
            TimeFrameSettingsPanel.ApplyPosition<System.Windows.Forms.Control>(controls.StatusLabel, 35, 855, 'Ͷ');
            beeChart.Resources.ctlSidebarAlerts.SetControlText<string, System.Windows.Forms.Control>(controls.StatusLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366673, 3, 14), 536, 619);
            SetTextAlign<System.Windows.Forms.Label>(controls.StatusLabel, System.Drawing.ContentAlignment.MiddleLeft, 672, 'ʘ');
            // 
            // FirstValueBox
            // 
            SetBackColor<System.Windows.Forms.Control>(FirstValueBox, MainTabsControl.PickColor('i', 18), 621, 'ɦ');
            FirstValueBox.Border.Class = beeChart.Resources.frmOptimizeParameter.DecodeString(78272024, null, 2, 'N');
            FirstValueBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            FirstValueBox.DisabledBackColor = System.Drawing.Color.White;
            FirstValueBox.Dock = System.Windows.Forms.DockStyle.Fill;
            FirstValueBox.ForeColor = System.Drawing.Color.Black;
            FirstValueBox.Location = new System.Drawing.Point(133, 11);
            FirstValueBox.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.OnGetCrosshairStatusDelegate), 1554630322, 8);
            FirstValueBox.PreventEnterBeep = true;
            FirstValueBox.Size = new System.Drawing.Size(94, 22);
            FirstValueBox.TabIndex = 10;
            // 
            // InputBox
            // 
            controls.InputBox.BackColor = System.Drawing.Color.White;
            controls.InputBox.Border.Class = beeChart.Resources.frmOptimizeParameter.DecodeString(78272025, null, 3, 'Æ');
            controls.InputBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            controls.InputBox.DisabledBackColor = System.Drawing.Color.White;
            controls.InputBox.Dock = System.Windows.Forms.DockStyle.Fill;
            controls.InputBox.ForeColor = System.Drawing.Color.Black;
            controls.InputBox.Location = new System.Drawing.Point(133, 37);
            controls.InputBox.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272049, null, 6, 'à');
            controls.InputBox.PreventEnterBeep = true;
            controls.InputBox.Size = new System.Drawing.Size(94, 22);
            controls.InputBox.TabIndex = 20;
            // 
            // ThirdValueBox
            // 
            ThirdValueBox.BackColor = System.Drawing.Color.White;
            ThirdValueBox.Border.Class = beeChart.Resources.frmOptimizeParameter.DecodeString(78272027, null, 1, 'ú');
            ThirdValueBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ThirdValueBox.DisabledBackColor = System.Drawing.Color.White;
            ThirdValueBox.Dock = System.Windows.Forms.DockStyle.Fill;
            ThirdValueBox.ForeColor = System.Drawing.Color.Black;
            ThirdValueBox.Location = new System.Drawing.Point(133, 63);
            ThirdValueBox.Name = beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.chartBacktest), 1554630320, 4);
            ThirdValueBox.PreventEnterBeep = true;
            ThirdValueBox.Size = new System.Drawing.Size(94, 22);
            ThirdValueBox.TabIndex = 30;
            // 
            // MainPanel
            // 
            MainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            MainPanel.Controls.Add(controls.LayoutPanel);
            MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            MainPanel.Location = new System.Drawing.Point(0, 0);
            MainPanel.Name = beeChart.Resources.frmEditData.DecodeString(typeof(BacktestChartPanel.BrokerCostRelay), 1554630378, 3);
            MainPanel.Size = new System.Drawing.Size(360, 142);
            MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            MainPanel.Style.GradientAngle = 90;
            MainPanel.TabIndex = 36;
            // 
            // ParameterInputForm
            // 
            this.AcceptButton = OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 142);
            this.Controls.Add(MainPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(IndexRangeEventArgs.ResolveString(14, 7, 1836971062, 9L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = SignalColorEditor.DecodeString(3, 1637666240, 10, 6L);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = SignalColorEditor.DecodeString(6, 1637666251, 25, 15L);
            this.Shown += new System.EventHandler(OnShown);
            controls.LayoutPanel.ResumeLayout(false);
            controls.LayoutPanel.PerformLayout();
            MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Attached in the constructor; each of the three handlers passes only its own box to
        /// SelectAllText, and they differ only in which box they name.
        /// </summary>
        private void SelectFirstValueText(object sender, EventArgs e) {
            ProgressPanel2.SelectAllText<System.Windows.Forms.TextBoxBase>(FirstValueBox, 450, 'Ƌ');
        }
        private void SelectSecondValueText(object sender, EventArgs e) {
            ProgressPanel2.SelectAllText<System.Windows.Forms.TextBoxBase>(controls.InputBox, 274, 'ś');
        }
        private void SelectThirdValueText(object sender, EventArgs e) {
            ProgressPanel2.SelectAllText<System.Windows.Forms.TextBoxBase>(ThirdValueBox, 465, 'Ƙ');
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetBackColor<T0>(T0 target, Color color, short code1, char code2) where T0 : System.Windows.Forms.Control {
            target.BackColor = color;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetEnabled<T0>(T0 timer, bool enabled, int code1, short code2) where T0 : System.Windows.Forms.Timer {
            timer.Enabled = enabled;
        }
        /// <summary>
        /// The handler is cast through object to OrderStatusNotificationHandler, so passing a
        /// delegate of any other type throws InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void RemoveOrderStatusHandler<T0, T1>(T1 source, T0 handler, char code1, short code2) where T0 : class where T1 : DataFeed.IChartSource {
            source.OnOrderStatusNotification -= (DataFeed.OrderStatusNotificationHandler)(object)handler;
        }
        /// <summary>
        /// The format is cast to string and no provider is given, so the current culture applies;
        /// value arrives by ref but is only read.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string FormatDouble<T0>(ref double value, T0 format, char code1, int code2) where T0 : class {
            return value.ToString((string)(object)format);
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetSupportMultiple<T0>(T0 window, bool supportMultiple, int code1, int code2) where T0 : DataFeed.SymbolSelectionWindow {
            window.SupportMultiple = supportMultiple;
        }
        [System.Security.SecuritySafeCritical]
        internal static double GetLastPriceOf<T0>(T0 series, char code1, int code2) where T0 : DataFeed.BarSerieInterface {
            return series.GetLastPrice();
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetSeriesStyle<T0, T1>(T0 chart, T1 seriesName, int style, short code1, char code2) where T0 : AxSTOCKCHARTXLib.AxStockChartX where T1 : class {
            ((AxSTOCKCHARTXLib.AxStockChartX)chart).set_SeriesStyle((string)(object)seriesName, style);
        }
        /// <summary>
        /// Returns the primary screen whatever the arguments are.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.Screen FindScreen(short code1, char code2) {
            return System.Windows.Forms.Screen.PrimaryScreen;
        }
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Rectangle GetScreenBounds<T0>(T0 screen, short code1, char code2) where T0 : System.Windows.Forms.Screen {
            return screen.Bounds;
        }
        /// <summary>
        /// The handler is cast through object to RangeSliderEventHandler, so a delegate of another
        /// type throws InvalidCastException when subscribing.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void AddValueChangedHandler<T0, T1>(T1 slider, T0 handler, char code1, char code2) where T0 : class where T1 : Nevron.UI.WinForm.Controls.NRangeSlider {
            ((Nevron.UI.WinForm.Controls.NRangeSlider)slider).ValueChanged += (Nevron.UI.WinForm.Controls.RangeSliderEventHandler)(object)handler;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetTextAlign<T0>(T0 label, System.Drawing.ContentAlignment alignment, short code1, char code2) where T0 : System.Windows.Forms.Label {
            label.TextAlign = alignment;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetQatCustomizeLabel<T0, T1>(T0 localization, T1 text, int code1, char code2) where T0 : DevComponents.DotNetBar.RibbonLocalization where T1 : class {
            ((DevComponents.DotNetBar.RibbonLocalization)localization).QatCustomizeMenuLabel = (string)(object)text;
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, and calls
        /// ChartGroupForm.ChartGroupEditor at that point.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static ParameterInputForm()
        {
            ChartGroupForm.ChartGroupEditor();
        }
    }
}
