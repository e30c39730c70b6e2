/*
 * Nested classes of MainRibbonForm hold public references to ribbon tabs, bars and buttons, and
 * their Update methods copy state from a ctlStrategy onto those items' Checked and Enabled
 * properties. Every Update method returns at once when the strategy is null and skips any item
 * field that is null, so it can run before all items are assigned. UpdateOrderItems works in a
 * fixed order: BasketBar and SnapshotsButton first, then DisplayButton from the strategy's ordered
 * securities, then ChartsButton, which every path reaches unless the method has returned.
 * OptimizerPanel holds only a tab reference.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class AlertsGroup
        {
            public void UpdateTriggerItems(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p is null)
                    return;

                // ExportButton is set before the PrintButton check, so a missing PrintButton does
                // not stop this update.
                if (ExportButton != null)
                    ExportButton.Checked = p.TriggerLevels;

                if (PrintButton is null)
                    return;

                // PrintButton is enabled only while the payoff view is Chart, but its Checked
                // state still follows TriggerLevelsOpened when it is disabled.
                PrintButton.Enabled = p.SelectedPayoffView == IxroLio.Payoff.Controls.ctlChartsCompound.CurrentViewEnum.Chart;
                PrintButton.Checked = p.TriggerLevelsOpened;
            }
        }

        /// <summary>
        /// Public fields are assigned from outside this class, and the update methods tolerate any
        /// of them being null.
        /// </summary>
        internal sealed class ComparisonView
        {
            public DevComponents.DotNetBar.RibbonTabItem VolatilityTab;

            public DevComponents.DotNetBar.ButtonItem ImpliedButton;

            public DevComponents.DotNetBar.ButtonItem SkewButton;

            public DevComponents.DotNetBar.ButtonItem ConeButton;

            public DevComponents.DotNetBar.ButtonItem ThirdButton;

            public DevComponents.DotNetBar.ButtonItem ImpliedVolatilityButton;

            public DevComponents.DotNetBar.ButtonItem FourthButton;

            public void UpdateImpliedItem(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p is null)
                    return;

                // The checked state comes straight from a flag read from the strategy, and no
                // other button is touched.
                if (ImpliedVolatilityButton != null)
                    ImpliedVolatilityButton.Checked = MainTabbedForm.ReadCrosshairFlag(p, 'Ì', 158);
            }

            public void UpdateVolatilityItems(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p is null)
                    return;

                // The four buttons act like a radio group: at most one is checked. For example,
                // index 2 checks only ConeButton, and an index outside 0 to 3 leaves all four
                // unchecked.
                var index = TitledNotifier.GetComparisonIndex(p, 'Z', 0);
                if (ImpliedButton != null)
                    ImpliedButton.Checked = index == 0;
                if (SkewButton != null)
                    SkewButton.Checked = index == 1;
                if (ConeButton != null)
                    ConeButton.Checked = index == 2;
                if (ThirdButton != null)
                    ThirdButton.Checked = index == 3;
            }
        }

        internal sealed class OptimizerPanel
        {
            public DevComponents.DotNetBar.RibbonTabItem RealTimeTab;
        }

        internal sealed class BasketRibbonItems
        {
            public DevComponents.DotNetBar.RibbonTabItem BasketTab;

            public DevComponents.DotNetBar.ButtonItem ChartsButton;

            public DevComponents.DotNetBar.ButtonItem OptimizeButton;

            public DevComponents.DotNetBar.ButtonItem SnapshotsButton;

            public DevComponents.DotNetBar.ButtonItem DisplayButton;

            public DevComponents.DotNetBar.RibbonBar BasketBar;

            public void UpdateBasketItems(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p is null)
                    return;

                // OptimizeButton mirrors TriggerLevels, the same property that drives ExportButton
                // in AlertsGroup.
                if (OptimizeButton != null)
                    OptimizeButton.Checked = p.TriggerLevels;

                // The whole basket bar is disabled when the strategy has no basket trades.
                if (BasketBar != null)
                    BasketBar.Enabled = p.HasBasketTrades;
            }

            public void UpdateOrderItems(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p is null)
                    return;

                if (BasketBar != null)
                {
                    // BasketBar gets a flag whose value is read from the strategy.
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.SetControlFlag<System.Windows.Forms.Control>(BasketBar, brameDor.Resources.Forms.Ribbon.RibbonOrderManager.GetStrategyFlag<IxroLio.Strategy.Controls.ctlStrategy>(p, 192, 'î'), 753, 'ˀ');

                    // SnapshotsButton is updated only when BasketBar exists and both flag reads
                    // return true. Otherwise it keeps its previous state.
                    if (SnapshotsButton != null
                        && brameDor.Resources.Forms.Ribbon.RibbonFile.GetItemFlag<DevComponents.DotNetBar.BaseItem>(SnapshotsButton, '̘', 'ͳ')
                        && StreamExtensions.ReadControlFlags<System.Windows.Forms.Control>(BasketBar, 'Š', 'ŏ'))
                        brameDor.Resources.Forms.frmOldFileFormatNotification.SetItemFlag<DevComponents.DotNetBar.BaseItem>(SnapshotsButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.GetStrategyOption<IxroLio.Strategy.Controls.ctlStrategy>(p, 90, 'U'), 754, 'ʺ');
                }

                if (DisplayButton != null)
                {
                    // Thanks to the null-conditional call, a null context and a null list both end
                    // in the branch below.
                    var context = WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 810, 839);
                    var securities = context?.GetOrderedSecuritiesList();
                    // With no context or no ordered list the display flag is cleared and the
                    // method goes on to ChartsButton.
                    if (securities is null)
                    {
                        brameDor.Resources.Forms.frmOldFileFormatNotification.SetItemFlag<DevComponents.DotNetBar.BaseItem>(DisplayButton, false, 1015, 'ο');
                        goto UpdateSnapshots;
                    }

                    // Counts the securities that pass the filters below and are options.
                    int count = 0;
                    foreach (var security in securities)
                    {
                        // Null entries, excluded securities and those whose absolute value is
                        // below double.Epsilon are ignored. They neither add to the count nor
                        // clear the flag.
                        if (security is null)
                            continue;

                        if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.IsExcluded<galdaLio.Security>(security, 91, '\u001D'))
                            continue;

                        if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetAbsoluteValue(brameDor.Resources.Forms.Aphorisms.GetSecurityValue<galdaLio.Security>(security, 581, 597), 448, 503) < double.Epsilon)
                            continue;

                        // Reached only by a security that is non-null, not excluded and has a
                        // value of at least double.Epsilon; one such security that is not an
                        // option turns the display flag off and goes on to the ChartsButton
                        // update below.
                        if (!(security is galdaLio.Option))
                        {
                            brameDor.Resources.Forms.frmOldFileFormatNotification.SetItemFlag<DevComponents.DotNetBar.BaseItem>(DisplayButton, false, 85, '\u001D');
                            goto UpdateSnapshots;
                        }

                        count++;
                    }

                    // The flag is set only when at least one security passed the filters and all
                    // of them were options. For example, an option with value 5 plus a security
                    // with value 0 gives count 1 and sets the flag. An empty list, or one that
                    // holds only zero-valued entries, gives count 0 and clears it.
                    brameDor.Resources.Forms.frmOldFileFormatNotification.SetItemFlag<DevComponents.DotNetBar.BaseItem>(DisplayButton, count > 0, 1006, 'Φ');
                }

                // Reached by falling through, by either goto, or directly when DisplayButton is
                // null.
                UpdateSnapshots:
                if (ChartsButton is null)
                    return;

                // A null Strategy or Settings makes the nullable result null, and
                // GetValueOrDefault turns it into false.
                ChartsButton.Enabled = (p.Strategy?.Settings?.SnapshotsEnabled).GetValueOrDefault();
                // Checked copies Enabled, so the button is never shown as checked while it is
                // disabled.
                ChartsButton.Checked = ChartsButton.Enabled;
            }
        }

        internal sealed partial class ChartButtonType
        {
            /// <summary>
            /// Plain public references to the orders tab and its bars and buttons, assigned from
            /// outside this class.
            /// </summary>
            public DevComponents.DotNetBar.RibbonTabItem OrdersTab;

            public DevComponents.DotNetBar.ButtonItem PlaceButton;

            public DevComponents.DotNetBar.ButtonItem CancelButton;

            public DevComponents.DotNetBar.ButtonItem ModifyButton;

            public DevComponents.DotNetBar.ButtonItem ExportButton;

            public DevComponents.DotNetBar.ButtonItem ImportButton;

            public DevComponents.DotNetBar.ButtonItem ClearButton;

            public DevComponents.DotNetBar.ButtonItem ReportButton;

            public DevComponents.DotNetBar.RibbonBar FirstBar;

            public DevComponents.DotNetBar.RibbonBar SecondBar;

            public DevComponents.DotNetBar.ButtonItem HelpButton;

            public DevComponents.DotNetBar.ButtonItem PrintButton;

            public DevComponents.DotNetBar.ButtonItem CloseButton;

            public DevComponents.DotNetBar.ButtonItem RefreshButton;
        }
    }
}
