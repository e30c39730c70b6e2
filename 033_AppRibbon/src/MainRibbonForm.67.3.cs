/*
 * Ribbon click handlers on MainRibbonForm each run one action, most of them only after a helper
 * given a UserPermissions value returns true. Small holder classes keep references to ribbon tabs
 * and buttons, and copy a chart's or a ctlImpliedCompare's current state into them. The
 * search-related handlers reset previewControl through a helper and move focus to searchBox when
 * another helper allows it. Each Apply...State method returns at once on a null control, then
 * updates only the buttons that are set, so a holder may be filled in partially.
 */
namespace App.Ribbon {
    using System;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;

    using DataFeed;
    using DataFeed.ChartSources;

    using IxroLio.Volatility.Controls.Charts;

    using calneVo;

    internal sealed partial class MainRibbonForm : RibbonForm {

        /// <summary>
        /// The action runs only when the helper accepts the UserPermissions value; otherwise the
        /// click does nothing.
        /// </summary>
        private void OnSettingsClick(object p, EventArgs @as) {
            if (brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ(UserPermissions.brameDor_SaxoBank_Data, 877, 'Ͳ')) {
                this.OpenResultView();
            }
        }

        private void OnReportClick(object p, EventArgs @as) {
            if (brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ(UserPermissions.brameDor_Opzioni_Data_IV, 340, 'ŋ')) {
                this.ShowPortfolioPane();
            }
        }

        private void OnRefreshClick2(object p, EventArgs @as) {
            if (brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ(UserPermissions.brameDor_Opzioni_Data_IV, 948, 'Ϋ')) {
                this.GetOrCreateStrategyControl(true);
            }
        }

        private void OnHelpClick2(object p, EventArgs @as) {
            if (brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ(UserPermissions.brameDor_Opzioni_Data_IV, 462, 'Ǒ')) {
                this.InitializeImpliedCompare();
            }
        }

        /// <summary>
        /// Once the helper check passes, InitializeEvaluator is called with all three arguments
        /// null.
        /// </summary>
        private void OnLogoutClick(object p, EventArgs @as) {
            if (brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ(UserPermissions.brameDor_Opzioni_Data_IV, 253, 'â')) {
                this.InitializeEvaluator(null, null, null);
            }
        }

        /// <summary>
        /// A new ctlMontecarlo is created on each permitted click, handed to a helper with
        /// DockStyle.Fill, then placed in a dock container in MonteCarlo display mode with
        /// Guid.Empty.
        /// </summary>
        private void OnMonteCarloClick(object p, EventArgs @as) {
            if (brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ(UserPermissions.brameDor_Opzioni_Data_IV, 225, 'þ')) {
                IxroLio.Tools.ctlMontecarlo montecarlo = new IxroLio.Tools.ctlMontecarlo();
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴄ<Control>(montecarlo, DockStyle.Fill, 'd', 62);
                this.CreateDockContainer(montecarlo, brameDor.Resources.Forms.Ribbon.RibbonNew.ႷႣ(), ChartDisplayMode.MonteCarlo, Guid.Empty);
            }
        }

        /// <summary>
        /// Resets previewControl through a helper and focuses searchBox only if the second helper
        /// returns true.
        /// </summary>
        private void OnClearSearchClick(object p, EventArgs @as) {
            brameDor.Resources.Forms.frmUIPreview.Ⴄ<Control>(this.previewControl, false, 141, 183);
            if (brameDor.Resources.Forms.Ribbon.RibbonFile.ႭႨ<BaseItem>(this.searchBox, 'ɥ', 'Ȏ')) {
                this.searchBox.Focus();
            }
            // The text is cleared whether or not focus moved, so the box is empty after every
            // click.
            this.searchBox.Text = string.Empty;
        }

        /// <summary>
        /// Same reset and conditional focus as OnClearSearchClick, but the search text is left as
        /// it is.
        /// </summary>
        private void OnWatchlistClick2(object p, EventArgs @as) {
            brameDor.Resources.Forms.frmUIPreview.Ⴄ<Control>(this.previewControl, false, 781, 823);
            if (brameDor.Resources.Forms.Ribbon.RibbonFile.ႭႨ<BaseItem>(this.searchBox, 'Ź', 'Ē')) {
                this.searchBox.Focus();
            }
        }

        private void OnAccountsLoaded(object p, EventArgs @as) {
            // UpdateAccountsDetails is not called directly here. It is wrapped in a MethodInvoker
            // and passed with this form to a helper.
            brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႳ<Control, Delegate>(this, new MethodInvoker(this.UpdateAccountsDetails), 986, 'ζ');
        }

        /// <summary>
        /// Repeats the preview reset and conditional focus of OnWatchlistClick2.
        /// </summary>
        private void UpdateAccountsDetails() {
            brameDor.Resources.Forms.frmUIPreview.Ⴄ<Control>(this.previewControl, false, 790, 812);
            if (brameDor.Resources.Forms.Ribbon.RibbonFile.ႭႨ<BaseItem>(this.searchBox, '̗', 'ͼ')) {
                this.searchBox.Focus();
            }
        }

        /// <summary>
        /// Holds a view tab and a refresh button reference and has no behaviour of its own.
        /// </summary>
        internal sealed class ChartPanel3 {
            public RibbonTabItem ViewTab;
            public ButtonItem RefreshButton;
        }

        internal sealed class ChartPanel4 {
            public RibbonTabItem ChartTab;
        }

        internal sealed class ChartTabState {
            public RibbonTabItem ChartTab;
            public ButtonItem CrosshairItem;
            public ButtonItem CrosshairToggle;
            public ButtonItem SignalButton;

            /// <summary>
            /// Both a null chart and a chart without StockChartX1 leave every button untouched.
            /// </summary>
            public void ApplyChartState(miraFen.ctlChart p) {
                if (p == null || p.StockChartX1 == null) {
                    return;
                }

                if (this.SignalButton != null) {
                    brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(this.SignalButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴀ<miraFen.ctlChart>(p, 'ȋ', 545), 932, 968);
                }

                if (this.CrosshairToggle != null) {
                    // The toggle reads the static StockChartControl.HasCrossHairs rather than a
                    // value taken from p.
                    this.CrosshairToggle.Checked = StockChartDX.StockChartControl.HasCrossHairs;
                }
            }
        }

        internal sealed class Chart2MenuBinder {
            public RibbonTabItem ChartTab;
            public ButtonItem SymbolsButton;
            public ButtonItem PeriodButton;
            public ButtonItem ChartButton;
            public ButtonItem ZoomButton;
            public ButtonItem GroupButton;
            public ButtonItem TweetButton;
            public ButtonItem SignalsButton;
            public ButtonItem PlanButton;

            /// <summary>
            /// Each button is set from one value read off the chart. Buttons left null are skipped,
            /// and a null chart or StockChartX1 stops the method before any change.
            /// </summary>
            public void ApplyChart2State(beeChart.ctlChart2 p) {
                if (p == null || p.StockChartX1 == null) {
                    return;
                }

                if (this.SymbolsButton != null) {
                    // The button gets a boolean: whether the object a helper returns for p is a
                    // SingleAsset.
                    brameDor.Resources.Forms.frmOldFileFormatNotification.ႤႤ<BaseItem>(this.SymbolsButton, brameDor.Resources.Forms.Common.ႨႳ<beeChart.ctlChart2>(p, 150, 236) is SingleAsset, 145, 'Ù');
                }

                if (this.ZoomButton != null) {
                    brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(this.ZoomButton, brameDor.frmConnectDataFeed.ႥႨ<beeChart.ctlChart2>(p, 261, 307), 703, 723);
                }

                if (this.ChartButton != null) {
                    brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(this.ChartButton, brameDor.Resources.Forms.frmMain.ႭႷ<AxSTOCKCHARTXLib.AxStockChartX>(p.StockChartX1, 'ɠ', 606), 946, 990);
                }

                if (this.TweetButton != null) {
                    brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(this.TweetButton, p.TweetTrades, 102, 10);
                }

                if (this.PlanButton != null) {
                    brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(this.PlanButton, brameDor.MainWindowWorkspace.Ⴃ<beeChart.ctlChart2>(p, 346, 'ğ'), 922, 1014);
                }

                // The signals string is read even when SignalsButton is null. The "as string" cast
                // yields null for any non-string result.
                string signals = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.ႤႰ<beeChart.ctlChart2>(p, 224, '©') as string;
                if (this.SignalsButton != null) {
                    // When the helper returns true the button is unchecked and its tooltip
                    // emptied. Otherwise it is checked and the tooltip is built by inserting
                    // signals into a format string from another helper.
                    if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴀ<string>(signals, '©', 'ÿ')) {
                        this.SignalsButton.Checked = false;
                        this.SignalsButton.Tooltip = string.Empty;
                    } else {
                        this.SignalsButton.Checked = true;
                        this.SignalsButton.Tooltip = string.Format(brameDor.Resources.Forms.frmMain.ႼႼ(), signals);
                    }
                }

                if (this.GroupButton != null) {
                    // Enabled exactly when the chart has a selected chart group.
                    this.GroupButton.Enabled = p.SelectedChartGroup != null;
                }
            }
        }

        internal sealed class AlertPanelItem {
            public RibbonTabItem ToolsTab;
        }

        internal sealed class AccountsGroup {
            public RibbonTabItem ChartTab;
            public ButtonItem ApplyButton;
            public ButtonItem ResetButton;
            public ComboBoxItem PeriodCombo;
            public ComboBoxItem SymbolCombo;
            public ButtonItem CrosshairButton;

            /// <summary>
            /// Copies selection, period, bar count and crosshair state from p into the ribbon
            /// items. A null p returns before the helper call and the try block.
            /// </summary>
            public void ApplyImpliedCompareState(ctlImpliedCompare p) {
                if (p == null) {
                    return;
                }

                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႠႥ<ctlImpliedCompare>(p, false, 974, 953);
                // The finally block sets AutoDownload to true even if one of the updates below
                // throws.
                try {
                    if (this.ApplyButton != null) {
                        // A helper compares the SymbolSelection read from p with null. Depending
                        // on the result, the button text is either that selection's name from
                        // GetSymbolName or a fixed string from another helper.
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(this.ApplyButton,
                            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႳႳ<SymbolSelection, SymbolSelection>(brameDor.Resources.Forms.Ribbon.RibbonNewsReader.Ⴓ<ctlImpliedCompare>(p, 228, 242), null, 621, 571)
                                ? ScanStatusControl.GetSymbolName<SymbolSelection>(brameDor.Resources.Forms.Ribbon.RibbonNewsReader.Ⴓ<ctlImpliedCompare>(p, 425, 447), 690, '˨')
                                : brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႰ(),
                            328, 295);
                    }

                    if (this.ResetButton != null) {
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(this.ResetButton,
                            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႳႳ<SymbolSelection, SymbolSelection>(brameDor.Resources.Forms.Common.ႨႠ<ctlImpliedCompare>(p, 856, 848), null, 963, 917)
                                ? ScanStatusControl.GetSymbolName<SymbolSelection>(brameDor.Resources.Forms.Common.ႨႠ<ctlImpliedCompare>(p, 402, 410), 571, 'ɡ')
                                : brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႰ(),
                            758, 665);
                    }

                    // The period combo is only touched when p yields a PeriodicityPair.
                    if (this.PeriodCombo != null && brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႣႤ<ctlImpliedCompare>(p, 'Ɂ', 542) != null) {
                        int periodKey = brameDor.Resources.Forms.frmOldFileFormatNotification.ႤႠ<PeriodicityPair>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႣႤ<ctlImpliedCompare>(p, 'Ĉ', 343), 112, 73);
                        int selectedPeriod = -1;
                        // Linear scan for the first PeriodicityPair item whose key equals
                        // periodKey. Items of other types are skipped, and with no match
                        // selectedPeriod stays -1. For example, keys [1, 5, 15] with periodKey 5
                        // give index 1.
                        for (int i = 0; i < brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႰ<ComboBoxItem>(this.PeriodCombo, 'ɾ', 547).Count; i++) {
                            PeriodicityPair pair = brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႰ<ComboBoxItem>(this.PeriodCombo, 'ʃ', 734)[i] as PeriodicityPair;
                            if (pair != null && brameDor.Resources.Forms.frmOldFileFormatNotification.ႤႠ<PeriodicityPair>(pair, 516, 573) == periodKey) {
                                selectedPeriod = i;
                                break;
                            }
                        }
                        // The found index, or -1, is passed to a helper together with the combo.
                        ResourceLookup.ႰႥ<ComboBoxItem>(this.PeriodCombo, selectedPeriod, 512, 560);
                    }

                    if (this.SymbolCombo != null) {
                        int selectedIndex = -1;
                        // Finds the first item whose integer value equals p.NumBars. For example,
                        // items {100, "x", 250} with NumBars 250 give index 2.
                        for (int i = 0; i < this.SymbolCombo.Items.Count; i++) {
                            int numBars;
                            try {
                                // Any item that is not a boxed int throws on the cast and is
                                // treated as -1. Such an item therefore matches when p.NumBars is
                                // -1.
                                numBars = (int)this.SymbolCombo.Items[i];
                            } catch {
                                numBars = -1;
                            }
                            if (numBars == p.NumBars) {
                                selectedIndex = i;
                                break;
                            }
                        }
                        // Set to -1 when no item matched.
                        this.SymbolCombo.SelectedIndex = selectedIndex;
                    }

                    if (this.CrosshairButton != null) {
                        // Mirrors p.HasCrosshair.
                        this.CrosshairButton.Checked = p.HasCrosshair;
                    }
                } finally {
                    p.AutoDownload = true;
                }
            }
        }
    }
}
