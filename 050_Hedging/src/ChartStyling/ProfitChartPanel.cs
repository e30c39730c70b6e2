/*
 * Draws a bar chart of profit per closed trade for one security in a strategy, with a footer
 * showing the running total and a range slider that pans and zooms the X axis. INT_FullRedraw
 * filters and clones the security's trades, recalculates them, and fills the single series with
 * one point per non-zero realized profit, ordered by fill time. The slider, the mouse wheel and
 * mSlider_RangeChanged share the slider range as the visible window. m_UpdateSubsetCharts rescales
 * the secondary Y axis to the points inside that window. The constructor must run
 * InitializeComponent before any colors are applied, because it restyles the chart elements that
 * method creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar.Metro.ColorTables;

using IxroLio.UI;
using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;
using IxroLio.Hedging.Views;

namespace ChartStyling
{
    internal sealed class ProfitChartPanel : AbstractPartControl
    {
        /// <summary>
        /// True until the first full redraw reaches its finally block; early returns for missing
        /// data leave it set, so the initial slider window is applied only once a series has really
        /// been built.
        /// </summary>
        private bool mFirstLoad;
        /// <summary>
        /// Colour for bars and the total when profit is positive; it is chosen by canvas brightness
        /// in the constructor.
        /// </summary>
        private System.Drawing.Color mRedishForeColor;
        /// <summary>
        /// Colour for bars and the total when profit is zero or negative.
        /// </summary>
        private System.Drawing.Color mGrayishForeColor;
        private Chart mChart;
        private Nevron.UI.WinForm.Controls.NHRangeSlider mSlider;
        private beeUI.beeTableLayoutPanel mFooterLayout;
        private System.Windows.Forms.Label mTotalLabel;
        private System.Windows.Forms.ToolTip mToolTip;
        private DevComponents.DotNetBar.PanelEx mPanel;
        /// <summary>
        /// Holds the security, series, footer panel, caption label, component container and the
        /// control to refocus, all shared by the methods below.
        /// </summary>
        private TradeChartPanel.ChartPanelControls mControls;

        /// <summary>
        /// Win32 call that returns the handle of the window that has keyboard focus on the calling
        /// thread, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// Hidden from the designer so that no security value is serialized into the form layout.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public galdaLio.Security SelectedSecurity
        {
            get
            {
                return mControls.Security;
            }
            set
            {
                mControls.Security = value;

                // Only flags that a full rebuild is needed; the series is not touched here, and
                // its contents change only when INT_FullRedraw runs.
                this.m_fullRedrawRequired = true;
            }
        }

        public ProfitChartPanel()
        {
            mControls = new TradeChartPanel.ChartPanelControls();
            mFirstLoad = true;

            mRedishForeColor = SecuritiesPanel.GetStatusColor('ǖ', 436);
            mGrayishForeColor = ViewBase.GetShadeColor('ͼ', 793);

            // The controls must exist before the styling calls and before Series[0] is read below.
            InitializeComponent();

            ctlSubviewSettings.LightCharts(this.mChart, 987, 952);
            ctlSubviewSettings.LightRangeSlider(this.mSlider, '¶', '\u008A');

            // The only series added in InitializeComponent; every later method reads and writes
            // points through this reference.
            mControls.Series = this.mChart.Series[0];

            this.mChart.MouseEnter += new EventHandler(this.mChart_MouseEnter);
            this.mChart.MouseLeave += new EventHandler(this.mChart_MouseLeave);
            this.mChart.MouseWheel += new MouseEventHandler(this.mChart_MouseWheel);

            MetroColorGeneratorParameters colorParameters = ctlViewHedging.GetMetroParameters(504, 'ǅ');
            // The returned value is compared with 127 below; above that, the first colour of each
            // pair is used throughout.
            int alpha = ctlSubviewSettings.GetBrightness(colorParameters.CanvasColor, 393, 416);

            Color foreColor = alpha > 127 ? SecuritiesPanel.GetStatusColor('Ņ', 289) : SecuritiesPanel.GetStatusColor('ǣ', 384);
            Color subForeColor = alpha > 127 ? ViewBase.GetShadeColor('̞', 889) : ViewBase.GetShadeColor('Ȼ', 605);

            mRedishForeColor = alpha > 127 ? SecuritiesPanel.GetStatusColor('̸', 861) : SecuritiesPanel.GetStatusColor('Ç', 165);
            mGrayishForeColor = alpha > 127 ? SecuritiesPanel.GetStatusColor('ë', 141) : ViewBase.GetShadeColor('\u000B', 110);

            colorParameters = ctlViewHedging.GetMetroParameters(233, 'Ô');
            this.mChart.BackColor = colorParameters.CanvasColor;

            colorParameters = ctlViewHedging.GetMetroParameters(239, 'Ò');
            this.mChart.BackSecondaryColor = colorParameters.CanvasColor;

            colorParameters = ctlViewHedging.GetMetroParameters(732, 'ˡ');
            mControls.FooterPanel.BackColor = colorParameters.CanvasColor;

            // Restyles every title, legend, axis and series so that the colours set in
            // InitializeComponent are replaced by the ones chosen above.
            foreach (Title title in this.mChart.Titles)
            {
                if (title != null)
                {
                    title.ForeColor = foreColor;
                }
            }

            // Titles[1] is the large middle-left title used for status messages and the security
            // name, so it is drawn mostly transparent: alpha 64 on bright canvases and 32
            // otherwise.
            this.mChart.Titles[1].ForeColor = alpha > 127 ? Color.FromArgb(64, foreColor) : Color.FromArgb(32, foreColor);

            Axis[] axes = this.mChart.ChartAreas[0].Axes;

            for (int idx = 0; idx < axes.Length; ++idx)
            {
                Axis axis = axes[idx];

                if (axis == null)
                {
                    continue;
                }

                axis.LineColor = foreColor;
                axis.LabelStyle.ForeColor = foreColor;
                axis.TitleForeColor = foreColor;
                axis.MajorTickMark.LineColor = foreColor;
                axis.MajorGrid.LineColor = subForeColor;
            }

            foreach (Legend legend in this.mChart.Legends)
            {
                if (legend != null)
                {
                    legend.ForeColor = foreColor;
                    legend.TitleForeColor = foreColor;
                }
            }

            foreach (Series series in this.mChart.Series)
            {
                if (series != null)
                {
                    series.BorderColor = foreColor;
                    series.LabelForeColor = foreColor;
                }
            }

            // Styles the first strip line on the secondary Y axis, which is the axis the series is
            // plotted against.
            this.mChart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = foreColor;
            this.mChart.ChartAreas[0].AxisY2.StripLines[0].BackColor = foreColor;
            this.mChart.ChartAreas[0].AxisY2.StripLines[0].ForeColor = foreColor;
        }

        protected override void INT_AutoSize()
        {
            // Turns auto-sizing off on every call, so this panel keeps the size its container
            // gives it.
            this.m_autoSize = false;
        }

        /// <summary>
        /// Left empty; all chart content is built in INT_FullRedraw.
        /// </summary>
        protected override void INT_Redraw()
        {
        }

        /// <summary>
        /// Each failed check clears the chart and shows a looked-up message in Titles[1] instead of
        /// plotting, so a missing strategy, settings, security or trade list never reaches the
        /// point-building code.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            // validate ...
            if (this.strategy == null
                || StrategySettingsView.GetStrategySettings(this.strategy, '˜', 729) == null
                || mControls.Security == null
                || PriceChartControl.GetTrades(mControls.Security, 'Ƹ', 480) == null
                || PriceChartControl.GetTrades(mControls.Security, 'ȱ', 617).Trades == null)
            {
                ClearChart();
                this.mChart.Titles[1].Text = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 3, 313717250);
                return;
            }
            // The security must belong to the current strategy; otherwise trades from a different
            // strategy would be plotted.
            if (this.strategy.Securities == null || this.strategy.Securities.Contains(mControls.Security) == false)
            {
                ClearChart();
                this.mChart.Titles[1].Text = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 2, 313717251);
                return;
            }

            // Keeps only trades whose order source is Manual and whose completion reason is not
            // None, sorted by fill time so that point index order matches time order.
            List<galdaLio.Trade> sqTrades = PriceChartControl.GetTrades(mControls.Security, 'Æ', 158).Trades
                .Where(trade => ctlSettingsWizardSecurities.GetOrderSource(trade, 170, '\u0083') == galdaLio.OrderSource.Manual)
                .Where(trade => StrategyGridView.GetCompletionReason(trade, 370, 347) != galdaLio.OrderCompletionReason.None)
                .OrderBy(trade => PriceChartControl.GetFilledDateTime(trade, 'ɵ', 542))
                .ToList();

            // At least two qualifying trades are required before anything is drawn.
            if (sqTrades == null || sqTrades.Count < 2)
            {
                ClearChart();
                this.mChart.Titles[1].Text = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 2, 313717251);
                return;
            }

            // Falls back to the security's own text as the currency, and replaces it with the
            // exchange currency when the security has a strategy with exchange info.
            string currency = StrategySettingsView.ReadSecurityText(mControls.Security, 276, 344);

            if (StrategySettingsView.GetSecurityStrategy(mControls.Security, 896, 'Ό') != null
                && ctlSettingsWizardOrders.GetExchangeInfo(StrategySettingsView.GetSecurityStrategy(mControls.Security, 573, 'ȱ'), 'ô', 241) != null)
            {
                currency = ctlSettingsWizardSecurities.GetCurrency(
                    ctlSettingsWizardOrders.GetExchangeInfo(StrategySettingsView.GetSecurityStrategy(mControls.Security, 503, 'ǻ'), '\u0081', 132), 275, 343);
            }

            // The current settings flag is saved, set to false while the trades are cloned, and
            // restored to the saved value afterwards.
            bool previousFlag = HedgeModePanel.ReadSettingFlag(StrategySettingsView.GetStrategySettings(this.strategy, 'Ç', 194), 912, 'Ϊ');
            PortfolioChartControl.ApplyStrategyFlags(StrategySettingsView.GetStrategySettings(this.strategy, 'ƙ', 412), false, 198, 164);

            List<galdaLio.Trade> eClones = new List<galdaLio.Trade>();

            foreach (galdaLio.Trade eTrade in sqTrades)
            {
                // Null trades are skipped and only non-null clones are kept, so eClones can be
                // shorter than sqTrades.
                galdaLio.Trade eClone = eTrade == null ? null : PortfolioChartControl.CloneTrade(eTrade, 834, 829);

                if (eClone is galdaLio.Trade)
                {
                    eClones.Add(eClone);
                }
            }

            PortfolioChartControl.ApplyStrategyFlags(StrategySettingsView.GetStrategySettings(this.strategy, 'ĭ', 296), previousFlag, 995, 897);

            // Cloning can drop trades, so the two-trade minimum is checked again on the clones.
            if (eClones.Count < 2)
            {
                ClearChart();
                this.mChart.Titles[1].Text = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 4, 313717253);
                return;
            }

            double realized = 0d;
            double unrealized = 0d;
            double total = 0d;

            // Recalculates the cloned trades, which gives them the realized values read by
            // GetRealizedValue in the loop below.
            galdaLio.TradeList.ReCalculate(eClones, ref realized, ref unrealized, galdaLio.TradeSelection.All);

            try
            {
                // Updates are suspended so that the whole batch of points is added before the
                // chart repaints; the finally block resumes them.
                mControls.Series.Points.SuspendUpdates();
                mControls.Series.Points.Clear();

                foreach (galdaLio.Trade eTrade in eClones)
                {
                    if (eTrade == null)
                    {
                        continue;
                    }
                    // Repeats the source and completion filters on the clones, so only trades that
                    // still qualify after cloning are plotted.
                    if (StrategyGridView.GetCompletionReason(eTrade, 502, 479) == galdaLio.OrderCompletionReason.None)
                    {
                        continue;
                    }
                    if (ctlSettingsWizardSecurities.GetOrderSource(eTrade, 373, 'Ŝ') != galdaLio.OrderSource.Manual)
                    {
                        continue;
                    }

                    double profit = SecuritiesPanel.GetRealizedValue(eTrade, '̡', 800);

                    // Zero-profit trades get no bar and do not advance the X index. For profits
                    // 100, -40, 0 and 25 the chart gets three bars, with running totals 100, 60
                    // and 85.
                    if (Math.Abs(profit) < double.Epsilon)
                    {
                        continue;
                    }

                    total += profit;

                    // AddY places the point at the next X index, so X is the trade's position in
                    // fill order, not its time; the date is shown only as the axis label.
                    int index = mControls.Series.Points.AddY(profit);
                    DataPoint point = mControls.Series.Points[index];

                    if (point == null)
                    {
                        continue;
                    }

                    DateTime filled = PriceChartControl.GetFilledDateTime(eTrade, 'τ', 943);
                    point.AxisLabel = filled.ToString(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 1, 313717449));

                    // Strictly positive profit uses the first colour, and zero or negative profit
                    // the second; bars are filled at alpha 192 over an opaque border.
                    if (profit > 0d)
                    {
                        point.BorderColor = mRedishForeColor;
                        point.Color = Color.FromArgb(192, mRedishForeColor);
                    }
                    else
                    {
                        point.BorderColor = mGrayishForeColor;
                        point.Color = Color.FromArgb(192, mGrayishForeColor);
                    }

                    // The tooltip text is stored on the point's Tag and shown by mChart_MouseMove;
                    // it combines the date label, this trade's profit and the running total up to
                    // this trade.
                    point.Tag = string.Format(
                        HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 0, 313717465),
                        point.AxisLabel,
                        calneVo.Extensions.ToCurrencyString(profit, currency),
                        calneVo.Extensions.ToCurrencyString(total, currency));
                }
            }
            catch (Exception e)
            {
                ctlViewHedging.LogException(LogFactory.GetLogger('Σ', 994), e, '̯', 830);
            }
            finally
            {
                // Runs even when point building failed part way, so the footer shows the total of
                // whatever was added; a total of exactly zero takes the second colour.
                this.mTotalLabel.Text = calneVo.Extensions.ToCurrencyString(total, currency);
                this.mTotalLabel.ForeColor = total > 0d ? mRedishForeColor : mGrayishForeColor;

                this.mChart.Titles[1].Text = mControls.Security.Name;
                this.mChart.ChartAreas[0].AxisY2.Title = string.Format(ResourceStrings.GetString(680421164, null, 2), currency);

                // Re-enables the series that ClearChart disables on the early-return paths.
                mControls.Series.Enabled = true;
                mControls.Series.Points.ResumeUpdates();

                // If every trade had zero profit, no bars exist and the title shows a message
                // instead of the security name.
                if (mControls.Series.Points.Count < 1)
                {
                    this.mChart.Titles[1].Text = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 4, 313717253);
                }

                // Must be read before Maximum changes below; it records whether the user's window
                // was pinned to the right end of the slider.
                bool atEnd = Math.Abs(this.mSlider.Range.End - this.mSlider.Maximum) < double.Epsilon;

                this.mSlider.Minimum = -1d;
                // The slider spans one position beyond each end of the point indices. With 50
                // points, the range is -1 to 51.
                this.mSlider.Maximum = (double)(mControls.Series.Points.Count + 1);

                if (mFirstLoad)
                {
                    // On the first load the window shows the last 20 positions. With 50 points it
                    // is 31 to 51; with 10 points, 11 - 20 = -9 is clamped to -1, so every point
                    // is shown.
                    double begin = this.mSlider.Maximum - 20d;

                    if (begin < this.mSlider.Minimum)
                    {
                        begin = this.mSlider.Minimum;
                    }

                    this.mSlider.Range = new Nevron.GraphicsCore.NRange1DD(begin, this.mSlider.Maximum);
                }
                else if (atEnd)
                {
                    // A window that was at the right end stays there, so newly added trades come
                    // into view; any other window keeps its begin and end unchanged.
                    this.mSlider.Range = new Nevron.GraphicsCore.NRange1DD(this.mSlider.Range.Begin, this.mSlider.Maximum);
                }

                mFirstLoad = false;
            }
        }

        private void ClearChart()
        {
            mControls.Series.Enabled = false;
            // Moves the X cursor to a pixel far left of the plot area so that no cursor line is
            // shown; mChart_MouseLeave uses the same position.
            this.mChart.ChartAreas[0].CursorX.SetCursorPixelPosition(new PointF(-100f, 0f), true);
        }

        /// <summary>
        /// Turns the slider window into an index window. It rescales the Y axis to the visible
        /// points first, then posts the X axis limits to the message loop so they are applied after
        /// this handler returns.
        /// </summary>
        private void mSlider_RangeChanged(object sender, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e)
        {
            if (mControls.Series.Points.Count < 1)
            {
                return;
            }

            // The double range is truncated to int, so a begin of 3.7 becomes 3.
            int begin = (int)StaticInitializer.GetRangeSlider(e, 578, 628).Range.Begin;
            int end = (int)StaticInitializer.GetRangeSlider(e, 951, 897).Range.End;

            // The slider minimum is -1, but no point has a negative index, so begin is clamped to
            // 0; an empty or inverted window leaves the axes unchanged.
            if (begin < 0)
            {
                begin = 0;
            }
            if (begin >= end)
            {
                return;
            }

            this.m_UpdateSubsetCharts(begin, end);

            this.BeginInvoke(new MethodInvoker(() =>
            {
                this.mChart.ChartAreas[0].AxisX.Minimum = begin;
                this.mChart.ChartAreas[0].AxisX.Maximum = end;
            }));
        }

        /// <summary>
        /// Finds the smallest and largest Y value among points minimum through maximum, clamped to
        /// the existing indices. It then sets secondary Y axis limits that include zero and are
        /// rounded with NiceNumber, and sets a label format scaled to the larger magnitude.
        /// </summary>
        private void m_UpdateSubsetCharts(int minimum, int maximum)
        {
            if (mControls.Series.Points.Count < 1)
            {
                return;
            }
            if (minimum >= maximum)
            {
                return;
            }

            // maximum can reach Count + 1 from the slider, so the last index is clamped to Count -
            // 1.
            int last = maximum >= mControls.Series.Points.Count - 1 ? mControls.Series.Points.Count - 1 : maximum;
            int first = minimum < 0 ? 0 : minimum;

            double minimumValue = double.PositiveInfinity;
            double maximumValue = double.NegativeInfinity;

            for (int idx = first; idx <= last; ++idx)
            {
                DataPoint point = mControls.Series.Points[idx];

                // Null points, empty points and points without Y values are skipped; if all are
                // skipped, the extremes stay infinite.
                if (point == null || point.YValues == null || point.YValues.Length < 1 || point.IsEmpty)
                {
                    continue;
                }

                double value = point.YValues[0];

                if (value < minimumValue)
                {
                    minimumValue = value;
                }
                if (value > maximumValue)
                {
                    maximumValue = value;
                }
            }

            // With no usable points, both limits become NaN, which lets the chart choose the axis
            // bounds itself.
            if (double.IsInfinity(minimumValue) || double.IsInfinity(maximumValue))
            {
                minimumValue = double.NaN;
                maximumValue = double.NaN;
            }
            else
            {
                double range = Math.Max(Math.Abs(minimumValue), Math.Abs(maximumValue));

                // When the signs differ, both limits use the same magnitude so that zero sits in
                // the middle. With values from -30 to 80, the range is 80 and the limits are
                // -NiceNumber(80) and +NiceNumber(80). A minimum of exactly 0 has sign 0, so the
                // lower limit becomes 0.
                if (Math.Sign(minimumValue) != Math.Sign(maximumValue))
                {
                    minimumValue = Math.Sign(minimumValue) * calneVo.Extensions.NiceNumber(range, true);
                    maximumValue = Math.Sign(maximumValue) * calneVo.Extensions.NiceNumber(range, true);
                }
                else
                {
                    // When all values are positive, the axis starts at zero. With values from 5 to
                    // 40, the limits are 0 and NiceNumber(40).
                    if (minimumValue > double.Epsilon)
                    {
                        minimumValue = 0d;
                        maximumValue = Math.Sign(maximumValue) * calneVo.Extensions.NiceNumber(range, true);
                    }
                    // When all values are negative, the axis ends at zero and the lower limit is
                    // the rounded magnitude with a negative sign.
                    if (maximumValue < double.Epsilon)
                    {
                        minimumValue = Math.Sign(minimumValue) * calneVo.Extensions.NiceNumber(range, true);
                        maximumValue = 0d;
                    }
                }
            }

            string labelFormat = calneVo.Extensions.ScaleString(
                Math.Max(Math.Abs(minimumValue), Math.Abs(maximumValue)),
                HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 3, 313717289),
                1);

            // The axis is updated through BeginInvoke, so the new limits are applied from the
            // message loop after the current event has finished.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                // Equal limits would give an axis with no height, so both are reset to NaN and
                // automatic scaling is used instead.
                if (Math.Abs(minimumValue - maximumValue) < double.Epsilon)
                {
                    minimumValue = double.NaN;
                    maximumValue = double.NaN;
                }

                this.mChart.ChartAreas[0].AxisY2.Minimum = minimumValue;
                this.mChart.ChartAreas[0].AxisY2.Maximum = maximumValue;
                this.mChart.ChartAreas[0].AxisY2.LabelStyle.Format = labelFormat;
            }));
        }

        /// <summary>
        /// Remembers which control had focus, but only while this panel's form is the active form,
        /// and then focuses the chart. The mouse wheel sends its messages to the focused control,
        /// so this lets mChart_MouseWheel receive them.
        /// </summary>
        private void mChart_MouseEnter(object sender, EventArgs e)
        {
            // Cleared first, so that a control remembered on an earlier entry is not refocused on
            // leave when nothing was captured this time.
            mControls.FocusedControl = null;

            if (Form.ActiveForm != this.FindForm())
            {
                return;
            }

            IntPtr handle = GetFocus();

            if (handle != IntPtr.Zero)
            {
                mControls.FocusedControl = Control.FromHandle(handle);
            }

            this.mChart.Focus();
        }

        /// <summary>
        /// Hides the cursor line and gives focus back to the control that held it when the mouse
        /// entered, if one was recorded.
        /// </summary>
        private void mChart_MouseLeave(object sender, EventArgs e)
        {
            this.mChart.ChartAreas[0].CursorX.SetCursorPixelPosition(new PointF(-100f, 0f), true);

            if (mControls.FocusedControl != null)
            {
                mControls.FocusedControl.Focus();
            }
        }

        /// <summary>
        /// Each wheel notch of 120 moves both ends of the slider window inward by one (zoom in),
        /// and a negative delta moves them outward. Delta 120 turns 10 to 30 into 11 to 29; delta
        /// -240 turns it into 8 to 32, clamped to the slider limits.
        /// </summary>
        private void mChart_MouseWheel(object sender, MouseEventArgs e)
        {
            // Integer division drops partial notches, so a delta below 120 in size gives a step of
            // 0 and no change.
            int step = e.Delta / 120;
            int begin = (int)this.mSlider.Range.Begin;
            int end = (int)this.mSlider.Range.End;

            begin += step;
            end -= step;

            if (end > this.mSlider.Maximum)
            {
                end = (int)this.mSlider.Maximum;
            }
            if (begin < this.mSlider.Minimum)
            {
                begin = (int)this.mSlider.Minimum;
            }
            // A window that would collapse or invert is ignored, which stops zooming at one
            // position wide.
            if (begin < end)
            {
                this.mSlider.Range = new Nevron.GraphicsCore.NRange1DD((double)begin, (double)end);
            }
        }

        /// <summary>
        /// Shows the Tag text of the data point under the cursor as a tooltip, and turns the
        /// tooltip off over anything else.
        /// </summary>
        private void mChart_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                Chart chart = sender as Chart;
                HitTestResult hit = chart.HitTest(e.X, e.Y);

                if (hit == null || hit.ChartElementType != ChartElementType.DataPoint)
                {
                    this.mToolTip.SetToolTip(chart, string.Empty);
                    this.mToolTip.Active = false;
                    return;
                }

                DataPoint point = hit.Series.Points[hit.PointIndex];

                if (point == null || point.Tag == null)
                {
                    this.mToolTip.SetToolTip(chart, string.Empty);
                    this.mToolTip.Active = false;
                    return;
                }

                string text = point.Tag.ToString();

                // The tooltip is set only when its text changes, so moving within one bar does not
                // restart the tooltip on each mouse event.
                if (text != this.mToolTip.GetToolTip(chart))
                {
                    this.mToolTip.SetToolTip(chart, text);
                    this.mToolTip.Active = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The component container owns the tooltip created in InitializeComponent, so disposing
        /// the container also releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mControls.Components != null)
            {
                mControls.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the chart, its single area, strip line, series and three titles, the footer with
        /// caption and total labels split into two 50% columns, and the range slider. Inside
        /// mPanel, the chart fills the space while the footer and slider dock to the bottom.
        /// Series[0] is plotted against the secondary Y axis, and Titles[1] is the large
        /// translucent status title. Colours set here are defaults that the constructor replaces.
        /// </summary>
        private void InitializeComponent()
        {
            mControls.Components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            StripLine stripLine1 = new StripLine();
            Series series1 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            Title title3 = new Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfitChartPanel));
            this.mChart = new Chart();
            mControls.FooterPanel = new System.Windows.Forms.Panel();
            this.mFooterLayout = new beeUI.beeTableLayoutPanel();
            mControls.CaptionLabel = new System.Windows.Forms.Label();
            this.mTotalLabel = new System.Windows.Forms.Label();
            this.mSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.mToolTip = new System.Windows.Forms.ToolTip(mControls.Components);
            this.mPanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.mChart)).BeginInit();
            mControls.FooterPanel.SuspendLayout();
            this.mFooterLayout.SuspendLayout();
            this.mPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mChart
            // 
            this.mChart.BackColor = Color.FromArgb(40, 40, 40);
            this.mChart.BackGradientStyle = GradientStyle.TopBottom;
            this.mChart.BackSecondaryColor = Color.FromArgb(26, 26, 26);
            this.mChart.BorderlineColor = Color.Empty;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new Font(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 5, 313717291), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = SecuritiesPanel.GetStatusColor('Ͽ', 924);
            chartArea1.AxisX.LineColor = SecuritiesPanel.GetStatusColor('ˇ', 676);
            chartArea1.AxisX.MajorGrid.LineColor = Color.FromArgb(60, 60, 60);
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = SecuritiesPanel.GetStatusColor('Ġ', 323);
            chartArea1.AxisX.TitleFont = new Font(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 0, 313717294), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.TitleForeColor = SecuritiesPanel.GetStatusColor('ϛ', 952);
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new Font(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 2, 313717292), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = SecuritiesPanel.GetStatusColor('̛', 888);
            chartArea1.AxisY2.LineColor = SecuritiesPanel.GetStatusColor('ϰ', 915);
            chartArea1.AxisY2.MajorGrid.LineColor = Color.FromArgb(60, 60, 60);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = SecuritiesPanel.GetStatusColor('ƃ', 480);
            stripLine1.BackColor = SecuritiesPanel.GetStatusColor('ɢ', 513);
            stripLine1.BorderColor = SecuritiesPanel.GetStatusColor('ä', 135);
            chartArea1.AxisY2.StripLines.Add(stripLine1);
            chartArea1.AxisY2.TextOrientation = TextOrientation.Rotated270;
            chartArea1.AxisY2.Title = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 8, 313717507);
            chartArea1.AxisY2.TitleFont = new Font(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 3, 313717293), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.TitleForeColor = SecuritiesPanel.GetStatusColor('̴', 855);
            chartArea1.BackColor = SecuritiesPanel.GetStatusColor('ǩ', 385);
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = SecuritiesPanel.GetStatusColor('̦', 846);
            chartArea1.CursorX.LineColor = SecuritiesPanel.GetStatusColor('ƿ', 476);
            chartArea1.Name = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 7, 313717322);
            this.mChart.ChartAreas.Add(chartArea1);
            this.mChart.Dock = DockStyle.Fill;
            this.mChart.Location = new Point(0, 0);
            this.mChart.Name = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 2, 313717526);
            series1.BorderColor = SecuritiesPanel.GetStatusColor('Ι', 1019);
            series1.ChartArea = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 2, 313717327);
            series1.Color = Color.FromArgb(196, 152, 251, 152);
            series1.Font = new Font(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 8, 313717286), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series1.IsValueShownAsLabel = true;
            series1.LabelForeColor = SecuritiesPanel.GetStatusColor('Ƿ', 404);
            series1.LabelFormat = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 7, 313717293);
            series1.Name = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 6, 313717337);
            series1.YAxisType = AxisType.Secondary;
            this.mChart.Series.Add(series1);
            this.mChart.Size = new Size(1109, 477);
            this.mChart.TabIndex = 2;
            this.mChart.Text = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 3, 313717354);
            title1.Alignment = ContentAlignment.BottomLeft;
            title1.DockedToChartArea = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 2, 313717327);
            title1.Docking = Docking.Bottom;
            title1.Font = new Font(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 6, 313717288), 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = SecuritiesPanel.GetStatusColor('ƃ', 480);
            title1.Name = ResourceStrings.GetString(680421283, null, 6);
            title1.Text = ResourceStrings.GetString(680421291, null, 1);
            title2.Alignment = ContentAlignment.MiddleLeft;
            title2.DockedToChartArea = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 7, 313717322);
            title2.Font = new Font(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 8, 313717286), 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = Color.FromArgb(32, 255, 255, 255);
            title2.Name = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 2, 313717362);
            title2.Text = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 7, 313717372);
            title3.Font = new Font(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 1, 313717295), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = SecuritiesPanel.GetStatusColor('Ɂ', 546);
            title3.Name = ResourceStrings.GetString(680421343, null, 3);
            title3.Text = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 5, 313717533);
            this.mChart.Titles.Add(title1);
            this.mChart.Titles.Add(title2);
            this.mChart.Titles.Add(title3);
            this.mChart.MouseMove += new MouseEventHandler(this.mChart_MouseMove);
            // 
            // FooterPanel
            // 
            mControls.FooterPanel.BackColor = Color.FromArgb(26, 26, 26);
            mControls.FooterPanel.Controls.Add(this.mFooterLayout);
            mControls.FooterPanel.Dock = DockStyle.Bottom;
            mControls.FooterPanel.Location = new Point(0, 477);
            mControls.FooterPanel.Name = ResourceStrings.GetString(680421212, null, 3);
            mControls.FooterPanel.Size = new Size(1109, 26);
            mControls.FooterPanel.TabIndex = 3;
            // 
            // mFooterLayout
            // 
            this.mFooterLayout.BackColor = SecuritiesPanel.GetStatusColor('̟', 887);
            this.mFooterLayout.ColumnCount = 2;
            this.mFooterLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.mFooterLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.mFooterLayout.Controls.Add(mControls.CaptionLabel, 0, 0);
            this.mFooterLayout.Controls.Add(this.mTotalLabel, 1, 0);
            this.mFooterLayout.Dock = DockStyle.Fill;
            this.mFooterLayout.Location = new Point(0, 0);
            this.mFooterLayout.Name = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 5, 313717546);
            this.mFooterLayout.RowCount = 1;
            this.mFooterLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.mFooterLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.mFooterLayout.Size = new Size(1109, 26);
            this.mFooterLayout.TabIndex = 0;
            // 
            // CaptionLabel
            // 
            mControls.CaptionLabel.AutoSize = true;
            mControls.CaptionLabel.Dock = DockStyle.Fill;
            mControls.CaptionLabel.Location = new Point(3, 0);
            mControls.CaptionLabel.Name = ResourceStrings.GetString(680421215, null, 7);
            mControls.CaptionLabel.Size = new Size(548, 26);
            mControls.CaptionLabel.TabIndex = 0;
            mControls.CaptionLabel.Text = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 2, 313717552);
            mControls.CaptionLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // mTotalLabel
            // 
            this.mTotalLabel.AutoSize = true;
            this.mTotalLabel.Dock = DockStyle.Fill;
            this.mTotalLabel.Location = new Point(557, 0);
            this.mTotalLabel.Name = ResourceStrings.GetString(680421186, null, 7);
            this.mTotalLabel.Size = new Size(549, 26);
            this.mTotalLabel.TabIndex = 1;
            this.mTotalLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // mSlider
            // 
            this.mSlider.Dock = DockStyle.Bottom;
            this.mSlider.LargeChange = 10D;
            this.mSlider.Location = new Point(0, 503);
            this.mSlider.Maximum = 100D;
            this.mSlider.Minimum = 0D;
            this.mSlider.MinimumSize = new Size(34, 17);
            this.mSlider.Name = ResourceStrings.GetString(680421196, null, 2);
            this.mSlider.Range = ((Nevron.GraphicsCore.NRange1DD)(resources.GetObject(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 0, 313717582))));
            this.mSlider.Size = new Size(1109, 17);
            this.mSlider.SmallChange = 1D;
            this.mSlider.TabIndex = 0;
            this.mSlider.Text = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 1, 313717427);
            this.mSlider.Value = 0D;
            this.mSlider.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.mSlider_RangeChanged);
            // 
            // mPanel
            // 
            this.mPanel.CanvasColor = Color.Empty;
            this.mPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mPanel.Controls.Add(this.mChart);
            this.mPanel.Controls.Add(mControls.FooterPanel);
            this.mPanel.Controls.Add(this.mSlider);
            this.mPanel.DisabledBackColor = Color.Empty;
            this.mPanel.Dock = DockStyle.Fill;
            this.mPanel.Location = new Point(0, 0);
            this.mPanel.Name = HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 7, 313717599);
            this.mPanel.Size = new Size(1109, 520);
            this.mPanel.Style.Alignment = StringAlignment.Center;
            this.mPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mPanel.Style.GradientAngle = 90;
            this.mPanel.TabIndex = 4;
            // 
            // ProfitChartPanel
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mPanel);
            this.Font = new Font(HedgeModePanel.LookupText(null, typeof(ProfitChartPanel), 2, 313717292), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = ResourceStrings.GetString(680421197, null, 7);
            this.Size = new Size(1109, 520);
            ((System.ComponentModel.ISupportInitialize)(this.mChart)).EndInit();
            mControls.FooterPanel.ResumeLayout(false);
            this.mFooterLayout.ResumeLayout(false);
            this.mFooterLayout.PerformLayout();
            this.mPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
