/*
 * Ribbon menu handlers that keep the check marks on menu items in step with the order manager, the
 * spread view and the chart controls the main form hosts. Each small nested class holds the menu
 * items it drives plus an Owner back-reference to the form, and each menu handler looks up its
 * target control through the form at click time rather than caching it. Most handlers return early
 * when that lookup yields null, then set or flip the Checked state and push it to the control. The
 * z-score level handlers also enable or disable the form's threshold inputs, and a separate
 * refresh pass walks every live strategy and portfolio control.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : global::DevComponents.DotNetBar.RibbonForm
    {
        private sealed partial class BeginInvokeContext
        {
            /// <summary>
            /// Nothing is refreshed when the check on OwnerForm returns true. Otherwise the method
            /// walks the static instances collections of both control types, so it reaches every
            /// registered control, not just the ones on this form.
            /// </summary>
            internal void RefreshControls()
            {
                if (global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<global::System.Windows.Forms.Control>(this.OwnerForm, 957, '\u0380'))
                {
                    return;
                }
                // Entries in instances can be null, so each one is tested first. A strategy
                // control is only touched when GetStrategy returns a non-null result for it.
                foreach (global::IxroLio.Strategy.Controls.ctlStrategy strategy in global::IxroLio.Strategy.Controls.ctlStrategy.instances)
                {
                    if (strategy != null && (object)StrategyChartPanel.GetStrategy<global::IxroLio.UI.AbstractPartControl>(strategy, 63, ':') != null)
                    {
                        global::brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.ႭႤ<global::IxroLio.Strategy.Controls.ctlStrategy>(strategy, 94, 'h');
                    }
                }
                // The same filter applies to portfolios: only those with a non-null GetStrategy
                // result reload their empty chains.
                foreach (global::IxroLio.Portfolio.ctlIxroLioPortfolio portfolio in global::IxroLio.Portfolio.ctlIxroLioPortfolio.instances)
                {
                    if (portfolio != null && (object)StrategyChartPanel.GetStrategy<global::IxroLio.UI.AbstractPartControl>(portfolio, 244, 'ñ') != null)
                    {
                        portfolio.ReloadEmptyChains();
                    }
                }
            }
        }

        /// <summary>
        /// The check mark is the source of truth for each status filter. A toggle inverts it and
        /// copies the new value into the matching StatusFilter property, so an unchecked Filled
        /// item becomes checked and sets StatusFilterFilled to true. The manager is fetched again
        /// on every click, and the handler returns before flipping anything when the form has no
        /// ctlBaseOrderManager, so the menu never shows a state the manager did not receive.
        /// </summary>
        private sealed class OrderStatusFilterMenu
        {
            public global::DevComponents.DotNetBar.ButtonItem WaitingMenuItem;
            public global::DevComponents.DotNetBar.ButtonItem PartiallyFilledMenuItem;
            public global::DevComponents.DotNetBar.ButtonItem FilledMenuItem;
            public global::DevComponents.DotNetBar.ButtonItem CancelledMenuItem;
            public global::DevComponents.DotNetBar.ButtonItem RejectedMenuItem;
            public global::DevComponents.DotNetBar.ButtonItem LegendMenuItem;
            public MainRibbonForm Owner;

            internal void ToggleWaiting(object sender, global::System.EventArgs e)
            {
                // The as cast yields null both when no control is returned and when the control is
                // not an order manager, so both cases take the early return.
                global::DataFeed.ctlBaseOrderManager manager = Owner.GetOrderManagerControl() as global::DataFeed.ctlBaseOrderManager;
                if (manager == null)
                {
                    return;
                }
                // The check mark is inverted before it is read back. The filter therefore receives
                // the new state, not the old one.
                this.WaitingMenuItem.Checked = !this.WaitingMenuItem.Checked;
                manager.StatusFilterWaiting = this.WaitingMenuItem.Checked;
            }

            internal void TogglePartiallyFilled(object sender, global::System.EventArgs e)
            {
                global::DataFeed.ctlBaseOrderManager manager = Owner.GetOrderManagerControl() as global::DataFeed.ctlBaseOrderManager;
                if (manager == null)
                {
                    return;
                }
                this.PartiallyFilledMenuItem.Checked = !this.PartiallyFilledMenuItem.Checked;
                manager.StatusFilterPartiallyFilled = this.PartiallyFilledMenuItem.Checked;
            }

            internal void ToggleFilled(object sender, global::System.EventArgs e)
            {
                global::DataFeed.ctlBaseOrderManager manager = Owner.GetOrderManagerControl() as global::DataFeed.ctlBaseOrderManager;
                if (manager == null)
                {
                    return;
                }
                this.FilledMenuItem.Checked = !this.FilledMenuItem.Checked;
                manager.StatusFilterFilled = this.FilledMenuItem.Checked;
            }

            internal void ToggleCancelled(object sender, global::System.EventArgs e)
            {
                global::DataFeed.ctlBaseOrderManager manager = Owner.GetOrderManagerControl() as global::DataFeed.ctlBaseOrderManager;
                if (manager == null)
                {
                    return;
                }
                this.CancelledMenuItem.Checked = !this.CancelledMenuItem.Checked;
                manager.StatusFilterCancelled = this.CancelledMenuItem.Checked;
            }

            internal void ToggleRejected(object sender, global::System.EventArgs e)
            {
                global::DataFeed.ctlBaseOrderManager manager = Owner.GetOrderManagerControl() as global::DataFeed.ctlBaseOrderManager;
                if (manager == null)
                {
                    return;
                }
                this.RejectedMenuItem.Checked = !this.RejectedMenuItem.Checked;
                manager.StatusFilterRejected = this.RejectedMenuItem.Checked;
            }

            internal void ToggleLegend(object sender, global::System.EventArgs e)
            {
                global::DataFeed.ctlBaseOrderManager manager = Owner.GetOrderManagerControl() as global::DataFeed.ctlBaseOrderManager;
                if (manager == null)
                {
                    return;
                }
                global::brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႨႳ<global::DataFeed.ctlBaseOrderManager>(manager, 310, 'ħ');
                // Unlike the status toggles, the check mark is not inverted here. After the call
                // on the manager, it is read back from LegendVisible, so the menu reflects
                // whatever state the manager ends up in.
                this.LegendMenuItem.Checked = manager.LegendVisible;
            }
        }

        private sealed class ScannerPanelState
        {
            public global::DevComponents.DotNetBar.ButtonItem AlertsMenuItem;
            public MainRibbonForm Owner;

            internal void ToggleAlerts(object sender, global::System.EventArgs e)
            {
                global::lorriTix.ctlSpreadViewControl view = this.Owner.GetSpreadViewControl();
                // All three links must exist because the check mark is later read from
                // AssetsActions.Active. A missing view, Pair or AssetsActions leaves both the menu
                // and the view untouched.
                if (view == null || view.Pair == null || view.Pair.AssetsActions == null)
                {
                    return;
                }
                view.ShowAlerts();
                // The check is taken from AssetsActions.Active after ShowAlerts runs, rather than
                // toggled locally. The menu thus mirrors that flag even if it did not change.
                this.AlertsMenuItem.Checked = view.Pair.AssetsActions.Active;
            }
        }

        private sealed class CrosshairMenu
        {
            public global::DevComponents.DotNetBar.ButtonItem CrosshairMenuItem;
            public MainRibbonForm Owner;

            internal void ToggleCrosshair(object sender, global::System.EventArgs e)
            {
                // The check flips before the view lookup, and the null-conditional only skips
                // SetCrosshair. With no spread view, the menu state still changes while no control
                // receives it.
                this.CrosshairMenuItem.Checked = !this.CrosshairMenuItem.Checked;
                this.Owner.GetSpreadViewControl()?.SetCrosshair(this.CrosshairMenuItem.Checked);
            }
        }

        private sealed class ChartMenuState
        {
            public global::DevComponents.DotNetBar.ButtonItem LinkedZoomMenuItem;
            public MainRibbonForm Owner;

            internal void ToggleLinkedZoom(object sender, global::System.EventArgs e)
            {
                global::lorriTix.ctlSpreadViewControl view = this.Owner.GetSpreadViewControl();
                if (view == null)
                {
                    return;
                }
                // This follows the status-toggle pattern: nothing changes without a spread view,
                // and otherwise the inverted check becomes LinkedZoom.
                this.LinkedZoomMenuItem.Checked = !this.LinkedZoomMenuItem.Checked;
                view.LinkedZoom = this.LinkedZoomMenuItem.Checked;
            }
        }

        /// <summary>
        /// The three level items behave as a radio group, because every handler checks exactly one
        /// of them and clears the other two. The upper and lower threshold inputs on FolderItem are
        /// enabled only in manual mode. The menu and input states are set even when no spread view
        /// exists; only the call on the view is skipped.
        /// </summary>
        private sealed class ChartImageKeys
        {
            public global::DevComponents.DotNetBar.ButtonItem AutoLevelsMenuItem;
            public global::DevComponents.DotNetBar.ButtonItem OptimizedLevelsMenuItem;
            public global::DevComponents.DotNetBar.ButtonItem ManualLevelsMenuItem;
            public MainRibbonForm Owner;

            internal void ApplyAutoLevels(object sender, global::System.EventArgs e)
            {
                this.AutoLevelsMenuItem.Checked = true;
                this.OptimizedLevelsMenuItem.Checked = false;
                this.ManualLevelsMenuItem.Checked = false;
                ((global::System.Windows.Forms.Control)this.Owner.FolderItem.UpperThresholdInput).Enabled = false;
                ((global::System.Windows.Forms.Control)this.Owner.FolderItem.LowerThresholdInput).Enabled = false;
                // Auto and optimized modes take no threshold values, which is why both inputs are
                // disabled before the view is switched.
                this.Owner.GetSpreadViewControl()?.SetZScoreAutoLevels();
            }

            internal void ApplyOptimizedLevels(object sender, global::System.EventArgs e)
            {
                this.AutoLevelsMenuItem.Checked = false;
                this.OptimizedLevelsMenuItem.Checked = true;
                this.ManualLevelsMenuItem.Checked = false;
                ((global::System.Windows.Forms.Control)this.Owner.FolderItem.UpperThresholdInput).Enabled = false;
                ((global::System.Windows.Forms.Control)this.Owner.FolderItem.LowerThresholdInput).Enabled = false;
                this.Owner.GetSpreadViewControl()?.SetZScoreOptimizedLevels();
            }

            internal void ApplyManualLevels(object sender, global::System.EventArgs e)
            {
                this.AutoLevelsMenuItem.Checked = false;
                this.OptimizedLevelsMenuItem.Checked = false;
                this.ManualLevelsMenuItem.Checked = true;
                ((global::System.Windows.Forms.Control)this.Owner.FolderItem.UpperThresholdInput).Enabled = true;
                ((global::System.Windows.Forms.Control)this.Owner.FolderItem.LowerThresholdInput).Enabled = true;
                global::lorriTix.ctlSpreadViewControl view = this.Owner.GetSpreadViewControl();
                if (view == null)
                {
                    return;
                }
                // Both thresholds are read from the FolderItem inputs as DoubleInput values at the
                // moment manual mode is chosen. They are passed upper first, then lower.
                view.SetZScoreManualLevels(((global::DevComponents.Editors.DoubleInput)this.Owner.FolderItem.UpperThresholdInput).Value, ((global::DevComponents.Editors.DoubleInput)this.Owner.FolderItem.LowerThresholdInput).Value);
            }
        }

        /// <summary>
        /// The two handlers share one body. Each pushes the current UpperLevelInput and
        /// LowerLevelInput values into the spread view, but only when the level type obtained for
        /// that view equals ZScoreLevelType.Manual. Edits made while auto or optimized levels are
        /// active therefore leave the view's levels alone.
        /// </summary>
        private sealed class ParameterInputState
        {
            public global::beeUI.beeDoubleInput UpperLevelInput;
            public global::beeUI.beeDoubleInput LowerLevelInput;
            public MainRibbonForm Owner;

            internal void ApplyManualLevelsToSpread(object sender, global::System.EventArgs e)
            {
                global::lorriTix.ctlSpreadViewControl view = this.Owner.GetSpreadViewControl();
                if (view == null)
                {
                    return;
                }
                // The upper value comes from IcebergSettingsPanel.GetValue on UpperLevelInput. The
                // lower value is read directly from Value after casting the beeDoubleInput to
                // DoubleInput. The argument order is upper then lower, matching ApplyManualLevels.
                if (global::brameDor.frmAccountsDetails.Ⴐ<global::lorriTix.ctlSpreadViewControl>(view, 412, 481) == global::lorriTix.ctlSpreadViewControl.ZScoreLevelType.Manual)
                {
                    view.SetZScoreManualLevels(IcebergSettingsPanel.GetValue<global::DevComponents.Editors.DoubleInput>(this.UpperLevelInput, 169, 'Ö'), ((global::DevComponents.Editors.DoubleInput)this.LowerLevelInput).Value);
                }
            }

            internal void ApplyManualLevelsFromInputs(object sender, global::System.EventArgs e)
            {
                global::lorriTix.ctlSpreadViewControl view = this.Owner.GetSpreadViewControl();
                if (view == null)
                {
                    return;
                }
                // This has the same manual-only guard and argument order as
                // ApplyManualLevelsToSpread. Only the extra constants passed to the helper calls
                // differ.
                if (global::brameDor.frmAccountsDetails.Ⴐ<global::lorriTix.ctlSpreadViewControl>(view, 40, 85) == global::lorriTix.ctlSpreadViewControl.ZScoreLevelType.Manual)
                {
                    view.SetZScoreManualLevels(IcebergSettingsPanel.GetValue<global::DevComponents.Editors.DoubleInput>(this.UpperLevelInput, 371, 'Č'), ((global::DevComponents.Editors.DoubleInput)this.LowerLevelInput).Value);
                }
            }
        }

        private sealed partial class ChartTitleHandler
        {
            public global::DataFeed.PeriodicityPair CurrentPair;
            public MainRibbonForm Form;
        }
    }
}
