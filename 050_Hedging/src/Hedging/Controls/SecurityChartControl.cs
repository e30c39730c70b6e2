/*
 * Plots the realized profit or loss of each completed manual trade of the selected security, in
 * fill-date order, as colored points on a chart whose visible window follows a range slider.
 * INT_FullRedraw checks the strategy and security, filters, sorts and clones the trades,
 * recalculates them, then fills seriesPL with one point per non-zero result and tags each point
 * with tooltip text that includes the running total. The mouse wheel narrows or widens the
 * slider's range, and range changes set the X axis window and rescale the Y axis to the points in
 * view. Mouse handlers borrow keyboard focus while the pointer is over the chart and show each
 * point's tag as a tooltip.
 */
using calneVo;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Hedging.Properties;
using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Hedging.Controls
{
    internal sealed partial class SecurityChartControl : AbstractPartControl
    {
        #region private variables and properties
        private Security security;
        /// <summary>
        /// True from construction until the end of the first INT_FullRedraw, which uses it to open
        /// the slider on the last 20 slots; later redraws only keep the window pinned to the end.
        /// </summary>
        private bool initialized;
        private Color negativeColor;
        private IContainer components;
        /// <summary>
        /// Range slider whose Range gives the first and last point index shown on the X axis; its
        /// Minimum and Maximum are reset on every full redraw.
        /// </summary>
        private NHRangeSlider master;
        private System.Windows.Forms.Panel panel;
        private beeTableLayoutPanel tableLayout;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.ToolTip toolTip;
        private PanelEx panelEx;
        private Chart chartAnalysis;
        /// <summary>
        /// First series of chartAnalysis; every data point of the chart is added to it.
        /// </summary>
        private Series seriesPL;
        private Color positiveColor;
        /// <summary>
        /// Shows the cumulative result and is colored by its sign in the finally block of
        /// INT_FullRedraw.
        /// </summary>
        private Control totalLabel;
        /// <summary>
        /// Control that had keyboard focus when the mouse entered the chart, so focus can be handed
        /// back on leave; null when nothing is to be restored.
        /// </summary>
        private Control log;

        /// <summary>
        /// Win32 GetFocus returns the handle of the focused window on the calling thread, which can
        /// belong to a control that is not a direct child of this one.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Security SelectedSecurity
        {
            get
            {
                return security;
            }
            set
            {
                security = value;
                // Marks that a full redraw is required, since the plotted trades depend entirely
                // on the security.
                m_fullRedrawRequired = true;
            }
        }
        #endregion private variables and properties

        #region constructor
        public SecurityChartControl()
        {
            initialized = true;
            // These first colors are overwritten below once the canvas luminance is known.
            positiveColor = HedgingOptionsView.ChooseColor('\u0365', '\u0373');
            negativeColor = HedgeFrequencyPanel.GetColorForIndex(91, 75);
            InitializeComponent();
            HedgingOptionsView.InitializeChart(chartAnalysis, '\u03F7', 945);
            ctlSubviewCharts.ApplyMetroStyle(master, 791, '\u0344');
            seriesPL = chartAnalysis.Series[0];
            chartAnalysis.MouseEnter += chartAnalysis_MouseEnter;
            chartAnalysis.MouseLeave += chartAnalysis_MouseLeave;
            chartAnalysis.MouseWheel += chartAnalysis_MouseWheel;

            MetroColorGeneratorParameters oParams = ctlSubviewCharts.GetMetroColorParameters('\u028B', 737);
            int luminance = SecurityChartView.GetLuminanceLevel(oParams.CanvasColor, 754, 672);
            // A canvas luminance above 127 counts as a light background and picks one set of
            // foreground, grid and sign colors; at 127 or below the dark-background set is used.
            Color colFore = luminance > 127 ? HedgingOptionsView.ChooseColor('\u0253', '\u024B') : HedgingOptionsView.ChooseColor('j', '}');
            Color gridColor = luminance > 127 ? HedgingOptionsView.ChooseColor('\u00FA', '\u00E0') : HedgingOptionsView.ChooseColor('\u0273', '\u026A');
            positiveColor = luminance > 127 ? HedgeFrequencyPanel.GetColorForIndex(921, 904) : HedgingOptionsView.ChooseColor('.', '8');
            negativeColor = luminance > 127 ? HedgingOptionsView.ChooseColor('\u03F2', '\u03E9') : HedgeFrequencyPanel.GetColorForIndex(443, 427);

            // Each GetMetroColorParameters call yields the canvas color applied to one surface:
            // the chart control, the chart background and the host panel.
            oParams = ctlSubviewCharts.GetMetroColorParameters('\u015B', 305);
            HedgeSettingsControl.SetControlColors(chartAnalysis, oParams.CanvasColor, '\u02EA', '\u02FD');
            oParams = ctlSubviewCharts.GetMetroColorParameters('\u0220', 586);
            ctlSubviewCharts.SetChartBackColor(chartAnalysis, oParams.CanvasColor, '\u03FE', 897);
            oParams = ctlSubviewCharts.GetMetroColorParameters('\u0099', 243);
            HedgeSettingsControl.SetControlColors(panel, oParams.CanvasColor, '\u00C4', '\u00D3');

            foreach (Title title in chartAnalysis.Titles)
            {
                if (title == null)
                    continue;

                title.ForeColor = colFore;
            }
            // Titles[1] serves as the status line and security name; it is drawn in the foreground
            // color at alpha 64 on light canvases and 32 on dark ones, so it stays faint.
            chartAnalysis.Titles[1].ForeColor = luminance > 127 ? Color.FromArgb(64, colFore) : Color.FromArgb(32, colFore);

            Axis[] axes = chartAnalysis.ChartAreas[0].Axes;
            for (int i = 0; i < axes.Length; i++)
            {
                Axis axis;
                if ((axis = axes[i]) == null)
                    continue;

                axis.LineColor = colFore;
                axis.LabelStyle.ForeColor = colFore;
                axis.TitleForeColor = colFore;
                axis.MajorTickMark.LineColor = colFore;
                axis.MajorGrid.LineColor = gridColor;
            }
            foreach (Legend legend in chartAnalysis.Legends)
            {
                if (legend == null)
                    continue;

                legend.ForeColor = legend.TitleForeColor = colFore;
            }
            foreach (Series series in chartAnalysis.Series)
            {
                if (series == null)
                    continue;

                series.BorderColor = series.LabelForeColor = colFore;
            }
            // The first strip line on the secondary Y axis takes the foreground color in border,
            // fill and text alike.
            chartAnalysis.ChartAreas[0].AxisY2.StripLines[0].BorderColor = colFore;
            chartAnalysis.ChartAreas[0].AxisY2.StripLines[0].BackColor = colFore;
            chartAnalysis.ChartAreas[0].AxisY2.StripLines[0].ForeColor = colFore;
        }
        #endregion constructor

        #region protected methods
        protected override void INT_AutoSize()
        {
            // Automatic sizing is switched off; the control keeps the size its host gives it.
            m_autoSize = false;
        }
        /// <summary>
        /// Nothing is done on a light redraw; all drawing happens in INT_FullRedraw.
        /// </summary>
        protected override void INT_Redraw()
        {
        }
        /// <summary>
        /// Each failed check below disables the series through Reset and writes a status text into
        /// Titles[1] instead of plotting.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (strategy == null || StrategyHedgePanel.GetStrategySettings(strategy, 475, 422) == null || security == null
                || Resources.GetTradeList(security, 775, 868) == null || Resources.GetTradeList(security, 833, 802).Trades == null)
            {
                Reset();
                chartAnalysis.Titles[1].Text = Resources.LookupString(1417207952, 12, 2, typeof(PerformanceChartPanel.XAxisUpdater));
                return;
            }

            if (strategy.Securities == null || !strategy.Securities.Contains(security))
            {
                Reset();
                chartAnalysis.Titles[1].Text = Resources.LookupString(1417207958, 4, 4, typeof(HedgeSettingsControl));
                return;
            }

            // Keeps manual trades that have a completion reason and orders them by fill date; at
            // least two are needed to plot anything.
            List<Trade> lstTrades = Resources.GetTradeList(security, 555, 584).Trades
                .Where(TradeFilters.Instance.IsManualOrder)
                .Where(TradeFilters.Instance.HasCompletionReason)
                .OrderBy(TradeFilters.Instance.GetTradeDate)
                .ToList();
            if (lstTrades == null || lstTrades.Count < 2)
            {
                Reset();
                chartAnalysis.Titles[1].Text = Resources.LookupString(1417207958, 4, 4, typeof(ctlSubviewSettings));
                return;
            }

            // The security's own label is the fallback currency text; the strategy context's
            // exchange information, when present, supplies a currency symbol instead.
            string currency = StrategySettingsPanel.GetSecurityLabel(security, 202, 209);
            if (HedgeFrequencyPanel.GetStrategyContext(security, '\u01F6', '\u0184') != null
                && HedgeSettingsPanel.GetMonetaryExchangeInfo(HedgeFrequencyPanel.GetStrategyContext(security, '\u0124', '\u0156'), 591, 579) != null)
            {
                currency = ctlSettingsWizardSecurities.GetCurrencySymbol(HedgeSettingsPanel.GetMonetaryExchangeInfo(HedgeFrequencyPanel.GetStrategyContext(security, '\u0330', '\u0342'), 807, 811), 581, '\u023A');
            }

            // The verification flag of the strategy settings is read, set to false while the
            // trades are cloned, and then set back to the value read here.
            bool bVerification = HedgeSettingsPanel2.GetVerificationFlag(StrategyHedgePanel.GetStrategySettings(strategy, 797, 864), '\u022E', 543);
            HedgeSettingsPanel3.SetStrategyFlags(StrategyHedgePanel.GetStrategySettings(strategy, 900, 1017), false, '\u015C', '\u016A');

            List<Trade> res = new List<Trade>();

            foreach (var trade in lstTrades)
            {
                // Null trades and failed clones are dropped, so res can be shorter than lstTrades
                // and is checked again for two entries.
                Trade tradeClone = trade != null ? StrategyReportPanel.CloneTrade(trade, 538, '\u026D') : null;
                if (tradeClone == null)
                    continue;
                res.Add(tradeClone);
            }

            HedgeSettingsPanel3.SetStrategyFlags(StrategyHedgePanel.GetStrategySettings(strategy, 708, 697), bVerification, '\u02F3', '\u02C5');

            if (res.Count < 2)
            {
                Reset();
                chartAnalysis.Titles[1].Text = Resources.LookupString(1417207958, 2, 4, typeof(TradeFilters));
                return;
            }

            double dFeesTotal = 0;
            double dPLTotal = 0;
            double dCumulative = 0;

            // Recalculates the cloned list over all trades; the totals are filled by reference.
            TradeList.ReCalculate(res, ref dFeesTotal, ref dPLTotal, TradeSelection.ALL);

            try
            {
                // Updates are suspended so the chart is not repainted for every point added;
                // ResumeUpdates in finally runs even if a trade throws.
                seriesPL.Points.SuspendUpdates();
                seriesPL.Points.Clear();

                foreach (Trade oTrade in res)
                {
                    if (oTrade == null)
                        continue;

                    // The same two filters as the LINQ query are applied again to each clone.
                    if (HedgingSettingsPanel2.GetTradeCompletionReason(oTrade, 140, 163) == OrderCompletionReason.NONE)
                        continue;

                    if (FlickerFreeRichTextBox.GetTradeOrderSource(oTrade, '\u0171', 365) != OrderSource.MANUAL)
                        continue;

                    double dPL = HedgingSettingsPanel.GetRealizedValue(oTrade, 251, 142);
                    // A zero result adds no point and leaves the running total unchanged.
                    if (Math.Abs(dPL) < Double.Epsilon)
                        continue;

                    // Running total in fill order; for results 50, -20 and 30 the tooltips show
                    // cumulative values 50, 30 and 60.
                    dCumulative += dPL;

                    // Returns the index of the new point, which is used to fetch it back for
                    // labeling and coloring.
                    int dp = HedgingOptionsView.AddDataPointValue(seriesPL.Points, dPL, 241, '\u00BD');
                    DataPoint p = seriesPL.Points[dp];
                    if (p == null)
                        continue;

                    DateTime dtFilled = HedgeSettingsPanel.GetFilledDateTime(oTrade, 820, 880);
                    HedgeSettingsPanel.SetDataPointLabel(p, HedgeFrequencyControl.FormatDate(ref dtFilled, Resources.LookupString(1417207903, 2, 4, typeof(PerformanceChartPanel.XAxisUpdater)), '\u0356', 785), 2, 'X');
                    // Strictly positive results use positiveColor; negative ones use
                    // negativeColor. Each point gets the full color and a version at alpha 192.
                    if (dPL > 0)
                    {
                        HedgeFrequencyPanel2.ApplyPointColor(p, positiveColor, '\u0253', '\u0266');
                        HedgeFrequencyPanel2.ApplyPointColor(p, Color.FromArgb(192, positiveColor), '\u0016', ' ');
                    }
                    else
                    {
                        HedgeFrequencyPanel2.ApplyPointColor(p, negativeColor, '\u01C9', '\u01FC');
                        HedgeFrequencyPanel2.ApplyPointColor(p, Color.FromArgb(192, negativeColor), '\u01BD', '\u018B');
                    }
                    // The tag holds the tooltip text that chartAnalysis_MouseMove shows: the
                    // point's axis label, its own result and the running total, each in the chosen
                    // currency.
                    Resources.SetTag(p, HedgingSettingsPanel2.FormatString(
                        Resources.LookupString(1417207881, 14, 3, typeof(OptionsSettingsView)),
                        HedgeFrequencyControl.GetAxisLabel(p, 661, 723),
                        StrategySettingsPanel.FormatCurrency(dPL, currency, 270, '\u0122'),
                        StrategySettingsPanel.FormatCurrency(dCumulative, currency, 105, 'E'),
                        '\u0261', '\u0214'), '\u0376', 805);
                }
            }
            catch (Exception ex)
            {
                // An exception stops plotting of the remaining trades, but the finally block still
                // updates the total, titles and slider with the points added so far.
                HedgeFrequencyPanel.LogError(ControlHelpers.GetDefaultLogger(35, 'r'), ex, 549, 631);
            }
            finally
            {
                TradeStatisticsPanel.SetTextAndName(totalLabel, StrategySettingsPanel.FormatCurrency(dCumulative, currency, 415, '\u01B3'), '\u032F', '\u037B');
                if (dCumulative > 0)
                    totalLabel.ForeColor = positiveColor;
                else
                    totalLabel.ForeColor = negativeColor;

                // The security name replaces any earlier status text; it is overwritten again when
                // no point was added.
                chartAnalysis.Titles[1].Text = security.Name;
                chartAnalysis.ChartAreas[0].AxisY2.Title = string.Format(HedgeSettingsPanel3.LookupResourceText(1, 543690511, null, null), currency);

                seriesPL.Enabled = true;
                seriesPL.Points.ResumeUpdates();
                if (seriesPL.Points.Count < 1)
                    chartAnalysis.Titles[1].Text = Resources.LookupString(1417207955, 4, 1, typeof(HedgingSettingsPanel));

                // Read before Maximum changes: true when the slider's window currently ends at the
                // old maximum.
                bool bScrollToEnd = Math.Abs(master.Range.End - master.Maximum) < Double.Epsilon;

                master.Minimum = -1;
                // One spare slot on each side of the points; with 10 points the slider runs from
                // -1 to 11.
                master.Maximum = seriesPL.Points.Count + 1;

                if (initialized)
                {
                    // First redraw shows the last 20 slots; with 10 points the start would be 11 -
                    // 20 = -9, so it is clamped to -1 and the whole series shows.
                    double oldstart = master.Maximum - 20;
                    if (oldstart < master.Minimum)
                        oldstart = master.Minimum;

                    master.Range = new NRange1DD(oldstart, master.Maximum);
                }
                else if (bScrollToEnd)
                {
                    // When the window was already at the end, it stays anchored at its start and
                    // stretches to the new maximum, so newly added points come into view.
                    master.Range = new NRange1DD(master.Range.Begin, master.Maximum);
                }

                initialized = false;
            }
        }

        /// <summary>
        /// Disposes designer-created components before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion protected methods

        #region private methods
        /// <summary>
        /// Hides the series and moves the X cursor to a negative pixel position, which lies outside
        /// the visible chart.
        /// </summary>
        private void Reset()
        {
            seriesPL.Enabled = false;
            chartAnalysis.ChartAreas[0].CursorX.SetCursorPixelPosition(new PointF(-100, 0), true);
        }

        /// <summary>
        /// Computes Y bounds from the points between two indexes, clamped to the series, and
        /// applies them to the axis on the UI thread.
        /// </summary>
        private void UpdateYAxis(int startIndex, int endIndex)
        {
            if (seriesPL.Points.Count < 1)
                return;

            if (startIndex >= endIndex)
                return;

            // An end index past the last point is clamped to it, and a negative start becomes 0;
            // with 15 points and range 10..16 the loop covers indexes 10 to 14.
            int idxLast = endIndex >= seriesPL.Points.Count - 1 ? seriesPL.Points.Count - 1 : endIndex;
            int idxFirst = startIndex < 0 ? 0 : startIndex;

            // Start at opposite infinities so the first value read becomes both the minimum and
            // the maximum.
            double dLowY = Double.PositiveInfinity;
            double dHighY = Double.NegativeInfinity;

            for (int idx = idxFirst; idx <= idxLast; idx++)
            {
                DataPoint pt = seriesPL.Points[idx];
                if (pt == null || pt.YValues == null || pt.YValues.Length < 1 || pt.IsEmpty)
                    continue;

                double dValue = pt.YValues[0];

                if (dValue < dLowY)
                    dLowY = dValue;

                if (dValue > dHighY)
                    dHighY = dValue;
            }

            if (StrategyHedgePanel.IsValidHedgeValue(dLowY, 682, '\u02F3') || StrategyHedgePanel.IsValidHedgeValue(dHighY, 149, '\u00CC'))
            {
                dLowY = Double.NaN;
                dHighY = Double.NaN;
            }
            else
            {
                double dMagnitude = ControlHelpers.ComputeMaxValue(Math.Abs(dLowY), Math.Abs(dHighY), 255, '\u00F6');
                bool bSameSign = HedgeFrequencyPanel.GetSign(dLowY, 674, '\u02DC') == HedgeFrequencyPanel.GetSign(dHighY, 507, '\u0185');

                // All values above zero: the axis starts at 0 and its top is a rounded magnitude
                // with the high value's sign; for 5..30 the bottom is 0.
                if (bSameSign && dLowY > Double.Epsilon)
                {
                    dLowY = 0;
                    dHighY = HedgeFrequencyPanel.GetSign(dHighY, 912, '\u03EE') * StrategyReportPanel.RoundToNiceNumber(dMagnitude, true, '\u00E7', 240);
                }
                else if (bSameSign && dHighY < Double.Epsilon)
                {
                    dLowY = HedgeFrequencyPanel.GetSign(dLowY, 404, '\u01EA') * StrategyReportPanel.RoundToNiceNumber(dMagnitude, true, '\u01B2', 421);
                    dHighY = 0;
                }
                else
                {
                    dLowY = Math.Sign(dLowY) * calneVo.Extensions.NiceNumber(dMagnitude, true);
                    dHighY = Math.Sign(dHighY) * calneVo.Extensions.NiceNumber(dMagnitude, true);
                }
            }

            // The label format is scaled to the larger absolute bound.
            string labelFormat = calneVo.Extensions.ScaleString(Math.Max(Math.Abs(dLowY), Math.Abs(dHighY)), Resources.LookupString(1417207985, 12, 8, typeof(HedgeSettingsView.PredicateCache)), 1);

            // Axis changes are posted through BeginInvoke, so they run after the current event
            // handler returns, on the control's thread.
            BeginInvoke(new MethodInvoker(delegate
            {
                // Equal bounds would give an empty axis, so both become NaN, which lets the chart
                // choose its own bounds.
                if (Math.Abs(dLowY - dHighY) < Double.Epsilon)
                {
                    dLowY = Double.NaN;
                    dHighY = Double.NaN;
                }
                StrategyHedgePanel.SetAxisBound(HedgeFrequencyPanel.SelectAxis(chartAnalysis.ChartAreas[0], 628, '\u025B'), dLowY, 282, 307);
                HedgeFrequencyPanel.SelectAxis(chartAnalysis.ChartAreas[0], 227, '\u00CC').Maximum = dHighY;
                chartAnalysis.ChartAreas[0].AxisY2.LabelStyle.Format = labelFormat;
            }));
        }
        #endregion private methods

        #region event handlers
        /// <summary>
        /// Converts the slider's range into whole point indexes, rescales the Y axis to them and
        /// then sets the X axis window to the same span.
        /// </summary>
        private void master_RangeChanged(object sender, RangeSliderEventArgs e)
        {
            if (seriesPL.Points.Count < 1)
                return;

            // Casting to int truncates the range bounds, so a window of 3.7..12.9 covers indexes 3
            // to 12.
            int tweenStart = (int)HedgeSettingsPanel3.GetRangeSliderFromArgs(e, 855, 772).Range.Begin;
            int tweenEnd = (int)HedgeSettingsPanel3.GetRangeSliderFromArgs(e, 986, 905).Range.End;

            if (tweenStart < 0)
                tweenStart = 0;

            // An empty or reversed window leaves both axes as they are.
            if (tweenStart >= tweenEnd)
                return;

            UpdateYAxis(tweenStart, tweenEnd);
            BeginInvoke(new MethodInvoker(delegate
            {
                StrategyHedgePanel.SetAxisBound(chartAnalysis.ChartAreas[0].AxisX, tweenStart, 686, 647);
                chartAnalysis.ChartAreas[0].AxisX.Maximum = tweenEnd;
            }));
        }

        /// <summary>
        /// Focus is taken only when this control's form is the active form; WinForms sends wheel
        /// messages to the focused control, so the chart must hold focus to receive MouseWheel.
        /// </summary>
        private void chartAnalysis_MouseEnter(object sender, EventArgs e)
        {
            // Cleared first so that focus is not restored on leave if it was never taken here.
            log = null;
            if (Form.ActiveForm != FindForm())
                return;

            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                log = Control.FromHandle(focusedHandle);

            chartAnalysis.Focus();
        }

        private void chartAnalysis_MouseLeave(object sender, EventArgs e)
        {
            // Moves the X cursor out of view when the pointer leaves, then returns focus to the
            // control that had it before.
            chartAnalysis.ChartAreas[0].CursorX.SetCursorPixelPosition(new PointF(-100, 0), true);

            if (log != null)
                log.Focus();
        }

        /// <summary>
        /// Shows the tag of the data point under the pointer as a tooltip and hides the tooltip
        /// over anything else.
        /// </summary>
        private void chartAnalysis_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                Chart chart = sender as Chart;
                HitTestResult oResult = chart.HitTest(e.X, e.Y);

                object ch = oResult != null && oResult.ChartElementType == ChartElementType.DataPoint
                    ? oResult.Series.Points[oResult.PointIndex]
                    : null;

                if (ch == null || ch is DataPoint == false || (ch as DataPoint).Tag == null)
                {
                    // remove tooltip
                    toolTip.SetToolTip(chart, string.Empty);
                    toolTip.Active = false;
                    return;
                }

                string s1 = (ch as DataPoint).Tag.ToString();
                // The tooltip is reset only when its text changes, so moving within one point does
                // not restart it.
                if (s1 != toolTip.GetToolTip(chart))
                {
                    toolTip.SetToolTip(chart, s1);
                    toolTip.Active = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each 120 units of wheel delta move both ends of the slider window one slot; delta 240
        /// turns window 31..51 into 33..49, and -240 into 29..53.
        /// </summary>
        private void chartAnalysis_MouseWheel(object sender, MouseEventArgs e)
        {
            int mag = e.Delta / 120;
            int tweenStart = (int)master.Range.Begin;
            int tweenEnd = (int)master.Range.End;

            tweenStart += mag;
            tweenEnd -= mag;

            // The new window is clamped to the slider's Minimum and Maximum; a window that would
            // close or invert is ignored.
            if (tweenEnd > master.Maximum)
                tweenEnd = (int)master.Maximum;

            if (tweenStart < master.Minimum)
                tweenStart = (int)master.Minimum;

            if (tweenStart >= tweenEnd)
                return;

            master.Range = new NRange1DD(tweenStart, tweenEnd);
        }
        #endregion event handlers

        #region internal static methods
        /// <summary>
        /// Each static helper below wraps a single property read, write or method call; the key
        /// arguments play no part except where a switch uses them.
        /// </summary>
        internal static Form FindFormOf<T0>(T0 control, short key1, short key2) where T0 : Control
        {
            return control.FindForm();
        }

        internal static int GetMouseY<T0>(T0 e, char key1, int key2) where T0 : MouseEventArgs
        {
            return e.Y;
        }

        internal static void SetStripLineColor<T0>(T0 stripLine, Color color, char key1, short key2) where T0 : StripLine
        {
            stripLine.ForeColor = color;
        }

        internal static void SetControlLocation<T0>(T0 control, Point location, char key1, char key2) where T0 : Control
        {
            control.Location = location;
        }

        internal static void SetChartBorderColor<T0>(T0 chart, Color color, char key1, int key2) where T0 : Chart
        {
            chart.BorderlineColor = color;
        }

        internal static void SetSliderMinimum<T0>(T0 slider, double value, short key1, char key2) where T0 : NRangeSlider
        {
            slider.Minimum = value;
        }

        internal static bool FocusControl<T0>(T0 control, int key1, short key2) where T0 : Control
        {
            return control.Focus();
        }

        internal static ImageList.ImageCollection GetImageCollection(ImageList imageList, int key1, char key2)
        {
            return imageList.Images;
        }

        internal static Security FindSecurityById<T0>(T0 context, Guid id, char key1, int key2) where T0 : StrategyContext
        {
            return context.FindSecurity(id);
        }

        internal static void SetOptionThreshold<T0>(T0 option, double value, char key1, int key2) where T0 : Option
        {
            option.ThresholdOFF = value;
        }

        internal static Guid NewGuidOrDefault(int key1, char key2)
        {
            return Guid.NewGuid();
        }

        internal static void SetTickTimeout<T0>(T0 settings, long value, int key1, char key2) where T0 : galdaLio.Strategies.StrategySettings
        {
            settings.TickTimeout = value;
        }

        internal static void SetCornerType<T0>(T0 style, eCornerType cornerType, short key1, int key2) where T0 : ElementStyle
        {
            style.CornerType = cornerType;
        }

        internal static void SetDisplayFormat<T0, T1>(T0 input, T1 format, char key1, char key2) where T0 : NumericInputBase where T1 : class
        {
            input.DisplayFormat = (string)(object)format;
        }

        internal static ToolStripItemCollection GetToolStripItems<T0>(T0 toolStrip, int key1, char key2) where T0 : ToolStrip
        {
            return toolStrip.Items;
        }

        internal static void SetFormattingEnabled<T0>(T0 listControl, bool value, char key1, short key2) where T0 : ListControl
        {
            listControl.FormattingEnabled = value;
        }

        internal static ElementStyle GetCommandsStyle<T0>(T0 calendarItem, short key1, char key2) where T0 : MonthCalendarItem
        {
            return calendarItem.CommandsBackgroundStyle as ElementStyle;
        }

        internal static GridColumn GetGridColumn<T0, T1, T2>(T1 grid, T0 columnId, T2 panel, short key1, short key2) where T1 : beeSuperGrid where T2 : GridPanel
        {
            return (GridColumn)grid.GetColumnByID(columnId, panel);
        }

        internal static void SetTabOptions<T0>(T0 tabControl, bool value, char key1, char key2) where T0 : SuperTabControl
        {
            // The XOR of the two keys minus 93 picks which tab control property receives the
            // value; any other result sets nothing.
            switch ((key2 ^ key1) - 93)
            {
                case 0:
                    tabControl.CloseButtonOnTabsAlwaysDisplayed = value;
                    break;
                case 1:
                    tabControl.ReorderTabsEnabled = value;
                    break;
            }
        }

        internal static void SetItemBorder<T0>(T0 style, eBorderType border, short key1, short key2) where T0 : ItemStyle
        {
            style.Border = border;
        }

        internal static int GetControlWidth<T0>(T0 control, char key1, short key2) where T0 : Control
        {
            return control.Width;
        }

        internal static void SetSplitterColors<T0>(T0 splitter, eColorSchemePart part, short key1, short key2) where T0 : ExpandableSplitter
        {
            // The XOR of the two keys minus 68 picks one of four splitter color scheme parts; any
            // other result sets nothing.
            switch ((key2 ^ key1) - 68)
            {
                case 0:
                    splitter.BackColor2SchemePart = part;
                    break;
                case 1:
                    splitter.ExpandFillColorSchemePart = part;
                    break;
                case 2:
                    splitter.HotBackColorSchemePart = part;
                    break;
                case 3:
                    splitter.HotExpandFillColorSchemePart = part;
                    break;
            }
        }
        #endregion internal static methods

        #region nested types
        /// <summary>
        /// Holds the predicates and sort key used by the trade query in INT_FullRedraw, exposed as
        /// methods of one shared instance.
        /// </summary>
        internal sealed class TradeFilters
        {
            public static readonly TradeFilters Instance = new TradeFilters();

            internal bool IsManualOrder(Trade trade)
            {
                return FlickerFreeRichTextBox.GetTradeOrderSource(trade, '\u01D7', 459) == OrderSource.MANUAL;
            }

            internal bool HasCompletionReason(Trade trade)
            {
                return HedgingSettingsPanel2.GetTradeCompletionReason(trade, 546, 525) != OrderCompletionReason.NONE;
            }

            /// <summary>
            /// Sort key: trades are ordered by their fill date.
            /// </summary>
            internal DateTime GetTradeDate(Trade trade)
            {
                return HedgeSettingsPanel.GetFilledDateTime(trade, 122, 62);
            }
        }
        #endregion nested types
    }
}
