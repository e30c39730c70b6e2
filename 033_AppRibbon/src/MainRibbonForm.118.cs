/*
 * Declares the state held by one part of a ribbon-based window class. It holds references to many
 * nested panel, group and view types, ribbon, dock, menu and status controls, a timer, and static
 * members shared by every instance. No methods appear here, so how these fields are set, read and
 * ordered is decided by the class's other parts. The concurrent collections allow entries to be
 * updated from more than one thread without extra locking.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using calneVo;

using DevComponents.DotNetBar;
using DevComponents.Editors;
using Nevron.UI.WinForm.Controls;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
  internal MainRibbonForm.ChartPanel3 ChartHost;
  internal MainRibbonForm.ChartPanel4 ChartPanel;
  internal MainRibbonForm.ChartTabState ComparisonPanel;
  internal MainRibbonForm.Chart2MenuBinder AssetsZScoreViewButton;
  internal MainRibbonForm.AlertPanelItem AlertItems;
  internal MainRibbonForm.AccountsGroup OrderBar;
  internal MainRibbonForm.StatusPanel AlertPanel;
  internal MainRibbonForm.AccountMenu2 ActionButton;
  internal MainRibbonForm.WatchlistPanel AccountsPanel;
  internal MainRibbonForm.ActionPanelGroup StrategyItems;
  internal MainRibbonForm.SettingsGroup ScannerPanel;
  internal MainRibbonForm.AboutGroup AboutPanel;
  internal MainRibbonForm.AlertsGroup AlertsPanel;
  internal MainRibbonForm.ComparisonView AlertControlField;
  internal MainRibbonForm.OptimizerPanel ExportPanel;
  internal MainRibbonForm.BasketRibbonItems ActiveTab;
  internal MainRibbonForm.ChartButtonType ActiveBar;
  internal MainRibbonForm.VolatilityPanelState ToolbarItems;
  internal MainRibbonForm.HedgingChartControls HedgingTabPanel;
  internal MainRibbonForm.EditState ChartWindowFlags;
  internal MainRibbonForm.AlertGroup ActiveButton;
  internal MainRibbonForm.AlertsPanel2 BacktestPanel;
  private static string ChartCaption;
  internal MainRibbonForm.ButtonIconKey ChartTab;
  internal MainRibbonForm.ConnectionState AccountPanel;
  internal MainRibbonForm.ExportPanel2 ExportHost;
  internal MainRibbonForm.ChartTabPanel ChartTabHost;
  internal MainRibbonForm.AccountItemModel AccountItem;
  internal MainRibbonForm.AccountBarGroup AccountBar;
  internal MainRibbonForm.AboutPanelState AboutTabPanel;
  internal MainRibbonForm.DataHost Data;
  /// <summary>
  /// System.Threading.Timer runs its callback on a thread-pool thread, not the UI thread, so any
  /// control touched from that callback has to be marshalled back to the thread that owns it.
  /// </summary>
  private System.Threading.Timer refreshTimer;
  private MainRibbonForm.AlertPanel2 activePanel;
  internal MainRibbonForm.AccountSection AccountMenu;
  internal MainRibbonForm.ChartSeriesThree AlertsTab;
  internal MainRibbonForm.AccountTabModel ChartPanel2;
  internal MainRibbonForm.ChartSeriesFive ExportView;
  internal MainRibbonForm.AuditPanelView ActiveContainer;
  internal MainRibbonForm.ReportPanel ChartOptionsPanel;
  internal MainRibbonForm.ChartSeriesEight LogPanel;
  internal MainRibbonForm.ReportGroup ActiveTool;
  internal MainRibbonForm.AlertBarState LayoutPanel;
  internal MainRibbonForm.AccountPanelItem ActiveTabs;
  internal MainRibbonForm.ChartAxisState ConnectionPanel;
  internal MainRibbonForm.ChartRibbonUpdater DataPanel;
  /// <summary>
  /// Static and readonly, so one holder is shared by all instances and the field itself cannot be
  /// reassigned after static initialization.
  /// </summary>
  internal static readonly ThreadSafeObject<string> SharedStatus;
  /// <summary>
  /// Keyed by form instance, so a given form appears at most once; adding the same form again
  /// replaces or keeps its single int value rather than creating a second entry.
  /// </summary>
  internal static readonly ConcurrentDictionary<MainRibbonForm, int> OpenForms;
  /// <summary>
  /// Static references are shared across all instances and stay null until something assigns them,
  /// so readers must handle the unset case.
  /// </summary>
  internal static MainRibbonForm Instance;
  private static MainRibbonForm Instance2;
  /// <summary>
  /// HandleRef pairs a native handle with a managed object and keeps that object from being
  /// collected until a platform call that receives it returns; readonly means it is fixed once the
  /// constructor finishes.
  /// </summary>
  internal readonly HandleRef WindowHandle;
  private Guid instanceId;
  internal int UiThreadId;
  private Control activeControl;
  internal bool IsLoaded;
  private bool isLoaded;
  private bool isLoaded2;
  private DockContainerItem activeDockItem;
  private int retryCount;
  private bool isClosing;
  private int lastIndex;
  private SuperGridView previewControl;
  /// <summary>
  /// Readonly, so the same dictionary serves the form's whole lifetime; each dock item key maps to
  /// exactly one int.
  /// </summary>
  private readonly ConcurrentDictionary<DockContainerItem, int> dockItemCounts;
  private IContainer components;
  private NCalculatorDropDown calculatorDropDown;
  private ApplicationButton appButton;
  private QatCustomizeItem qatCustomizeItem;
  public NComboBoxCommand FontCommand;
  public NComboBoxCommand ComboCommand;
  private ComboItem selectedItem;
  private Bar mainBar;
  public LabelItem StatusLabel;
  private ToolTip toolTip;
  private Bar statusBar;
  private DockSite leftDockSite;
  private DockSite dockSite;
  private DockSite rightDockSite;
  private DockSite bottomDockSite;
  private DockSite documentDockSite;
  private ItemContainer ribbonContainer;
  private ControlContainerItem controlContainer;
  private ToolStripMenuItem menuItem;
  private ToolStripMenuItem saveMenuItem;
  private ToolStripMenuItem exitMenuItem;
  private ToolStripMenuItem helpMenuItem;
  private ToolStripSeparator menuSeparator;
  private ProgressBarItem loadProgress;
  private ItemContainer footerContainer;
  private TextBoxItem searchBox;
  internal ProgressBarItem ProgressBar;
  private LabelItem infoLabel;
  private MainWindow.AppState ribbonControl;
}
