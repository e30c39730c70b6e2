namespace PayoffSettingsUI {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using IxroLio.Payoff.Forms;
    using galdaLio;
    using galdaLio.Strategies;
    using beeUI;
    using Charting = System.Windows.Forms.DataVisualization.Charting;

    internal sealed partial class PayoffTemplateSettingsControl : UserControl {
        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        internal CheckBoxX EnableAllCheckBox;
        private Label periodLabel;

        internal ComboBoxEx PeriodComboBox;
        internal CheckBoxX OptionOneCheck;
        internal CheckBoxX OptionTwoCheck;
        internal CheckBoxX OptionThreeCheck;
        internal CheckBoxX OptionFourCheck;
        internal CheckBoxX OptionFiveCheck;
        internal CheckBoxX OptionSixCheck;
        internal CheckBoxX OptionSevenCheck;
        internal CheckBoxX OptionEightCheck;
        internal CheckBoxX OptionNineCheck;
        internal CheckBoxX OptionTenCheck;
        internal CheckBoxX ShowTitleCheckBox;
        private Panel leftColorPanel;
        private Panel rightColorPanel;
        private Panel headerPanel;
        internal beeDoubleInput ThresholdInput;
        internal CheckBoxX EnableThresholdCheckBox;
        internal CheckBoxX EnableLimitCheckBox;
        private Label thresholdLabel;
        private Label secondaryLabel;
        internal CheckBoxX EnableCountCheckBox;
        internal IntegerInput StartValueInput;
        internal IntegerInput EndValueInput;
        internal CheckBoxX UseDefaultCheckBox;
        internal CheckBoxX EnableSeriesCheckBox;
        internal ComboBoxEx SeriesComboBox;
        private PayoffSettingsControl.ControlHolder controlHolder;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color TopBarColor {
            get { return controlHolder.leftPanel.BackColor; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BottomBarColor {
            get { return controlHolder.rightPanel.BackColor; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color LeftPanelColor {
            get { return leftColorPanel.BackColor; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color RightPanelColor {
            get { return rightColorPanel.BackColor; }
        }

        public PayoffTemplateSettingsControl() {
            controlHolder = new PayoffSettingsControl.ControlHolder();
            controlHolder.checkBoxes = new List<CheckBoxX>();
            InitializeComponent();
            controlHolder.checkBoxes.Add(OptionTwoCheck);
            controlHolder.checkBoxes.Add(OptionFourCheck);
            controlHolder.checkBoxes.Add(OptionSixCheck);
            controlHolder.checkBoxes.Add(OptionEightCheck);
            controlHolder.checkBoxes.Add(OptionTenCheck);
            ctlPortfolioHistoryDataColors.ႤႠ<NumericInputBase>(StartValueInput, (eTriggerType)2, 'ǃ', 474);
            PayoffColorSettingsPanel.ႠႼ<EventHandler, NumericInputBase>(StartValueInput, new EventHandler(OnStartValueInputEvent), 761, 758);
            ctlPortfolioHistoryDataColors.ႤႠ<NumericInputBase>(EndValueInput, (eTriggerType)2, 'ϗ', 974);
            PayoffColorSettingsPanel.ႠႼ<EventHandler, NumericInputBase>(EndValueInput, new EventHandler(OnEndValueInputEvent), 223, 208);
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters metroParameters = IxroLio.Payoff.Controls.ctlChartsCompound.ႳႭ(183, 187);
            headerPanel.BackColor = metroParameters.BaseColor;
            Color[][] palette = (Color[][])(object)IxroLio.Payoff.Resources.ctlCombinedPayoff.ႭႨ('ř', 'ģ');
            controlHolder.leftPanel.BackColor = palette[0][0];
            controlHolder.rightPanel.BackColor = palette[1][0];
            leftColorPanel.BackColor = palette[2][0];
            rightColorPanel.BackColor = palette[3][0];
            UseDefaultCheckBox.CheckedChanged += new EventHandler(OnUseDefaultChanged);
            SeriesComboBox.Items.Clear();
            SeriesComboBox.Items.Add((StrategyContext.Properties)105);
            SeriesComboBox.Items.Add((StrategyContext.Properties)106);
            SeriesComboBox.Items.Add((StrategyContext.Properties)107);
            SeriesComboBox.Items.Add((StrategyContext.Properties)108);
            SeriesComboBox.Items.Add((StrategyContext.Properties)109);
            SeriesComboBox.SelectedIndex = 0;
            EnableSeriesCheckBox.CheckedChanged += new EventHandler(OnEnableSeriesChanged);
        }

        internal void OnUseDefaultChanged(object sender, EventArgs e) {
            periodLabel.Enabled = !UseDefaultCheckBox.Checked;
            PeriodComboBox.Enabled = !UseDefaultCheckBox.Checked;
        }

        internal void OnEnableSeriesChanged(object sender, EventArgs e) {
            SeriesComboBox.Enabled = EnableSeriesCheckBox.Checked;
        }

        internal void OnThresholdCheckChanged(object sender, EventArgs e) {
            ThresholdInput.Enabled = EnableThresholdCheckBox.Checked;
            thresholdLabel.Enabled = EnableThresholdCheckBox.Checked;
            StartValueInput.Enabled = EnableThresholdCheckBox.Checked;
        }

        internal void OnEnableCountChanged(object sender, EventArgs e) {
            EndValueInput.Enabled = EnableCountCheckBox.Checked;
        }

        internal void OnOptionOneChanged(object sender, EventArgs e) {
            if (!OptionOneCheck.Checked) {
                OptionTwoCheck.Checked = false;
            }
        }

        internal void OnActiveOptionChanged(object sender, EventArgs e) {
            CheckBoxX checkBox = sender as CheckBoxX;
            if (checkBox == null || !checkBox.Checked) {
                return;
            }
            foreach (CheckBoxX other in controlHolder.checkBoxes) {
                if (other != checkBox) {
                    other.Checked = false;
                }
            }
        }

        internal void OnOptionThreeChanged(object sender, EventArgs e) {
            if (!OptionThreeCheck.Checked) {
                OptionFourCheck.Checked = false;
            }
        }

        internal void OnOptionFiveChanged(object sender, EventArgs e) {
            if (!OptionFiveCheck.Checked) {
                OptionSixCheck.Checked = false;
            }
        }

        internal void OnOptionSevenChanged(object sender, EventArgs e) {
            if (!OptionSevenCheck.Checked) {
                OptionEightCheck.Checked = false;
            }
        }

        internal void OnOptionNineChanged(object sender, EventArgs e) {
            if (!OptionNineCheck.Checked) {
                OptionTenCheck.Checked = false;
            }
        }

        private void OnOptionsChanged(object sender, EventArgs e) {
        }

        private void OnStartValueInputEvent(object sender, EventArgs e) {
            IxroLio.Payoff.ctlXHistoryRiskReward.InfoBarData.ႭႳ<VisualControlBase>(StartValueInput, 63, 'R');
        }

        private void OnEndValueInputEvent(object sender, EventArgs e) {
            IxroLio.Payoff.ctlXHistoryRiskReward.InfoBarData.ႭႳ<VisualControlBase>(EndValueInput, 169, 'Ä');
        }

        [SecuritySafeCritical]
        internal static bool TestAndSetFlag<T0>(T0 flag, bool value, bool comparand, char key, int salt) where T0 : calneVo.ThreadSafeBool {
            if ((key ^ salt) - 87 == 0) {
                return flag.TestAndSet(value, comparand);
            }
            return value;
        }

        [SecuritySafeCritical]
        internal static DashStyle GetStrategyDashStyle<T0>(T0 settings, short key, int salt) where T0 : galdaLio.Portfolio.PortfolioViewPayoffSettings {
            if ((key ^ salt) - 7 == 0) {
                return settings.SingleStrategyDashStyle;
            }
            return DashStyle.Solid;
        }

        [SecuritySafeCritical]
        internal static Charting.ElementPosition GetChartAreaPosition<T0>(T0 chartArea, int key, int salt) where T0 : Charting.ChartArea {
            if ((salt ^ key) - 105 == 0) {
                return chartArea.Position;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static Color GetPayoffSettingsColor<T0>(T0 settings, char key, short salt) where T0 : galdaLio.Portfolio.PortfolioViewPayoffSettings {
            switch ((salt ^ key) - 124) {
                case 0:
                    return settings.PositiveValueColor;
                case 1:
                    return settings.NegativeValueColor;
                case 2:
                    return settings.BackgroundBottomColor;
                case 3:
                    return settings.GridColor;
                default:
                    return default(Color);
            }
        }

        [SecuritySafeCritical]
        internal static void SetTimerEnabled<T0>(T0 timer, bool enabled, char key, char salt) where T0 : System.Windows.Forms.Timer {
            if ((salt ^ key) - 75 == 0) {
                timer.Enabled = enabled;
            }
        }

        [SecuritySafeCritical]
        internal static void ApplySuperTabOptions<T0>(T0 tabControl, bool value, char key, short salt) where T0 : DevComponents.DotNetBar.SuperTabControl {
            switch ((salt ^ key) - 113) {
                case 0:
                    tabControl.CloseButtonOnTabsAlwaysDisplayed = value;
                    break;
                case 1:
                    tabControl.ReorderTabsEnabled = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetPanelCanvasColor<T0>(T0 panel, Color color, char key, int salt) where T0 : DevComponents.DotNetBar.PanelEx {
            if ((salt ^ key) - 100 == 0) {
                panel.CanvasColor = color;
            }
        }

        [SecuritySafeCritical]
        internal static void SetPanelDisabledBackColor<T0>(T0 panel, Color color, int key, short salt) where T0 : DevComponents.DotNetBar.PanelEx {
            if ((key ^ salt) - 102 == 0) {
                panel.DisabledBackColor = color;
            }
        }

        [SecuritySafeCritical]
        internal static void SetItemStyleBorder<T0>(T0 style, DevComponents.DotNetBar.eBorderType border, short key, char salt) where T0 : DevComponents.DotNetBar.ItemStyle {
            if ((key ^ salt) - 75 == 0) {
                style.Border = border;
            }
        }

        [SecuritySafeCritical]
        internal static Color GetHistoryNegativeColor<T0>(T0 settings, char key, int salt) where T0 : galdaLio.Portfolio.PortfolioViewHistoryDataSettings {
            if ((key ^ salt) - 44 == 0) {
                return settings.NegativeColor;
            }
            return default(Color);
        }

        [SecuritySafeCritical]
        internal static void SetTableColumnCount<T0>(T0 table, int columnCount, short key, int salt) where T0 : TableLayoutPanel {
            if ((key ^ salt) - 25 == 0) {
                table.ColumnCount = columnCount;
            }
        }

        [SecuritySafeCritical]
        internal static void SetControlLocation<T0>(T0 control, Point location, char key, int salt) where T0 : Control {
            if ((salt ^ key) - 82 == 0) {
                control.Location = location;
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyControlState<T0>(T0 control, bool value, short key, int salt) where T0 : Control {
            switch ((key ^ salt) - 62) {
                case 0:
                    control.AutoSize = value;
                    break;
                case 1:
                    control.Enabled = value;
                    break;
                case 2:
                    control.Visible = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetPopupItemStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, int key, short salt) where T0 : DevComponents.DotNetBar.PopupItemControl {
            if ((key ^ salt) - 125 == 0) {
                control.Style = style;
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyElementStyleSizes<T0>(T0 style, int size, int key, short salt) where T0 : DevComponents.DotNetBar.ElementStyle {
            switch ((key ^ salt) - 70) {
                case 0:
                    style.BorderBottomWidth = size;
                    break;
                case 1:
                    style.BorderTopWidth = size;
                    break;
                case 2:
                    style.CornerDiameter = size;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static int GetPriceDecimalDigits<T0>(T0 security, int key, short salt) where T0 : galdaLio.Security {
            if ((key ^ salt) - 105 == 0) {
                return security.PriceDecimalDigits;
            }
            return 1;
        }

        [SecuritySafeCritical]
        internal static bool SignalWaitHandle<T0>(T0 waitHandle, short key, char salt) where T0 : System.Threading.EventWaitHandle {
            if ((salt ^ key) - 102 == 0) {
                return waitHandle.Set();
            }
            return true;
        }

        [SecuritySafeCritical]
        internal static int MaxOf(int first, int second, char key, int salt) {
            if ((key ^ salt) - 12 == 0) {
                return Math.Max(first, second);
            }
            return 9;
        }

        [SecuritySafeCritical]
        internal static int GetFieldDataLength<T0>(T0 field, char key, char salt) where T0 : PrinoTec.EasyScript.TaSdkField {
            if ((salt ^ key) - 51 == 0) {
                return field.DataLength;
            }
            return 10;
        }

        [SecuritySafeCritical]
        internal static void RestartStopwatch<T0>(T0 stopwatch, char key, short salt) where T0 : Stopwatch {
            switch ((key ^ salt) - 40) {
                case 0:
                    stopwatch.Start();
                    break;
                case 1:
                    stopwatch.Restart();
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static Charting.ElementPosition GetInnerPlotPosition<T0>(T0 chartArea, short key, int salt) where T0 : Charting.ChartArea {
            if ((key ^ salt) - 105 == 0) {
                return chartArea.InnerPlotPosition;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static DataFeed.BarInterface GetLastBar<T0>(T0 series, char key, short salt) where T0 : DataFeed.BarSerieInterface {
            if ((key ^ salt) - 102 == 0) {
                return (DataFeed.BarInterface)series.GetLastItem();
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void AssignVariableReference<T0, T1>(T1 target, int index, T0 source, char key, short salt) where T0 : PrinoTec.EasyScript.Variable where T1 : PrinoTec.EasyScript.Variable {
            if ((key ^ salt) - 43 == 0) {
                PrinoTec.EasyScript.TASDK.Ref(target, index, source);
            }
        }

        [SecuritySafeCritical]
        internal static Charting.Cursor GetCursorPosition<T0>(T0 chartArea, int key, short salt) where T0 : Charting.ChartArea {
            switch ((key ^ salt) - 116) {
                case 0:
                    return chartArea.CursorX;
                case 1:
                    return chartArea.CursorY;
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static Charting.AxisType GetCursorAxisType<T0>(T0 cursor, char key, int salt) where T0 : Charting.Cursor {
            if ((salt ^ key) - 15 == 0) {
                return cursor.AxisType;
            }
            return Charting.AxisType.Primary;
        }

        [SecuritySafeCritical]
        internal static StrategyContext GetPartStrategy<T0>(T0 part, short key, short salt) where T0 : IxroLio.UI.AbstractPartControl {
            if ((key ^ salt) - 13 == 0) {
                return part.Strategy as StrategyContext;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static bool FileExists<T0>(T0 path, char key, int salt) where T0 : class {
            if ((salt ^ key) - 123 == 0) {
                return System.IO.File.Exists((string)(object)path);
            }
            return false;
        }

        [SecuritySafeCritical]
        internal static GammaScalpingCall GetGammaCall<T0>(T0 gammaScalping, int key, int salt) where T0 : GammaScalping {
            if ((salt ^ key) - 24 == 0) {
                return gammaScalping.Call;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static string GetAxisLabel<T0>(T0 properties, int key, int salt) where T0 : Charting.DataPointCustomProperties {
            if ((salt ^ key) - 5 == 0) {
                return properties.AxisLabel;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetGridEnabled<T0>(T0 grid, bool enabled, char key, int salt) where T0 : Charting.Grid {
            if ((salt ^ key) - 16 == 0) {
                grid.Enabled = enabled;
            }
        }

        [SecuritySafeCritical]
        internal static int GetBorderWidth<T0>(T0 properties, short key, short salt) where T0 : Charting.DataPointCustomProperties {
            if ((salt ^ key) - 18 == 0) {
                return properties.BorderWidth;
            }
            return 5;
        }

        [SecuritySafeCritical]
        internal static double ToDoubleValue<T0>(T0 value, char key, short salt) {
            if ((salt ^ key) - 64 == 0) {
                return calneVo.Extensions.ConvertToDouble((object)value);
            }
            return 0.17544163184559955;
        }

        [SecuritySafeCritical]
        internal static void SetAlignmentOrientation<T0>(T0 chartArea, Charting.AreaAlignmentOrientations orientation, short key, int salt) where T0 : Charting.ChartArea {
            if ((key ^ salt) - 39 == 0) {
                chartArea.AlignmentOrientation = orientation;
            }
        }

        [SecuritySafeCritical]
        internal static void SetContextMenu<T0, T1>(T1 control, T0 menu, short key, int salt) where T0 : ContextMenuStrip where T1 : Control {
            if ((salt ^ key) - 64 == 0) {
                control.ContextMenuStrip = menu;
            }
        }

        internal sealed class SettingsControls {
            internal IContainer Components;
            internal beeTableLayoutPanel LayoutTable;
            internal Label TitleLabel;
            internal Label SubtitleLabel;
            internal CheckBoxX ActiveCheckBox;
            internal Label HintLabel;
            internal DevComponents.DotNetBar.StyleManagerAmbient StyleAmbient;
            internal IntegerInput CountInput;
            internal CheckBoxX FlagCheckBox;

            internal SettingsControls() {
            }
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct TabButtonGroup {
            internal DevComponents.DotNetBar.ButtonX PrimaryButton;
            internal DevComponents.DotNetBar.ButtonX SecondaryButton;
            internal DevComponents.DotNetBar.SuperTabControlPanel PrimaryTabPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel SecondaryTabPanel;
            internal DevComponents.DotNetBar.PanelEx PrimaryPanel;
            internal DevComponents.DotNetBar.PanelEx SecondaryPanel;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ColorPickerGroup {
            internal Label FirstLabel;
            internal Label SecondLabel;
            internal DevComponents.DotNetBar.ColorPickerButton ColorButton;
        }
    }
}
