/*
 * Hosts the teardown, message handling and redraw logic of a chart control that shows strategy
 * data. Event handlers and WndProc only raise m_fullRedrawRequired or run work on the control's
 * thread. INT_FullRedraw refreshes the tooltip and timer interval, and INT_Redraw drains queued
 * items into a chart series and tints the second chart area. Dispose unsubscribes from the
 * strategy, releases helpers and clears the queue and shared fields.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using calneVo;
using galdaLio;
using galdaLio.Underlyings;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Tools;
using IxroLio.UI;
using StrategyContext = galdaLio.Strategies.StrategyContext;
using PayoffResources = IxroLio.Payoff.Resources;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when called from Dispose(), not from the finalizer; the
            // base class is always called afterwards.
            if (disposing)
            {
                ႠႠႰ<Timer>(ႣႠ, false, 'ʄ', 657);
                // The pending queue is emptied here only when this test passes; the later loop
                // empties it in every case before the field is nulled.
                if (frmComparisonPayoffSettings.ႤႠ(cp.Ⴓ, Guid.Empty, 'ǀ', 425))
                {
                    PayoffResources.ctlCombinedPayoff.ႥႠ(cp.Ⴓ, 'Ɛ', 500);
                    cp.Ⴓ = Guid.Empty;
                    while (ႰႳ.Count > 0)
                    {
                        ႰႳ.TryDequeue(out _);
                    }
                }

                if (Ⴅ != null)
                {
                    InfoBarData.ႨႣ<DpdCalculator>(Ⴅ, '¸', 'ó');
                    Ⴅ = null;
                }

                if (strategy != null)
                {
                    // Handlers are detached before strategy is nulled, since afterwards the
                    // reference needed to remove them is gone.
                    strategy.OnSecurityAdded -= _virtualPayoff;
                    strategy.OnMainUnderlyingChanged -= OnMainUnderlyingChanged;
                    strategy = null;
                }

                if (cp.Ⴜ != null)
                {
                    PayoffResources.ctlCombinedPayoff.ႠႨ<System.Threading.WaitHandle>(cp.Ⴜ, 'F', 'd');
                    cp.Ⴜ = null;
                }

                if (cp.ႳႼ != null)
                {
                    frmComparisonPayoffSettings.ႤႥ<TriggerLevelsCalculator>(cp.ႳႼ, 'ω', 897);
                    cp.ႳႼ = null;
                }

                // Each field is set to null even when it was already null, so a second Dispose
                // call skips these blocks.
                if (Ⴐ != null)
                {
                    Ⴐ.Dispose();
                }

                Ⴐ = null;
                if (Ⴍ != null)
                {
                    Ⴍ.Dispose();
                }

                Ⴍ = null;
                if (cp.ႰႥ != null)
                {
                    cp.ႰႥ.Dispose();
                    cp.ႰႥ = null;
                }

                cp.Ⴐ = null;
                cp.Ⴗ = null;
                if (ႰႳ != null)
                {
                    while (ႰႳ.TryDequeue(out _))
                    {
                    }
                }

                ႰႳ = null;
                cp.ႳႷ = null;
                ႭႤ = null;
                ႭႭ = null;
            }

            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // The codes 1025 to 1029 are WM_USER (1024) plus 1 to 5; any other message goes on to
            // base.WndProc.
            switch (m.Msg)
            {
                case 1025:
                    ႷႨ();
                    return;
                case 1026:
                    // The value from Set(null) is used only when it has the expected tuple shape;
                    // otherwise the message is ignored.
                    var dpdResult = Ⴗ.Set(null) as Tuple<ConcurrentDictionary<double, double>, ConcurrentDictionary<double, double>, double>;
                    if (dpdResult != null)
                    {
                        ႭႭႠ(dpdResult.Item1, dpdResult.Item2, dpdResult.Item3);
                    }
                    return;
                case 1027:
                    var strategyUpdated = Ⴄ.Set(null) as ႨႠႰ;
                    if (strategyUpdated != null)
                    {
                        ႭႭႳ(strategyUpdated);
                    }
                    return;
                case 1028:
                    DoTimerWork();
                    return;
                case 1029:
                    ႷႰ();
                    return;
            }

            base.WndProc(ref m);
        }

        private void _virtualPayoff(object sender, EventArgs e)
        {
            Underlying val = sender as Underlying;
            // Only Underlying senders count; any other sender leaves the redraw flag unchanged.
            if (val == null)
            {
                return;
            }

            if (strategy != null)
            {
                // No redraw is requested when the strategy's underlying is null or is the same
                // object as the sender.
                if (PayoffResources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 291, 'ł') == null)
                {
                    return;
                }

                if (ReferenceEquals(PayoffResources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 346, 'Ļ'), val))
                {
                    return;
                }
            }

            // Only sets a flag, so the full redraw runs later rather than inside the event.
            m_fullRedrawRequired = true;
        }

        private void OnMainUnderlyingChanged(object sender, Underlying underlyingObject)
        {
            m_fullRedrawRequired = true;
        }

        protected override void INT_AutoSize()
        {
            Size szStretch2 = global::ႳႨ.ႭႷ.ႥႼ<Control>(this, 'ʕ', 716);
            // Axes are turned on only when the measured size value exceeds 300, for example 301
            // enables them and 300 hides them; each chart area gets the same setting.
            bool flag = frmPayoffTemplateSettings.ႥႠ(ref szStretch2, 952, '\u0384') > 300;
            using (IEnumerator<ChartArea> enumerator = ႥႳ.ChartAreas.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PayoffResources.ctlCombinedPayoff.Ⴐ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(enumerator.Current, 'Ł', 'ŧ'), '\u032F', 806).Enabled = flag;
                }
            }
        }

        protected override void INT_FullRedraw()
        {
            // Without a strategy, or when the ႥႳ check on it returns true, neither the tooltip nor
            // the timer changes.
            if (strategy == null)
            {
                return;
            }

            if (frmPayoffTemplateSettings.ႥႳ<StrategyContext>(strategy, 834, 820))
            {
                return;
            }

            ToolTip ro = cp.ႷႠ;
            Chart chart = ႥႳ;
            Underlying u = PayoffResources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 110, '\u000F');
            // A null underlying clears the chart's tooltip.
            ro.SetToolTip(chart, (u == null) ? null : global::ႳႨ.ႼႣ.ႤႷ<Security>(u, 'Ƞ', 601));

            // Timer interval in milliseconds, set before ႷႤ runs.
            ႣႠ.Interval = 50;

            ႷႤ();
        }

        protected override void INT_Redraw()
        {
            // When cp.ႳႥ is set, the redraw is skipped and queued items stay for a later pass.
            if (cp.ႳႥ)
            {
                return;
            }

            bool first = true;
            while (ႰႳ.Count > 0)
            {
                ႨႠႤ item;
                // A failed dequeue or a null item ends the drain, and any items after it stay
                // queued.
                if (!ႰႳ.TryDequeue(out item) || item == null)
                {
                    break;
                }

                // Series updates are suspended once, before the first item, so a batch of points
                // repaints only once.
                if (first)
                {
                    ႠႷႨ<Series>(Ⴐ.cv, 'Ù', '\u00AD').SuspendUpdates();
                }

                ႭႠႭ(item.Ⴗ, item.Ⴅ);
                first = false;
            }

            // ResumeUpdates is called only if SuspendUpdates was, meaning at least one item was
            // drained.
            if (!first)
            {
                ႠႷႨ<Series>(Ⴐ.cv, 'ȴ', 'ɀ').ResumeUpdates();
            }

            if (global::ႳႨ.ႭႷ.ႳႰ<StrategyContext>(strategy, '\t', 107) > 0d)
            {
                MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
                // A canvas luminance above 127 counts as light and gets a pale green; 127 or less
                // gets a dark green.
                Color profitColor = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127
                    ? Color.FromArgb(207, 255, 207)
                    : Color.FromArgb(0, 48, 0);
                ႥႳ.ChartAreas[1].BackColor = profitColor;
                ႥႳ.ChartAreas[1].BackSecondaryColor = profitColor;
            }

            // This check runs after the green one, so when both hold, the red tint wins, for
            // example a positive ႳႰ value with MaxProfit of -5 leaves area 1 red.
            if (strategy.MaxProfit < 0d)
            {
                MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
                Color lossColor = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127
                    ? Color.FromArgb(255, 207, 207)
                    : Color.FromArgb(48, 0, 0);
                ႥႳ.ChartAreas[1].BackColor = lossColor;
                ႥႳ.ChartAreas[1].BackSecondaryColor = lossColor;
            }
        }
    }
}
