/*
 * Copies the current state of a TPO chart, a watchlist and the set of open main forms into ribbon
 * controls, and holds the ribbon's static handler slots and event methods.
 * AlertView3.ApplyChartOptions and ChartHostPanel.ApplyWatchlistOptions read from their source
 * object and write into each control that is present, skipping any control field that is null.
 * DataGroup toggles its report button by how many main forms are counted in
 * MainRibbonForm.InstanceCounts. EventHandlers exposes one shared instance whose methods serve as
 * event targets, mostly handing off to static MainRibbonForm members or opening forms.
 */
using calneVo;
using lorriTix;
using velroLio;
using galdaLio.Analysis;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms.Ribbon;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class AlertView3
        {
            /// <summary>
            /// Returns without touching any control when the chart is null or its options cannot be
            /// read. Otherwise it sets each non-null control from the chart, then calls
            /// chart.OnAfterTemplateApplied last, so that call runs only after every control has
            /// its new value.
            /// </summary>
            public void ApplyChartOptions(TPOChart chart)
            {
                if (chart == null)
                    return;
                // Several later steps read the chart's options through RibbonBroker.GetOptions, so
                // a null result here stops the whole update rather than letting those steps run on
                // missing options.
                if (RibbonBroker.GetOptions(chart, 'Ɨ', 'ǂ') == null)
                    return;

                if (OpeningRangeButton != null)
                    RibbonStockScanner.ApplyButtonCheckState(OpeningRangeButton, ChartSizeHelper.GetTpoChartOption(chart, 415, 396), 114, '>');
                // ApplyButton2 and CloseButton are given opposite senses of
                // DataFeedGridForm.IsGroupedByWeek: the negated result goes here and the plain
                // result goes to CloseButton below.
                if (ApplyButton2 != null)
                    RibbonStockScanner.ApplyButtonCheckState(ApplyButton2, !DataFeedGridForm.IsGroupedByWeek(chart, 'ͨ', '̥'), 78, '\u0002');
                if (CloseButton != null)
                    RibbonStockScanner.ApplyButtonCheckState(CloseButton, DataFeedGridForm.IsGroupedByWeek(chart, '˶', 'ʻ'), 155, '×');
                // Index 0 is chosen when GetAutomaticPriceStep returns true and index 1 when it
                // returns false. For example, a false result selects the second entry.
                if (SessionCombo != null)
                    ComboBoxHelper.SetSelectedIndex(SessionCombo, !WelcomePanel.GetAutomaticPriceStep<TPOOptions>(RibbonBroker.GetOptions(chart, '0', 'e'), '\u009B', 137) ? 1 : 0, 'ϵ', 898);
                if (ShowGridCheck != null)
                    RibbonIcebergStrategySimpleGridAnalysis.SetChecked(ShowGridCheck, brameDor.Resources.Forms.Common.ReadTpoChartFlag(chart, 'Ȣ', 612), 339, 342);
                if (ShowLabelsCheck != null)
                    RibbonIcebergStrategySimpleGridAnalysis.SetChecked(ShowLabelsCheck, brameDor.MainWindowWorkspace.GetTpoFlag(chart, 468, 391), 727, 722);
                if (EnableAlertsCheck != null)
                    RibbonIcebergStrategySimpleGridAnalysis.SetChecked(EnableAlertsCheck, ChartSizeHelper.GetTpoChartOption(chart, 496, 484), 781, 776);
                if (EnableSoundCheck != null)
                    RibbonIcebergStrategySimpleGridAnalysis.SetChecked(EnableSoundCheck, brameDor.Resources.Forms.Common.ReadTpoChartFlag(chart, 'ñ', 182), 623, 618);
                if (ShowProfileCheck != null)
                    RibbonIcebergStrategySimpleGridAnalysis.SetChecked(ShowProfileCheck, brameDor.MainWindowWorkspace.GetTpoFlag(chart, 158, 202), 95, 90);
                if (ShowMicroCheck != null)
                    RibbonIcebergStrategySimpleGridAnalysis.SetChecked(ShowMicroCheck, brameDor.Resources.Forms.Common.ReadTpoChartFlag(chart, '̫', 867), 774, 771);
                if (BullColorPicker != null)
                    SuperGridView.SetSelectedColor(BullColorPicker, RibbonIcebergIVCompare.GetPocColor<TPOOptions>(RibbonBroker.GetOptions(chart, 'ʮ', '˻'), 774, 781), 768, 790);
                if (BearColorPicker != null)
                    SuperGridView.SetSelectedColor(BearColorPicker, RibbonTPO.GetPocVolumeColor<TPOOptions>(RibbonBroker.GetOptions(chart, 'Ǉ', 'ƒ'), 841, 821), 16, 6);
                if (NeutralColorPicker != null)
                    SuperGridView.SetSelectedColor(NeutralColorPicker, BinaryStreamExtensions.GetValueAreaColor<TPOOptions>(RibbonBroker.GetOptions(chart, '\t', '\\'), 44, 7), 92, 74);
                if (BackgroundColorPicker != null)
                    BackgroundColorPicker.SelectedColor = RibbonIcebergStrategyTrades.GetValueAreaVolumeColor<TPOOptions>(RibbonBroker.GetOptions(chart, '\u0097', 'Â'), 92, 14);
                if (GridColorPicker != null)
                    GridColorPicker.SelectedColor = chart.Options.InitialBalanceColor;
                if (OpenRangeColorPicker != null)
                    OpenRangeColorPicker.SelectedColor = chart.Options.OpenRangeColor;
                // LoadButton, ClearButton and RangeMiddleItem compare one enum value against Left,
                // LeftAndRight and Right. At most one of the three ends up checked, and none is
                // checked for any other RaceAndORPositionEnum value.
                if (LoadButton != null)
                    LoadButton.Checked = chart.RaceOpeningRangePositions == RaceAndORPositionEnum.Left;
                if (ClearButton != null)
                    ClearButton.Checked = chart.RaceOpeningRangePositions == RaceAndORPositionEnum.LeftAndRight;
                if (RangeMiddleItem != null)
                    RangeMiddleItem.Checked = chart.RaceOpeningRangePositions == RaceAndORPositionEnum.Right;
                // RefreshButton, HelpButton and PrintButton split the chart's volume state three
                // ways, so exactly one is checked when all three are present. For example, Volume
                // false checks RefreshButton; Volume true with VolumeOverlay true checks
                // HelpButton; Volume true with VolumeOverlay false checks PrintButton.
                if (RefreshButton != null)
                    RefreshButton.Checked = !chart.Volume;
                if (HelpButton != null)
                    HelpButton.Checked = chart.Volume && chart.VolumeOverlay;
                if (PrintButton != null)
                    PrintButton.Checked = chart.Volume && !chart.VolumeOverlay;

                // These four controls are passed even if they are null, because none of them is
                // null-checked here.
                chart.OnAfterTemplateApplied(SessionCombo, PriceStepInput, DefaultsButton, ApplyButton);
            }
        }

        /// <summary>
        /// Holds the ribbon controls of the watchlist tab and fills them from a watchlist through
        /// ApplyWatchlistOptions; each field may be null and is then skipped.
        /// </summary>
        internal sealed class ChartHostPanel
        {
            public RibbonTabItem WatchlistTab;
            public ButtonItem ReloadButton;
            public ButtonItem AddButton;
            public ButtonItem MicroChartItem;
            /// <summary>
            /// This is the only control in the class that is both shown and hidden; its visibility
            /// depends on whether the watchlist's linked control is an order manager.
            /// </summary>
            public RibbonBar WatchlistBar;
            public ButtonItem SelectionButton;
            public ButtonItem RemoveButton;
            public ButtonItem ViewButton;
            public ButtonItem CancelledFilterItem;
            public ButtonItem RejectedFilterItem;
            public ButtonItem LegendItem;

            /// <summary>
            /// Returns at once for a null watchlist. AddButton and MicroChartItem are set from the
            /// watchlist itself in every case. The order-status controls are filled only when the
            /// linked control is a ctlBaseOrderManager, and otherwise WatchlistBar is hidden while
            /// those controls keep their previous values.
            /// </summary>
            public void ApplyWatchlistOptions(ctlWatchlist watchlist)
            {
                if (watchlist == null)
                    return;

                if (AddButton != null)
                    RibbonStockScanner.ApplyButtonCheckState(AddButton, WelcomePanel.IsFilterInSession(watchlist, 'ϐ', 919), 48, '|');

                UserControl control = ComponentHelpers.GetLinkedControl(watchlist, 910, 978);
                // The as cast yields null both when no control is linked and when the linked
                // control is of another type, so both cases take the else branch.
                ctlBaseOrderManager orderManager = control as ctlBaseOrderManager;
                if (orderManager != null)
                {
                    // The bar is made visible before its buttons are set, so a switch from a
                    // non-order-manager watchlist re-shows it.
                    if (WatchlistBar != null)
                        ViewControlHelpers.SetControlVisible<Control>(WatchlistBar, true, 770, '̓');
                    if (SelectionButton != null)
                        RibbonStockScanner.ApplyButtonCheckState(SelectionButton, CtlSettingsSpeech.IsStatusFilterActive(orderManager, '͘', 800), 348, 'Đ');
                    if (RemoveButton != null)
                        RibbonStockScanner.ApplyButtonCheckState(RemoveButton, RibbonOverSpreadWatchlist.GetEditableState(orderManager, 77, '\u001C'), 623, 'ȣ');
                    if (ViewButton != null)
                        RibbonStockScanner.ApplyButtonCheckState(ViewButton, RibbonIcebergStrategyWhatIf.GetStatusFilterFilled(orderManager, 33, 30), 165, 'é');
                    if (CancelledFilterItem != null)
                        CancelledFilterItem.Checked = orderManager.StatusFilterCancelled;
                    if (RejectedFilterItem != null)
                        RejectedFilterItem.Checked = orderManager.StatusFilterRejected;
                    if (LegendItem != null)
                        LegendItem.Checked = orderManager.LegendVisible;
                }
                else if (WatchlistBar != null)
                {
                    ViewControlHelpers.SetControlVisible<Control>(WatchlistBar, false, 997, 'ϴ');
                }

                if (MicroChartItem != null)
                    MicroChartItem.Checked = watchlist.MicroChartVisible;
            }
        }

        /// <summary>
        /// Holds the report tab and button; the button's state follows the number of main forms.
        /// </summary>
        internal sealed class DataGroup
        {
            public RibbonTabItem ReportTab;
            public ButtonItem ReportButton;

            public void UpdateReportRibbon()
            {
                // The flag is true only when InstanceCounts holds more than one entry. With two
                // open main forms it is true, and with one or none it is false.
                if (ReportButton != null)
                    RibbonChart.ConfigureBaseItem<BaseItem>(ReportButton, MainRibbonForm.InstanceCounts.Count > 1, 154, 'º');
            }
        }

        [Serializable]
        internal sealed partial class EventHandlers
        {
            /// <summary>
            /// Single instance used by RunMaintenanceTask; the static fields below belong to the
            /// type, so they are shared across all instances, and each is null until something
            /// assigns it.
            /// </summary>
            public static readonly EventHandlers Shared = new EventHandlers();
            public static EventHandler OnLoadHandler;
            public static EventHandler OnSaveHandler;
            public static EventHandler OnCloseHandler;
            public static EventHandler OnRefreshHandler;
            public static EventHandler OnResetHandler;
            public static EventHandler OnExportHandler;
            public static EventHandler OnPrintHandler;
            public static EventHandler OnSelectAllHandler;
            public static EventHandler OnClearHandler;
            public static EventHandler OnApplyHandler;
            public static EventHandler OnCancelHandler;
            public static MethodInvoker UpdateInvoker;
            public static EventHandler OnFilterHandler;
            public static EventHandler OnSortHandler;
            public static EventHandler OnGroupHandler;
            public static EventHandler OnStartHandler;
            public static EventHandler OnStopHandler;
            public static EventHandler OnPauseHandler;
            public static EventHandler OnResumeHandler;
            public static Func<AnalysisMeasureType, AnalysisMeasureType> MeasureTransform;
            public static Func<AnalysisMeasureType, AnalysisMeasureType> MeasureFallbackTransform;
            public static EventHandler OnNewHandler;
            public static EventHandler OnOpenHandler;
            public static EventHandler OnHelpHandler;
            public static EventHandler OnAboutHandler;
            public static EventHandler OnSettingsHandler;
            public static ctlCointegrationResult.OnAddPairsToMonitorDelegate AddPairsToMonitorHandler;
            public static ctlCointegrationResult.OnRemovePairDelegate OnRemovePairHandler;
            public static ctlCointegrationResult.OnFiltersSaveDelegate OnFiltersSaveHandler;
            public static ctlCointegrationResult.OnCreateChartDelegate OnCreateChartHandler;
            public static ctlCointegrationResult.OnAddToWatchlistDelegate OnAddToWatchlistHandler;
            public static EventHandler<AddOptionToStrategyEventArgs> OnAddOptionToStrategyHandler;
            public static EventHandler OnDeleteHandler;
            public static EventHandler OnMoveUpHandler;
            public static EventHandler OnMoveDownHandler;
            public static EventHandler OnCopyHandler;
            public static EventHandler OnPasteHandler;
            public static EventHandler OnUndoHandler;
            public static EventHandler OnRedoHandler;
            public static EventHandler OnZoomInHandler;
            public static EventHandler OnZoomOutHandler;
            public static EventHandler OnRefreshAllHandler;
            public static EventHandler OnConnectHandler;
            public static MethodInvoker ConnectInvoker;
            public static EventHandler OnDisconnectHandler;
            public static QatCustomizeDialogEventHandler QatCustomizeHandler;
            /// <summary>
            /// Has the same Func&lt;MainRibbonForm, int, int&gt; shape as GetDefaultRank below.
            /// </summary>
            public static Func<MainRibbonForm, int, int> CompareMainFormsFunc;
            public static ctlWatchlist.OnChangeChartSelectionForChartGroupDelegate ChartSelectionChangedDelegate;
            public static Func<List<ctlBaseOrderManager>> OrderManagersProvider;
            public static Func<KeyValuePair<string, IDataFeed>, int> DataFeedSortKey;
            public static Func<DockContainerItem, int, int> DockItemOrder;
            public static EventHandler OnShowLegendHandler;
            public static EventHandler OnHideLegendHandler;
            public static EventHandler OnLayoutHandler;
            public static EventHandler OnThemeHandler;
            public static EventHandler OnLanguageHandler;

            /// <summary>
            /// Empty handler that can be attached wherever an EventHandler is required, so the
            /// event fires with no effect; IgnoreEventAlt below behaves the same.
            /// </summary>
            internal void IgnoreEvent(object sender, EventArgs e)
            {
            }

            internal void IgnoreEventAlt(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Creates a new frmAccountsDetails on each call and hands it to
            /// RibbonChart.ShowControl. ShowAccountsDetailsAlt repeats this with different helper
            /// arguments.
            /// </summary>
            internal void ShowAccountsDetails(object sender, EventArgs e)
            {
                RibbonChart.ShowControl<Control>(new brameDor.frmAccountsDetails(), 'ʥ', 753);
            }

            /// <summary>
            /// Ignores sender and e and calls MainRibbonForm.EnsureInstance.
            /// </summary>
            internal void RunStartupTask(object sender, EventArgs e)
            {
                MainRibbonForm.EnsureInstance();
            }

            /// <summary>
            /// Ignores sender and e and calls MainRibbonForm.ShowScriptEditor.
            /// </summary>
            internal void RunShutdownTask(object sender, EventArgs e)
            {
                MainRibbonForm.ShowScriptEditor();
            }

            internal void ShowVolatilityCalculator(object sender, EventArgs e)
            {
                // If the permission check fails, the handler returns and no calculator form is
                // created.
                if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.VolatilityCalculator, 943, '\u0383'))
                    return;
                // Form.Show opens the calculator modelessly, so the handler returns at once and a
                // new window opens on every permitted call.
                new frmVolatilityCalculator().Show();
            }

            internal void LoadWorkspaceFromFile(object sender, EventArgs e)
            {
                brameDor.GlobalWorkspace.LoadFromFileAndApply();
            }

            internal void SaveWorkspaceToFile(object sender, EventArgs e)
            {
                // A save dialog is built from a formatted title, the workspace folder and a
                // decoded string, and its result goes straight into GetWorkspaceAndSaveToFile,
                // which saves the workspace.
                brameDor.GlobalWorkspace.GetWorkspaceAndSaveToFile(beeUI.Globals.SaveDialog(
                    RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(RibbonNew.DecodeString(10, null, 3, 1391151346), brameDor.Resources.Forms.frmMain.LocalizedText77(), 101, 'n'),
                    brameDorFolders.workspaceFolder,
                    brameDor.frmCalcoliRapidi.DecodeString(8, 1569610245, 0)));
            }

            internal void RunMaintenanceTask(object sender, EventArgs e)
            {
                // Runs through the shared instance, so the result is the same whichever
                // EventHandlers object raised the event.
                Shared.RefreshOpenForms();
            }

            internal void ShowAccountsDetailsAlt(object sender, EventArgs e)
            {
                RibbonChart.ShowControl<Control>(new brameDor.frmAccountsDetails(), 'Ƣ', 502);
            }

            /// <summary>
            /// Ignores sender and e and calls MainRibbonForm.ProcessPendingActions.
            /// </summary>
            internal void RunRefreshTask(object sender, EventArgs e)
            {
                MainRibbonForm.ProcessPendingActions();
            }

            /// <summary>
            /// Runs through every main form counted in InstanceCounts. For each one it sets IsBusy,
            /// refreshes its dock items, passes the form to
            /// RibbonIcebergStrategyFinderResults.CloseForm and then clears IsBusy.
            /// </summary>
            internal void RefreshOpenForms()
            {
                // Loops over a copy of the keys, so changes made to InstanceCounts while a form is
                // being processed do not disturb the enumeration.
                List<MainRibbonForm> forms = new List<MainRibbonForm>(MainRibbonForm.InstanceCounts.Keys);
                foreach (MainRibbonForm form in forms)
                {
                    // IsBusy stays true for the whole of each form's refresh. If a step throws, it
                    // is not reset, and the forms that remain in the list are skipped.
                    form.IsBusy = true;
                    form.RefreshDockItems();
                    RibbonIcebergStrategyFinderResults.CloseForm<Form>(form, 1018, 979);
                    form.IsBusy = false;
                }
            }

            /// <summary>
            /// Ignores sender and e and passes string.Empty to MainRibbonForm.OpenUrl.
            /// </summary>
            internal void ClearSearchFilters(object sender, EventArgs e)
            {
                MainRibbonForm.OpenUrl(string.Empty);
            }

            /// <summary>
            /// Returns 1 for every form and ignores both arguments, so any ordering or ranking
            /// built on it treats all forms as equal.
            /// </summary>
            internal int GetDefaultRank(MainRibbonForm p, int _)
            {
                return 1;
            }
        }
    }
}
