/*
 * A chart control's interaction layer for values plotted by strike. Expiry selection and hover,
 * drag and redraw state live in a shared chartState object, and changing the selection only sets a
 * flag asking for a full redraw. Event subscriptions are kept in delegate fields that are updated
 * without locks. Wheel input shifts the strike range by one strike step per notch, a left press on
 * the chart body starts a drag, and clearing resets the hover index, the strike line and the
 * labels.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.UI;
using Nevron.GraphicsCore;

namespace IxroLio.OpenInterest.Charts;

public partial class CtlDistribution : AbstractPartControl
{
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public OptionChainTradingClassExpirySelection SelectedExpiry
    {
        get
        {
            return chartState.Selection;
        }
        set
        {
            // Assigning an equal selection returns early, so it does not set the full-redraw flag.
            if (Equals(chartState.Selection, value))
            {
                return;
            }

            chartState.Selection = value;
            m_fullRedrawRequired = true;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public override StrategyContext Strategy
    {
        get
        {
            return base.Strategy;
        }
        set
        {
            ApplyStrategy(value);
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool HasCrosshair
    {
        get
        {
            return isDirty;
        }
        set
        {
            // Turning this off also hides both labels and clears the chart state below.
            isDirty = value;
            labelViewOpenInterest.Visible = value;
            labelFilterStrategies.Visible = value;
            if (!value)
            {
                ClearChart();
            }
        }
    }

    public event EventHandler OnOpenSettings
    {
        add
        {
            AddEventHandler(ref beginHandler, value);
        }
        remove
        {
            RemoveEventHandler(ref beginHandler, value);
        }
    }

    public event EventHandler OnUpdateDataFromMarket
    {
        add
        {
            AddEventHandler(ref chartClickHandler, value);
        }
        remove
        {
            RemoveEventHandler(ref chartClickHandler, value);
        }
    }

    public event EventHandler OnClearData
    {
        add
        {
            AddEventHandler(ref chartState.RefreshHandler, value);
        }
        remove
        {
            RemoveEventHandler(ref chartState.RefreshHandler, value);
        }
    }

    public event EventHandler OnExport
    {
        add
        {
            AddEventHandler(ref exportHandler, value);
        }
        remove
        {
            RemoveEventHandler(ref exportHandler, value);
        }
    }

    /// <summary>
    /// Compare-and-swap loop: if another thread replaced the field between the read and the
    /// exchange, CompareExchange returns that newer delegate and the combine is retried on it.
    /// Combining with a null field simply yields the new handler.
    /// </summary>
    private static void AddEventHandler(ref EventHandler field, EventHandler value)
    {
        EventHandler current = field;
        EventHandler previous;
        do
        {
            previous = current;
            EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
            current = Interlocked.CompareExchange(ref field, combined, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same retry loop as AddEventHandler. Delegate.Remove yields null once the last handler is
    /// gone, which leaves the event with no subscribers.
    /// </summary>
    private static void RemoveEventHandler(ref EventHandler field, EventHandler value)
    {
        EventHandler current = field;
        EventHandler previous;
        do
        {
            previous = current;
            EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
            current = Interlocked.CompareExchange(ref field, remaining, previous);
        }
        while (current != previous);
    }

    private void HandleMouseWheel(object? e, MouseEventArgs m)
    {
        // One wheel notch reports 120, so this counts notches. Integer division drops partial
        // deltas, for example 60 becomes 0, which leads to a zero shift.
        int delta = m.Delta / 120;
        double step = chartState.MinStrikeDistance;
        // If the stored minimum strike distance is unusable, the step falls back to the smallest
        // gap between neighbouring strikes. For strikes 100, 105 and 110 the step is 5, and one
        // notch up calls UpdateStrikeRange(5, -5, true).
        if (double.IsNaN(step) || double.IsInfinity(step) || step < double.Epsilon)
        {
            step = double.PositiveInfinity;
            for (int i = 1; i < strikeValues.Count; i++)
            {
                double gap = strikeValues[i] - strikeValues[i - 1];
                step = Math.Min(step, gap);
            }
        }

        // With fewer than two strikes the step can stay infinite, so no range update is made.
        if (strikeValues.Count > 1)
        {
            UpdateStrikeRange(step * delta, step * -delta, true);
        }
    }

    private void HandleChartMouseDown(object? e, MouseEventArgs m)
    {
        if (m.Button != MouseButtons.Left)
        {
            return;
        }

        HitTestResult hit = chartGex.HitTest(m.X, m.Y);
        if (hit == null)
        {
            return;
        }

        // Only these element types start a drag; a press anywhere else, such as on an axis, is
        // ignored. The start X is kept in pixels.
        switch (hit.ChartElementType)
        {
            case ChartElementType.Title:
            case ChartElementType.PlottingArea:
            case ChartElementType.Gridlines:
            case ChartElementType.DataPoint:
                chartState.IsDragging = true;
                chartState.DragStartX = m.X;
                break;
        }
    }

    public void ResetZoom()
    {
        // The flag is cleared while the slider is reset to its full extent and then set back to
        // true, whatever it was before.
        isRangeUpdating = false;
        rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
        isRangeUpdating = true;
        // NaN bounds make the X axis scale automatically again.
        chartGex.ChartAreas[0].AxisX.Minimum = double.NaN;
        chartGex.ChartAreas[0].AxisX.Maximum = double.NaN;
        chartGex.ResetAutoValues();
        chartGex.Refresh();
    }

    private void DisposeRefreshTimer(object? e)
    {
        // Invoke on a disposed control throws, so a timer tick that arrives during or after
        // disposal does nothing.
        if (IsDisposed || Disposing)
        {
            return;
        }

        // Change with Infinite for both times stops further ticks without disposing the timer.
        refreshTimer?.Change(Timeout.Infinite, Timeout.Infinite);
        base.Invoke(new MethodInvoker(ResetChartStyle));
    }

    private void AddStrikeLine()
    {
        borderStrip = new StripLine();
        borderStrip.BorderWidth = 1;
        borderStrip.BorderDashStyle = ChartDashStyle.Solid;
        // The line starts at negative infinity, which is the same offset ClearChart restores.
        borderStrip.IntervalOffset = double.NegativeInfinity;
        chartGex.ChartAreas[0].AxisX.StripLines.Add(borderStrip);
    }

    private void ClearChart()
    {
        // When called off the UI thread, this marshals ReloadData to the UI thread and returns
        // without running the reset below.
        if (base.InvokeRequired)
        {
            base.Invoke(new MethodInvoker(ReloadData));
            return;
        }

        chartState.HoverIndex = -1;

        if (borderStrip != null)
        {
            borderStrip.IntervalOffset = double.NegativeInfinity;
        }

        labelViewOpenInterest.Text = string.Empty;
        labelFilterStrategies.Text = string.Empty;
    }
}
