/*
 * Nested helper classes of MainRibbonForm hold the state that ribbon event handlers and deferred
 * UI work need. Most handlers fetch the active strategy through the form's GetStrategy, return
 * early when it is null, then read a ribbon button or combo selection and copy it into a strategy
 * property. Toggle handlers flip a button's checked state first and then mirror the button's
 * Checked value into the strategy. Other classes carry arguments into a parameterless delegate.
 * FolderScanArgs walks a list of names and marshals one StrategyNameInvoker per name onto the
 * form's thread, pausing between names.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using DataFeed;
using miraFen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;

using IxroLio.UI;
using IxroLio.Strategy.Controls;

using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class CrosshairClickClosure
        {
            /// <summary>
            /// Uses PayoffHandlers.MainForm rather than an Owner field. It returns without changes
            /// when that form, its strategy, or the context from the helper is null.
            /// </summary>
            internal void OnCrosshairChecked(object sender, EventArgs e)
            {
                MainRibbonForm form;
                ctlStrategy strategy;

                form = PayoffHandlers.MainForm;
                strategy = form != null ? form.GetStrategy() : null;
                if (strategy == null)
                    return;

                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 739, 744) == null)
                    return;

                // Applies the inverse of the current checked state, so checked becomes unchecked.
                // HasCrosshair is assigned after this call so it takes the state the button holds
                // once the helper has run.
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(PayoffButton, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(PayoffButton, 921, 932), 41, 'e');
                strategy.HasCrosshair = PayoffButton.Checked;
            }
        }

        /// <summary>
        /// Set Owner and IncludeHidden, then call Resolve. Strategy is written only by Resolve, so
        /// callers should read it after Resolve has run.
        /// </summary>
        internal sealed class ActiveStrategyCapture
        {
            public MainRibbonForm Owner;
            public bool IncludeHidden;
            public ctlStrategy Strategy;

            internal void Resolve()
            {
                Strategy = Owner.CreateStrategyView(IncludeHidden);
            }
        }

        private sealed class StrategyAutoSizer
        {
            public ctlStrategy Part;

            /// <summary>
            /// Sizing is skipped when Part is null or when the readiness helper returns true.
            /// ImmediateAutoSize runs only when neither holds.
            /// </summary>
            internal void AutoSizeStrategy()
            {
                if (Part == null)
                    return;

                if (TradingSettingsPanel.IsControlReady<Control>(Part, 961, 988))
                    return;

                Part.ImmediateAutoSize();
            }
        }

        private sealed class FolderScanArgs
        {
            public string[] Names;
            public MainRibbonForm Owner;

            /// <summary>
            /// Processes names in array order. An empty array does nothing, and a null array throws
            /// on the Length read.
            /// </summary>
            internal void ApplyStrategyNames()
            {
                string[] names;
                StrategyNameInvoker invoker;

                names = Names;
                for (int i = 0; i < names.Length; i++)
                {
                    // A fresh invoker per iteration gives each queued delegate its own Name. A
                    // single shared object would let later iterations overwrite the name before
                    // earlier delegates run.
                    invoker = new StrategyNameInvoker();
                    invoker.Dispatcher = this;
                    invoker.Name = names[i];

                    // Routes the open call through Owner so OpenStrategyPage runs against the
                    // form's control.
                    RibbonNewsReader.InvokeOnControl<Delegate, Control>(Owner, new MethodInvoker(invoker.InvokeName), '\u00F9', 144);
                    // Waits on a 250 delay task after each name before the next is dispatched, so
                    // pages open one at a time with a pause. For three names that is three pauses,
                    // including one after the last.
                    ctlWelcome.WaitForTask<Task>(frmOldFileFormatNotification.DelayTask(250, 748, 748), '\u0156', 366);
                }
            }
        }

        private sealed class StrategyNameInvoker
        {
            public string Name;
            public FolderScanArgs Dispatcher;

            internal void InvokeName()
            {
                // Always passes true as the third argument, whatever the name.
                MainRibbonForm.OpenStrategyPage(Dispatcher.Owner, Name, true);
            }
        }

        private sealed class ChainViewApplier
        {
            public MainRibbonForm Owner;
            public StrategyContext Context;
            public ChainViewMode ViewMode;

            internal void ApplyChainView()
            {
                // Forwards the stored Context and ViewMode so the call can be deferred as a
                // MethodInvoker-style callback.
                Owner.ShowStrategyOnUiThread(Context, ViewMode);
            }
        }

        private sealed class DeferredViewResumer
        {
            public string Title;
            public StrategyContext Context;

            internal void ResumeView()
            {
                int choice;

                // Delays before the dialog appears, using the same 250 delay helper as the folder
                // scan loop.
                ctlWelcome.WaitForTask<Task>(frmOldFileFormatNotification.DelayTask(250, 376, 376), '\u031D', 805);

                // Shows a task dialog titled with Title and offering two resource-text choices.
                // Its integer result decides whether the context resumes.
                choice = RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(
                    RibbonIcebergStrategyGeneral.ResourceText83(),
                    Title,
                    new string[] { RibbonIcebergStrategyGeneral.ResourceText84(), RibbonIcebergStrategyGeneral.ResourceText82() },
                    null,
                    frmCalcoliRapidi.ResolveText(0, 1569610253, 4),
                    frmCalcoliRapidi.ResolveText(0, 1569610253, 18),
                    false,
                    frmCalcoliRapidi.ResolveText(3, 1569610254, 12),
                    582, 619);

                // Only a result of 100 clears Suspended. Any other choice, including closing the
                // dialog, leaves the context suspended.
                if (choice == 100)
                    Context.Suspended = false;
            }
        }

        private sealed class ChartLoader2
        {
            public MainRibbonForm Owner;
            public SymbolSelection Symbol;
            public ctlChart Chart;

            internal void LoadChart()
            {
                // Stores the chart chosen for Symbol in Chart, which the caller reads after
                // LoadChart returns.
                Chart = Owner.SelectChart(Symbol);
            }
        }

        private sealed class ButtonClickForwarder
        {
            public AnalysisPanel Host;

            internal void OnButtonClick(object sender, EventArgs e)
            {
                // Enables or disables the host's inputs to match SelectionButton's current checked
                // state. Unlike most handlers here, no strategy is involved.
                Host.SetInputsEnabled(IcebergStrategyPanel.IsButtonChecked<ButtonItem>(Host.SelectionButton, 735, 738));
            }
        }

        internal sealed class ChartBindingModel
        {
            public AnalysisPanel Host;

            internal void OnSecondButtonClick(object sender, EventArgs e)
            {
                // Same rule as ButtonClickForwarder, kept on a separate class so each can be
                // subscribed to a different button.
                Host.SetInputsEnabled(IcebergStrategyPanel.IsButtonChecked<ButtonItem>(Host.SelectionButton, 364, 337));
            }
        }

        private sealed class ButtonHolder
        {
            public ButtonItem ToggleButton;
            public MainRibbonForm Owner;

            internal void OnHedgeSettingChanged(object sender, EventArgs e)
            {
                ctlStrategy strategy;
                AbstractPartControl part;

                strategy = Owner.GetStrategy();
                if (strategy == null)
                    return;

                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 514, 521) == null)
                    return;

                // Resolves the strategy context a second time and requires the settings obtained
                // from it to be non-null too. Without settings there is nothing to write the hedge
                // flags into.
                if (RibbonIcebergStrategyComparison.GetStrategySettings<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 52, 63), 754, 651) == null)
                    return;

                // When this helper returns true, a message dialog is shown and the toggle is
                // abandoned. The button state and the settings stay unchanged.
                if (RibbonIcebergStrategyFinderResults.HasHedgingChanged<ctlStrategy>(strategy, 739, 721))
                {
                    RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(RibbonIcebergStrategyGeneral.ResourceText44(), RibbonIcebergStrategyGeneral.ResourceText43(), false, null, '\u01F4', '\u01D3');
                    return;
                }

                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(ToggleButton, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(ToggleButton, 229, 216), 728, '\u0294');

                // ctlStrategy converts implicitly to AbstractPartControl, which exposes
                // Strategy.Settings and FullRedrawRequired.
                part = strategy;
                // DeltaHedge and GlobalHedgeEnable are both set from the one button, so they
                // always end equal here. FullRedrawRequired then flags the part for a full redraw.
                part.Strategy.Settings.DeltaHedge = ToggleButton.Checked;
                part.Strategy.Settings.GlobalHedgeEnable = ToggleButton.Checked;
                part.FullRedrawRequired = true;
            }
        }

        private sealed class ComboHolder2
        {
            public ComboBoxItem PeriodicityBox;
            public MainRibbonForm Owner;

            internal void OnTimeFrameChanged(object sender, EventArgs e)
            {
                ctlStrategy strategy;
                PeriodicityPair periodicity;

                strategy = Owner.GetStrategy();
                if (strategy == null)
                    return;

                // The selected item must be a PeriodicityPair. Any other type, or no selection,
                // makes the cast null and the handler returns.
                periodicity = frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(PeriodicityBox, '\u01FF', 476) as PeriodicityPair;
                if (periodicity == null)
                    return;

                strategy.HedgingChartsDeltaTimeFrame = periodicity;
            }
        }

        private sealed class ContractSelector
        {
            public ComboBoxItem ContractBox;
            public MainRibbonForm Owner;

            internal void OnContractChanged(object sender, EventArgs e)
            {
                ctlStrategy strategy;
                Security security;

                strategy = Owner.GetStrategy();
                if (strategy == null)
                    return;

                // A selection that is not a Security is ignored, so HedgingChartsContractsLeg
                // keeps its previous value.
                security = frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(ContractBox, '\u027E', 605) as Security;
                if (security == null)
                    return;

                strategy.HedgingChartsContractsLeg = security;
            }
        }

        private sealed class PeriodicityHolder
        {
            public ComboBoxItem OptionBox;
            public ComboBoxItem TimeFrameBox;
            public ComboBoxItem BarsCountBox;
            public MainRibbonForm Owner;

            internal void OnOptionChanged(object sender, EventArgs e)
            {
                ctlStrategy strategy;
                Option option;

                strategy = Owner.GetStrategy();
                if (strategy == null)
                    return;

                // Only a selected Option is written to HedgingChartsThresholdsOption; anything
                // else leaves the property as it was.
                option = frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(OptionBox, '\u001B', 56) as Option;
                if (option == null)
                    return;

                strategy.HedgingChartsThresholdsOption = option;
            }

            internal void OnThresholdTimeFrameChanged(object sender, EventArgs e)
            {
                ctlStrategy strategy;
                PeriodicityPair periodicity;

                strategy = Owner.GetStrategy();
                if (strategy == null)
                    return;

                periodicity = frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(TimeFrameBox, '\u03AE', 909) as PeriodicityPair;
                if (periodicity == null)
                    return;

                strategy.HedgingChartsThresholdsTimeFrame = periodicity;
            }

            internal void OnBarsCountChanged(object sender, EventArgs e)
            {
                ctlStrategy strategy;
                int barsCount;

                strategy = Owner.GetStrategy();
                if (strategy == null)
                    return;

                // A missing selection exits before the cast, so the catch below handles only items
                // that are not boxed ints.
                if (frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(BarsCountBox, '\u0094', 183) == null)
                    return;

                barsCount = -1;
                try
                {
                    // Unboxing to int throws for any other type, for example a string "50". The
                    // catch turns that into -1.
                    barsCount = (int)frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(BarsCountBox, '\u0277', 596);
                }
                catch
                {
                    barsCount = -1;
                }

                // Rejects failed casts (-1) as well as zero and negative counts. For example, 0
                // returns here and only 1 or more is stored.
                if (barsCount < 1)
                    return;

                strategy.HedgingChartsThresholdsBarsCount = barsCount;
            }
        }

        private sealed class CrosshairHandlers
        {
            public MainRibbonForm Owner;
            public ButtonItem CrosshairButton;

            internal void OnShowAbout(object sender, EventArgs e)
            {
                ctlStrategy strategy;

                strategy = Owner.GetStrategy();
                if (strategy == null)
                    return;

                // Hands the current strategy to the helper. The handler does nothing when no
                // strategy is active.
                brameDor.Resources.Forms.frmAbout.RunStrategyControlActions<ctlStrategy>(strategy, '\u000C', 14);
            }

            internal void OnLockClick(object sender, EventArgs e)
            {
                ctlStrategy strategy;

                strategy = Owner.GetStrategy();
                if (strategy == null)
                    return;

                TradingSettingsPanel.InvokeStrategyAction<ctlStrategy>(strategy, 683, '\u02D5');
            }

            internal void OnCrosshairButtonClick(object sender, EventArgs e)
            {
                ctlStrategy strategy;

                strategy = Owner.GetStrategy();
                if (strategy == null)
                    return;

                // Same flip-then-mirror order as the payoff toggle, but it writes
                // HasHedgingCrosshair rather than HasCrosshair.
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(CrosshairButton, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(CrosshairButton, 457, 500), 953, '\u03F5');
                strategy.HasHedgingCrosshair = CrosshairButton.Checked;
            }
        }

        private sealed partial class MenuItemHolder
        {
            /// <summary>
            /// Pairs a menu button with a CrosshairHandlers instance, whose Owner and
            /// CrosshairButton its handlers rely on.
            /// </summary>
            public ButtonItem MenuButton;
            public CrosshairHandlers Handlers;
        }
    }
}
