/*
 * Manages the chart's preview while a generator or forward curve is generating. Binding a curve
 * subscribes HandleGenerateStart and HandleGenerateComplete to its events. On start, the chart
 * shows a status title, clears its points and parks the strip offsets at negative infinity, saving
 * the preview strip's offset in previewModel.Spread. On complete, or on RefreshChartSeries, the
 * title is hidden and the offsets are restored, so Spread is only meaningful after a start. Every
 * handler checks uiThreadId and re-posts itself to the UI thread when raised elsewhere.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using IxroLio.WhatIf;
using IxroLio.WhatIf.Resources;

namespace ForwardTestUi
{
    internal sealed partial class ChartStyleHelper : UserControl
    {
        /// <summary>
        /// Periodicity that a valid forward segment must map to for BindForwardCurve to turn
        /// preview labels on.
        /// </summary>
        private const Periodicity LabelledPeriodicity = Periodicity.Daily;

        /// <summary>
        /// Undoes HandleGenerateStart: hides the status title, re-enables both series and moves the
        /// strips back to _minOffset and the saved previewModel.Spread.
        /// </summary>
        public void RefreshChartSeries()
        {
            if (IsDisposed)
            {
                return;
            }

            // Curve events may fire on worker threads, so chart members are only touched on the
            // thread recorded in uiThreadId.
            if (uiThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                // Posts InvokeSecondAction to the UI thread and returns without changing the chart
                // from this thread.
                InvokeOnControl<Control, Delegate>(this, new MethodInvoker(InvokeSecondAction), 'Ψ', 953);
                return;
            }

            chart.Titles[1].Visible = false;

            if (priceSeries != null)
            {
                priceSeries.Enabled = true;
            }

            if (previewModel.ChartSeries != null)
            {
                previewModel.ChartSeries.Enabled = true;
            }

            if (stripLine != null)
            {
                stripLine.IntervalOffset = _minOffset;
            }

            if (previewModel.Strip != null)
            {
                previewModel.Strip.IntervalOffset = previewModel.Spread;
            }

            chart.Invalidate();
        }

        private void PrintChart(object sender, PrintPageEventArgs e)
        {
            Rectangle bounds = e.MarginBounds;

            // MarginBounds is in hundredths of an inch, so a page unit other than Pixel is
            // switched to pixels and the bounds are scaled by DPI/100; at 600 DPI a 100-unit (one
            // inch) margin becomes 600 pixels.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                bounds.X = (int)(bounds.X * (e.Graphics.DpiX / 100f));
                bounds.Y = (int)(bounds.Y * (e.Graphics.DpiY / 100f));
                bounds.Width = (int)(bounds.Width * (e.Graphics.DpiX / 100f));
                bounds.Height = (int)(bounds.Height * (e.Graphics.DpiY / 100f));
            }

            chart.Printing.PrintPaint(e.Graphics, bounds);
        }

        private void BindGeneratorCurve(GeneratorCurve curve)
        {
            if (previewModel.Generator != null)
            {
                // Detaches from the previous curve first so it stops driving this chart; a null
                // curve only detaches, and previewModel.Generator keeps its old reference.
                previewModel.Generator.OnGenerateComplete -= new EventHandler<EventArgs>(HandleGenerateComplete);
            }

            if (curve == null)
            {
                return;
            }

            previewModel.Generator = curve;
            previewModel.Generator.OnGenerateComplete += new EventHandler<EventArgs>(HandleGenerateComplete);
            previewModel.ShowLabels = false;
        }

        private void BindForwardCurve(ForwardCurve curve)
        {
            if (previewModel.Forward != null)
            {
                previewModel.Forward.OnGenerateComplete -= new EventHandler<EventArgs>(HandleGenerateComplete);
                previewModel.Forward.OnGenerateStart -= new EventHandler<EventArgs>(HandleGenerateStart);
            }

            if (curve == null)
            {
                return;
            }

            previewModel.Forward = curve;
            previewModel.Forward.OnGenerateComplete += new EventHandler<EventArgs>(HandleGenerateComplete);
            previewModel.Forward.OnGenerateStart += new EventHandler<EventArgs>(HandleGenerateStart);
            // Labels default to off and are turned on only when a segment qualifies.
            previewModel.ShowLabels = false;

            if (curve.Segments == null)
            {
                return;
            }

            foreach (ForwardCurveSegment segment in curve.Segments)
            {
                if (segment == null || !segment.IsValid)
                {
                    continue;
                }

                // The first valid segment whose timeframe maps to LabelledPeriodicity enables
                // labels; the remaining segments are skipped.
                if (ctlForwardTest.GetPeriodicity<PeriodicityPair>(segment.TimeFrame, 'ǎ', 426) == LabelledPeriodicity)
                {
                    previewModel.ShowLabels = true;
                    break;
                }
            }
        }

        private void HandleGenerateStart(object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            if (uiThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                // Re-invokes this handler with the same sender and args on the UI thread.
                InvokeOnControl<Control, Delegate>(this, new MethodInvoker(() => HandleGenerateStart(sender, e)), 'P', 65);
                return;
            }

            chart.Titles[1].Text = ctlGeneratorPreview.ResolveString(null, 7, 128550234);
            chart.Titles[1].Visible = true;

            if (priceSeries != null)
            {
                priceSeries.Points.Clear();
            }

            if (previewModel.ChartSeries != null)
            {
                previewModel.ChartSeries.Points.Clear();
            }

            if (stripLine != null)
            {
                // Parks the strip at negative infinity while points are cleared and regenerated.
                stripLine.IntervalOffset = double.NegativeInfinity;
            }

            if (previewModel.Strip != null)
            {
                // Saves the preview strip's offset before parking it, because
                // HandleGenerateComplete and RefreshChartSeries restore from Spread.
                previewModel.Spread = previewModel.Strip.IntervalOffset;
                previewModel.Strip.IntervalOffset = double.NegativeInfinity;
            }

            chart.Invalidate();
        }

        private void HandleGenerateComplete(object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            if (uiThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                InvokeOnControl<Control, Delegate>(this, new MethodInvoker(() => HandleGenerateComplete(sender, e)), 'ǁ', 464);
                return;
            }

            chart.Titles[1].Visible = false;
            // RebindSeries runs before the strip offset is restored and the chart is invalidated,
            // so the repaint shows the regenerated series.
            RebindSeries();
            // As in the other restore paths, the strip is only restored when one is assigned.
            if (previewModel.Strip != null)
            {
                previewModel.Strip.IntervalOffset = previewModel.Spread;
            }
            chart.Invalidate();

            // The message is shown only for a bound forward curve that reports AdaptedTimeframe,
            // after the chart has been redrawn.
            if (previewModel.Forward != null && previewModel.Forward.AdaptedTimeframe)
            {
                beeUI.beeDialogs.ShowTaskMessage(ctlGeneratorPreview.GetLocalizedTitle(), ctlGeneratorPreview.GetLocalizedText(), true, null);
            }
        }
    }
}
