/*
 * Handles mouse-wheel zooming, the start of a drag and focus for the payoff chart's X axis.
 * GetXAxisExtent reads the current bounds from anchorX and chartView.MaxX, falls back to
 * CalcAutoSizeXAxis, and rejects unusable ranges. HandleMouseDrag narrows or widens that range and
 * stores it at once. It then restarts a one-shot 100 ms timer, so a burst of wheel events reaches
 * the axis only through the last timer. OnDragTimer writes the bounds to the chart on the GUI
 * thread; from any other thread it parks the tuple in chartView.PendingMouseMove and posts a
 * window message. BeginMouseDrag records the starting extent for a left-button drag, and
 * ResetDisplay clears the drag flag.
 */
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.Payoff.Forms;
using IxroLio.Tools;
using IxroLio.UI;
using Support;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Axis = System.Windows.Forms.DataVisualization.Charting.Axis;

namespace IxroLio.Payoff.Controls;

public partial class ctlSimplePayoff : AbstractPartControl
{
    protected void CalcAutoSizeXAxis(ref double xmin, ref double xmax)
    {
        // With a strategy whose payoff data exists, the lower bound comes from that data and the
        // upper from strategy.Payoff.XMax; otherwise control falls through to the fixed 0.05 to 1
        // range.
        switch (strategy)
        {
            case null:
                break;
            default:
                if (ctlXHistoryRiskReward.GetPayoffData(strategy, '9', '\u0019') == null)
                    break;
                xmin = (ctlXHistoryRiskReward.GetPayoffData(strategy, '\u02F9', '\u02D9')).XMin;
                xmax = strategy.Payoff.XMax;
                return;
        }

        xmin = 0.05;
        xmax = 1;
    }

    protected bool GetXAxisExtent(ref double xmin, ref double xmax, bool logError = false)
    {
        // The incoming ref values are ignored; the extent always starts from the stored anchor and
        // chart maximum.
        xmin = this.anchorX;
        xmax = this.chartView.MaxX;

        if (ColorSettingsPanel.IsNaNValue(xmin, '\u0265', 525) || ColorSettingsPanel.IsNaNValue(xmax, '\u0329', 833))
            CalcAutoSizeXAxis(ref xmin, ref xmax);

        if (ColorSettingsPanel.IsNaNValue(xmin, '\u0229', 577) || ColorSettingsPanel.IsNaNValue(xmax, '\u0130', 344))
        {
            if (logError)
                IxroLio.Payoff.Resources.ctlXHistoryRiskReward.LogMessage<object, Logger>(ctlChartsCompound.GetLogger(451, '\u01AC'), "invalid min X", '\u03CA', 939);
            return false;
        }

        if (IxroLio.Payoff.Resources.ctlSimplePayoff.IsInfiniteValue(xmin, 100, 'H') || IxroLio.Payoff.Resources.ctlSimplePayoff.IsInfiniteValue(xmax, 608, '\u024C'))
        {
            if (logError)
                IxroLio.Payoff.Resources.ctlXHistoryRiskReward.LogMessage<object, Logger>(ctlChartsCompound.GetLogger(941, '\u03C2'), "invalid max X", '\u022F', 590);
            return false;
        }

        // Rejects a bound that is effectively zero or a range that is empty or inverted; 0.05 to 1
        // passes.
        if ((Math.Abs(xmin) < double.Epsilon) || (Math.Abs(xmax) < double.Epsilon) || xmax <= xmin)
        {
            if (logError)
                Logger.Iceberg.Error("max X is lower than min X");
            return false;
        }

        return true;
    }

    private void HandleFocusRefresh(object sender, EventArgs e)
    {
        try
        {
            // Cleared first, so it stays null unless this control's form is active and a native
            // window holds focus.
            this.hostControl = null;
            Form activeForm = ctlPayoffTemplateGammaExposure.GetActiveForm(118, 60);
            if (activeForm == ctlComparisonPayoff.FindParentForm<Control>(this, '\u02A4', '\u02C6'))
            {
                IntPtr focused = GetFocus();
                if (ctlPayoffTemplateGammaExposure.AreHandlesDifferent(focused, IntPtr.Zero, 786, '\u0312'))
                    this.hostControl = frmComparisonPayoffSettings.FindControlByHandle(focused, 402, 450);
            }
            ((Control)this.chartView.Chart).Focus();
        }
        catch (Exception ex)
        {
            Logger.Iceberg.Error(ex);
        }
    }

    private void ResetDisplay(object sender, EventArgs e)
    {
        try
        {
            UpdateAxes();
            this.chartView.IntervalModificationAllowed = false;
            // Only passes on a control saved by HandleFocusRefresh.
            if (this.hostControl != null)
                ctlPortfolioHistoryDataColors.IsControlUsable<Control>(this.hostControl, '\t', 127);
        }
        catch (Exception ex)
        {
            ctlChartsCompound.GetLogger(736, '\u028F').Error(ex);
        }
    }

    private void HandleMouseDrag(object sender, MouseEventArgs e)
    {
        // Divides by 120, one standard wheel notch in Windows Forms, so a positive coef narrows
        // the range and a negative one widens it.
        double coef = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetMouseDelta<MouseEventArgs>(e, 971, 981) / 120d;
        double minDefLimit = this.anchorX;
        double maxDefLimit = this.chartView.MaxX;
        if (!GetXAxisExtent(ref minDefLimit, ref maxDefLimit, true))
            return;
        // Each notch moves each bound by 1/70 of the width: for 0.05 to 1 and coef 1 the step is
        // 0.95/70 ≈ 0.01357, giving about 0.0636 to 0.9864.
        double xStepScale = (maxDefLimit - minDefLimit) * coef / 35d / 2d;
        minDefLimit += xStepScale;
        // Keeps the lower bound positive, since GetXAxisExtent rejects a bound near zero.
        if (minDefLimit < 1E-10)
            minDefLimit = 1E-10;
        maxDefLimit -= xStepScale;
        this.anchorX = minDefLimit;
        this.chartView.MaxX = maxDefLimit;
        Tuple<MouseEventArgs, double, double> zoomArgs = new Tuple<MouseEventArgs, double, double>(e, minDefLimit, maxDefLimit);
        if (this.chartView.DragTimer != null)
            ColorSettingsPanel.DisposeObject<System.Threading.Timer>(this.chartView.DragTimer, 990, 941);

        // Due time 100 ms with period -1 fires once; disposing the old timer first means only the
        // latest wheel position is applied.
        this.chartView.DragTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.OnDragTimer), zoomArgs, 100, -1);
    }

    private void OnDragTimer(object s)
    {
        if (ctlPayoffTemplateOpenInterest.IsControlDisposed<Control>(this, 540, '\u022D'))
            return;

        Tuple<MouseEventArgs, double, double> tuple = s as Tuple<MouseEventArgs, double, double>;
        if (tuple == null || tuple.Item1 == null)
            return;

        if (m_guiThreadID != ctlXHistoryRiskReward.GetManagedThreadId(ctlXHistoryRiskReward.GetCurrentThread(57, 63), 810, '\u0332'))
        {
            // Timer callbacks run on a pool thread, so the chart is not touched here.
            this.chartView.PendingMouseMove.Set(tuple);
            IxroLio.Payoff.Resources.ctlXHistoryRiskReward.PostWindowMessage(HWND, 1029u, IntPtr.Zero, IntPtr.Zero, 334, 293);
            return;
        }

        if (this.chartView.DragTimer != null)
        {
            ColorSettingsPanel.DisposeObject<System.Threading.Timer>(this.chartView.DragTimer, 688, 707);
            this.chartView.DragTimer = null;
        }

        // Skips ranges 1E-10 wide or less, and NaN bounds, because the comparison is then false.
        if (!(tuple.Item3 - tuple.Item2 > 1E-10))
            return;

        Axis axis = PayoffTemplateSettings.GetChartAreas<Chart>(this.chartView.Chart, '\u0362', '\u0373')[0].AxisX;
        // Which bound is written first flips with the wheel direction.
        if (tuple.Item1.Delta >= 0)
        {
            OpenInterestPayoffPanel.SetAxisRange<Axis>(axis, tuple.Item2, 142, 242);
            axis.Maximum = tuple.Item3;
        }
        else
        {
            axis.Maximum = tuple.Item3;
            OpenInterestPayoffPanel.SetAxisRange<Axis>(axis, tuple.Item2, 142, 242);
        }

        INT_FullRedraw();
        this.chartView.RedrawSignal.Set();
        Support.AddOrUpdate(this, 1, Callbacks.Instance.IncrementAlternate);
        // Marks that a full redraw is still required after the immediate one.
        m_fullRedrawRequired = true;
    }

    private void BeginMouseDrag(object sender, MouseEventArgs e)
    {
        // Only the left button enables interval modification; ResetDisplay switches it off again.
        this.chartView.IntervalModificationAllowed = PayoffSettingsControl.GetMouseButton<MouseEventArgs>(e, '\u01AF', '\u01C4') == MouseButtons.Left;

        if (!this.chartView.IntervalModificationAllowed)
            return;

        this.sampleCount = PayoffTemplateSettings.GetMouseX<MouseEventArgs>(e, 316, 354);
        this.axisMinimum = this.ChartData.GetPayment();
        this.axisMaximum = this.ChartData.GetDetailAmount();

        // Reset to NaN first, so a failed extent check leaves no stale values from an earlier
        // drag.
        this.chartView.RangePinValue = double.NaN;
        this.priceStep = double.NaN;
        double xStepMin = this.anchorX;
        double xStepMax = this.chartView.MaxX;
        if (!GetXAxisExtent(ref xStepMin, ref xStepMax, false))
            return;
        this.chartView.RangePinValue = xStepMin;
        this.priceStep = xStepMax;
    }

}
