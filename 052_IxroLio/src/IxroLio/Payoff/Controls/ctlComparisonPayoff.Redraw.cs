/*
 * Decides how much of the comparison payoff view to refresh on each redraw. It checks the main
 * strategy and every non-null comparison context. If any needs a full redraw, or one is pending,
 * it runs a part redraw. Without excursion it runs a full redraw. Otherwise it signals
 * redrawSignal2 and counts frames in exposure.FrameCount.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using galdaLio.Strategies;
using beeUI;
using IxroLio.UI;
using IxroLio.Payoff.Forms;
using Support;

namespace IxroLio.Payoff.Controls
{
public partial class ctlComparisonPayoff : AbstractPartControl
{

    protected override void INT_Redraw()
    {
        // Nothing runs while dragging, so the frame count is left unchanged.
        if (exposure.IsDragging) return;

        bool size = false;
        // Combining with |= means a single context reporting FULL is enough.
        size |= PayoffColorSettingsPanel.GetRedrawMode<StrategyContext>(strategy, '\u00BE', '\u00AA') == StrategyRedrawMode.FULL;
        if (strategyContexts != null)
        {
            foreach (StrategyContext context in strategyContexts)
            {
                if (context != null)
                    size |= PayoffColorSettingsPanel.GetRedrawMode<StrategyContext>(context, '\u0334', '\u0320') == StrategyRedrawMode.FULL;
            }
        }

        if (size || m_fullRedrawRequired)
        {
            PayoffColorSettingsPanel.RedrawPart<AbstractPartControl>(this, 535, 627);
            exposure.FrameCount = 0;
            return;
        }

        if (!excursionEnabled)
        {
            INT_FullRedraw();
            exposure.FrameCount = 0;
            return;
        }

        bool multipleExpiries = HasMultipleExpiries(strategy);
        if (strategyContexts != null)
        {
            foreach (StrategyContext context in strategyContexts)
                multipleExpiries |= HasMultipleExpiries(context);
        }

        if (multipleExpiries)
        {
            // Example: once 61 frames have been signalled in a row, the next one takes a part
            // redraw and resets the count to 0.
            if (exposure.FrameCount > 60)
            {
                PayoffColorSettingsPanel.RedrawPart<AbstractPartControl>(this, 814, 842);
                exposure.FrameCount = 0;
                return;
            }

            ctlXHistoryRiskReward.SignalWaitHandle<System.Threading.EventWaitHandle>(redrawSignal2, 132, 186);
            exposure.FrameCount = exposure.FrameCount + 1;
            return;
        }

        // With a single expiry the signal is set directly.
        redrawSignal2.Set();
        exposure.FrameCount = exposure.FrameCount + 1;
    }
    }
}
