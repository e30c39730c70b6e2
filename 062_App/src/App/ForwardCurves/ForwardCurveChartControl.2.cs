/*
 * Keeps the forward-curve prediction chart in step with curve generation, and prints it. Binding a
 * ForwardCurve or GeneratorCurve moves the generation event handlers onto the new source. The
 * start handler clears the series and parks the strips off-scale, and the complete handler
 * rebuilds the series and restores the expiry strip from the offset saved at start. Chart-touching
 * methods compare the current thread with mainThreadId and otherwise rerun on the control's thread
 * through a blocking Invoke.
 */
using beeUI;
using DataFeed;
using IxroLio.WhatIf;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace App.ForwardCurves
{
    /// <summary>
    /// Interfaccia utente di previsione dell'andamento dei parametri presenti
    /// nel manager in base all'analisi delle specifiche curve forward.
    /// </summary>
    internal sealed partial class ForwardCurveChartControl : UserControl
    {
        /// <summary>
        /// Undoes what the start handler hid: re-enables both series, restores the cursor strip
        /// from state.cursorStripOffset and restores the expiry strip from savedIntervalOffset.
        /// </summary>
        public void UpdateChartLayout()
        {
            if (!IsDisposed)
            {
                if (mainThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    {
                        // Nasconde il titolo
                        state.chartPrediction.Titles[1].Visible = false;
                        if (state.historySeries != null)
                            state.historySeries.Enabled = true;
                        if (curveSeries != null)
                            curveSeries.Enabled = true;
                        // Ripristina la posizione del cursore
                        if (state.cursorStrip != null)
                            state.cursorStrip.IntervalOffset = state.cursorStripOffset;
                        // Ripristina l'etichetta relativa al confine dell'area storica e prevista
                        if (expiryStrip != null)
                            expiryStrip.IntervalOffset = savedIntervalOffset;
                        // Rinfresca la matrice, cancellando lo sfondo grafico
                        state.chartPrediction.Invalidate();
                    }
                }
                else
                {
                    // Off the UI thread this runs RunSecondPass synchronously on the control's
                    // thread instead of repeating the steps above.
                    MethodInvoker mi = new MethodInvoker(RunSecondPass);

                    Invoke(mi);

                    return;
                }
            }
        }
        #region Event Handlers & Private Methods
        /// <summary>
        /// Page bounds arrive in hundredths of an inch, and the chart is painted into that
        /// rectangle after it is converted to device pixels.
        /// </summary>
        private void PrintChart(object sender, PrintPageEventArgs e)
        {
            Rectangle rect;
            int Diff;

            Diff = 0;
            rect = e.PageBounds;
            rect.X = rect.Y + Diff;
            rect.X = rect.Y - Diff;

            // Scaling by DPI/100 turns hundredths of an inch into pixels, for example a width of
            // 850 at 600 DPI becomes 5100 pixels, and bounds already in Pixel units are used
            // unchanged.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                rect.X = (int)(rect.X * (e.Graphics.DpiX / 100f));
                rect.Y = (int)(rect.Y * (e.Graphics.DpiY / 100f));
                rect.Width = (int)(rect.Width * (e.Graphics.DpiX / 100f));
                rect.Height = (int)(rect.Height * (e.Graphics.DpiY / 100f));
            }

            state.chartPrediction.Printing.PrintPaint(e.Graphics, rect);
        }

        /// <summary>
        /// A null argument only detaches the handler: the old reference stays in state and
        /// manipulatingPreview is left unchanged.
        /// </summary>
        private void BindGenerator(GeneratorCurve generator)
        {
            if (state.curveForwardGenerator != null)
                state.curveForwardGenerator.OnGenerateComplete -= new EventHandler<EventArgs>(HandleGenerateComplete);
            if (generator != null)
            {
                state.curveForwardGenerator = generator;
                state.curveForwardGenerator.OnGenerateComplete += new EventHandler<EventArgs>(HandleGenerateComplete);
                state.manipulatingPreview = false;
            }
        }
        #endregion

        /// <summary>
        /// A null argument returns after detaching, so the old forwardCurve reference is kept
        /// without subscriptions.
        /// </summary>
        private void BindForwardCurve(ForwardCurve data)
        {
            if (forwardCurve != null)
            {
                forwardCurve.OnGenerateStart -= HandleGenerateStart;
                forwardCurve.OnGenerateComplete -= HandleGenerateComplete;
            }

            if (data == null) return;

            forwardCurve = data;
            forwardCurve.OnGenerateComplete += HandleGenerateComplete;
            forwardCurve.OnGenerateStart += HandleGenerateStart;

            state.manipulatingPreview = false;

            // The flag turns true at the first valid, non-null segment whose periodicity is not
            // Ticks, so segments [Ticks, Daily] stop at the second one, while empty, null or
            // all-tick lists leave it false.
            if (forwardCurve.Segments != null)
            {
                foreach (var segment in forwardCurve.Segments)
                {
                    if (((ForwardCurveSegment)segment) == null)
                        continue;

                    if (!((ForwardCurveSegment)segment).IsValid)
                        continue;

                    if (((ForwardCurveSegment)segment).TimeFrame.Periodicity != Periodicity.Ticks)
                    {
                        state.manipulatingPreview = true;

                        break;
                    }
                }
            }
        }

        private void HandleGenerateStart(object sender, EventArgs e)
        {
            if (!IsDisposed)
            {
                if (mainThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    // Mostra il titolo
                    state.chartPrediction.Titles[1].Text = "";
                    state.chartPrediction.Titles[1].Visible = true;
                    if (state.historySeries != null)
                        state.historySeries.Points.Clear();
                    if (curveSeries != null)
                        curveSeries.Points.Clear();
                    // A negative-infinity offset pushes the strip off the axis and hides it
                    // without removing it, and unlike the expiry offset this one is not saved
                    // here.
                    if (state.cursorStrip != null)
                        state.cursorStrip.IntervalOffset = double.NegativeInfinity;
                    // Nasconde l'etichetta relativa al confine dell'area storica e prevista
                    if (expiryStrip != null)
                    {
                        // Salvare comunque l'ultima posizione
                        savedIntervalOffset = expiryStrip.IntervalOffset;
                        expiryStrip.IntervalOffset = double.NegativeInfinity;
                    }
                    // Rinfresca la matrice, cancellando lo sfondo grafico
                    state.chartPrediction.Invalidate();
                }
                else
                {
                    // Reenters this handler on the control's thread with the same arguments, and
                    // the raising thread waits until the chart is reset.
                    MethodInvoker mi = new MethodInvoker(delegate { HandleGenerateStart(sender, e); });

                    Invoke(mi);

                    return;
                }
            }
        }

        /// <summary>
        /// Both the curve and the generator raise this event, and savedIntervalOffset holds the
        /// value from the last start, or its earlier value if no start came first.
        /// </summary>
        private void HandleGenerateComplete(object sender, EventArgs e)
        {
            if (!IsDisposed)
            {
                if (mainThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    // Nasconde il titolo
                    state.chartPrediction.Titles[1].Visible = false;
                    RebuildCurveSeries();
                    if (expiryStrip != null)
                        expiryStrip.IntervalOffset = savedIntervalOffset;
                    // Rinfresca la matrice, cancellando lo sfondo grafico
                    state.chartPrediction.Invalidate();
                    // With no bound curve the chart is still redrawn, but the adapted-timeframe
                    // warning is skipped.
                    if (forwardCurve == null) return;
                    if (forwardCurve.AdaptedTimeframe)
                        beeDialogs.ShowTaskMessage(Resources.WarningMessage, Resources.ErrorMessage, true, null);
                }
                else
                {
                    // The generation thread waits here until the rebuild and redraw finish on the
                    // UI thread.
                    MethodInvoker mi = new MethodInvoker(delegate { HandleGenerateComplete(sender, e); });

                    Invoke(mi);

                    return;
                }
            }
        }
    }
}
