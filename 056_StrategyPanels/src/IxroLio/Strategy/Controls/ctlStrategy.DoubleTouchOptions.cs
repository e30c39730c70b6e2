/*
 * Adds double-touch and double-no-touch barrier options to the strategy's main underlying, and
 * passes chain filter changes to the view behind the selected tab. Each add method shows a
 * PriceFilterDialog and builds a description from the dialog's lower price, upper price and date.
 * It then creates the option with a SymbolSelection carrying that description and adds it to the
 * underlying. After that it flags a full redraw and queues the BinaryOptionState's volatility step
 * as a run-once action on the strategy. The three chain methods compare the MainTabControl's
 * selected tab with the second tab, the chain tab and the extra tab, and forward the request to
 * the strategy host, the comparison view or the what-if control.
 */
using System;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Forms.Securities;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.Strategy.Resources.Controls;
using IxroLio.Strategy.Resources.Forms;
using galdaLio;
using galdaLio.Options;
using galdaLio.Options.FX;
using StrategyPanels;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy : IxroLio.UI.AbstractPartControl
    {
        #region Public Methods

        /// <summary>
        /// add a new Double Touch option
        /// </summary>
        public void AddDoubleTouchOption()
        {
            // The state object carries this control and the new option into the deferred
            // volatility action; it is created before the guard, so an early return simply
            // discards it.
            BinaryOptionState state = new BinaryOptionState();
            state.owner = this;
            // Without a strategy or a user-defined main underlying there is nowhere to add the
            // option, so no dialog is shown.
            if (strategy == null || strategy.UserDefinedMainUnderlying == null)
                return;

            // The false argument is the only constructor difference from the no-touch variant,
            // which passes true; the using block disposes the dialog on every exit, including the
            // cancel return.
            using (PriceFilterDialog dialog = new PriceFilterDialog(false))
            {
                // Any result other than OK leaves the strategy unchanged.
                if (frmLoadFromPortfolio.ShowFormDialog<Form>(dialog, 541, 'Ȥ') != DialogResult.OK)
                    return;

                string priceFormat = PriceFilterDialog.DecodeString(null, 652988132, 4, 5);
                // When the underlying reports positive price digits, the format is joined with
                // digits plus one '#' placeholders (4 digits gives "#####"); with zero digits the
                // base format stays as is.
                if (IxroLio.Strategy.Resources.ctlStrategy.GetSecurityPriceDigits<Security>(strategy.UserDefinedMainUnderlying, 746, 'ʞ') > 0)
                    priceFormat = ctlStrategySettingsAdditionalPayoff.JoinOrSave<string, string, string>(priceFormat, ctlStrategySettingsCurrencySimple.DecodeString(0, '\u001D', 9664228), new string('#', IxroLio.Strategy.Resources.ctlStrategy.GetSecurityPriceDigits<Security>(strategy.UserDefinedMainUnderlying, 159, 'ë') + 1), 296, 'Ŧ');

                string template = FrmAccountMismatch.DecodeString(997735330, 12L, 9, 6);
                // Both barrier prices use the same priceFormat, so the two numbers in the
                // description are formatted alike.
                string lowerText = dialog.LowerPrice.ToString(priceFormat, IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('ϊ', 'ο'));
                string upperText = dialog.UpperPrice.ToString(priceFormat, IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('º', 'Ï'));
                DateTime selectedDate = dialog.SelectedDate;
                // The resulting description fills the template with the lower text, the upper text
                // and the formatted selected date, and is used both as the option's name and as
                // its symbol text.
                string description = StrategySummaryControl.FormatTemplate<object, object, string, object>(template, lowerText, upperText, SecuritySelectionForm.FormatDate<string>(ref selectedDate, PriceFilterDialog.DecodeString(null, 652988203, 5, 3), 307, 378), 82, '\u000E');

                // The symbol has lot size 1 and uses the dialog's step price as point value, the
                // same value later set as the exotic payout.
                SymbolSelection symbol = new SymbolSelection();
                symbol.Symbol = description;
                symbol.LotSize = 1d;
                symbol.PointValue = dialog.StepPrice;

                // Every option property is set before AddOption, so the underlying receives an
                // already configured option.
                state.option = new FXOptionDoubleTouch();
                IxroLio.Strategy.Resources.ctlBasket.SetName<string, Security>(state.option, description, 398, 478);
                FrmAddOTCVanilla.ApplyOptionPrices<Option>(state.option, SecurityBasketControl.GetSecurityValue<Security>(strategy.UserDefinedMainUnderlying, '̠', 802), 178, '¥');
                FrmFutureOptionWarning.SetExpiryDate<Security>(state.option, dialog.SelectedDate, 601, 'ɕ');
                StrategyParametersForm.SetOptionExotic<Option>(state.option, true, 'µ', 'ß');
                // Strike is the midpoint of the two barriers, e.g. barriers 1.10 and 1.20 give a
                // strike of 1.15.
                state.option.Strike = (dialog.LowerPrice + dialog.UpperPrice) / 2d;
                state.option.LowerBarrier = dialog.LowerPrice;
                state.option.UpperBarrier = dialog.UpperPrice;
                state.option.ExoticPayout_AssetCurrency = dialog.StepPrice;
                state.option.Symbol = symbol;
                // Price precision is fixed at 8 decimal digits, with a minimum tick of 1e-08 to
                // match.
                state.option.SetFixedPriceDecimalDigits(8);
                state.option.SetFixedMinTick(1e-08);

                // Here the state's own field is passed by ref, so if AddOption replaces the
                // instance, state.option follows it and the deferred volatility step works
                // on the added option.
                strategy.UserDefinedMainUnderlying.AddOption(ref state.option);
                // The strategy's set of options has changed, so the control is marked for a full
                // redraw rather than a partial one.
                m_fullRedrawRequired = true;
                // Volatility is not assigned here; ScheduleOptionVolatility runs later as a
                // run-once action on the strategy and works through state.option.
                strategy.AddRunOnceAction(new Action(state.ScheduleOptionVolatility));
            }
        }

        /// <summary>
        /// add a new Double No Touch option
        /// </summary>
        public void AddDoubleNoTouchOption()
        {
            // Same state setup and guard as the double-touch method.
            BinaryOptionState state = new BinaryOptionState();
            state.owner = this;
            if (strategy == null || strategy.UserDefinedMainUnderlying == null)
                return;

            // Passing true is what distinguishes this dialog from the double-touch one.
            using (PriceFilterDialog dialog = new PriceFilterDialog(true))
            {
                if (frmLoadFromPortfolio.ShowFormDialog<Form>(dialog, 780, '̵') != DialogResult.OK)
                    return;

                string priceFormat = PriceFilterDialog.DecodeString(null, 652988129, 1, 7);
                if (IxroLio.Strategy.Resources.ctlStrategy.GetSecurityPriceDigits<Security>(strategy.UserDefinedMainUnderlying, 121, '\r') > 0)
                    priceFormat = ctlStrategySettingsAdditionalPayoff.JoinOrSave<string, string, string>(priceFormat, ctlStrategySettingsCurrencySimple.DecodeString(8, '\u00AD', 9664236), new string('#', IxroLio.Strategy.Resources.ctlStrategy.GetSecurityPriceDigits<Security>(strategy.UserDefinedMainUnderlying, 727, 'ʣ') + 1), 426, 'Ǥ');

                string template = PriceFilterDialog.DecodeString(null, 652988114, 2, 11);
                string lowerText = dialog.LowerPrice.ToString(priceFormat, IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('\u0006', 's'));
                string upperText = dialog.UpperPrice.ToString(priceFormat, IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('ă', 'Ŷ'));
                DateTime selectedDate = dialog.SelectedDate;
                string description = StrategySummaryControl.FormatTemplate<object, object, string, object>(template, lowerText, upperText, SecuritySelectionForm.FormatDate<string>(ref selectedDate, PriceFilterDialog.DecodeString(null, 652988201, 7, 9), 254, 183), 831, 'ͣ');

                SymbolSelection symbol = new SymbolSelection();
                symbol.Symbol = description;
                symbol.LotSize = 1d;
                symbol.PointValue = dialog.StepPrice;

                // Unlike the double-touch path, the midpoint and the lower barrier go through
                // ApplyOptionPrices and SetBarriers rather than direct property assignment; only
                // the upper barrier is assigned directly.
                state.option = new FXOptionDoubleNoTouch();
                IxroLio.Strategy.Resources.ctlBasket.SetName<string, Security>(state.option, description, 619, 571);
                FrmAddOTCVanilla.ApplyOptionPrices<Option>(state.option, SecurityBasketControl.GetSecurityValue<Security>(strategy.UserDefinedMainUnderlying, 'ǒ', 464), 271, 'Ę');
                FrmFutureOptionWarning.SetExpiryDate<Security>(state.option, dialog.SelectedDate, 353, 'ŭ');
                StrategyParametersForm.SetOptionExotic<Option>(state.option, true, 'μ', 'ϖ');
                // The value passed is the barrier midpoint, e.g. 1.10 and 1.20 give 1.15.
                FrmAddOTCVanilla.ApplyOptionPrices<Option>(state.option, (dialog.LowerPrice + dialog.UpperPrice) / 2d, 687, 'ʹ');
                Basket.ctlBasket.SetBarriers<Option>(state.option, dialog.LowerPrice, '̵', 807);
                state.option.UpperBarrier = dialog.UpperPrice;
                state.option.ExoticPayout_AssetCurrency = dialog.StepPrice;
                state.option.Symbol = symbol;

                // AddOption takes the option by ref, so a local copy of the target is passed here;
                // any reassignment by AddOption lands in this local and not in state.option,
                // which the volatility action later reads.
                Option option = state.option;
                // The local copy and state.option refer to the same object at this point, since
                // the option types inherit and are therefore classes, so these precision settings
                // reach the option passed to AddOption.
                state.option.SetFixedPriceDecimalDigits(8);
                state.option.SetFixedMinTick(1e-08);

                strategy.UserDefinedMainUnderlying.AddOption(ref option);
                // The new option requires a full redraw, as in the double-touch path.
                m_fullRedrawRequired = true;
                strategy.AddRunOnceAction(new Action(state.ScheduleOptionVolatility));
            }
        }

        /// <summary>
        /// performs the refresh of options in the option chain
        /// </summary>
        public void ChainSetExpiriesFilter(int numExpiries)
        {
            // Each branch re-reads the selected tab and forwards the expiry count only to the view
            // behind the matching tab; a null view is skipped without error.
            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 1002, 975) == portfolioForm.SecondTab)
            {
                // On the second tab the count goes to the strategy host's ApplyChainPriceFilters.
                if (strategyHost != null)
                    strategyHost.ApplyChainPriceFilters(numExpiries);
            }

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 859, 894) == chainTab)
            {
                // The comparison view is fetched from the portfolio form on each call and may be
                // null.
                ctlComparison comparison = portfolioForm.ComparisonView;
                if (comparison != null)
                    StrategySettingsPanel3.SetExpiriesFilter2<ctlComparison>(comparison, numExpiries, 546, 519);
            }

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 793, 828) == portfolioForm.ExtraTab)
            {
                // On the extra tab the what-if control applies the expiry count itself.
                if (whatIfControl != null)
                    whatIfControl.SetExpiriesFilter(numExpiries);
            }
        }

        /// <summary>
        /// performs the refresh of options in the option chain
        /// </summary>
        public void ChainSetStrikesFilter(int numStrikes)
        {
            // Mirrors the expiry method with a strike count; on the second tab the host receives
            // it through ApplyChainSettings.
            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 630, 595) == portfolioForm.SecondTab)
            {
                if (strategyHost != null)
                    strategyHost.ApplyChainSettings(numStrikes);
            }

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 196, 225) == chainTab)
            {
                // The comparison view is read fresh here as well and skipped when null.
                ctlComparison comparison = portfolioForm.ComparisonView;
                if (comparison != null)
                    StrategySettingsPanel3.SetStrikesFilter2<ctlComparison>(comparison, numStrikes, 328, 'ŧ');
            }

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 123, 94) == portfolioForm.ExtraTab)
            {
                // On the extra tab the what-if control applies the strike count itself.
                if (whatIfControl != null)
                    whatIfControl.SetStrikesFilter(numStrikes);
            }
        }

        /// <summary>
        /// sets chain to custom expiries filter
        /// </summary>
        public void ChainCustomExpiriesFilter()
        {
            // No count is passed here. The host gets ApplyAdditionalPayoff, the comparison view
            // gets ResetComparison and the what-if control gets CustomExpiriesFilter, each only
            // when its tab is selected.
            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 913, 948) == portfolioForm.SecondTab)
            {
                if (strategyHost != null)
                    strategyHost.ApplyAdditionalPayoff();
            }

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 650, 687) == chainTab)
            {
                ctlComparison comparison = portfolioForm.ComparisonView;
                if (comparison != null)
                    IxroLio.Strategy.Properties.Resources.ResetComparison<ctlComparison>(comparison, 'ģ', 'ĳ');
            }

            if (StrategySettingsPanel2.GetSelectedTabItem<SuperTabControl>(portfolioForm.MainTabControl, 765, 728) == portfolioForm.ExtraTab)
            {
                // A null what-if control means nothing is forwarded for the extra tab.
                if (whatIfControl != null)
                    whatIfControl.CustomExpiriesFilter();
            }
        }

        #endregion Public Methods
    }
}
