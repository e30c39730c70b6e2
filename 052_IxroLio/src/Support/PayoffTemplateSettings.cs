/*
 * A settings panel that moves payoff chart options between a PayoffChartTemplate and its on-screen
 * controls through the IPayoffSettingsView interface. DisplaySettings fills the controls from the
 * template and the StrategyContext, and ApplySettings writes them back, marking the context
 * changed where a change needs recalculation. Each option checkbox has a handler that enables or
 * disables the inputs that depend on it. DisplaySettings calls those handlers directly, so the
 * enabled states match the loaded values before the user touches anything. The class also holds
 * static helpers that get or set one chart or control property only when the XOR of two selector
 * arguments hits a fixed value, plus two nested classes that only hold control fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;

namespace Support
{
    internal sealed partial class PayoffTemplateSettings : System.Windows.Forms.UserControl, IPayoffSettingsView
    {
        /// <summary>
        /// Wires the value-change handlers and gives the source combo and rounding input their
        /// starting state; DisplaySettings later overwrites all of these values.
        /// </summary>
        public PayoffTemplateSettings()
        {
            // Must run first, because it creates every control used below; before it runs, each
            // field is still null.
            InitializeComponent();

            System.Windows.Forms.Label titleLabel = this.TitleLabel;
            // The title colour depends on a luminance test: above 127 it takes the looked-up
            // colour, otherwise the light yellow that is also the designer's default.
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = IxroLio.Payoff.Controls.ctlChartsCompound.GetMetroColorParameters('ɘ', 546);
            titleLabel.ForeColor = IxroLio.Payoff.Resources.ctlSimplePayoff.GetColorLuminance(IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref parameters, '#', 79), 497, 419) > 127
                ? IxroLio.Payoff.Controls.ctlChartsCompound.GetLookupColor('ċ', 'ř')
                : System.Drawing.Color.FromArgb(255, 255, 192);
            // The hint label copies the title colour just chosen, so both labels always match.
            this.hintLabel.ForeColor = this.TitleLabel.ForeColor;

            // Each integer input gets trigger type 2 before its ValueChanged handler is attached,
            // so the handler fires under that trigger setting.
            this.FirstIntegerInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            this.FirstIntegerInput.ValueChanged += new EventHandler(this.OnStandardDeviationDaysChanged);
            this.SecondIntegerInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            this.SecondIntegerInput.ValueChanged += new EventHandler(this.OnExcursionDaysChanged);
            this.periodsInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            this.periodsInput.ValueChanged += new EventHandler(this.OnExcursionPeriodsChanged);
            // The trigger-levels checkbox is wired here rather than in the designer, through the
            // same helper the designer uses for its other checkboxes.
            AddCheckedChangedHandler<DevComponents.DotNetBar.Controls.CheckBoxX, EventHandler>(this.ResetCheckBox, new EventHandler(this.OnTriggerLevelsChanged), 121, 28);

            // The order matters: index 0 and index 1 are mapped to TriggerLevelsUseVWAP false and
            // true in both DisplaySettings and ApplySettings.
            this.SourceComboBox.Items.Clear();
            this.SourceComboBox.Items.Add(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854199953, 1));
            this.SourceComboBox.Items.Add(IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(0, 3, 1851093906));
            this.SourceComboBox.SelectedIndex = 0;

            // MinValue is double.Epsilon, so the user cannot enter zero or a negative rounding,
            // which matches the rounding check in DisplaySettings.
            this.ValueInput.Value = 1d;
            this.ValueInput.MinValue = double.Epsilon;
            this.ValueInput.AutoSetIncrement = true;
        }

        /// <summary>
        /// Returns without touching any control when the context or the template is null; otherwise
        /// it reloads every control from the template.
        /// </summary>
        void IPayoffSettingsView.DisplaySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings historySettings)
        {
            if (context == null || template == null)
            {
                return;
            }

            // The date list is rebuilt on every call, so it starts with the fixed entry whose
            // value is DateTime.MinValue; a template whose FixedAnalysisDate is MinValue selects
            // that entry.
            this.TriggerLevelsCombo.Items.Clear();
            this.TriggerLevelsCombo.Items.Add(new beeUI.ComboItem(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854199952, 7), DateTime.MinValue));

            List<DateTime> expiries;
            // With no expiries, only the fixed first entry remains in the combo.
            if (context.Expiries != null && context.Expiries.Count >= 1)
            {
                // Distinct then OrderBy lists a date once in ascending order, even when several
                // selections share an expiry; for example, two selections expiring on the same day
                // give a single item.
                expiries = context.Expiries
                    .Select(selection => PayoffSettingsControl.GetExpiry<OptionChainTradingClassExpirySelection>(selection, 'Ț', 617))
                    .Distinct()
                    .OrderBy(date => date)
                    .ToList();
            }
            else
            {
                expiries = new List<DateTime>();
            }

            foreach (DateTime expiry in expiries)
            {
                // A local copy is needed because FormatDate takes the date by ref.
                DateTime date = expiry;
                this.TriggerLevelsCombo.Items.Add(new beeUI.ComboItem(PayoffSettingsControl2.FormatDate<string>(ref date, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 8, 6L, 925478718), '͍', 798), date));
            }

            // Runs after the list is filled; if the stored date is not an expiry, the first entry
            // is selected.
            SelectDate(this.TriggerLevelsCombo, template.FixedAnalysisDate);
            this.RoundingInput.Checked = PayoffColorSettingsPanel.GetDisplayFlag<PayoffChartTemplate>(template, 'ů', 'ĺ');
            this.ShowTheoreticalCheck.Checked = PayoffColorSettingsPanel.GetBoolOption<PayoffChartTemplate>(template, 'J', 32);
            this.ApplyCheckBox.Checked = PayoffSettingsControl2.GetPayoffFlag<PayoffChartTemplate>(template, 429, 'Ǻ');
            this.ApplyCheckBox.Visible = PayoffSettingsControl2.IsContextRelevant<StrategyContext>(context, 817, 859);
            this.TriggerLevelsCheck.Checked = PayoffColorSettingsPanel.GetDisplayFlag<PayoffChartTemplate>(template, 'y', '+');
            this.ShowStandardDeviationsCheck.Checked = PayoffColorSettingsPanel.GetDisplayFlag<PayoffChartTemplate>(template, 'ͧ', '̴');
            this.StandardDeviationInput.Value = template.StandardDeviations;
            this.UnderlyingExcursionCheck.Checked = PayoffColorSettingsPanel.GetDisplayFlag<PayoffChartTemplate>(template, '\'', 's');
            this.FirstIntegerInput.Value = IxroLio.Payoff.Controls.ctlChartsCompound.GetStddevDays<PayoffChartTemplate>(template, 480, 506);

            // Each handler is called with null arguments right after its checkbox is set; none of
            // them reads sender or e, so this only updates enabled states.
            OnShowStandardDeviationsChanged(null, null);
            this.EnableCheckBox.Checked = PayoffColorSettingsPanel.GetDisplayFlag<PayoffChartTemplate>(template, 'Ů', 'Ŀ');
            this.SecondIntegerInput.Value = template.UnderlyingExcursionDays;
            OnUnderlyingExcursionChanged(null, null);

            this.ShowCheckBox.Checked = template.ShowTheoreticalExcursion;
            this.periodsInput.Value = template.TheoreticalExcursionPeriods;
            OnTheoreticalExcursionChanged(null, null);

            this.ResetCheckBox.Checked = template.ShowTriggerLevels;
            OnTriggerLevelsChanged(null, null);
            // True maps to index 1 and false to index 0, the same mapping ApplySettings reads
            // back.
            this.SourceComboBox.SelectedIndex = template.TriggerLevelsUseVWAP ? 1 : 0;

            // Fallback chain for the rounding step: the stored value, then a value computed from
            // the context, then 0.01. A stored 0 fails the Epsilon test and goes to the
            // calculator; if the calculator returns NaN, 0.01 is used.
            double rounding = template.TriggerLevelsRounding;
            if (double.IsNaN(rounding) || double.IsInfinity(rounding) || rounding < double.Epsilon)
            {
                rounding = IxroLio.Tools.TriggerLevelsCalculator.CalculateRounding(context);
                if (double.IsNaN(rounding) || double.IsInfinity(rounding) || rounding < double.Epsilon)
                {
                    rounding = 0.01;
                }
            }

            // By this point the value is finite and at least double.Epsilon, which is the input's
            // MinValue.
            this.ValueInput.Value = rounding;
        }

        /// <summary>
        /// Logs an error and returns false when the context or the template is null; otherwise it
        /// writes every control back to the template and returns true.
        /// </summary>
        bool IPayoffSettingsView.ApplySettings(StrategyContext context, PayoffChartTemplate template, PortfolioViewHistoryDataSettings historySettings)
        {
            if (context == null || template == null)
            {
                IxroLio.Payoff.Controls.ctlChartsCompound.GetLogger(910, 'ϡ').Error(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 7, 6L, 925477234));
                return false;
            }

            PayoffSettingsControl2.ApplyChartFlags<PayoffChartTemplate>(template, this.RoundingInput.Checked, 'Ě', 267);
            IxroLio.Payoff.Controls.ctlXHistoryRiskReward.ApplyPayoffOptions<PayoffChartTemplate>(template, this.ShowTheoreticalCheck.Checked, 105, 21);

            // The flag is rewritten and the context marked changed only when the checkbox differs
            // from the stored flag, so an unchanged value triggers no change marking.
            if (PayoffSettingsControl2.GetPayoffFlag<PayoffChartTemplate>(template, 771, '͔') != this.ApplyCheckBox.Checked)
            {
                PayoffSettingsControl2.ApplyChartFlags<PayoffChartTemplate>(template, this.ApplyCheckBox.Checked, 'Ž', 367);
                IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.SetChanged<StrategyContext>(context, true, 722, 685);
            }

            PayoffSettingsControl2.ApplyChartFlags<PayoffChartTemplate>(template, this.TriggerLevelsCheck.Checked, 'ȥ', 566);
            IxroLio.Payoff.Controls.ctlXHistoryRiskReward.ApplyPayoffOptions<PayoffChartTemplate>(template, this.UnderlyingExcursionCheck.Checked, 782, 883);

            // A new standard-deviation day count updates the template, then recalculates each
            // underlying and marks the context changed; an unchanged count skips all of this.
            int days = this.FirstIntegerInput.Value;
            if (IxroLio.Payoff.Controls.ctlChartsCompound.GetStddevDays<PayoffChartTemplate>(template, 401, 395) != days)
            {
                PayoffColorSettingsPanel.SetStddevDays<PayoffChartTemplate>(template, days, 'Ǖ', 471);
                if (context.Underlyings != null)
                {
                    foreach (Underlying underlying in context.Underlyings)
                    {
                        // Null underlyings and disposed securities are skipped, so only live
                        // underlyings are recalculated.
                        if (underlying != null && !ColorSettingsControl.IsSecurityDisposed<galdaLio.Security>(underlying, 290, 279))
                        {
                            PayoffSettingsControl.RecalculateStdDev<Underlying>(underlying, 6, 81);
                        }
                    }
                }

                IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.SetChanged<StrategyContext>(context, true, 687, 720);
            }

            // A value below double.Epsilon only turns the overlay flag off and leaves the stored
            // ShowStandardDeviations and StandardDeviations as they were; any other value writes
            // both.
            double deviations = this.StandardDeviationInput.Value;
            if (deviations < double.Epsilon)
            {
                IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.SetOverlayFlags<PayoffChartTemplate>(template, false, 599, 545);
            }
            else
            {
                template.ShowStandardDeviations = this.ShowStandardDeviationsCheck.Checked;
                template.StandardDeviations = deviations;
            }

            template.ShowUnderlyingExcursion = this.EnableCheckBox.Checked;
            template.UnderlyingExcursionDays = this.SecondIntegerInput.Value;
            template.ShowTheoreticalExcursion = this.ShowCheckBox.Checked;
            template.TheoreticalExcursionPeriods = this.periodsInput.Value;
            template.ShowTriggerLevels = this.ResetCheckBox.Checked;
            // Only index 1 means VWAP; index 0, or no selection (-1), stores false.
            template.TriggerLevelsUseVWAP = this.SourceComboBox.SelectedIndex == 1;
            template.TriggerLevelsRounding = this.ValueInput.Value;

            // The date is written only when a ComboItem is selected; the first entry writes
            // DateTime.MinValue.
            beeUI.ComboItem selectedDate = this.TriggerLevelsCombo.SelectedItem as beeUI.ComboItem;
            if (selectedDate != null)
            {
                template.FixedAnalysisDate = (DateTime)selectedDate.Value;
            }

            return true;
        }

        /// <summary>
        /// Selects the first item whose DateTime value equals the given date; a null combo is
        /// ignored.
        /// </summary>
        private static void SelectDate(DevComponents.DotNetBar.Controls.ComboBoxEx comboBox, DateTime date)
        {
            if (comboBox == null)
            {
                return;
            }

            // A linear scan in list order, so if two items hold the same date, the earlier one
            // wins.
            int count = comboBox.Items.Count;
            for (int index = 0; index < count; index++)
            {
                beeUI.ComboItem item = comboBox.Items[index] as beeUI.ComboItem;
                if (item != null && (DateTime)item.Value == date)
                {
                    comboBox.SelectedIndex = index;
                    return;
                }
            }

            // When nothing matches, index 0 is selected; an empty combo keeps its current
            // selection.
            if (count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The count input, its label and the day input follow the show-standard-deviations
        /// checkbox together.
        /// </summary>
        private void OnShowStandardDeviationsChanged(object sender, EventArgs e)
        {
            this.StandardDeviationInput.Enabled = this.ShowStandardDeviationsCheck.Checked;
            this.TriggerLabel.Enabled = this.ShowStandardDeviationsCheck.Checked;
            this.FirstIntegerInput.Enabled = this.ShowStandardDeviationsCheck.Checked;
        }

        private void OnUnderlyingExcursionChanged(object sender, EventArgs e)
        {
            this.SecondIntegerInput.Enabled = this.EnableCheckBox.Checked;
        }

        private void OnTheoreticalExcursionChanged(object sender, EventArgs e)
        {
            this.periodsInput.Enabled = this.ShowCheckBox.Checked;
        }

        /// <summary>
        /// The source combo, the rounding label and the rounding input are usable only while
        /// trigger levels are shown.
        /// </summary>
        private void OnTriggerLevelsChanged(object sender, EventArgs e)
        {
            this.SourceComboBox.Enabled = this.ResetCheckBox.Checked;
            this.roundingLabel.Enabled = this.ResetCheckBox.Checked;
            this.ValueInput.Enabled = this.ResetCheckBox.Checked;
        }

        /// <summary>
        /// Each of the three value-change handlers passes its own integer input to the same helper.
        /// </summary>
        private void OnStandardDeviationDaysChanged(object sender, EventArgs e)
        {
            IxroLio.Payoff.Forms.frmPayoffTemplateSettings.ResetInputPosition2<DevComponents.Editors.VisualControlBase>(this.FirstIntegerInput, 863, 849);
        }

        private void OnExcursionDaysChanged(object sender, EventArgs e)
        {
            IxroLio.Payoff.Forms.frmPayoffTemplateSettings.ResetInputPosition2<DevComponents.Editors.VisualControlBase>(this.SecondIntegerInput, 760, 758);
        }

        private void OnExcursionPeriodsChanged(object sender, EventArgs e)
        {
            IxroLio.Payoff.Forms.frmPayoffTemplateSettings.ResetInputPosition2<DevComponents.Editors.VisualControlBase>(this.periodsInput, 625, 639);
        }

        /// <summary>
        /// Returns the element's Tag when the XOR of the selectors is 120 or 121 (after subtracting
        /// 120, case 0 or 1); any other value returns null.
        /// </summary>
        internal static object GetTag<T0>(T0 element, char first, char second) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartElement
        {
            switch ((second ^ first) - 120)
            {
                case 0:
                case 1:
                    return element.Tag;
                default:
                    return null;
            }
        }

        /// <summary>
        /// An XOR of 17 returns the chart's ChartAreas; anything else returns null.
        /// </summary>
        internal static System.Windows.Forms.DataVisualization.Charting.ChartAreaCollection GetChartAreas<T0>(T0 chart, char first, char second) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            return (second ^ first) - 17 == 0 ? chart.ChartAreas : null;
        }

        /// <summary>
        /// An XOR of 50 returns DownsideBreakEven and 51 returns Realized; any other value returns
        /// the fixed constant.
        /// </summary>
        internal static double GetDownsideBreakEven<T0>(T0 context, char first, char second) where T0 : StrategyContext
        {
            switch ((second ^ first) - 50)
            {
                case 0:
                    return context.DownsideBreakEven;
                case 1:
                    return context.Realized;
                default:
                    return 0.6626497785410326;
            }
        }

        /// <summary>
        /// Sets the series X axis type only when the XOR is 15; otherwise it does nothing.
        /// </summary>
        internal static void SetXAxisType<T0>(T0 series, System.Windows.Forms.DataVisualization.Charting.AxisType axisType, int first, char second) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            if ((second ^ first) - 15 == 0)
            {
                series.XAxisType = axisType;
            }
        }

        /// <summary>
        /// Sets the border dash style only when the XOR is 49.
        /// </summary>
        internal static void SetBorderDashStyle<T0>(T0 properties, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle dashStyle, short first, char second) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            if ((first ^ second) - 49 == 0)
            {
                properties.BorderDashStyle = dashStyle;
            }
        }

        /// <summary>
        /// An XOR of 7 returns the input's Value; otherwise it returns a fixed constant.
        /// </summary>
        internal static double GetInputValue<T0>(T0 input, char first, char second) where T0 : DevComponents.Editors.DoubleInput
        {
            return (first ^ second) - 7 == 0 ? input.Value : 1.816940244353572;
        }

        /// <summary>
        /// An XOR of 75 returns the selected item; otherwise it returns null.
        /// </summary>
        internal static object GetSelectedItem<T0>(T0 comboBox, short first, int second) where T0 : System.Windows.Forms.ComboBox
        {
            return (first ^ second) - 75 == 0 ? comboBox.SelectedItem : null;
        }

        /// <summary>
        /// An XOR of 94 returns the mouse X; otherwise the first selector itself comes back. For
        /// example, first 10 and second 84 give XOR 94, so X is returned.
        /// </summary>
        internal static int GetMouseX<T0>(T0 args, int first, int second) where T0 : System.Windows.Forms.MouseEventArgs
        {
            return (first ^ second) - 94 == 0 ? args.X : first;
        }

        /// <summary>
        /// The size is passed by ref but only read; an XOR of 30 returns its Width.
        /// </summary>
        internal static float GetWidth(ref System.Drawing.SizeF size, short first, int second)
        {
            return (first ^ second) - 30 == 0 ? size.Width : 3.0884955f;
        }

        /// <summary>
        /// An XOR of 74 returns BorderWidth; otherwise the second selector comes back.
        /// </summary>
        internal static int GetBorderWidth<T0>(T0 properties, short first, int second) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            return (first ^ second) - 74 == 0 ? properties.BorderWidth : second;
        }

        /// <summary>
        /// Sets AlignWithChartArea when the XOR is 38; the cast through object throws
        /// InvalidCastException if name is not a string.
        /// </summary>
        internal static void SetAlignWithChartArea<T0, T1>(T1 area, T0 name, char first, int second) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            if ((first ^ second) - 38 == 0)
            {
                area.AlignWithChartArea = (string)(object)name;
            }
        }

        /// <summary>
        /// Sets the element name when the XOR is 7, with the same string cast rule.
        /// </summary>
        internal static void SetName<T0, T1>(T1 element, T0 name, char first, short second) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.ChartNamedElement
        {
            if ((second ^ first) - 7 == 0)
            {
                element.Name = (string)(object)name;
            }
        }

        /// <summary>
        /// With an XOR of 17, it formats exactly three arguments into the format string; otherwise
        /// it returns null.
        /// </summary>
        internal static string FormatString<T0, T1, T2, T3>(T0 format, T3 arg0, T2 arg1, T1 arg2, short first, char second) where T0 : class
        {
            return (second ^ first) - 17 == 0 ? string.Format((string)(object)format, arg0, arg1, arg2) : null;
        }

        /// <summary>
        /// An XOR of 56 rounds through Math.Round, which by default rounds midpoints to even; for
        /// example, 2.5 with 0 digits gives 2.
        /// </summary>
        internal static double RoundValue(double value, int digits, char first, char second)
        {
            return (second ^ first) - 56 == 0 ? Math.Round(value, digits) : 2.420820375256091;
        }

        /// <summary>
        /// A non-matching XOR returns ChartDashStyle.NotSet instead of the stored style.
        /// </summary>
        internal static System.Windows.Forms.DataVisualization.Charting.ChartDashStyle GetBorderDashStyle<T0>(T0 properties, char first, char second) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            return (second ^ first) - 25 == 0 ? properties.BorderDashStyle : System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
        }

        /// <summary>
        /// Sets the background image alignment only when the XOR is 80.
        /// </summary>
        internal static void SetBackImageAlignment<T0>(T0 chart, System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle alignment, short first, int second) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            if ((first ^ second) - 80 == 0)
            {
                chart.BackImageAlignment = alignment;
            }
        }

        /// <summary>
        /// Sets the background image wrap mode only when the XOR is 63.
        /// </summary>
        internal static void SetBackImageWrapMode<T0>(T0 chart, System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode wrapMode, char first, char second) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            if ((first ^ second) - 63 == 0)
            {
                chart.BackImageWrapMode = wrapMode;
            }
        }

        /// <summary>
        /// An XOR of 22 sets IsTextAutoFit and 23 sets Enabled; any other value changes nothing.
        /// </summary>
        internal static void SetLegendEnabled<T0>(T0 legend, bool value, int first, int second) where T0 : System.Windows.Forms.DataVisualization.Charting.Legend
        {
            switch ((second ^ first) - 22)
            {
                case 0:
                    legend.IsTextAutoFit = value;
                    break;
                case 1:
                    legend.Enabled = value;
                    break;
            }
        }

        /// <summary>
        /// An XOR of 105 runs the delegate through Control.Invoke on the control's UI thread and
        /// returns its result; otherwise it returns null without calling the delegate.
        /// </summary>
        internal static object InvokeDelegate<T0, T1>(T1 control, T0 method, int first, short second) where T0 : Delegate where T1 : System.Windows.Forms.Control
        {
            return (second ^ first) - 105 == 0 ? control.Invoke(method) : null;
        }

        /// <summary>
        /// Returns true only when the XOR is 73 and object.Equals holds, so a wrong selector gives
        /// false even for equal values.
        /// </summary>
        internal static bool AreEqual<T0, T1>(T0 left, T1 right, char first, char second)
        {
            return (first ^ second) - 73 == 0 && object.Equals(left, right);
        }

        /// <summary>
        /// Rectangle is a struct, so the ref parameter is what lets the caller's copy change; an
        /// XOR of 28 sets X.
        /// </summary>
        internal static void SetRectangleX(ref System.Drawing.Rectangle rectangle, int x, int first, char second)
        {
            if ((first ^ second) - 28 == 0)
            {
                rectangle.X = x;
            }
        }

        /// <summary>
        /// Sets HasCrosshair on the gamma exposure view only when the XOR is 71.
        /// </summary>
        internal static void SetHasCrosshair<T0>(T0 view, bool value, char first, char second) where T0 : IxroLio.GammaExposure.Views.CtlViewGammaExposure
        {
            if ((first ^ second) - 71 == 0)
            {
                view.HasCrosshair = value;
            }
        }

        /// <summary>
        /// Sets the tab alignment only when the XOR is 59.
        /// </summary>
        internal static void SetTabAlignment<T0>(T0 view, DevComponents.DotNetBar.eTabStripAlignment alignment, short first, char second) where T0 : IxroLio.GammaExposure.Views.CtlViewGammaExposure
        {
            if ((first ^ second) - 59 == 0)
            {
                view.TabAlignment = alignment;
            }
        }

        /// <summary>
        /// An XOR of 85 returns the input's ButtonFreeText settings; otherwise it returns null.
        /// </summary>
        internal static DevComponents.Editors.InputButtonSettings GetButtonFreeText<T0>(T0 input, char first, short second) where T0 : DevComponents.Editors.NumericInputBase
        {
            return (first ^ second) - 85 == 0 ? input.ButtonFreeText : null;
        }

        /// <summary>
        /// An XOR of 42 sets the gradient angle, 43 the left border width and 44 the right border
        /// width; other values change nothing.
        /// </summary>
        internal static void SetElementBorderWidths<T0>(T0 style, int value, int first, short second) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            switch ((second ^ first) - 42)
            {
                case 0:
                    style.BackColorGradientAngle = value;
                    break;
                case 1:
                    style.BorderLeftWidth = value;
                    break;
                case 2:
                    style.BorderRightWidth = value;
                    break;
            }
        }

        /// <summary>
        /// An XOR of 56 returns CrosshairColor and 57 returns AtNow; anything else returns the
        /// default Color.
        /// </summary>
        internal static System.Drawing.Color GetColor<T0>(T0 settings, char first, char second) where T0 : PortfolioViewHistoryDataSettings
        {
            switch ((second ^ first) - 56)
            {
                case 0:
                    return settings.CrosshairColor;
                case 1:
                    return settings.AtNow;
                default:
                    return default(System.Drawing.Color);
            }
        }

        internal sealed partial class ViewControls
        {
            /// <summary>
            /// ConcurrentQueue lets several threads enqueue and dequeue controls without an
            /// external lock.
            /// </summary>
            internal System.Collections.Concurrent.ConcurrentQueue<System.Windows.Forms.Control> PendingControls;
            internal IxroLio.UI.Controls.CtlStrategyGreeksChart FirstGreeksChart;
            internal IxroLio.UI.Controls.CtlStrategyGreeksChart SecondGreeksChart;
            internal IxroLio.Payoff.Controls.ctlXHistoryRiskReward HistoryRiskReward;
            internal IxroLio.OpenInterest.Views.CtlViewOpenInterest OpenInterestView;
            internal IxroLio.GammaExposure.Views.CtlViewGammaExposure GammaExposureView;
            internal IxroLio.UI.Controls.CtlFuturesTermStructure FuturesTermStructure;
            internal DevComponents.DotNetBar.SuperTabControl MainTabControl;
            internal DevComponents.DotNetBar.SuperTabControlPanel MainTabPanel;
            internal DevComponents.DotNetBar.SuperTabControl InnerTabControl;
            internal DevComponents.DotNetBar.SuperTabItem FirstTabItem;
            internal DevComponents.DotNetBar.SuperTabControlPanel FirstTabPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel SecondTabPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel ThirdTabPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel FourthTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem SecondTabItem;
            internal DevComponents.DotNetBar.SuperTabControlPanel FifthTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem ThirdTabItem;
            internal DevComponents.DotNetBar.SuperTabItem FourthTabItem;
            internal DevComponents.DotNetBar.PanelEx FirstPanel;
            internal DevComponents.DotNetBar.PanelEx SecondPanel;
            internal DevComponents.DotNetBar.PanelEx ThirdPanel;
            internal DevComponents.DotNetBar.PanelEx FourthPanel;
            internal DevComponents.DotNetBar.SuperTabItem FifthTabItem;
            internal DevComponents.DotNetBar.SuperTabItem SixthTabItem;
            internal DevComponents.DotNetBar.SuperTabItem SeventhTabItem;
            internal DevComponents.DotNetBar.SuperTabItem EighthTabItem;

            /// <summary>
            /// The constructor sets nothing, so every field here starts as null.
            /// </summary>
            internal ViewControls()
            {
            }
        }

        /// <summary>
        /// Holds a component container, a table layout and a combo box as plain fields, all null
        /// after construction.
        /// </summary>
        internal sealed class TableControls
        {
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel Layout;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox;

            internal TableControls()
            {
            }
        }
    }
}
