/*
 * Sets the checked and enabled states of ribbon items from a ctlStrategy. ApplyItemStates uses the
 * strategy's settings, its workflow extension, basket and chain flags and the current chart view.
 * RefreshSecurityState updates the two sidebar bars, the clear button, the report button (from the
 * strategy's securities) and the snapshot button. Both methods return at once for a null strategy
 * control, and they skip any item that is null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.Payoff.Controls;
using IxroLio.Workflow;
using galdaLio;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class ChartButtonType
        {
            /// <summary>
            /// When p.Strategy is null, only ExportButton and ImportButton are cleared, and
            /// HelpButton, PrintButton, CloseButton and RefreshButton keep whatever state they had
            /// before.
            /// </summary>
            public void ApplyItemStates(ctlStrategy p)
            {
                if (p == null)
                    return;

                if (CancelButton != null)
                    CancelButton.Checked = frmOptimizeParameter.ႠႼ<ctlStrategy>(p, 980, 943);

                if (p.Strategy != null)
                {
                    if (ExportButton != null && p.Strategy.Settings != null)
                        ExportButton.Checked = PowerSavingsPanel.GetGlobalHedgeEnable<StrategySettings>(p.Strategy.Settings, 'Ϝ', 936);

                    if (ImportButton != null)
                    {
                        // The extension is looked up by type and cast with as, so a result of
                        // another type becomes null and ImportButton keeps its previous state.
                        var workflow = RibbonHelp.Ⴍ<StrategyContext, Type>(p.Strategy, typeof(WorkflowExtension), 879, 771) as WorkflowExtension;
                        // The same lookup runs twice: once to test for null and once to pass its
                        // result to the helper that sets Checked.
                        if (workflow != null && DataManagerExt.Ⴓ<WorkflowExtension>(workflow, 'ɼ', 573) != null)
                            ImportButton.Checked = RibbonIcebergStrategyGridAnalysis.Ⴜ<WorkflowManager>(DataManagerExt.Ⴓ<WorkflowExtension>(workflow, '͋', 778), 1, '\u000E');
                    }

                    // Without settings, enabled stays false and the four buttons below are
                    // disabled. With settings, it is true unless the mode taken from them equals
                    // ChainViewMode.Finusuals.
                    bool enabled = false;
                    if (p.Strategy.Settings != null)
                        enabled = RibbonIcebergStrategy3DAnalysis.ႭႥ<StrategySettings>(p.Strategy.Settings, 823, '̘') != ChainViewMode.Finusuals;

                    if (HelpButton != null)
                        frmOldFileFormatNotification.ႤႤ<BaseItem>(HelpButton, enabled, 548, 'ɬ');

                    if (PrintButton != null)
                        PrintButton.Enabled = enabled;

                    if (CloseButton != null)
                        CloseButton.Enabled = enabled;

                    if (RefreshButton != null)
                        RefreshButton.Enabled = enabled;
                }
                else
                {
                    if (ExportButton != null)
                        ExportButton.Checked = false;

                    if (ImportButton != null)
                        ImportButton.Checked = false;
                }

                // The two bars and ModifyButton are set whether or not a strategy is present.
                if (FirstBar != null)
                    FirstBar.Enabled = p.HasBasketTrades;

                if (SecondBar != null)
                    SecondBar.Enabled = p.HasChainOptions;

                if (ModifyButton != null)
                {
                    // Checked mirrors TriggerLevelsOpened even when the button is disabled because
                    // the view is not Chart.
                    ModifyButton.Enabled = p.CurrentChartView == ctlChartsCompound.CurrentViewEnum.Chart;
                    ModifyButton.Checked = p.TriggerLevelsOpened;
                }
            }

            public void RefreshSecurityState(ctlStrategy p)
            {
                if (p == null)
                    return;

                if (SecondBar != null)
                    RibbonIcebergStrategy3DAnalysis.Ⴗ<Control>(SecondBar, ctlSidebarBacktest.ႠႥ<ctlStrategy>(p, 372, 'ĝ'), 581, 'ɴ');

                if (FirstBar != null)
                {
                    RibbonIcebergStrategy3DAnalysis.Ⴗ<Control>(FirstBar, RibbonOrderManager.ႳႭ<ctlStrategy>(p, 674, 'ʌ'), 688, 'ʁ');

                    // ClearButton is updated only when both checks on ClearButton and FirstBar
                    // pass. Otherwise it keeps its previous state.
                    if (ClearButton != null
                        && RibbonFile.ႭႨ<BaseItem>(ClearButton, 'ʉ', 'ˢ')
                        && StreamExtensions.ReadControlFlags<Control>(FirstBar, 'ϖ', 'Ϲ'))
                    {
                        frmOldFileFormatNotification.ႤႤ<BaseItem>(ClearButton, RibbonIcebergStrategyVolatilitySkew.Ⴜ<ctlStrategy>(p, 460, 'ǃ'), 103, '/');
                    }
                }

                if (ReportButton != null)
                {
                    // Without a strategy or a securities list, the report button is disabled and
                    // the snapshot button is still updated.
                    List<Security> securities = p.Strategy?.GetOrderedSecuritiesList();
                    if (securities == null)
                    {
                        frmOldFileFormatNotification.ႤႤ<BaseItem>(ReportButton, false, 167, 'ï');
                        goto UpdateSnapshots;
                    }

                    // Null entries, entries passing the first check, and those whose value is
                    // below double.Epsilon are ignored. Any other non-option disables the report
                    // and goes on to the snapshot button.
                    int optionCount = 0;
                    // For example, [null, option] gives optionCount 1 and the report is enabled. A
                    // list of only null or skipped entries gives 0 and the report is disabled. A
                    // non-option that survives both skip checks disables the report at once.
                    foreach (Security security in securities)
                    {
                        if (security == null || RibbonIcebergStrategyComparison.ႳႣ<Security>(security, 797, '͛'))
                            continue;

                        if (RibbonIcebergStrategyVolatilityCone.ႣႠ(Aphorisms.ႰႤ<Security>(security, 256, 272), 929, 918) < double.Epsilon)
                            continue;

                        // The type test comes after both skip checks, so a non-option that one of
                        // them skips does not disable the report.
                        if (!(security is galdaLio.Option))
                        {
                            frmOldFileFormatNotification.ႤႤ<BaseItem>(ReportButton, false, 750, 'ʦ');
                            goto UpdateSnapshots;
                        }

                        optionCount++;
                    }

                    ReportButton.Enabled = optionCount > 0;
                }

                // Both gotos and the normal flow reach this point, so the snapshot button is
                // updated whenever p is non-null.
                UpdateSnapshots:
                if (PlaceButton != null)
                {
                    // A null strategy or null settings yields false. Checked then copies Enabled,
                    // so the button is checked exactly when it is enabled.
                    PlaceButton.Enabled = p.Strategy?.Settings?.SnapshotsEnabled ?? false;
                    PlaceButton.Checked = PlaceButton.Enabled;
                }
            }
        }
    }
}
