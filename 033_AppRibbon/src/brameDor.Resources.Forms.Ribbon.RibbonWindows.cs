using System;
using System.Windows.Forms;
using galdaLio;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private sealed partial class ButtonHolder
        {
            /// <summary>
            /// Switches delta and global hedging together on the active strategy from the ribbon
            /// button.
            /// </summary>
            internal void OnHedgeToggled(object sender, EventArgs e)
            {
                AbstractPartControl control = this.Owner.GetStrategy();
                // Only a ctlStrategy can carry hedging settings here; any other part control, or
                // none, leaves the click with no effect.
                if (control as ctlStrategy == null)
                {
                    return;
                }
                // The strategy context is fetched again in the next check rather than reused; both
                // fetches must succeed before the settings are touched.
                if (WelcomePanel.GetStrategyContext<AbstractPartControl>(control as ctlStrategy, 237, 128) == null)
                {
                    return;
                }
                if (ThemeSettingsControl.GetStrategySettings<StrategyContext>(WelcomePanel.GetStrategyContext<AbstractPartControl>(control as ctlStrategy, 142, 227), 1023, 956) == null)
                {
                    return;
                }
                // A locked strategy only gets the warning dialog; the button stays as it was, so
                // the ribbon keeps matching the settings.
                if (RibbonIcebergStrategyVolatilitySkew.IsStrategyLocked<ctlStrategy>(control as ctlStrategy, 998, 'Ϸ'))
                {
                    StreamExtensions.ShowTaskDialog<string, IWin32Window, string>(RibbonIcebergStrategyGeneral.GetLockedStrategyText(), RibbonIcebergStrategyGeneral.GetLockedStrategyCaption(), false, null, 'ƶ', 'Ʋ');
                    return;
                }
                // The checked state is flipped first, then read back, so both hedge flags always
                // end up equal to the button's new state; the locked check above means a locked
                // strategy never has its button or settings changed.
                RibbonOrderManager.SetChecked<ButtonItem>(this.Button, !MethodExtensions.GetChecked<ButtonItem>(this.Button, 505, 'Ƌ'), 591, 547);
                control.Strategy.Settings.DeltaHedge = this.Button.Checked;
                control.Strategy.Settings.GlobalHedgeEnable = this.Button.Checked;
                // A full redraw is requested because both hedge flags change together and the
                // charts must show the new state.
                control.FullRedrawRequired = true;
            }

            /// <summary>
            /// Every helper class runs the same static initialization before its first use.
            /// </summary>
            static ButtonHolder()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed class DeltaTimeFrameClosure
        {
            public ComboBoxItem TimeFrameItem;

            public MainRibbonForm Owner;

            public DeltaTimeFrameClosure()
            {
            }

            internal void OnDeltaTimeFrameChanged(object sender, EventArgs e)
            {
                AbstractPartControl control = this.Owner.GetStrategy();
                if (control == null)
                {
                    return;
                }
                // A selection that is not a PeriodicityPair, or no selection, leaves the chart
                // time frame unchanged.
                object obj = ctlWelcome.GetSelectedItem<ComboBoxItem>(this.TimeFrameItem, 272, 287) as PeriodicityPair;
                if (obj == null)
                {
                    return;
                }
                // The cast is not checked, so a part control that is not a ctlStrategy makes the
                // next line throw a null reference.
                ctlStrategy ctlStrategy = control as ctlStrategy;
                ctlStrategy.HedgingChartsDeltaTimeFrame = obj as PeriodicityPair;
            }

            static DeltaTimeFrameClosure()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed class ComboContext
        {
            public ComboBoxItem ContractsItem;

            public MainRibbonForm Owner;

            public ComboContext()
            {
            }

            internal void OnContractsLegChanged(object sender, EventArgs e)
            {
                AbstractPartControl control = this.Owner.GetStrategy();
                if (control == null)
                {
                    return;
                }
                // Only a Security selection is applied; anything else is ignored.
                object a = ctlWelcome.GetSelectedItem<ComboBoxItem>(this.ContractsItem, 236, 227) as Security;
                if (!(a is Security))
                {
                    return;
                }
                ctlStrategy ctlStrategy = control as ctlStrategy;
                ctlStrategy.HedgingChartsContractsLeg = a as Security;
            }

            static ComboContext()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed class IntervalContext
        {
            public ComboBoxItem OptionItem;

            public ComboBoxItem TimeFrameItem;

            public ComboBoxItem BarsCountItem;

            public MainRibbonForm Owner;

            public IntervalContext()
            {
            }

            internal void OnThresholdsOptionChanged(object sender, EventArgs e)
            {
                AbstractPartControl control = this.Owner.GetStrategy();
                if (control == null)
                {
                    return;
                }
                // Only an Option selection updates the thresholds chart.
                object a = ctlWelcome.GetSelectedItem<ComboBoxItem>(this.OptionItem, 350, 337) as Option;
                if (a == null)
                {
                    return;
                }
                (control as ctlStrategy).HedgingChartsThresholdsOption = a as Option;
            }

            internal void OnThresholdsTimeFrameChanged(object sender, EventArgs e)
            {
                AbstractPartControl control = this.Owner.GetStrategy();
                if (control == null)
                {
                    return;
                }
                // Only a PeriodicityPair selection updates the thresholds time frame.
                object a = ctlWelcome.GetSelectedItem<ComboBoxItem>(this.TimeFrameItem, 960, 975) as PeriodicityPair;
                if (!(a is PeriodicityPair))
                {
                    return;
                }
                (control as ctlStrategy).HedgingChartsThresholdsTimeFrame = (a as PeriodicityPair);
            }

            internal void OnThresholdsBarsChanged(object sender, EventArgs e)
            {
                AbstractPartControl control = this.Owner.GetStrategy();
                if (control == null)
                {
                    return;
                }
                // Nothing is selected, so the bars count is left as it was.
                if (ctlWelcome.GetSelectedItem<ComboBoxItem>(this.BarsCountItem, 598, 601) == null)
                {
                    return;
                }
                int num;
                // The selection is unboxed straight to int; a value of any other type throws, is
                // caught and becomes -1, so it is ignored below.
                try
                {
                    num = (int)ctlWelcome.GetSelectedItem<ComboBoxItem>(this.BarsCountItem, 560, 575);
                }
                catch
                {
                    num = -1;
                }
                // Only a count of at least one is applied; zero, negatives and failed casts keep
                // the current bars count.
                if (num >= 1)
                {
                    (control as ctlStrategy).HedgingChartsThresholdsBarsCount = num;
                }
            }

            static IntervalContext()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed class CrosshairClosure
        {
            public MainRibbonForm Owner;

            public ButtonItem CrosshairItem;

            public CrosshairClosure()
            {
            }

            internal void OnPrimaryStrategyAction(object sender, EventArgs e)
            {
                ctlStrategy ctlStrategy = this.Owner.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                CharResourceSource.RunStrategyAction<ctlStrategy>(ctlStrategy, 'Ĵ', 270);
            }

            internal void OnSplashStrategyAction(object sender, EventArgs e)
            {
                ctlStrategy ctlStrategy = this.Owner.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                SplashScreen.ApplyStrategyAction<ctlStrategy>(ctlStrategy, 'ɚ', 'ȑ');
            }

            internal void OnCrosshairToggled(object sender, EventArgs e)
            {
                ctlStrategy ctlStrategy = this.Owner.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                // The crosshair item is flipped first and its new state is then copied to the
                // strategy, so the two stay in step.
                RibbonOrderManager.SetChecked<ButtonItem>(this.CrosshairItem, !MethodExtensions.GetChecked<ButtonItem>(this.CrosshairItem, 290, 'Ő'), 434, 478);
                ctlStrategy.HasHedgingCrosshair = this.CrosshairItem.Checked;
            }

            static CrosshairClosure()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed class ItemHolder
        {
            public ButtonItem HedgeItem;

            public CrosshairClosure ParentClosure;

            public ItemHolder()
            {
            }

            /// <summary>
            /// Ribbon entry that switches delta and global hedging together, reaching the form
            /// through the crosshair closure's owner.
            /// </summary>
            internal void OnVolatilityHedgeToggled(object sender, EventArgs e)
            {
                AbstractPartControl control = this.ParentClosure.Owner.GetStrategy();
                if (!(control is ctlStrategy))
                {
                    return;
                }
                if (WelcomePanel.GetStrategyContext<AbstractPartControl>(control as ctlStrategy, 289, 332) == null)
                {
                    return;
                }
                if (ThemeSettingsControl.GetStrategySettings<StrategyContext>(WelcomePanel.GetStrategyContext<AbstractPartControl>(control as ctlStrategy, 625, 540), 6, 69) == null)
                {
                    return;
                }
                if (RibbonIcebergStrategyVolatilitySkew.IsStrategyLocked<ctlStrategy>(control as ctlStrategy, 415, 'Ǝ'))
                {
                    StreamExtensions.ShowTaskDialog<string, IWin32Window, string>(RibbonIcebergStrategyGeneral.GetLockedStrategyText(), RibbonIcebergStrategyGeneral.GetLockedStrategyCaption(), false, null, '͍', '͉');
                    return;
                }
                // Same order as the main hedge toggle: flip the item, then copy its checked state
                // into both hedge flags, then redraw.
                RibbonOrderManager.SetChecked<ButtonItem>(this.HedgeItem, !MethodExtensions.GetChecked<ButtonItem>(this.HedgeItem, 1015, '΅'), 215, 187);
                control.Strategy.Settings.DeltaHedge = this.HedgeItem.Checked;
                control.Strategy.Settings.GlobalHedgeEnable = this.HedgeItem.Checked;
                control.FullRedrawRequired = true;
            }

            static ItemHolder()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed class PlaceholderClosure2
        {
            public PlaceholderClosure2()
            {
            }

            static PlaceholderClosure2()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed class ButtonMenuState
        {
            public ButtonItem ManagerItem;

            public MainRibbonForm Owner;

            public ButtonMenuState()
            {
            }

            internal void OnManagerToggled(object sender, EventArgs e)
            {
                AbstractPartControl control = this.Owner.GetStrategy();
                if (control == null)
                {
                    return;
                }
                // The manager is switched only when the strategy has a WorkflowExtension that
                // already holds a manager; otherwise the item keeps its checked state.
                object obj = RibbonHelp.GetExtension<StrategyContext, Type>(WelcomePanel.GetStrategyContext<AbstractPartControl>(control as ctlStrategy, 891, 790), typeof(WorkflowExtension), 179, 223) as WorkflowExtension;
                if (!(obj is WorkflowExtension))
                {
                    return;
                }
                if (DataManagerExt.GetManager<WorkflowExtension>(obj as WorkflowExtension, 'Ƌ', 458) == null)
                {
                    return;
                }
                // The item's checked state is flipped and its new value is copied to the manager's
                // Enabled flag.
                this.ManagerItem.Checked = !MethodExtensions.GetChecked<ButtonItem>(this.ManagerItem, 198, '´');
                (obj as WorkflowExtension).Manager.Enabled = this.ManagerItem.Checked;
            }

            static ButtonMenuState()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed class OverviewMenuState
        {
            public ButtonItem FirstPaletteItem;

            public ButtonItem SecondPaletteItem;

            public ButtonItem ThirdPaletteItem;

            public MainRibbonForm Owner;

            public OverviewMenuState()
            {
            }

            /// <summary>
            /// Each palette handler passes its own button with the matching palette item, so the
            /// owner knows which button was used.
            /// </summary>
            internal void OnFirstPaletteClick(object sender, EventArgs e)
            {
                this.Owner.ApplyPalette(this.FirstPaletteItem, PaletteItem.Start);
            }

            internal void OnSecondPaletteClick(object sender, EventArgs e)
            {
                this.Owner.ApplyPalette(this.SecondPaletteItem, PaletteItem.End);
            }

            internal void OnThirdPaletteClick(object sender, EventArgs e)
            {
                this.Owner.ApplyPalette(this.ThirdPaletteItem, PaletteItem.Condition);
            }

            static OverviewMenuState()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed class HelpMenuState
        {
            public ButtonItem FourthPaletteItem;

            public ButtonItem FifthPaletteItem;

            public ButtonItem NinthPaletteItem;

            public MainRibbonForm Owner;

            public HelpMenuState()
            {
            }

            internal void OnFourthPaletteClick(object sender, EventArgs e)
            {
                this.Owner.ApplyPalette(this.FourthPaletteItem, PaletteItem.Action);
            }

            internal void OnFifthPaletteClick(object sender, EventArgs e)
            {
                this.Owner.ApplyPalette(this.FifthPaletteItem, PaletteItem.Delay);
            }

            internal void OnNinthPaletteClick(object sender, EventArgs e)
            {
                this.Owner.ApplyPalette(this.NinthPaletteItem, PaletteItem.Comment);
            }

            static HelpMenuState()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed class ChartMenuState
        {
            public ButtonItem SixthPaletteItem;

            public ButtonItem SeventhPaletteItem;

            public ButtonItem EighthPaletteItem;

            public MainRibbonForm Owner;

            public ChartMenuState()
            {
            }

            internal void OnSixthPaletteClick(object sender, EventArgs e)
            {
                this.Owner.ApplyPalette(this.SixthPaletteItem, PaletteItem.Loop);
            }

            internal void OnSeventhPaletteClick(object sender, EventArgs e)
            {
                this.Owner.ApplyPalette(this.SeventhPaletteItem, PaletteItem.Alert);
            }

            internal void OnEighthPaletteClick(object sender, EventArgs e)
            {
                this.Owner.ApplyPalette(this.EighthPaletteItem, PaletteItem.Order);
            }

            static ChartMenuState()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed class ChartCreationClosure
        {
            public MainRibbonForm Owner;

            public ChartSelection ChartSelection;

            public SymbolSelection SymbolSelection;

            public Guid ChartId;

            public miraFen.ctlChart Chart;

            public ChartCreationClosure() : base()
            {
            }

            /// <summary>
            /// The created chart is kept in Chart so the caller can read it after this runs.
            /// </summary>
            internal void CreateChart()
            {
                this.Chart = this.Owner.CreateChart2(this.ChartSelection, this.SymbolSelection, this.ChartId);
            }

            static ChartCreationClosure()
            {
                RibbonIcebergVolatilityFinder_it.Initialize();
            }
        }

        private sealed partial class ChartItemsHolder
        {
            public ComboBoxItem FirstComboItem;

            public ComboBoxItem SecondComboItem;

            public MainRibbonForm Owner;

            public ChartItemsHolder()
            {
            }
        }
    }
}
