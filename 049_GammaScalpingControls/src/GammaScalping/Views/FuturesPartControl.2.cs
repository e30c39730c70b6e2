using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.UI;
using IxroLio.GammaScalping.Views;
using IxroLio.GammaScalping.Resources;

namespace GammaScalping.Views
{
    internal sealed partial class FuturesPartControl : AbstractPartControl
    {
        /// <summary>
        /// Rebuilds the whole panel from the strategy state: with no strategy, or when the check on
        /// the context is true, the panel is hidden; while the strategy runs, the inputs are locked
        /// and the status fields are filled; otherwise the inputs are unlocked and every status
        /// field is cleared.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            // viewState.e stays false for the whole redraw and is set back to true only at the
            // end, so code that reads it can tell a redraw is in progress. An early return leaves
            // it false.
            viewState.e = false;

            galdaLio.StrategyContext context = CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 210, '¸');
            var scalping = context == null ? null : CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(context, 784, 794);
            // Either condition hides the panel and stops here, so nothing below runs without a
            // strategy.
            if (scalping == null
                || CtlGammaScalpingView.ႠႤ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 216, '²'), 195, 163))
            {
                // Hiding and returning leaves every label and the grid with whatever they showed
                // before.
                CtlGammaScalpingView.ControlHelpers.Ⴐ<Control>(this, false, 78, 118);
                return;
            }

            CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(summaryLabel,
                CtlSettingsAndStatus.ႤႰ<galdaLio.Strategies.GammaScalping>(
                    CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 691, '˙'), 424, 419),
                    689, 741),
                994, 942);
            // The panel and applyButton2 are shown again on each redraw, since an earlier redraw
            // may have hidden them.
            CtlGammaScalpingView.ControlHelpers.Ⴐ<Control>(this, true, 145, 169);
            CtlGammaScalpingView.ControlHelpers.Ⴐ<Control>(applyButton2, true, 851, 874);

            CtlGammaScalpingView.ViewHelpers.ႥႥ<DevComponents.Editors.IntegerInput>(intervalInput,
                CtlGammaScalpingView.ႠႥ<galdaLio.Strategies.GammaScalping>(
                    CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 925, 'Ϸ'), 262, 269),
                    1016, 984),
                'ž', 300);

            // The stored multiplier is matched against the combo items by value, not by position,
            // so the list order can change without breaking the selection.
            galdaLio.Strategies.GammaScalpingLevelsMultiplier multi = CtlGammaScalpingView.ControlHelpers.Ⴗ<galdaLio.Strategies.GammaScalping>(
                CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 928, 'ϊ'), 724, 735),
                850, '̣');

            // -1 means no item matched; in that case the combo keeps its current selection rather
            // than being cleared.
            int index = -1;
            for (int itemIndex = 0; itemIndex < CtlSettingsAndStatus.ႤႣ<DevComponents.DotNetBar.Controls.ComboBoxEx>(viewState.ႥႤ, 728, 745).Count; itemIndex++)
            {
                object item = CtlSettingsAndStatus.ႤႣ<DevComponents.DotNetBar.Controls.ComboBoxEx>(viewState.ႥႤ, 80, 97)[itemIndex] as beeUI.ComboItem;
                // Items that are not ComboItem are skipped; a ComboItem whose Value is not a
                // GammaScalpingLevelsMultiplier throws on the cast.
                if (item is beeUI.ComboItem && (galdaLio.Strategies.GammaScalpingLevelsMultiplier)((beeUI.ComboItem)item).Value == multi)
                {
                    index = itemIndex;
                    break;
                }
            }
            if (index >= 0)
                CtlGammaScalpingView.ႠႨ<ListControl>(viewState.ႥႤ, index, 521, 617);

            // Underlyings are refreshed before the checkbox state and status fields are filled in
            // below.
            RefreshUnderlyings();
            CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(viewState.ႣႥ,
                CtlSettingsAndStatus.ႤႰ<galdaLio.Strategies.GammaScalping>(
                    CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 716, 'ʦ'), 665, 658),
                    702, 747),
                303, 355);
            CtlGammaScalpingView.ControlHelpers.Ⴀ<DevComponents.DotNetBar.Controls.CheckBoxX>(viewState.ႣႣ,
                CtlSettingsAndStatus.Ⴈ<galdaLio.Strategies.GammaScalping>(
                    CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 553, 'Ƀ'), 191, 180),
                    648, 'ˑ'),
                'ų', 'ĵ');

            // The locked status view needs both the flag and a start status; if the start status
            // is null, the inputs stay editable even when the flag is set.
            if (CtlSettingsAndStatus.Ⴈ<galdaLio.Strategies.GammaScalping>(
                    CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 192, 'ª'), 43, 32),
                    475, 'Ɓ')
                && CtlGammaScalpingView.ControlHelpers.Ⴓ<galdaLio.Strategies.GammaScalping>(
                    CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 955, 'ϑ'), 889, 882),
                    'Ď', 282) != null)
            {
                // While running, the settings inputs are disabled so they cannot change under the
                // live strategy; the else branch re-enables the same set of controls.
                CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(applyButton2, CtlSettingsAndStatus.ႰႰႤ(), 184, 244);
                CtlGammaScalpingView.ControlHelpers.Ⴐ<Control>(intervalInput, false, 638, 583);
                CtlGammaScalpingView.ControlHelpers.Ⴐ<Control>(viewState.ႥႤ, false, 654, 695);
                CtlGammaScalpingView.ControlHelpers.Ⴐ<Control>(levelComboBox, false, 174, 151);
                CtlGammaScalpingView.ControlHelpers.Ⴐ<Control>(viewState.ႣႥ, false, 622, 599);
                CtlGammaScalpingView.ControlHelpers.Ⴐ<Control>(resetButton, false, 314, 259);
                CtlGammaScalpingView.ControlHelpers.Ⴐ<Control>(applyButton, false, 595, 618);
                CtlGammaScalpingView.ControlHelpers.Ⴐ<Control>(viewState.ႣႣ, false, 292, 285);

                double startPrice = CtlGammaScalpingView.ControlHelpers.Ⴜ<galdaLio.Strategies.GammaScalpingStartStatus>(
                    CtlGammaScalpingView.ControlHelpers.Ⴓ<galdaLio.Strategies.GammaScalping>(
                        CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 381, 'ė'), 83, 88),
                        '¦', 178),
                    771, 819);

                galdaLio.Underlying underlying = CtlGammaScalpingView.ControlHelpers.Ⴄ<galdaLio.StrategyContext>(
                    CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 489, 'ƃ'), 657, 642);
                // The price is formatted with the symbol's own rules when an underlying and symbol
                // exist; otherwise it falls back to a plain three-decimal number.
                string priceText = null;
                if (underlying != null)
                {
                    DataFeed.SymbolSelection symbol = CtlSettingsAndStatus.Ⴃ<galdaLio.Security>(underlying, 'Ð', 252);
                    if (symbol != null)
                        priceText = CtlGammaScalpingView.ViewHelpers.ႥႤ<DataFeed.SymbolSelection>(symbol, startPrice, 'ɸ', 552);
                }
                if (priceText == null)
                    priceText = FormatNumber(startPrice, 3);
                CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(notesLabel, priceText, 71, 11);

                CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(viewState.ႥႨ, FormatNumber(
                    CtlGammaScalpingView.ControlHelpers.Ⴜ<galdaLio.Strategies.GammaScalpingStartStatus>(
                        CtlGammaScalpingView.ControlHelpers.Ⴓ<galdaLio.Strategies.GammaScalping>(
                            CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 450, 'ƨ'), 342, 349),
                            'Ϻ', 1006),
                        774, 823), 3), 989, 913);
                CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(viewState.ႥႳ, FormatNumber(
                    CtlGammaScalpingView.ControlHelpers.Ⴜ<galdaLio.Strategies.GammaScalpingStartStatus>(
                        CtlGammaScalpingView.ControlHelpers.Ⴓ<galdaLio.Strategies.GammaScalping>(
                            CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 392, 'Ǣ'), 788, 799),
                            'ʕ', 641),
                        616, 602), 3), 744, 676);

                // The call block is filled only when the call series exists; without it, its four
                // labels are cleared so no stale values remain.
                if (CtlGammaScalpingView.ႰႠ<galdaLio.Strategies.GammaScalping>(
                        CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 164, 'Î'), 917, 926),
                        991, 1003) != null)
                {
                    CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(this.gridLabel, FormatNumber(
                        CtlGammaScalpingView.ႰႰ<galdaLio.Strategies.GammaScalpingSeries>(
                            CtlGammaScalpingView.ႰႠ<galdaLio.Strategies.GammaScalping>(
                                CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 106, '\0'), 434, 441),
                                730, 750),
                            939, 'Κ'), 5), 436, 504);
                    CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(viewState.ႥႷ, FormatNumber(
                        CtlGammaScalpingView.ႰႰ<galdaLio.Strategies.GammaScalpingSeries>(
                            CtlGammaScalpingView.ႰႠ<galdaLio.Strategies.GammaScalping>(
                                CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 1010, 'Θ'), 1006, 997),
                                871, 851),
                            602, 'ɨ'), 0), 439, 507);

                    // The call value is shown as a percent of the start price, e.g. 2.5 against a
                    // start of 100 gives 2.5. A start price of zero gives infinity or NaN, not an
                    // exception.
                    double callRatio = CtlGammaScalpingView.ႰႰ<galdaLio.Strategies.GammaScalpingSeries>(
                        CtlGammaScalpingView.ႰႠ<galdaLio.Strategies.GammaScalping>(
                            CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 402, 'Ǹ'), 750, 741),
                            255, 203),
                        988, 'ϯ') / startPrice * 100;
                    CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(strikeLabel, CtlSettingsAndStatus.ႤႳ<object, string>(
                        CtlGammaScalpingView.ViewHelpers.Ⴄ(2, 5, null, 979671718),
                        callRatio.ToString(CtlGammaScalpingView.ViewHelpers.Ⴄ(4, 4, null, 979671720), (IFormatProvider)CtlSettingsAndStatus.ႤႨ('<', 24)),
                        711, 758), 670, 722);

                    galdaLio.Underlying callUnderlying = CtlGammaScalpingView.ControlHelpers.Ⴄ<galdaLio.StrategyContext>(
                        CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 369, 'ě'), 259, 272);
                    DataFeed.SymbolSelection callSymbol = callUnderlying == null ? null : CtlSettingsAndStatus.Ⴃ<galdaLio.Security>(callUnderlying, 'Μ', 944);
                    // When a symbol is available, the value is formatted as a price for that
                    // symbol; otherwise it falls back to three decimals.
                    if (CtlGammaScalpingView.ControlHelpers.Ⴍ<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(callSymbol, null, 301, 367))
                    {
                        CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(gammaLabel, CtlGammaScalpingView.ViewHelpers.ႥႤ<DataFeed.SymbolSelection>(
                            CtlSettingsAndStatus.Ⴃ<galdaLio.Security>(
                                CtlGammaScalpingView.ControlHelpers.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 513, 'ɫ'), 932, 951),
                                'ś', 375),
                            CtlGammaScalpingView.ႰႰ<galdaLio.Strategies.GammaScalpingSeries>(
                                CtlGammaScalpingView.ႰႠ<galdaLio.Strategies.GammaScalping>(
                                    CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 11, 'a'), 826, 817),
                                    719, 763),
                                928, 'Δ'),
                            'ˣ', 690), 877, 801);
                    }
                    else
                    {
                        CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(gammaLabel, FormatNumber(
                            CtlGammaScalpingView.ႰႰ<galdaLio.Strategies.GammaScalpingSeries>(
                                CtlGammaScalpingView.ႰႠ<galdaLio.Strategies.GammaScalping>(
                                    CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 763, 'ʑ'), 364, 359),
                                    714, 766),
                                532, 'Ƞ'), 3), 974, 898);
                    }
                }
                else
                {
                    CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(this.gridLabel, CtlSettingsAndStatus.ႭႳ(), 300, 352);
                    CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(viewState.ႥႷ, CtlSettingsAndStatus.ႭႳ(), 573, 625);
                    CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(strikeLabel, CtlSettingsAndStatus.ႭႳ(), 552, 612);
                    CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(gammaLabel, CtlSettingsAndStatus.ႭႳ(), 67, 15);
                }

                // Same pattern as the call block, for the put series.
                if (CtlGammaScalpingView.ႰႣ<galdaLio.Strategies.GammaScalping>(
                        CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 894, '̔'), 256, 267),
                        '>', '\u0014') != null)
                {
                    CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(statusLabel, FormatNumber(
                        CtlGammaScalpingView.ႰႰ<galdaLio.Strategies.GammaScalpingSeries>(
                            CtlGammaScalpingView.ႰႣ<galdaLio.Strategies.GammaScalping>(
                                CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 227, '\u0089'), 908, 903),
                                '\u0016', '<'),
                            447, 'Ǝ'), 5), 335, 259);
                    CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(symbolLabel, FormatNumber(
                        CtlGammaScalpingView.ႰႰ<galdaLio.Strategies.GammaScalpingSeries>(
                            CtlGammaScalpingView.ႰႣ<galdaLio.Strategies.GammaScalping>(
                                CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 700, '˖'), 140, 135),
                                'ɬ', 'Ɇ'),
                            700, 'ʎ'), 0), 942, 994);

                    // Same percent-of-start example as callRatio: 4 against 200 gives 2.
                    double putRatio = CtlGammaScalpingView.ႰႰ<galdaLio.Strategies.GammaScalpingSeries>(
                        CtlGammaScalpingView.ႰႣ<galdaLio.Strategies.GammaScalping>(
                            CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 939, 'ρ'), 387, 392),
                            '3', '\u0019'),
                        467, 'Ǡ') / startPrice * 100;
                    CtlGammaScalpingView.ComboHelpers.Ⴃ<string, Control>(viewState.ႠႭ, CtlSettingsAndStatus.ႤႳ<object, string>(
                        CtlGammaScalpingView.ViewHelpers.Ⴄ(6, 0, null, 979671714),
                        putRatio.ToString(CtlGammaScalpingView.ViewHelpers.Ⴄ(4, 11, null, 979671720), (IFormatProvider)CtlSettingsAndStatus.ႤႨ('ʅ', 673)),
                        831, 782), 691, 767);

                    galdaLio.Underlying putUnderlying = CtlGammaScalpingView.ControlHelpers.Ⴄ<galdaLio.StrategyContext>(
                        CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 166, 'Ì'), 860, 847);
                    DataFeed.SymbolSelection putSymbol = putUnderlying == null ? null : CtlSettingsAndStatus.Ⴃ<galdaLio.Security>(putUnderlying, '\u0011', 61);
                    if (CtlGammaScalpingView.ControlHelpers.Ⴍ<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(putSymbol, null, 671, 733))
                    {
                        galdaLio.Underlying thetaUnderlying = CtlGammaScalpingView.ControlHelpers.Ⴄ<galdaLio.StrategyContext>(
                            CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 311, 'ŝ'), 882, 865);
                        // A missing symbol leaves the text null through the ?. operator. Put is
                        // dereferenced here without a null check, on the assumption that the put
                        // series exists inside this branch.
                        thetaLabel.Text = thetaUnderlying == null
                            ? null
                            : CtlSettingsAndStatus.Ⴃ<galdaLio.Security>(thetaUnderlying, 'Ư', 387)?.GetPriceString(
                                CtlSettingsAndStatus.Ⴄ<galdaLio.StrategyContext>(CtlGammaScalpingView.ႠႭ<AbstractPartControl>(this, 256, 'Ū'), 137, 130).Put.ZeroLevel);
                    }
                    else
                    {
                        thetaLabel.Text = FormatNumber(Strategy.GammaScalping.Put.ZeroLevel, 3);
                    }
                }
                else
                {
                    statusLabel.Text = CtlSettingsAndStatus.ႭႳ();
                    symbolLabel.Text = CtlSettingsAndStatus.ႭႳ();
                    viewState.ႠႭ.Text = CtlSettingsAndStatus.ႭႳ();
                    thetaLabel.Text = CtlSettingsAndStatus.ႭႳ();
                }

                // Levels are keyed 1-based and sorted, so grid rows appear in level order whatever
                // order they are added in.
                SortedDictionary<int, Tuple<double, double>> structLevels = new SortedDictionary<int, Tuple<double, double>>();
                // A missing side or an array shorter than NumLevels is padded with NaN, so the
                // grid always has NumLevels rows. Math.Round leaves NaN as NaN.
                int cntCalls = Strategy.GammaScalping.Call?.Levels?.Length ?? 0;
                int cntPuts = Strategy.GammaScalping.Put?.Levels?.Length ?? 0;

                for (int level = 0; level < Strategy.GammaScalping.NumLevels; level++)
                {
                    double callLevel = level < cntCalls ? Strategy.GammaScalping.Call.Levels[level] : double.NaN;
                    double putLevel = level < cntPuts ? Strategy.GammaScalping.Put.Levels[level] : double.NaN;
                    // Rounded to the underlying's price decimals, so 101.23456 with 2 digits shows
                    // as 101.23.
                    callLevel = Math.Round(callLevel, Strategy.UserDefinedMainUnderlying.PriceDecimalDigits);
                    putLevel = Math.Round(putLevel, Strategy.UserDefinedMainUnderlying.PriceDecimalDigits);
                    // Add throws on a duplicate key; keys are level + 1, so they are always unique
                    // here.
                    structLevels.Add(level + 1, new Tuple<double, double>(callLevel, putLevel));
                }

                // Both markers are reset to -1 before the grid is rebuilt, since the rows they
                // could refer to are about to be cleared.
                viewState.ႥႭ = -1;
                viewState.Ⴜ = -1;

                // BeginDataUpdate/EndDataUpdate wrap the clear and refill so the grid updates once
                // instead of after each row; the two calls must stay paired.
                viewState.ႠႳ.PrimaryGrid.BeginDataUpdate();
                viewState.ႠႳ.PrimaryGrid.Rows.Clear();
                foreach (KeyValuePair<int, Tuple<double, double>> kvp in structLevels)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow gridRow = new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { kvp.Key, kvp.Value.Item1, kvp.Value.Item2 });
                    viewState.ႠႳ.PrimaryGrid.Rows.Add(gridRow);

                    // The first row's effective background is captured only while the stored
                    // colour is still Empty, so later redraws keep the colour taken the first
                    // time.
                    if (viewState.Ⴐ == Color.Empty)
                    {
                        viewState.Ⴐ = gridRow.GetEffectiveRowStyle().Background.Color1;
                    }
                }
                viewState.ႠႳ.PrimaryGrid.EndDataUpdate();
            }
            else
            {
                // Not running: every input is re-enabled and every status field is cleared,
                // including labels the running branch does not set.
                applyButton2.Text = CtlSettingsAndStatus.ႣႭ();
                intervalInput.Enabled = true;
                viewState.ႥႤ.Enabled = true;
                levelComboBox.Enabled = true;
                viewState.ႣႥ.Enabled = true;
                resetButton.Enabled = true;
                applyButton.Enabled = true;
                viewState.ႣႣ.Enabled = true;
                notesLabel.Text = CtlSettingsAndStatus.ႭႳ();
                viewState.ႥႨ.Text = CtlSettingsAndStatus.ႭႳ();
                viewState.ႥႳ.Text = CtlSettingsAndStatus.ႭႳ();
                this.gridLabel.Text = CtlSettingsAndStatus.ႭႳ();
                viewState.ႥႷ.Text = CtlSettingsAndStatus.ႭႳ();
                statusLabel.Text = CtlSettingsAndStatus.ႭႳ();
                symbolLabel.Text = CtlSettingsAndStatus.ႭႳ();
                strikeLabel.Text = CtlSettingsAndStatus.ႭႳ();
                viewState.ႠႭ.Text = CtlSettingsAndStatus.ႭႳ();
                gammaLabel.Text = CtlSettingsAndStatus.ႭႳ();
                thetaLabel.Text = CtlSettingsAndStatus.ႭႳ();
                vegaLabel.Text = CtlSettingsAndStatus.ႭႳ();
                hedgeLabel.Text = CtlSettingsAndStatus.ႭႳ();
                alertSoundLabel.Text = CtlSettingsAndStatus.ႭႳ();
                viewState.ႠႼ.Text = CtlSettingsAndStatus.ႭႳ();
                viewState.ႣႤ.Text = CtlSettingsAndStatus.ႭႳ();
                // The foreground colour is restored along with the text.
                viewState.ႣႤ.ForeColor = viewState.Ⴄ;
                // The grid is emptied inside the same update bracket so no levels are left over
                // from an earlier run.
                viewState.ႠႳ.PrimaryGrid.BeginDataUpdate();
                viewState.ႠႳ.PrimaryGrid.Rows.Clear();
                viewState.ႠႳ.PrimaryGrid.EndDataUpdate();
            }
            viewState.e = true;
        }
    }
}
