/*
 * Small nested handler objects each carry the fields one ribbon callback needs, such as the owning
 * form, a ribbon button or combo box, or a strategy context, and expose a method that serves as an
 * event handler or invoker. Many handlers first ask the form for its current strategy control and
 * return silently when it is not a ctlStrategy, so those ribbon changes only reach a strategy
 * view. Combo-box handlers read the chosen item through a helper, cast it to the expected type and
 * assign it to a hedging-chart property only when the cast succeeds. Other handlers forward to
 * form methods that create strategy or chart controls, restore docked panels or show strategy
 * panels, and keep any created control in their own fields.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Pairs the crosshair ribbon button with the payoff-template handler object, whose
        /// OwnerForm supplies the strategy control to update.
        /// </summary>
        private sealed class CrosshairToggleHandler2
        {
            public DevComponents.DotNetBar.ButtonItem CrosshairItem;

            public MainRibbonForm.PayoffTemplateHandlers Owner;

            internal void ApplyCrosshair(object p, System.EventArgs @as)
            {
                // OwnerForm may be null; the null-conditional then yields null, the cast gives
                // null and the method returns without touching the button.
                object control = Owner.OwnerForm?.GetStrategyControl();
                IxroLio.Strategy.Controls.ctlStrategy strategyControl = control as IxroLio.Strategy.Controls.ctlStrategy;
                if (strategyControl == null)
                {
                    return;
                }
                // A second guard: if the helper returns no part control for this strategy control,
                // the button and the crosshair stay as they are.
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ႰႥ<IxroLio.UI.AbstractPartControl>(strategyControl, 'Ź', 261) == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴅ<DevComponents.DotNetBar.ButtonItem>(CrosshairItem, !ChartCommandHelper.Ⴓ<DevComponents.DotNetBar.ButtonItem>(CrosshairItem, '\u034F', '\u0315'), 488, 461);
                // HasCrosshair is copied from Checked only after the helper calls on the same
                // item, so the strategy view follows whatever state the button ends in.
                strategyControl.HasCrosshair = CrosshairItem.Checked;
            }
        }

        /// <summary>
        /// Holds the flag passed to CreateStrategyControl and keeps the created control in
        /// Strategy; Strategy stays null until ResolveStrategy has run.
        /// </summary>
        private sealed class StrategyResolver
        {
            public MainRibbonForm Owner;

            public bool IsActive;

            public IxroLio.Strategy.Controls.ctlStrategy Strategy;

            internal void ResolveStrategy()
            {
                Strategy = Owner.CreateStrategyControl(IsActive);
            }
        }

        private sealed class StrategyLayoutRefresher
        {
            public IxroLio.Strategy.Controls.ctlStrategy Strategy;

            /// <summary>
            /// Returns early on a null strategy, or when either of two helper checks on the control
            /// returns true; only when both are false is ImmediateAutoSize called.
            /// </summary>
            internal void RefreshLayout()
            {
                if (Strategy == null)
                {
                    return;
                }
                if (brameDor.Resources.Forms.frmMainImages.Ⴅ<System.Windows.Forms.Control>(Strategy, 374, 'Ō'))
                {
                    return;
                }
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴈ<System.Windows.Forms.Control>(Strategy, 394, 502))
                {
                    return;
                }
                Strategy.ImmediateAutoSize();
            }
        }

        private sealed class StrategyNameDispatcher
        {
            public string[] Names;

            public MainRibbonForm Owner;

            /// <summary>
            /// Names are handled in array order. An empty array does nothing, and a null one throws
            /// at names.Length.
            /// </summary>
            internal void DispatchNames()
            {
                string[] names = Names;
                for (int i = 0; i < names.Length; i++)
                {
                    // A fresh handler per name gives every queued callback its own Name, so later
                    // iterations cannot change the name an earlier callback uses.
                    NameInvokeHandler handler = new NameInvokeHandler();
                    handler.Context = this;
                    handler.Name = names[i];
                    // The handler's InvokeLoad is passed with the form to a helper as a
                    // MethodInvoker; a task from another helper is then passed on before the next
                    // name is taken.
                    brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႠႠ<System.Delegate, System.Windows.Forms.Control>(Owner, new System.Windows.Forms.MethodInvoker(handler.InvokeLoad), 9, 81);
                    brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႳႥ<System.Threading.Tasks.Task>(brameDor.Resources.Forms.Ribbon.RibbonNew.ႨႭ(250, 454, 'Ǯ'), 778, 810);
                }
            }
        }

        private sealed class NameInvokeHandler
        {
            public string Name;

            public MainRibbonForm.StrategyNameDispatcher Context;

            internal void InvokeLoad()
            {
                // Restores docked panels for this single name, passing true as the last argument;
                // the owning form is reached through the dispatcher in Context.
                MainRibbonForm.RestoreDockedPanels(Context.Owner, Name, true);
            }
        }

        private sealed class ChainViewDispatcher
        {
            public MainRibbonForm Owner;

            public galdaLio.StrategyContext Context;

            public galdaLio.ChainViewMode ViewMode;

            /// <summary>
            /// Forwards the stored context and chain view mode unchanged to ShowStrategyPanelOnUi
            /// on the owning form.
            /// </summary>
            internal void ApplyViewMode()
            {
                Owner.ShowStrategyPanelOnUi(Context, ViewMode);
            }
        }

        private sealed class ContextHolder
        {
            public string Label;

            public galdaLio.StrategyContext Context;

            internal void ResumeStrategy()
            {
                brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႳႥ<System.Threading.Tasks.Task>(brameDor.Resources.Forms.Ribbon.RibbonNew.ႨႭ(250, 871, '\u034F'), 627, 595);
                // Shows a prompt through a helper, with Label and two button texts from resource
                // getters; the integer it returns decides whether the strategy resumes.
                int result = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.Ⴓ<string, string, System.Windows.Forms.IWin32Window, string, string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႷႨ(), Label, new string[2]
                {
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႷႳ(),
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႷႷ()
                }, null, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112261, 5, 8), brameDor.Resources.Forms.frmMain_it.DecodeString(1083112269, 0, 0), false, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112261, 5, 8), 179, '°');
                // Only a result of exactly 100 clears Suspended; any other value leaves Suspended
                // as it was.
                if (result == 100)
                {
                    Context.Suspended = false;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as StrategyResolver: the chart built from Selection is kept in
        /// Chart, which stays null until LoadChart runs.
        /// </summary>
        private sealed class ChartSymbolLoader
        {
            public MainRibbonForm Owner;

            public DataFeed.SymbolSelection Selection;

            public miraFen.ctlChart Chart;

            internal void LoadChart()
            {
                Chart = Owner.CreateChart(Selection);
            }
        }

        private sealed class EmptyHandlerScope
        {
        }

        private sealed class ButtonClickForwarder
        {
            public MainRibbonForm.InputPanel Owner;

            internal void OnClick(object p, System.EventArgs @as)
            {
                // Passes the result of a helper call on the input panel's SubmitButton to
                // SetControlsEnabled; the sender and event arguments are ignored.
                this.Owner.SetControlsEnabled(ChartCommandHelper.Ⴓ<DevComponents.DotNetBar.ButtonItem>(this.Owner.SubmitButton, 'ί', 'ϵ'));
            }
        }

        private sealed class SecondaryButtonClickForwarder
        {
            public MainRibbonForm.InputPanel Owner;

            internal void OnClick(object p, System.EventArgs @as)
            {
                // Does the same forwarding as ButtonClickForwarder, differing only in the extra
                // arguments given to the helper.
                Owner.SetControlsEnabled(ChartCommandHelper.Ⴓ<DevComponents.DotNetBar.ButtonItem>(Owner.SubmitButton, 'Ϙ', '\u0382'));
            }
        }

        private sealed class ButtonItemContext
        {
            public DevComponents.DotNetBar.ButtonItem Item;

            public MainRibbonForm Owner;

            internal void OnChanged(object p, System.EventArgs @as)
            {
                // Four guards run in order: the control must be a ctlStrategy, a helper must
                // return a part control for it, a second helper must return non-null for that
                // part, and a third check must be false.
                IxroLio.UI.AbstractPartControl control = Owner.GetStrategyControl();
                if (!(control is IxroLio.Strategy.Controls.ctlStrategy))
                {
                    return;
                }
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ႰႥ<IxroLio.UI.AbstractPartControl>(control as IxroLio.Strategy.Controls.ctlStrategy, ']', 33) == null)
                {
                    return;
                }
                if (brameDor.Resources.Forms.Ribbon.RibbonStockScanner.Ⴄ<galdaLio.StrategyContext>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ႰႥ<IxroLio.UI.AbstractPartControl>(control as IxroLio.Strategy.Controls.ctlStrategy, '\u034D', 817), 401, 420) == null)
                {
                    return;
                }
                // When this check is true, a message form is shown and the method returns, so the
                // button and the hedge settings stay unchanged.
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႰ<IxroLio.Strategy.Controls.ctlStrategy>(control as IxroLio.Strategy.Controls.ctlStrategy, 25, 46))
                {
                    LanguageSelectorControl.CreateMessageForm<System.Windows.Forms.IWin32Window, string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႣႳ(), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႣႨ(), false, null, 'B', 77);
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴅ<DevComponents.DotNetBar.ButtonItem>(Item, !ChartCommandHelper.Ⴓ<DevComponents.DotNetBar.ButtonItem>(Item, '\u0018', 'B'), 630, 595);
                // DeltaHedge and GlobalHedgeEnable are both taken from the same Checked value, so
                // after this handler they are equal; the full redraw flag is set only once both
                // have changed.
                control.Strategy.Settings.DeltaHedge = Item.Checked;
                control.Strategy.Settings.GlobalHedgeEnable = Item.Checked;
                control.FullRedrawRequired = true;
            }
        }

        private sealed class ComboBoxContext
        {
            public DevComponents.DotNetBar.ComboBoxItem Combo;

            public MainRibbonForm Owner;

            internal void OnChanged(object p, System.EventArgs @as)
            {
                IxroLio.UI.AbstractPartControl abstractPartControl = Owner.GetStrategyControl();
                if (!(abstractPartControl is IxroLio.Strategy.Controls.ctlStrategy))
                {
                    return;
                }
                // The helper's result is cast with as, so a null selection or one that is not a
                // PeriodicityPair leaves HedgingChartsDeltaTimeFrame unchanged.
                DataFeed.PeriodicityPair periodicityPair = brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<DevComponents.DotNetBar.ComboBoxItem>(Combo, 'Ȁ', 'Ȫ') as DataFeed.PeriodicityPair;
                if (periodicityPair != null)
                {
                    (abstractPartControl as IxroLio.Strategy.Controls.ctlStrategy).HedgingChartsDeltaTimeFrame = periodicityPair;
                }
            }
        }

        private sealed class HedgingContractLegApplier
        {
            public DevComponents.DotNetBar.ComboBoxItem Combo;

            public MainRibbonForm Owner;

            internal void OnChanged(object p, System.EventArgs @as)
            {
                IxroLio.UI.AbstractPartControl abstractPartControl = Owner.GetStrategyControl();
                if (!(abstractPartControl is IxroLio.Strategy.Controls.ctlStrategy))
                {
                    return;
                }
                // As with the time frame, a null selection or one that is not a Security leaves
                // HedgingChartsContractsLeg unchanged.
                galdaLio.Security security = brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<DevComponents.DotNetBar.ComboBoxItem>(Combo, '\u0016', '<') as galdaLio.Security;
                if (security != null)
                {
                    (abstractPartControl as IxroLio.Strategy.Controls.ctlStrategy).HedgingChartsContractsLeg = security;
                }
            }
        }

        /// <summary>
        /// Holds three combo boxes, one for each threshold setting; each handler reads only its own
        /// combo box and writes one property of the current ctlStrategy.
        /// </summary>
        private sealed class HedgingThresholdsApplier
        {
            public DevComponents.DotNetBar.ComboBoxItem OptionCombo;

            public DevComponents.DotNetBar.ComboBoxItem TimeFrameCombo;

            public DevComponents.DotNetBar.ComboBoxItem BarsCombo;

            public MainRibbonForm Owner;

            internal void ApplyThresholdsOption(object p, System.EventArgs @as)
            {
                IxroLio.UI.AbstractPartControl abstractPartControl = Owner.GetStrategyControl();
                if (!(abstractPartControl is IxroLio.Strategy.Controls.ctlStrategy))
                {
                    return;
                }
                // A selection that is null or not an Option is ignored.
                galdaLio.Option option = brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<DevComponents.DotNetBar.ComboBoxItem>(OptionCombo, 'ǯ', 'ǅ') as galdaLio.Option;
                if (option != null)
                {
                    (abstractPartControl as IxroLio.Strategy.Controls.ctlStrategy).HedgingChartsThresholdsOption = option;
                }
            }

            internal void ApplyThresholdsTimeFrame(object p, System.EventArgs @as)
            {
                IxroLio.UI.AbstractPartControl abstractPartControl = Owner.GetStrategyControl();
                if (!(abstractPartControl is IxroLio.Strategy.Controls.ctlStrategy))
                {
                    return;
                }
                // A selection that is null or not a PeriodicityPair is ignored.
                DataFeed.PeriodicityPair periodicityPair = brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<DevComponents.DotNetBar.ComboBoxItem>(TimeFrameCombo, 'ʒ', 'ʸ') as DataFeed.PeriodicityPair;
                if (periodicityPair != null)
                {
                    (abstractPartControl as IxroLio.Strategy.Controls.ctlStrategy).HedgingChartsThresholdsTimeFrame = periodicityPair;
                }
            }

            internal void ApplyThresholdsBarsCount(object p, System.EventArgs @as)
            {
                IxroLio.UI.AbstractPartControl abstractPartControl = Owner.GetStrategyControl();
                if (!(abstractPartControl is IxroLio.Strategy.Controls.ctlStrategy))
                {
                    return;
                }
                // A null selection returns before the int cast is tried.
                if (brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<DevComponents.DotNetBar.ComboBoxItem>(BarsCombo, 'ç', 'Í') == null)
                {
                    return;
                }
                int num;
                try
                {
                    // The unboxing cast throws unless the item is a boxed int, for example for a
                    // string such as "50" or a boxed long; the catch turns any such failure into
                    // -1.
                    num = (int)brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<DevComponents.DotNetBar.ComboBoxItem>(BarsCombo, 'Ö', 'ü');
                }
                catch
                {
                    num = -1;
                }
                // Only counts of 1 or more are applied, so a failed cast (-1) or a zero leaves
                // HedgingChartsThresholdsBarsCount unchanged; for example, an item of 20 sets it
                // to 20.
                if (num >= 1)
                {
                    (abstractPartControl as IxroLio.Strategy.Controls.ctlStrategy).HedgingChartsThresholdsBarsCount = num;
                }
            }
        }

        private sealed class UnusedHandlerScope
        {
        }

        private sealed partial class ClickContext
        {
            public MainRibbonForm Owner;

            public DevComponents.DotNetBar.ButtonItem Button;

            internal void OnSuspendClick(object p, System.EventArgs @as)
            {
                // Suspend and resume each pass the current ctlStrategy to a different helper and
                // do nothing when the current control is not a ctlStrategy.
                IxroLio.Strategy.Controls.ctlStrategy strategyControl = Owner.GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
                if (strategyControl == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.InvokeStrategyAction<IxroLio.Strategy.Controls.ctlStrategy>(strategyControl, 'Ō', 'ő');
            }

            internal void OnResumeClick(object p, System.EventArgs @as)
            {
                IxroLio.Strategy.Controls.ctlStrategy strategyControl = Owner.GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
                if (strategyControl == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.InvokeStrategyCommand<IxroLio.Strategy.Controls.ctlStrategy>(strategyControl, 'Ή', 'Ϥ');
            }
        }
    }
}
