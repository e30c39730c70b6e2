/*
 * Handlers that act on the security currently selected in the strategy legs control: they open
 * editors, toggle trades, open a buy/sell dialog, flatten a position or exercise an option. Every
 * handler returns at once when no strategy is loaded, and otherwise reads SelectedSecurity before
 * calling ResetState. The buy/sell, flat and exercise handlers share one guard sequence: the
 * strategy settings must exist, CanTrade must pass or ShowNotice runs, and a hedge-only security
 * whose settings require confirmation gets ShowPrompt instead of the action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.OptionInfo;
using calneVo;
using galdaLio;
using galdaLio.Analysis;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Forms.Basket;
using IxroLio.UI.Forms.Chain;
using IxroLio.UI.Forms.Security_Editors;

#nullable disable

namespace IxroLio.UI.Controls.Parts;

public partial class CtlStrategyMixedLegs : AbstractPartControl
{

    /// <summary>
    /// Opens the editor that matches the selected security's type. The two checks are separate ifs,
    /// not an else-if. Both editors take the strategy by ref. A submitted underlying edit calls
    /// OnStrategyChanged, and a submitted option edit calls OnStrategyUpdated.
    /// </summary>
    private void HandleUnderlyingEdit(object d, EventArgs e)
    {
        Underlying u = null;
        Option r = null;

        if (strategy == null)
            return;

        u = SelectedSecurity as Underlying;
        r = SelectedSecurity as Option;
        // SelectedSecurity is copied into locals before ResetState runs, and every later step uses only
        // those locals.
        ResetState();

        if (u != null)
        {
            // The resolved object is cast again, so a null result or a different type skips the
            // editor.
            u = frmEditUnderlying.ResolveSecurity(strategy,
                Resources.ctlEditUnderlyingOtherSettings.GetLookupKey(u, 899, 1004), 204, 173) as Underlying;
            if (u != null)
            {
                var editor = new frmEditUnderlying(ref u, ref strategy);
                editor.OnSubmit += OnStrategyChanged;
                ColorHelper.ShowWindow(editor, 950, 898);
            }
        }

        if (r != null)
        {
            r = frmEditUnderlying.ResolveSecurity(strategy,
                Resources.ctlEditUnderlyingOtherSettings.GetLookupKey(r, 21, 122), 501, 404) as Option;
            if (r != null)
            {
                var editor = new frmEditOption(ref r, ref strategy);
                editor.OnSubmit += OnStrategyUpdated;
                // Unlike the underlying editor, which is shown through ColorHelper.ShowWindow, the
                // option editor is shown directly with Show.
                editor.Show();
            }
        }
    }

    /// <summary>
    /// Flips the enabled state of the selected security's trades. If IsDisabled reports true, every
    /// trade is enabled; otherwise every trade is disabled.
    /// </summary>
    private void HandleTradesToggle(object d, EventArgs e)
    {
        if (strategy == null)
            return;

        object m = SelectedSecurity;
        ResetState();

        if (!(m is Security))
            return;

        // A security with no trades collection returns quietly, with no notice shown.
        if (Resources.CtlFuturesTermStructure.GetTrades((Security)m, 414, 445) == null)
            return;

        if (ctlPortfolioHistoryDataChart.IsDisabled(
                Resources.CtlFuturesTermStructure.GetTrades(m as Security, 964, 999), 945, 923))
            (m as Security).Trades.EnableAll();
        else
            (m as Security).Trades.DisableAll();
    }

    /// <summary>
    /// Opens the buy/sell dialog only after the strategy settings exist and both trading guards
    /// pass.
    /// </summary>
    private void HandleBasketBuySell(object d, EventArgs e)
    {
        if (strategy == null)
            return;

        if (ctlPortfolioHistoryDataInfoPanel.GetStrategySettings(strategy, 'ʩ', 730) == null)
            return;

        object m = SelectedSecurity;
        ResetState();

        if ((Security)m == null)
            return;

        if (!Resources.ctlEditUnderlyingOtherSettings.CanTrade(m as Security, 905, 'ϳ'))
        {
            ShowNotice();
            return;
        }

        // The prompt needs both conditions. A hedge-only security whose settings do not require
        // confirmation goes straight to the dialog.
        if (ctlPortfolioHistoryDataChart.ChartStatus.IsHedgeOnly((Security)m, '9', 'o')
            && ColorHelper.RequiresConfirmation(
                ctlPortfolioHistoryDataInfoPanel.GetStrategySettings(strategy, 'ɸ', 523), 554, 'ɋ'))
        {
            ShowPrompt();
            return;
        }

        // The using block disposes the modal form once ShowDialog returns.
        using (var form = new frmBuySell(m as Security))
        {
            form.ShowDialog();
        }
    }

    /// <summary>
    /// Flattens the selected position at a price the security derives from its own
    /// ProfitLossPriceType.
    /// </summary>
    private void HandleOptionFlat(object d, EventArgs e)
    {
        double p = 0;

        if (strategy == null)
            return;

        if (ctlPortfolioHistoryDataInfoPanel.GetStrategySettings(strategy, 'ʭ', 734) == null)
            return;

        object m = SelectedSecurity;
        ResetState();

        if (m as Security != null)
        {
            if (!Resources.ctlEditUnderlyingOtherSettings.CanTrade((Security)m, 523, 'ɱ'))
            {
                ShowNotice();
                return;
            }

            if (ctlPortfolioHistoryDataChart.ChartStatus.IsHedgeOnly((Security)m, 'ʓ', '˅')
                && ColorHelper.RequiresConfirmation(
                    ctlPortfolioHistoryDataInfoPanel.GetStrategySettings(strategy, 'ǁ', 434), 961, 'Π'))
            {
                ShowPrompt();
                return;
            }

            // The price type comes from the security itself, so different securities can be
            // flattened at different kinds of price.
            p = (m as Security).GetProfitLossPrice((m as Security).ProfitLossPriceType);
        }

        ((Security)m).Flat(p, default(OrderSource));
    }

    /// <summary>
    /// Exercises the selected option at a price the user enters in a modal dialog, after the shared
    /// trading guards.
    /// </summary>
    private void HandleOptionExercise(object d, EventArgs e)
    {
        double p = 0;

        if (strategy == null)
            return;

        if (ctlPortfolioHistoryDataInfoPanel.GetStrategySettings(strategy, '\u0327', 852) == null)
            return;

        Option m = SelectedSecurity as Option;
        ResetState();

        if (!(m is Option))
            return;

        if (!Resources.ctlEditUnderlyingOtherSettings.CanTrade(m, 301, 'ŗ'))
        {
            ShowNotice();
            return;
        }

        if (ctlPortfolioHistoryDataChart.ChartStatus.IsHedgeOnly(m, 'Ϡ', 'ζ')
            && ColorHelper.RequiresConfirmation(
                ctlPortfolioHistoryDataInfoPanel.GetStrategySettings(strategy, 'Ƌ', 504), 888, '\u0319'))
        {
            ShowPrompt();
            return;
        }

        using (OptionExcerciseForm diag = new OptionExcerciseForm(m))
        {
            // Any result other than OK ends the handler without exercising.
            if (ColumnLookup.ShowModal(diag, 106, 'd') != DialogResult.OK)
                return;

            // The price is read inside the using block, before the dialog is disposed.
            p = diag.GetExercisePrice();
        }

        // Exercise runs only when IsValidPrice accepts the entered price.
        if (p.IsValidPrice())
            m.Excercise(p);
    }
}
