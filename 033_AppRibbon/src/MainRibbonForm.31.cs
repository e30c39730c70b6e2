/*
 * Keeps the active view's three DoubleInput editors (PriceInput, QuantityInput and
 * LimitValueInput) in step with the current strategy's WhatIfSettings, and adds PageUp/PageDown
 * stepping to them. A key-down starts or restarts a 500 ms System.Threading.Timer whose callback
 * posts UpdateRefreshTimer to the UI thread with BeginInvoke, and the matching key-up disposes
 * that timer. Each of the three resolve/apply methods reads one editor and compares it with the
 * matching field of the strategy's settings. When they differ, it pushes a new WhatIfSettings that
 * carries only that field. The price and percentage-change editors mirror each other through
 * InitialPrice, and isRefreshing is cleared while the other editor is written.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;
using IxroLio.Strategy.Controls;
using IxroLio.Chain.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Moves the editor by ten increments per PageUp or PageDown, then clamps to its finite
        /// MinValue and MaxValue. For example, value 100 with increment 0.5 becomes 105 on PageUp,
        /// or 103 if MaxValue is 103. A null p, or any other key, leaves the editor untouched.
        /// </summary>
        private void HandleDoubleInputKey(beeUI.beeDoubleInput p, KeyEventArgs @as)
        {
            double @do;
            Keys @if;

            // The cast to object makes this a plain reference test for null, bypassing any
            // overloaded equality operator.
            if ((object)p != null)
            {
                double by = default;
                double df = default;
                by = global::App.Ribbon.PowerSavingsPanel.GetDoubleValue<DevComponents.Editors.DoubleInput>(p, 332, 'ļ');
                // The editor's own Increment is the step unit, so each editor steps at its own
                // granularity.
                df = ((DevComponents.Editors.DoubleInput) p).Increment;
                // The value and the increment each pass both IsInfiniteValue and IsInvalidNumber
                // before any arithmetic; if either check reports true at any level, nothing is
                // written.
                if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(by, 791, '̔'))
                {
                    // Verifica se il valore immesso è un numero.
                    if (!brameDor.Resources.Forms.frmOldFileFormatNotification.IsInvalidNumber(by, 223, 164))
                    {
                        if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(df, 492, 'ǯ'))
                        {
                            if (!brameDor.Resources.Forms.frmOldFileFormatNotification.IsInvalidNumber(df, 808, 851))
                            {
                                @do = by;
                                // Only the key from GetPressedKey decides the direction; modifiers
                                // are not inspected here.
                                @if = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetPressedKey<KeyEventArgs>(@as, 470, 467);
                                if (@if == Keys.PageUp)
                                {
                                    // Ten increments per page key, so with Increment 0.01 a PageUp
                                    // adds 0.1.
                                    @do += 10d * df;
                                }
                                else if (@if == Keys.PageDown)
                                {
                                    @do -= 10d * df;
                                }
                                else
                                {
                                    // Returning here skips the clamping and the write entirely for
                                    // keys other than PageUp and PageDown.
                                    return;
                                }

                                // MaxValue is used only when it is finite and not NaN, since
                                // Math.Min with a NaN argument yields NaN and would turn the value
                                // into NaN.
                                if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(brameDor.Resources.Forms.Ribbon.RibbonNew.GetMaxValue<DevComponents.Editors.DoubleInput>(p, '˽', 756), 904, '\u038B'))
                                {
                                    if (!double.IsNaN(brameDor.Resources.Forms.Ribbon.RibbonNew.GetMaxValue<DevComponents.Editors.DoubleInput>(p, 'Ϗ', 966)))
                                    {
                                        @do = Math.Min(@do, ((DevComponents.Editors.DoubleInput) p).MaxValue);
                                    }
                                }

                                // The lower clamp runs after the upper one, so if MinValue exceeds
                                // MaxValue the result is MinValue; with MinValue 5 and MaxValue 3,
                                // any step ends at 5.
                                if (!double.IsInfinity(((DevComponents.Editors.DoubleInput) p).MinValue))
                                {
                                    if (!double.IsNaN(((DevComponents.Editors.DoubleInput) p).MinValue))
                                    {
                                        @do = Math.Max(@do, ((DevComponents.Editors.DoubleInput) p).MinValue);
                                    }
                                }

                                // Skips the assignment when clamping brought the value back to
                                // where it started, e.g. PageUp while already at MaxValue, so no
                                // change is raised.
                                if (Math.Abs(@do - by) > double.Epsilon)
                                {
                                    // Aggiorna il valore del DoubleInput.
                                    ((DevComponents.Editors.DoubleInput) p).Value = @do;
                                }
                            }
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void OnSecondaryInputKeyDown(object p, KeyEventArgs @as)
        {
            // If ActiveView is null, the null-conditional passes null and HandleDoubleInputKey
            // does nothing.
            HandleDoubleInputKey(ActiveView?.PriceInput, @as);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void OnPrimaryInputKeyDown(object p, KeyEventArgs @as)
        {
            // Same routing as the other two handlers, aimed at the quantity editor.
            HandleDoubleInputKey(ActiveView?.QuantityInput, @as);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void OnStepInputKeyDown(object p, KeyEventArgs @as)
        {
            // Same routing again, aimed at the limit-value editor.
            HandleDoubleInputKey(ActiveView?.LimitValueInput, @as);
        }

        /// <summary>
        /// Starts or restarts the refresh timer on every key-down, so the first tick always comes a
        /// full 500 ms after the latest key press.
        /// </summary>
        private void OnKeyDownStartTimer(object p, KeyEventArgs @as)
        {
            if (this.refreshTimer == null)
            {
                // Created with null state, a 500 ms due time and a 500 ms period; the reference is
                // kept so later key-downs reuse it and key-up can dispose it.
                this.refreshTimer = new System.Threading.Timer(new System.Threading.TimerCallback(OnRefreshTimerTick2), (object) null, 500, 500);
            }
            else
            {
                // Aggiorna il timer con i nuovi intervalli.
                this.refreshTimer.Change(500, 500);
            }
        }

        /// <summary>
        /// Disposing and clearing the field makes the next key-down build a fresh timer instead of
        /// calling Change on a disposed one.
        /// </summary>
        private void OnKeyUpStopTimer(object p, KeyEventArgs @as)
        {
            if (this.refreshTimer != null)
            {
                this.refreshTimer.Dispose();
                this.refreshTimer = null;
            }
        }

        /// <summary>
        /// System.Threading.Timer callbacks run on a thread-pool thread, so the form is not touched
        /// directly. UpdateRefreshTimer is queued onto the UI thread with BeginInvoke, only when
        /// IsControlLive reports true and IsControlReady reports false.
        /// </summary>
        private void OnRefreshTimerTick2(object p)
        {
            if (global::App.Ribbon.SettingsPanel.IsControlLive<System.Windows.Forms.Control>(this, '˰', 729))
            {
                if (!global::App.Ribbon.TradingSettingsPanel.IsControlReady<System.Windows.Forms.Control>(this, 427, 433))
                {
                    this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.UpdateRefreshTimer));
                }
            }
        }

        /// <summary>
        /// Treats PriceInput as the underlying price. When that editor is not focused and differs
        /// from the settings' underlying price by more than one step, it stores new settings with
        /// only UnderlyingPrice set. It then writes the derived percentage into QuantityInput.
        /// </summary>
        private ResolveResult ResolveWhatIfSettings()
        {
            object p;
            object @as;
            double by;
            double df;
            object @do;
            double @if;

            if (!global::App.Ribbon.LanguageSettingsPanel.IsFocused<System.Windows.Forms.Control>(ActiveView.PriceInput, 890, 791))
            {
                p = GetStrategy();
                if ((object) (p as IxroLio.Strategy.Controls.ctlStrategy) != null)
                {
                    @as = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetStrategyWhatIfSettings<IxroLio.Strategy.Controls.ctlStrategy>(p as IxroLio.Strategy.Controls.ctlStrategy, '˝', 745);
                    if (@as is IxroLio.Chain.Controls.WhatIfSettings)
                    {
                        by = global::App.Ribbon.PowerSavingsPanel.GetDoubleValue<DevComponents.Editors.DoubleInput>(ActiveView.PriceInput, 936, 'Ϙ');
                        // df is 10 raised to minus what GetDecimalPlaces returns for by; for a
                        // result of 2, df is 0.01. The change threshold therefore follows the
                        // price's own precision.
                        df = brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.PowerOf(10d, -brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetDecimalPlaces(by, 657, 663), 'ā', 340);
                        // A difference no larger than df counts as unchanged: nothing is stored,
                        // yet Applied is still returned below.
                        if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.RoundOrAbsValue(by - global::App.Ribbon.StrategyForm.GetUnderlyingPrice<IxroLio.Chain.Controls.WhatIfSettings>((IxroLio.Chain.Controls.WhatIfSettings) @as, '=', 9), 373, 363) > df)
                        {
                            // Every field except UnderlyingPrice is set to NaN, int.MinValue or
                            // DateTime.MinValue.
                            @do = new IxroLio.Chain.Controls.WhatIfSettings()
                            {
                                AnalysisDate = DateTime.MinValue,
                                PriceChange = double.NaN,
                                PriceDecimalDigits = int.MinValue,
                                PriceIncrement = double.NaN,
                                UnderlyingPrice = by,
                                VolatilityChange = double.NaN,
                            };
                            (p as IxroLio.Strategy.Controls.ctlStrategy).StrategyWhatIfSettings = (IxroLio.Chain.Controls.WhatIfSettings) @do;

                            // Uses @as, the settings read before the assignment above, so
                            // InitialPrice comes from the previous settings object.
                            if (!double.IsNaN(((IxroLio.Chain.Controls.WhatIfSettings)@as).InitialPrice))
                            {
                                if (!double.IsInfinity(((IxroLio.Chain.Controls.WhatIfSettings) @as).InitialPrice))
                                {
                                    // Impedisce l'impostazione del valore percentuale quando il prezzo iniziale è uguale a 0.
                                    if (Math.Abs(((IxroLio.Chain.Controls.WhatIfSettings) @as).InitialPrice) > double.Epsilon)
                                    {
                                        // The percentage change from InitialPrice; with
                                        // InitialPrice 50 and by 55, 55 * 100 / 50 - 100 = 10.
                                        @if = by * 100d / ((IxroLio.Chain.Controls.WhatIfSettings) @as).InitialPrice - 100d;

                                        // isRefreshing is false only around the mirrored write,
                                        // and the finally sets it to true even if the Value setter
                                        // throws.
                                        isRefreshing = false;
                                        try
                                        {
                                            ((DevComponents.Editors.DoubleInput) ActiveView.QuantityInput).Value = @if;
                                        }
                                        finally
                                        {
                                            isRefreshing = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // No WhatIfSettings from the strategy, so nothing can be compared or
                        // updated.
                        return ResolveResult.NotApplicable;
                    }
                }
                else
                {
                    // GetStrategy returned something other than a ctlStrategy.
                    return ResolveResult.NotApplicable;
                }

                // Applied means the checks passed, whether or not a new settings object was
                // stored.
                return ResolveResult.Applied;
            }
            else
            {
                // Skipped when IsFocused reports true for PriceInput.
                return ResolveResult.Skipped;
            }
        }

        /// <summary>
        /// The inverse of ResolveWhatIfSettings: QuantityInput holds a percentage price change,
        /// compared with the settings' PriceChange against a fixed 0.01 threshold. It is applied
        /// through ViewControlHelpers, and the resulting price is mirrored into PriceInput.
        /// </summary>
        private ResolveResult ApplyPriceChange()
        {
            object p;
            object @as;
            double by;
            double @do;
            object df;

            if (!global::App.Ribbon.LanguageSettingsPanel.IsFocused<System.Windows.Forms.Control>(ActiveView.QuantityInput, 829, 848))
            {
                p = GetStrategy();
                if (p is IxroLio.Strategy.Controls.ctlStrategy)
                {
                    @as = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetStrategyWhatIfSettings<IxroLio.Strategy.Controls.ctlStrategy>(p as IxroLio.Strategy.Controls.ctlStrategy, '\u0344', 880);
                    if (@as is IxroLio.Chain.Controls.WhatIfSettings)
                    {
                        by = global::App.Ribbon.PowerSavingsPanel.GetDoubleValue<DevComponents.Editors.DoubleInput>(ActiveView.QuantityInput, 416, 'ǐ');
                        // Unlike the precision-based step used for the price, this threshold is
                        // always 0.01.
                        if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.RoundOrAbsValue(by - brameDor.Resources.Forms.Ribbon.RibbonTPO.GetPriceChange<IxroLio.Chain.Controls.WhatIfSettings>(@as as IxroLio.Chain.Controls.WhatIfSettings, 637, 'ɨ'), 330, 340) > 0.01)
                        {
                            df = new IxroLio.Chain.Controls.WhatIfSettings()
                            {
                                AnalysisDate = DateTime.MinValue,
                                PriceChange = by,
                                PriceDecimalDigits = int.MinValue,
                                PriceIncrement = double.NaN,
                                UnderlyingPrice = double.NaN,
                                VolatilityChange = double.NaN,
                            };

                            // This path hands the settings to
                            // ViewControlHelpers.ApplyWhatIfSettings instead of assigning
                            // StrategyWhatIfSettings directly, as the other two methods do.
                            ViewControlHelpers.ApplyWhatIfSettings<IxroLio.Chain.Controls.WhatIfSettings, IxroLio.Strategy.Controls.ctlStrategy>((IxroLio.Strategy.Controls.ctlStrategy) p, df as IxroLio.Chain.Controls.WhatIfSettings, 'ȵ', 'ɯ');

                            if (!double.IsNaN(((IxroLio.Chain.Controls.WhatIfSettings) @as).InitialPrice))
                            {
                                if (!double.IsInfinity(((IxroLio.Chain.Controls.WhatIfSettings) @as).InitialPrice))
                                {
                                    if (Math.Abs(((IxroLio.Chain.Controls.WhatIfSettings) @as).InitialPrice) > double.Epsilon)
                                    {
                                        // Reverses the formula used in ResolveWhatIfSettings: with
                                        // by 10 and InitialPrice 50, (10 + 100) * 50 / 100 = 55.
                                        @do = (by + 100d) * ((IxroLio.Chain.Controls.WhatIfSettings) @as).InitialPrice / 100d;

                                        // Same guarded write as in ResolveWhatIfSettings, this
                                        // time targeting PriceInput.
                                        isRefreshing = false;
                                        try
                                        {
                                            ((DevComponents.Editors.DoubleInput) ActiveView.PriceInput).Value = @do;
                                        }
                                        finally
                                        {
                                            isRefreshing = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return ResolveResult.NotApplicable;
                    }
                }
                else
                {
                    return ResolveResult.NotApplicable;
                }

                // As above, Applied is returned even when the difference was within 0.01.
                return ResolveResult.Applied;
            }
            else
            {
                return ResolveResult.Skipped;
            }
        }

        /// <summary>
        /// Reads LimitValueInput as a volatility change and stores settings carrying only
        /// VolatilityChange when it differs from the current one by more than 0.01. No other editor
        /// is mirrored, so isRefreshing is not touched.
        /// </summary>
        private ResolveResult ApplyVolatilityChange()
        {
            object p;
            object @as;
            double by;
            object df;

            if (!global::App.Ribbon.LanguageSettingsPanel.IsFocused<System.Windows.Forms.Control>(ActiveView.LimitValueInput, 67, 46))
            {
                p = GetStrategy();
                if (p is IxroLio.Strategy.Controls.ctlStrategy)
                {
                    @as = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetStrategyWhatIfSettings<IxroLio.Strategy.Controls.ctlStrategy>(p as IxroLio.Strategy.Controls.ctlStrategy, 'ɀ', 628);
                    // This uses a cast where the sibling methods use an is test. A null result
                    // goes to NotApplicable, but a non-null object of another type makes the cast
                    // throw InvalidCastException.
                    if ((object) (IxroLio.Chain.Controls.WhatIfSettings) @as != null)
                    {
                        by = global::App.Ribbon.PowerSavingsPanel.GetDoubleValue<DevComponents.Editors.DoubleInput>(ActiveView.LimitValueInput, 753, 'ʁ');
                        // Same fixed 0.01 threshold as for the price change.
                        if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.RoundOrAbsValue(by - brameDor.Resources.Forms.Ribbon.RibbonTools.GetVolatilityChange<IxroLio.Chain.Controls.WhatIfSettings>((IxroLio.Chain.Controls.WhatIfSettings) @as, 661, 'ʝ'), 46, 48) > 0.01)
                        {
                            df = new IxroLio.Chain.Controls.WhatIfSettings()
                            {
                                AnalysisDate = DateTime.MinValue,
                                PriceChange = double.NaN,
                                PriceDecimalDigits = int.MinValue,
                                PriceIncrement = double.NaN,
                                UnderlyingPrice = double.NaN,
                                VolatilityChange = by,
                            };

                            (p as IxroLio.Strategy.Controls.ctlStrategy).StrategyWhatIfSettings = df as IxroLio.Chain.Controls.WhatIfSettings;
                        }
                    }
                    else
                    {
                        return ResolveResult.NotApplicable;
                    }
                }
                else
                {
                    return ResolveResult.NotApplicable;
                }

                // Applied whenever a strategy and settings exist, even if no update was needed.
                return ResolveResult.Applied;
            }
            else
            {
                return ResolveResult.Skipped;
            }
        }
    }
}
