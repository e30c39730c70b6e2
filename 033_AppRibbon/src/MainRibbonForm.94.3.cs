/*
 * Nested handler classes of the ribbon form route ribbon button events to the strategy control
 * that the form exposes through GetStrategyControl. Each handler reaches the owning form, either
 * directly or through a linked holder object. It returns quietly when the form or its strategy
 * control is null, so a click with no strategy open does nothing. Two holders also carry a Button:
 * one disables it while work runs and re-enables it afterwards, and the other toggles its checked
 * state and copies that state to the strategy's crosshair flag. The template handlers pass a path
 * picked in a file dialog to the payoff-template load and save calls.
 */
#region Using Directives

using calneVo;
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using System;
using System.Security;

#endregion

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
	{
        /// <summary>
        /// Holds the owning form for two ribbon handlers. Owner has to be assigned before the
        /// handlers are attached to events; while it is null, both handlers return without doing
        /// anything.
        /// </summary>
        private sealed class OpenFileKeys
        {
            /// <summary>
            /// ImageFileHolder reads this same field through its Handlers link, so one assignment
            /// here serves both objects.
            /// </summary>
            public MainRibbonForm Owner;

            /// <summary>
            /// Each of the five nested classes has a static constructor calling the same Initialize
            /// method, so that call runs before the first instance of any of these classes is
            /// created.
            /// </summary>
            [SecuritySafeCritical]
            static OpenFileKeys()
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Initialize();
            }

            /// <summary>
            /// Passes the current strategy control and fixed arguments to SetChainStrikesFilter.
            /// The guards above it mean the call is only made when both the form and its strategy
            /// control exist.
            /// </summary>
            internal void OpenStrategyView(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                ctlStrategy strategy = owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                CommissionCalculatorForm.SetChainStrikesFilter(strategy, 100000, 990, 974);
            }

            /// <summary>
            /// Uses the same form and strategy null checks as OpenStrategyView, then hands the
            /// strategy to ApplyStrategyAction.
            /// </summary>
            internal void ShowStrategyDetails(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                ctlStrategy strategy = owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                ProgressStatusPanel.ApplyStrategyAction(strategy, 296, 375);
            }
        }

        /// <summary>
        /// Pairs a ribbon button with an OpenFileKeys object; the owner form is reached through
        /// Handlers.Owner. Both fields must be set before LoadPayoffTemplate runs.
        /// </summary>
        private sealed class ImageFileHolder
        {
            public ButtonItem Button;

            public MainRibbonForm.OpenFileKeys Handlers;

            [SecuritySafeCritical]
            static ImageFileHolder()
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Initialize();
            }

            internal void LoadPayoffTemplate(object sender, EventArgs e)
            {
                // The button is disabled before the try block, and the finally block re-enables it
                // on every path: normal completion, the early return when no strategy exists, and
                // any exception. If Handlers is null, the access on the next line throws inside
                // the try, so the error is logged and the button still comes back enabled.
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetItemEnabled<BaseItem>(this.Button, false, 537, 523);
                try
                {
                    ctlStrategy strategy = this.Handlers.Owner?.GetStrategyControl();
                    if (strategy == null)
                    {
                        return;
                    }
                    // The action depends on the view reported for the strategy: Simulation goes to
                    // ApplyStrategyActions, Backtest goes to OpenBacktest, and any other view
                    // falls through to RunStrategyAction.
                    ctlStrategy.StrategyView strategyView = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.GetStrategyView(strategy, '\u030A', '\u0360');
                    if (strategyView == ctlStrategy.StrategyView.Simulation)
                    {
                        PowerSavingsSidebar.ApplyStrategyActions(strategy, 857, 807);
                    }
                    else if (strategyView == ctlStrategy.StrategyView.Backtest)
                    {
                        brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.OpenBacktest(strategy, 397, 453);
                    }
                    else
                    {
                        IcebergSettingsPanel.RunStrategyAction(strategy, 956, '\u03F4');
                    }
                }
                catch (Exception exception)
                {
                    // The exception is logged and not rethrown, so a failing action does not
                    // propagate out of the click handler.
                    zalneBex.Logger.Iceberg.Error(exception);
                }
                finally
                {
                    this.Button.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Holds the owning form for three handlers. Each handler repeats the same two null checks
        /// before calling its action with the strategy control.
        /// </summary>
        private sealed class FinderHandlers
        {
            public MainRibbonForm Owner;

            [SecuritySafeCritical]
            static FinderHandlers()
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Initialize();
            }

            internal void RunFinder(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                ctlStrategy strategy = owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.OpenStrategyFinder(strategy, 453, 499);
            }

            internal void ExportStrategy(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                ctlStrategy strategy = owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                SidebarPanel.RunStrategyCommand(strategy, 303, 305);
            }

            internal void ShowBacktest(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                ctlStrategy strategy = owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                // Calls the same OpenBacktest that the Backtest branch of LoadPayoffTemplate uses,
                // but with different arguments.
                brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.OpenBacktest(strategy, 394, 451);
            }
        }

        /// <summary>
        /// Holds the owning form for the payoff-template, portfolio, volatility-finder and
        /// optimization handlers. CrosshairHandlers also reaches the form through this object's
        /// Owner field.
        /// </summary>
        private sealed class RibbonHandlerContext
        {
            public MainRibbonForm Owner;

            [SecuritySafeCritical]
            static RibbonHandlerContext()
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Initialize();
            }

            /// <summary>
            /// Loads a payoff template from a user-chosen file into the current strategy. Three
            /// lookups must succeed first: the strategy control, the part control from GetStrategy,
            /// and a StrategyContext for that part. If any of them returns null, no dialog is
            /// shown.
            /// </summary>
            internal void ApplyPayoffFromFile(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                ctlStrategy strategy = owner == null ? null : owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                if (StrategyChartPanel.GetStrategy<AbstractPartControl>(strategy, 152, '\u009D') == null)
                {
                    return;
                }
                // GetStrategy is called a second time here with other arguments, and its result is
                // passed to GetStrategyContext.
                if (brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetStrategyContext<StrategyContext>(StrategyChartPanel.GetStrategy<AbstractPartControl>(strategy, 844, '\u0349'), 576, '\u025A') == null)
                {
                    return;
                }
                // The dialog title is built from a decoded string plus the caption, the dialog
                // starts in Global.templateFolder and uses the template filter. The result is
                // converted with "as", so any non-string result becomes null.
                string filename = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.ShowOpenFileDialog<string, string, string>(brameDor.Resources.Forms.Ribbon.RibbonNewsReader.FormatText<object, string>(SoundSettingsPanel.DecodeString(5, 683073703, 1L, 'J'), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetCaption(), 124, 31), global::IxroLio.UI.Global.templateFolder, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetTemplateFilter(1162288545, 0, null), 167, 180) as string;
                // A null or empty path, for example from a cancelled dialog, ends the handler
                // before any file access.
                if (brameDor.Properties.Resources.IsNullOrEmpty<string>(filename, '\u036A', 887))
                {
                    return;
                }
                Exception exception;
                // The binary reader is tried first. If it returns null, LoadSave.LoadFromFile is
                // tried on the same path. If both return null, the strategy's template is left
                // untouched.
                PayoffChartTemplate template = PayoffChartTemplate.LoadFromFileBinary(filename, true, out exception);
                if (template == null)
                {
                    template = LoadSave.LoadFromFile<PayoffChartTemplate>(filename);
                    if (template == null)
                    {
                        return;
                    }
                }
                ((AbstractPartControl)strategy).Strategy.PayoffTemplate.CopyFrom(template);
                // The loaded values are copied into the strategy's existing PayoffTemplate object
                // rather than replacing it. ApplyPayoffTemplate is called only after that copy has
                // taken place.
                strategy.ApplyPayoffTemplate();
            }

            /// <summary>
            /// Runs the same three lookups as ApplyPayoffFromFile, but shows a save dialog instead
            /// of an open dialog. It writes with SaveToFileBinary, the counterpart of the first
            /// reader tried when loading.
            /// </summary>
            internal void SavePayoffTemplate(object sender, EventArgs e)
            {
                ctlStrategy strategy = this.Owner?.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                if (StrategyChartPanel.GetStrategy<AbstractPartControl>(strategy, 534, '\u0213') == null)
                {
                    return;
                }
                if (brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetStrategyContext<StrategyContext>(StrategyChartPanel.GetStrategy<AbstractPartControl>(strategy, 714, '\u02CF'), 1006, '\u03F4') == null)
                {
                    return;
                }
                string filename = brameDor.Resources.Forms.Ribbon.RibbonTPO.ShowSaveFileDialog<string, string, string>(brameDor.Resources.Forms.Ribbon.RibbonNewsReader.FormatText<object, string>(SoundSettingsPanel.DecodeString(4, 683073702, 13L, '{'), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetCaption(), 704, 675), global::IxroLio.UI.Global.templateFolder, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetTemplateFilter(1162288545, 0, null), '\u02E2', 714) as string;
                // A cancelled or empty save path returns here, so nothing is written.
                if (string.IsNullOrEmpty(filename))
                {
                    return;
                }
                ((AbstractPartControl)strategy).Strategy.PayoffTemplate.SaveToFileBinary(filename);
            }

            /// <summary>
            /// Sends the strategy control to OpenPortfolio once the form and the control are both
            /// present.
            /// </summary>
            internal void ShowPortfolio(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                ctlStrategy strategy = owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.OpenPortfolio(strategy, 923, 919);
            }

            /// <summary>
            /// Sends the strategy control to OpenVolatilityFinder behind the same form and strategy
            /// null checks.
            /// </summary>
            internal void ShowVolatilityFinder(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                ctlStrategy strategy = owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.OpenVolatilityFinder(strategy, 566, '\u0201');
            }

            /// <summary>
            /// Sends the strategy control to OpenOptimizationEstimate behind the same form and
            /// strategy null checks.
            /// </summary>
            internal void OptimizeEstimate(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                ctlStrategy strategy = owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.OpenOptimizationEstimate(strategy, 276, 275);
            }
        }

        /// <summary>
        /// Pairs a toggle button with a RibbonHandlerContext, which supplies the owner form.
        /// Templates must be assigned before ToggleCrosshair runs, because it is read without a
        /// null check.
        /// </summary>
        private sealed class CrosshairHandlers
        {
            public ButtonItem Button;

            public MainRibbonForm.RibbonHandlerContext Templates;

            [SecuritySafeCritical]
            static CrosshairHandlers()
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Initialize();
            }

            internal void ToggleCrosshair(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Templates.Owner;
                ctlStrategy strategy = owner == null ? null : owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                // The toggle only happens when GetStrategy returns a part control; otherwise the
                // button keeps its current state.
                if (StrategyChartPanel.GetStrategy<AbstractPartControl>(strategy, 712, '\u02CD') == null)
                {
                    return;
                }
                // Reads the button's checked state and writes back its inverse. For example, an
                // unchecked button becomes checked, and the next line then sets HasCrosshair to
                // true.
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<ButtonItem>(this.Button, !brameDor.Resources.UserControls.Sidebar.chartSignal.GetChecked<ButtonItem>(this.Button, 220, '\u009C'), '\u01AD', 423);
                // The strategy flag is copied from the button after the toggle, so the crosshair
                // setting always matches what the button shows.
                strategy.HasCrosshair = this.Button.Checked;
            }
        }
    }
}
