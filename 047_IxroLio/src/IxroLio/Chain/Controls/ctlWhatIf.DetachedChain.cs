/*
 * Keeps a detached option chain and the strategy calculations of the what-if comparison control in
 * step with the current working strategy. When the working strategy changes, the chain is loaded
 * with the strategy's main underlying and that underlying's options chain. Selecting or updating
 * an unexpired security restarts strategy recalculation. The futures helpers first calculate all
 * options of the strategy's underlying and then each future. The legs payoff redraw is requested
 * through a window message to the control's own handle.
 */
#nullable enable

using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DevComponents.DotNetBar;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Properties;
using IxroLio.UI;
using OptionChainGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxroLio.Chain.Controls;

public partial class ctlWhatIf : ctlComparison
{
    private void InitDetachedChain()
    {
        OptionChainGridControl.RedrawControl<AbstractPartControl>(this.m_detachedChain.chain, '˷', 695);
    }
    private void OnWorkingStrategyChanged(object? sender, EventArgs e)
    {
        // Nothing happens when there is no working strategy or it has no main underlying, so the
        // chain keeps whatever data it already had.
        if (this.CurrentWorkingStrategy is not null && ctlQuickComparison.GetMainUnderlying(this.CurrentWorkingStrategy, 664, 'ʤ') is not null)
        {
            this.chain.SetChainData(ctlQuickComparison.GetMainUnderlying(this.CurrentWorkingStrategy, 481, 'ǝ'),
                                    this.CurrentWorkingStrategy.UserDefinedMainUnderlying!.OptionsChain,
                                    true);
        }
    }
    private void OnSecuritySelected(object? c, Security? e)
    {
        // Null or expired securities are ignored, and recalculation starts only when a working
        // strategy exists.
        if (e is not null && !CtlSimpleChain.IsSecurityExpired(e, 312, 'Š'))
        {
            if (this.CurrentWorkingStrategy is not null)
            {
                this.StartRecalculateStrategies();
            }
        }
    }
    private void OnSecurityUpdated(object? c, Security? e)
    {
        // Uses the same rules as a selection: null or expired securities and a missing working
        // strategy trigger nothing.
        if (e is not null && !CtlSimpleChain.IsSecurityExpired(e, 452, 'Ɯ'))
        {
            if (this.CurrentWorkingStrategy is not null)
            {
                this.StartRecalculateStrategies();
            }
        }
    }
    private void OnViewModeMenuClicked(object? c, EventArgs e)
    {
        // The checked state of the strategy menu item becomes the argument of
        // RecalculateStrategies2.
        this.RecalculateStrategies2(ChainHelpers.IsMenuItemChecked(this.menuItemStrategy, 'ʞ', 684));
    }
    private void OnMenuOpening(object? c, CancelEventArgs e)
    {
        // Visibility is checked again each time the menu opens, so only admin users see the
        // strategy item.
        this.menuItemStrategy.Visible = OptionChainGridControl.IsAdminUser('Ƶ', 471);
    }
    private void ResetWorkingStrategies()
    {
        this.ClearWorkingStrategies(false);
    }
    private void CalculateStrategyFutures(galdaLio.Strategies.StrategyContext c)
    {
        this.CalculateAllOptions(c is not null ? Properties.Resources.GetStrategyUnderlying(c, 916, 'ϭ') : null);
        IList<UnderlyingFuture>? futsToCalc;
        // A null context yields no futures list, so the loop below is skipped.
        if (c is null)
        {
            futsToCalc = null;
        }
        else
        {
            futsToCalc = Properties.Resources.GetStrategyUnderlying(c, 453, 'Ƽ')?.Futures;
        }
        // The loop runs only when the strategy underlying has a futures list, but it iterates the
        // futures of the main underlying.
        if (futsToCalc is not null)
        {
            foreach (UnderlyingFuture itFut in ctlQuickComparison.GetMainUnderlying(c, 313, 'ą').Futures)
            {
                this.CalculateFuture(itFut);
            }
        }
    }
    private void RecalculateStrategyFutures(galdaLio.Strategies.StrategyContext c)
    {
        // Follows the same steps as CalculateStrategyFutures.
        this.CalculateAllOptions(c is not null ? Properties.Resources.GetStrategyUnderlying(c, 627, 'Ȋ') : null);
        IList<UnderlyingFuture>? futsToCalc;
        if (c is null)
        {
            futsToCalc = null;
        }
        else
        {
            futsToCalc = Properties.Resources.GetStrategyUnderlying(c, 551, 'ɞ')?.Futures;
        }
        if (futsToCalc is not null)
        {
            foreach (UnderlyingFuture itFut in ctlQuickComparison.GetMainUnderlying(c, 472, 'Ǥ').Futures)
            {
                this.CalculateFuture(itFut);
            }
        }
    }
    private void RedrawLegsPayoff()
    {
        frmQuickComparison.SendWindowMessage(this.HWND, WM_LEGS_PAYOFF_REDRAW, IntPtr.Zero, IntPtr.Zero, 60, '1');
    }
}
