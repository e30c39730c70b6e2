/*
 * These ribbon handlers open the what-if snapshot window, toggle the what-if crosshair, manage a
 * polling timer, and push the price, percentage and volatility inputs into the current strategy's
 * what-if settings. The price and percentage inputs mirror each other: a changed underlying price
 * is turned into a percentage of the settings' InitialPrice, and a changed percentage into a
 * price. The shared isRefreshing flag must be true for the sync methods to act; they clear it only
 * while writing the mirrored input, so a write that re-enters them returns early instead of
 * echoing back.
 */
namespace App.Ribbon {
    using System;
    using galdaLio.Strategies;
    using IxroLio.Strategy.Controls;
    using IxroLio.Chain.WhatIfSnapshots;
    using IxroLio.Chain.Controls;
    using brameDor.Resources.Forms.Ribbon;

    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm {

        private void ShowWhatIfSnapshots(object sender, EventArgs e) {
            // When no strategy is selected, the context stays null and is still passed to
            // ShowWindowForStrategy.
            ctlStrategy strategy = GetStrategy();
            StrategyContext context = strategy == null ? null : RibbonIcebergStrategyVegaInOut.GetStrategyContext(strategy, 550, 557);
            FrmWhatIfPlanSnapshots.ShowWindowForStrategy(context);
        }

        private void ApplyWhatIfCrosshair(object sender, EventArgs e) {

            var item = GetStrategy();
            if (item is ctlStrategy ctlStrategy) {
                // Only a strategy for which a context can be resolved is toggled; otherwise the
                // button state is left alone.
                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext(ctlStrategy, 657, 666) == null) {
                    return;
                }

                // The button's new checked state is copied onto the strategy, so the two stay
                // equal after each click.
                AlertDock.ActionButton.Checked = !AlertDock.ActionButton.Checked;
                ctlStrategy.HasWhatIfCrosshair = AlertDock.ActionButton.Checked;
            }
        }
        
        /// <summary>
        /// Disposes any existing timer before the disposed checks, so a closing form ends up with
        /// no timer and an open form has at most one.
        /// </summary>
        private void UpdateRefreshTimer() {

            if (refreshTimer is null == false) {
                refreshTimer.Dispose();
                refreshTimer = null;
            }

            if (IsDisposed) {
                return;
            }

            if (Disposing) {
                return;
            }

            try {

                // The non-short-circuit | makes all four methods run on every call; with || the
                // ones after the first Option result would be skipped. The timer ticks every 500
                // ms only if at least one returns Option. Any exception is logged and leaves no
                // timer running.
                if (ResolveWhatIfSettings() == ResolveResult.Option | ApplyPriceChange() == ResolveResult.Option | ApplyVolatilityChange() == ResolveResult.Option | DetermineStartupPage() == ResolveResult.Option) {

                    //start update timer
                    refreshTimer = new System.Threading.Timer(OnRefreshTimerTick2, null, 500, 500);

                }
                
            } catch(Exception exc) {
                zalneBex.Logger.Iceberg.Error(exc);
            }
        }

        private void SyncWhatIfSettings() {

            if (IsDisposed) {
                return;
            }

            if (Disposing) {
                return;
            }

            // Returns while a mirrored value is being written, so the write does not feed back
            // into the settings.
            if (isRefreshing == false) {
                return;
            }

            
            var item = GetStrategy();
            if (item == null) {
                return;
            }
            
            // The as cast yields null for a strategy that is not a ctlStrategy, and the type test
            // below then rejects it.
            var strategy = (item as ctlStrategy)?.StrategyWhatIfSettings;

            if (strategy is WhatIfSettings == false) {
                return;
            }
            
            
            var value = AlertDock.PriceInput.Value;

            // Skips work when the input matches the stored underlying price within double.Epsilon.
            if (Math.Abs(value - ((WhatIfSettings)strategy).UnderlyingPrice) < double.Epsilon) {
                return;
            }

            brameDor.SplashScreen.ResetVisualControlInput(AlertDock.PriceInput, 'Ƣ', 'Ɓ');

            // Only UnderlyingPrice carries a value; every other field is set to NaN or its
            // MinValue.
            WhatIfSettings result = new WhatIfSettings {
                AnalysisDate = DateTime.MinValue,
                PriceChange = double.NaN,
                PriceDecimalDigits = int.MinValue,
                PriceIncrement = double.NaN,
                UnderlyingPrice = value,
                VolatilityChange = double.NaN
            };

            item.StrategyWhatIfSettings = result;

            // These checks read InitialPrice from the settings fetched before the assignment
            // above. NaN, infinity or a value near zero leaves the percentage input untouched.
            if (double.IsNaN(((WhatIfSettings)strategy).InitialPrice)) {
                return;
            }
            
            //if Strategy. Has an initial price infinite, we don't change it
            if (double.IsInfinity(((WhatIfSettings)strategy).InitialPrice)) {
                return;
            }

            //if strategy is not initialized, we don't update underling
            if (Math.Abs(((WhatIfSettings)strategy).InitialPrice) <= double.Epsilon) {
                return;
            }


            //we update what if with a percentage derived from price change
            double percent = value * 100 / ((WhatIfSettings)strategy).InitialPrice - 100;

            // The finally restores isRefreshing even if setting Value throws, so later edits are
            // not silently ignored.
            try {
                isRefreshing = false;
                ((DevComponents.Editors.DoubleInput)AlertDock.QuantityInput).Value = percent;
            } finally {
                isRefreshing = true;
            }
        }

        private void SyncWhatIfSettingsFromPrice() {

            if (IsDisposed) {
                return;
            }

            if (Disposing) {
                return;
            }

            if (isRefreshing == false) {
                return;
            }

            var item = GetStrategy();

            if (item is null) {
                return;
            }

            var strategy = (item as ctlStrategy)?.StrategyWhatIfSettings;
            if (strategy as WhatIfSettings == null) {
                return;
            }

            double preveValue = AlertDock.QuantityInput.Value;

            // Skips work when the percentage input matches the stored PriceChange within
            // double.Epsilon.
            if (Math.Abs(preveValue - ((WhatIfSettings)strategy).PriceChange) < double.Epsilon) {
                return;
            }

            brameDor.SplashScreen.ResetVisualControlInput(AlertDock.QuantityInput, 'ê', 'É');

            WhatIfSettings result = new WhatIfSettings {
                AnalysisDate = DateTime.MinValue,
                PriceChange = preveValue,
                PriceDecimalDigits = int.MinValue,
                PriceIncrement = double.NaN,
                UnderlyingPrice = double.NaN,
                VolatilityChange = double.NaN
            };

            ((ctlStrategy)item).StrategyWhatIfSettings = result;

            //if Strategy. Has an initial price infinite, we don't change it
            if (double.IsNaN(((WhatIfSettings)strategy).InitialPrice)) {
                return;
            }

            if (double.IsInfinity(((WhatIfSettings)strategy).InitialPrice)) {
                return;
            }

            //if strategy is not initialized, we don't update underling
            if (Math.Abs(((WhatIfSettings)strategy).InitialPrice) <= double.Epsilon) {
                return;
            }


            //we update the underlying price derived from the percentage change
            double price = (preveValue + 100d) * ((WhatIfSettings)strategy).InitialPrice / 100d;

            try {
                isRefreshing = false;
                ((DevComponents.Editors.DoubleInput)AlertDock.PriceInput).Value = price;
            } finally {
                isRefreshing = true;
            }
        }

        /// <summary>
        /// Sends the LimitValueInput value to the settings as VolatilityChange, with the same
        /// guards as the price sync. No other input is derived from it, so isRefreshing is only
        /// read here.
        /// </summary>
        private void ApplyWhatIfSettingsPrice() {

            if (IsDisposed) {
                return;
            }

            if (Disposing) {
                return;
            }

            if (isRefreshing == false) {
                return;
            }

            var item = GetStrategy();

            if (item is null) {
                return;
            }

            var strategy = (item as ctlStrategy)?.StrategyWhatIfSettings;
            if (strategy as WhatIfSettings is null) {
                return;
            }

            double preveValue = AlertDock.LimitValueInput.Value;

            if (Math.Abs(preveValue - ((WhatIfSettings)strategy).VolatilityChange) < double.Epsilon) {
                return;
            }

            brameDor.SplashScreen.ResetVisualControlInput(AlertDock.LimitValueInput, 'ĳ', 'Đ');

            WhatIfSettings result = new WhatIfSettings {
                AnalysisDate = DateTime.MinValue,
                PriceChange = double.NaN,
                PriceDecimalDigits = int.MinValue,
                PriceIncrement = double.NaN,
                UnderlyingPrice = double.NaN,
                VolatilityChange = preveValue,
            };

            ((ctlStrategy)item).StrategyWhatIfSettings = result;
        }

    }
}
