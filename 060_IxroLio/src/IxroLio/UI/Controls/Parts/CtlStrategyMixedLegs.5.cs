/*
 * Handles a strategy leg's context actions: editing the leg, toggling its trades, manual buy/sell,
 * flattening the position and exercising an option. Each handler returns early when no strategy is
 * set, copies the selected security into a local, calls ClearSecurities, and then works only with
 * that local. The three trading handlers also need Settings, and share two guards: a non-tradable
 * security shows the second info dialog, and a global-hedge security shows the first when the
 * strategy has global hedging enabled.
 */
using DevComponents.DotNetBar;
using galdaLio;
using System;
using System.Windows.Forms;
using galdaLio.Strategies;
using IxroLio.UI.Forms.Security_Editors;
using IxroLio.UI.Forms.Basket;
using elbeRen;
using calneVo;
using galdaLio.Options;
using galdaLio.Underlyings;
using galdaLio.Trades;
using App.OptionStrategyEditors;

namespace IxroLio.UI.Controls.Parts;

public partial class CtlStrategyMixedLegs : AbstractPartControl
{
    #region RoutedEventHandlers

    private void HandleLegEdit(object sender, EventArgs e)
    {
        if (strategy == null)
            return;

        Underlying u = security as Underlying;
        Option o = security as Option;

        ClearSecurities();

        if (u is Underlying)
        {
            // The editor works on a copy fetched from the strategy by Id, not on the selected
            // instance; if no copy comes back as an Underlying, no editor opens.
            Underlying underlyingAsCopy = strategy.GetFundSecurityAsCopy(u.Id) as Underlying;
            if (underlyingAsCopy != null)
            {
                frmEditUnderlying editUnderlying = new frmEditUnderlying(ref underlyingAsCopy, ref strategy);
                editUnderlying.OnSubmit += RaiseStrategyChanged;
                // Show is non-modal, so the handler returns at once and changes are reported later
                // through OnSubmit.
                editUnderlying.Show();
            }
        }

        if (o is Option)
        {
            Option optionAsCopy = strategy.GetFundSecurityAsCopy(o.Id) as Option;
            if (optionAsCopy != null)
            {
                frmEditOption editOption = new frmEditOption(ref optionAsCopy, ref strategy);
                editOption.OnSubmit += RaiseStrategyChangedLegacy;
                editOption.Show();
            }
        }
    }

    private void HandleTradesToggle(object sender, EventArgs e)
    {
        object @object;

        if (strategy == null)
            return;

        @object = security;

        ClearSecurities();

        // A security with no Trades collection is left unchanged.
        if (@object is Security s && s.Trades != null)
        {
            if (s.Trades.IsDisabled)
                s.Trades.EnableAll();
            else
                s.Trades.DisableAll();
        }
    }

    private void HandleBasketBuySell(object sender, EventArgs e)
    {
        if (strategy == null)
            return;

        if (strategy.Settings == null)
            return;

        object @object;

        @object = security;

        ClearSecurities();

        if (@object is Security s)
        {
            if (!s.IsTradable)
            {
                ShowSecondInfoDialog();
                return;
            }

            // Global-hedge legs are blocked only while the strategy's settings enable global
            // hedging.
            if (s.IsGlobalHedge && strategy.Settings.GlobalHedgeEnable)
            {
                ShowFirstInfoDialog();
                return;
            }

            // The dialog is modal and is disposed by the using declaration once this block exits.
            using var frmSell = new frmBuySell(s);
            frmSell.ShowDialog();
        }
    }

    private void HandleFlatPosition(object sender, EventArgs e)
    {
        object @object;
        double num;

        if (strategy == null)
            return;

        if (strategy.Settings == null)
            return;

        @object = security;

        ClearSecurities();

        if (@object is Security s)
        {
            if (!s.IsTradable)
            {
                ShowSecondInfoDialog();
                return;
            }

            if (s.IsGlobalHedge && strategy.Settings.GlobalHedgeEnable)
            {
                ShowFirstInfoDialog();
                return;
            }

            // The flattening price follows the security's own ProfitLossPriceType, and the order
            // is tagged as manual.
            num = s.GetProfitLossPrice(s.ProfitLossPriceType);
            s.Flat(num, OrderSource.Manual);
        }
    }

    private void HandleExerciseOption(object sender, EventArgs e)
    {
        object @object;
        double num;

        if (strategy == null)
            return;

        if (strategy.Settings == null)
            return;

        // Anything other than an Option becomes null here, so ClearSecurities still runs but
        // nothing is exercised.
        @object = security as Option;

        ClearSecurities();

        if (@object is Option o)
        {
            if (!o.IsTradable)
            {
                ShowSecondInfoDialog();
                return;
            }

            if (o.IsGlobalHedge && strategy.Settings.GlobalHedgeEnable)
            {
                ShowFirstInfoDialog();
                return;
            }

            num = 0;
            using (var al = new OptionEditorForm(o))
            {
                // Cancelling the dialog exits without exercising.
                if (al.ShowDialog() != DialogResult.OK)
                    return;

                num = al.ReadDoubleValue();
            }

            // The option is exercised only if the value read from the dialog passes IsValidPrice.
            if (num.IsValidPrice())
                o.Exercise(num, OrderSource.Exercise);
        }
    }

    #endregion
}
