/*
 * Handles ribbon menu and button events for the main form, mostly by forwarding to other methods
 * of the same partial class, and keeps the active strategy's what-if settings in step with the
 * active view's analysis date. ApplyWhatIfSettings reads the date input and passes several guards,
 * then replaces the strategy's settings with a new object and writes a day count into the view's
 * label. Each historical comparison handler fetches the current comparison and does nothing when
 * it is null. ConnectPortfolios attaches a portfolio control to each non-null key of
 * InstanceCounts, and creates a new docked portfolio panel only when it finds none. Several
 * handlers require a user permission before they open their panel.
 */
using System;
using System.Windows.Forms;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using calneVo;
using App.Ribbon;
using System.Resources;
using zalneBex;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>Copies the analysis date of the active view into the what-if settings of the active strategy.</summary>
        private void ApplyWhatIfSettings()
        {
            // Three guards come first: either helper check returning true, or isRefreshing being
            // false, ends the method with nothing changed.
            if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(this, '˛', 754))
                return;
            if (TradingSettingsPanel.IsControlReady<Control>(this, 253, 231))
                return;
            if (!isRefreshing)
                return;

            // Only a ctlStrategy as the active control has what-if settings to update here; any
            // other control, or no control, returns.
            var strategy = ResolveActiveControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (strategy == null)
                return;

            var settings = RibbonIcebergOptionsEvaluator2D.GetStrategyWhatIfSettings<IxroLio.Strategy.Controls.ctlStrategy>(strategy, 'Ɗ', 446) as IxroLio.Chain.Controls.WhatIfSettings;
            if (settings == null)
                return;

            // MinValue stands for no date read. If reading the input throws, the exception is
            // logged and analysisDate keeps this value, which skips the comparison below and goes
            // straight on to build new settings.
            DateTime analysisDate = DateTime.MinValue;
            try
            {
                analysisDate = FrmSettings.GetDateTimeValue<DevComponents.Editors.DateTimeAdv.DateTimeInput>(ActiveView.AnalysisDateInput, 348, 'Ŵ');
            }
            catch (Exception ex)
            {
                ChartSizeHelper.LogException(frmOldFileFormatNotification.GetLogger(625, 'ɿ'), ex, 929, 1004);
            }

            if (!brameDor.Properties.Resources.AreDateTimesEqual(analysisDate, DateTime.MinValue, 'ő', 332))
            {
                // A MaxValue date ends the method without touching the strategy.
                if (brameDor.Properties.Resources.AreDateTimesEqual(analysisDate, DateTime.MaxValue, '˘', 709))
                    return;

                DateTime currentDate = frmDataLogin.GetAnalysisDate<IxroLio.Chain.Controls.WhatIfSettings>(settings, 'ή', 'Ϧ');
                // The difference test runs only when the current what-if date is neither MinValue
                // nor MaxValue; otherwise the new date is applied without comparing.
                if (RibbonTPO.DatesDiffer(currentDate, DateTime.MinValue, 620, 'ȭ')
                    && RibbonTPO.DatesDiffer(currentDate, DateTime.MaxValue, 137, 'È'))
                {
                    TimeSpan difference = RibbonIcebergStrategy3DAnalysis.GetTimeSpanBetween(currentDate, analysisDate, 'ɞ', 'ɿ');
                    // Skips the update when the converted gap between the old and new dates, after
                    // RoundOrAbsValue, is below 1, so small changes leave the settings as they
                    // are.
                    if (RibbonIcebergStrategyGeneral.RoundOrAbsValue(RibbonIcebergStrategyGridAnalysis.ConvertTimeSpanValue(ref difference, 975, 943), 413, 387) < 1d)
                        return;
                }
            }

            // The date input is reset before the new settings are built, and only on the paths
            // that go on to apply them.
            SplashScreen.ResetVisualControlInput<DevComponents.Editors.VisualControlBase>(ActiveView.AnalysisDateInput, 'ȶ', 'ȕ');

            // A fresh WhatIfSettings replaces the strategy's object rather than editing it, so
            // only the analysis date carries over; every other value set here is NaN, or
            // int.MinValue for the decimal digits.
            var newSettings = new IxroLio.Chain.Controls.WhatIfSettings();
            MainForm2.SetAnalysisDate<IxroLio.Chain.Controls.WhatIfSettings>(newSettings, analysisDate, 223, 203);
            ThemeSelectorControl.SetPriceChange<IxroLio.Chain.Controls.WhatIfSettings>(newSettings, double.NaN, 1013, 956);
            StrategyForm.SetPriceDecimalDigits<IxroLio.Chain.Controls.WhatIfSettings>(newSettings, int.MinValue, 379, 'ĕ');
            newSettings.PriceIncrement = double.NaN;
            newSettings.UnderlyingPrice = double.NaN;
            newSettings.VolatilityChange = double.NaN;
            strategy.StrategyWhatIfSettings = newSettings;

            // Builds the current time truncated to the whole minute: at 14:37:52.3 today, now
            // becomes today at 14:37:00, dropping seconds and fractions.
            DateTime now = DateTime.Now;
            DateTime today = now.Date;
            today = today.AddHours(now.Hour);
            now = today.AddMinutes(now.Minute);

            // The label shows the fractional days from that minute to the analysis date, formatted
            // with the invariant culture, a format string decoded at runtime and a decoded suffix;
            // an analysis date 3 days and 12 hours ahead gives 3.5 before formatting.
            ActiveView.DaysLabel.Text = (analysisDate - now).TotalDays.ToString(ctlWelcome.DecodeString(604961022, null, '\u0007', 6), System.Globalization.CultureInfo.InvariantCulture) + RibbonOverSpreadWatchlist.DecodeString(96012483, 8, null);
        }
        private void OnComparisonAction(object sender, EventArgs e)
        {
            // When there is no comparison, or IsComparisonEmpty returns false, a comparison is
            // opened instead. Only otherwise is the existing one prepared, its dock tab retitled
            // if a container is found, and its checked state refreshed.
            var comparison = GetHistoricalImpliedComparison();
            if (comparison == null || !ThemeSelectorControl.IsComparisonEmpty(comparison, 'Ƭ', 446))
            {
                OpenHistoricalImpliedComparison();
                return;
            }

            RibbonIcebergPortfolio.PrepareComparison(comparison, 673, 'ʑ');
            var dockItem = FindDockContainerItem(comparison) as DevComponents.DotNetBar.DockContainerItem;
            if (dockItem != null)
                dockItem.Text = SplashScreen.GetComparisonTitle(comparison, 64, 96);

            refreshState.UpdateCheckedState(comparison);
        }
        private void OnRefreshTick(object sender, System.EventArgs e)
        {
            RefreshActiveView();
        }
        /// <summary>
        /// The comparison handlers from here on each return when no comparison exists. Print and
        /// Help both call StartHistoricalComparison and differ only in the extra arguments.
        /// </summary>
        private void OnComparisonOpen(object sender, System.EventArgs e)
        {
            var comparison = GetHistoricalImpliedComparison();
            if (comparison == null)
                return;

            RibbonIcebergStrategyHedgingCharts.AddUnderlyingSymbol(comparison, 0, 93);
        }
        private void OnComparisonExport(object sender, System.EventArgs e)
        {
            var comparison = GetHistoricalImpliedComparison();
            if (comparison == null)
                return;

            ctlWeb.RemoveUnderlyingSelection(comparison, 304, 369);
        }
        private void OnComparisonPrint(object sender, System.EventArgs e)
        {
            var comparison = GetHistoricalImpliedComparison();
            if (comparison == null)
                return;

            RibbonIcebergOptionsEvaluator3D.StartHistoricalComparison(comparison, 415, 'Ǩ');
        }
        private void OnComparisonClose(object sender, System.EventArgs e)
        {
            var comparison = GetHistoricalImpliedComparison();
            if (comparison == null)
                return;

            Aphorisms.SaveSymbolList2(comparison, 838, 774);
        }
        private void OnComparisonHelp(object sender, System.EventArgs e)
        {
            var comparison = GetHistoricalImpliedComparison();
            if (comparison == null)
                return;

            RibbonIcebergOptionsEvaluator3D.StartHistoricalComparison(comparison, 80, '(');
        }
        /// <summary>
        /// From here to the end, most handlers only forward to another method of this form, some
        /// passing their own sender and arguments and others null; a few check a permission first.
        /// </summary>
        private void OnSettingsSelected(object sender, System.EventArgs e)
        {
            OnSaveWorkspaceClick(sender, e);
        }
        private void OnOptionsSelected(object sender, System.EventArgs e)
        {
            UpdateDockContainers();
        }
        private void OnProfileSelected(object sender, System.EventArgs e)
        {
            OpenChartFromSelection(null);
        }
        private void OnLoginSelected(object sender, System.EventArgs e)
        {
            CreateWatchlistView();
        }
        private void OnSearchSelected(object sender, System.EventArgs e)
        {
            OnNewDocumentClick(null, null);
        }
        private void OnAlertsSelected(object sender, System.EventArgs e)
        {
            ApplyOrderFeed(null, true);
        }
        private void ConnectPortfolios(object sender, System.EventArgs e)
        {
            // attached records whether any host was found, so the fallback below runs only when
            // InstanceCounts had no non-null key.
            bool attached = false;
            foreach (var entry in InstanceCounts)
            {
                if (entry.Key == null)
                    continue;

                var control = entry.Key.GetControlByType(typeof (garraTra.ctlPortfolio));
                // For each host, the portfolio control found by type is attached, then ShowControl
                // and PrepareControl run on that host in this order.
                AttachControl(entry.Key, control);
                RibbonChart.ShowControl<Control>(entry.Key, 'Ƞ', 628);
                brameDor.frmAbout.PrepareControl<Control>(entry.Key, 869, 862);
                attached = true;
            }

            if (attached)
                return;

            // The handler keeps the new control and its dock item together. OnTitleChanged is
            // subscribed only after DockItem is assigned, so any title change raised from then on
            // finds the handler fully set up.
            var handler = new MainRibbonForm.DockTitleHandler();
            handler.PortfolioControl = new garraTra.ctlPortfolio
            {
                Dock = DockStyle.Fill
            };
            // The control's own ID is passed as the panel identifier, which ties the dock
            // container to that portfolio.
            handler.DockItem = CreateDockContainer(handler.PortfolioControl, RibbonIcebergStrategyComparison.GetPortfolioTitle<DataFeed.ctlBasePortfolio>(handler.PortfolioControl, 'ͷ', 798), MainRibbonForm.PanelKind.Portfolio, handler.PortfolioControl.ID);
            handler.PortfolioControl.OnTitleChanged += handler.UpdateDockTitle;
        }
        private void OnReportsSelected(object sender, System.EventArgs e)
        {
            OnEmailClick(null, null);
        }
        private void OnTradesSelected(object sender, System.EventArgs e)
        {
            ShowSelectedResult();
        }
        private void OnOrdersSelected(object sender, System.EventArgs e)
        {
            OpenPortfolioPanel();
        }
        private void OnSimulationSelected(object sender, System.EventArgs e)
        {
            CreateStrategyView(true);
        }
        private void OnPermissionCheckSelected(object sender, System.EventArgs e)
        {
            // Either of the two permissions is enough to open the panel; with neither, the click
            // is ignored.
            if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission((UserPermissions)64, 984, 'ϴ')
                && !RibbonIcebergStrategyVolatilityCone.HasUserPermission((UserPermissions)67, 355, 'ŏ'))
                return;

            OpenDpdPanel();
        }
        private void OnTriggerLevelsSelected(object sender, System.EventArgs e)
        {
            if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission((UserPermissions)65, 850, '\u037E') // key U+037E (text tools fold it into U+003B): HasUserPermission checks the permission only for its pair
                && !RibbonIcebergStrategyVolatilityCone.HasUserPermission((UserPermissions)67, 589, 'ɡ'))
                return;

            // Same either-or rule as the handler above, with a different first permission.
            OpenMarketStrategyPanel();
        }
        private void OnNewsSelected(object sender, System.EventArgs e)
        {
            ShowTemplateSelection();
        }
        private void OnChartsSelected(object sender, System.EventArgs e)
        {
            BuildMasterStrategyView();
        }
        private void OnConversionSearchClick(object sender, System.EventArgs e)
        {
            var search = new IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch
            {
                Dock = DockStyle.Fill
            };
            // Guid.NewGuid gives every click a distinct panel identifier, so no two conversion
            // search panels share one.
            CreateDockContainer(search, LanguageSettingsPanel.GetTitle(search, 492, 499), MainRibbonForm.PanelKind.ConversionSearch, Guid.NewGuid());
        }
        private void OnHelpSelected(object sender, System.EventArgs e)
        {
            CreatePremiumIntelligencePanel();
        }
        private void OnWelcomeSelected(object sender, System.EventArgs e)
        {
            ShowImpliedCompare();
        }
        private void OnFeedsSelected(object sender, System.EventArgs e)
        {
            CreateOptionEvaluatorPanel(null, null, null);
        }
        private void OnMontecarloClick(object sender, System.EventArgs e)
        {
            var montecarlo = new  IxroLio.Tools.ctlMontecarlo
            {
                Dock = DockStyle.Fill
            };
            // The panel title is the text returned by RibbonNew.GetErrorMessage, and the
            // identifier is always Guid.Empty, unlike the conversion search above.
            CreateDockContainer(montecarlo, RibbonNew.GetErrorMessage(), MainRibbonForm.PanelKind.Montecarlo, Guid.Empty);
        }
        private void OnAboutSelected(object sender, System.EventArgs e)
        {
            ShowAboutDialog();
        }
        private void OnNewsReaderOpen(object sender, System.EventArgs e)
        {
            // Both news reader handlers return when GetNewsReader yields null, and otherwise call
            // a helper with the reader and null for both the sender and the event arguments.
            var reader = GetNewsReader();
            if (reader == null)
                return;

            RibbonChart.RaiseSettingsClick<EventArgs, garraTra.NewsReader, object>(reader, null, null, 'f', 119);
        }
        private void OnNewsReaderMouse(object sender, System.EventArgs e)
        {
            var reader = GetNewsReader();
            if (reader == null)
                return;
            RibbonNewsReader.RaiseRefreshMouseUp<MouseEventArgs, object, garraTra.NewsReader>(reader, null, null, 207, 131);
        }
        private void OnLayoutSelected(object sender, System.EventArgs e)
        {
            LoadChartsOnStartup(sender, e);
        }
        private void OnPanelAction1(object sender, System.EventArgs e)
        {
            OpenAnalyzerReport(sender,e);
        }
        private void OnPanelAction2(object sender, System.EventArgs e)
        {
            OpenOptimizationResult(sender,e);
        }
        private void OnPanelAction3(object sender, System.EventArgs e)
        {
            RefreshWatchlist(sender, e);
        }

        private void OnPanelAction4(object sender, System.EventArgs e)
        {
            OnAddDocumentClick(sender, e);
        }

        private void OnPanelAction5(object sender, System.EventArgs e)
        {
            // This handler and the next two each require a single permission, not one of a pair;
            // permission 67 also appears in the pair checks above.
            if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission((UserPermissions)54, 621, 'Ɂ'))
                return;

            RefreshScannerView();
        }
        private void OnPanelAction6(object sender, System.EventArgs e)
        {
            if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission((UserPermissions)67, 617, 'Ʌ'))
                return;

            // ShowOpenDialog receives a string decoded at runtime, and runs only when the
            // permission check passes.
            ShowOpenDialog(frmCalcoliRapidi.DecodeString(1, 1569610252, 11));
        }
        private void OnPanelAction7(object sender, System.EventArgs e)
        {
            if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission((UserPermissions)67, 710, '˪'))
                return;

            ScanStrategyFolder();
        }
        private void OnPanelAction8(object sender, System.EventArgs e)
        {
            // Forwards with no permission check, unlike the three actions before it.
            RestorePremiumIntelligencePanel();
        }
    }
}
