/*
 * Declares the fields of one part of the partial ribbon form class and holds no logic. Most fields
 * are references to panels, ribbon bars, dock sites, combo items and status widgets that the
 * form's other parts create and wire together. A few static fields keep state shared by every form
 * instance, and several readonly collections keep per-form lookups whose references are fixed
 * while their contents can change.
 */
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal ChartPanel3 ChartTab;
        internal ChartPanel4 HomeTab;
        internal AddItemButton AddItem;
        internal AlertsPanel3 AlertsPanel;
        internal OptionsPanel3 OptionsTab;
        internal WhatIfPanel StatusPanel;
        internal OptionsPanel2 OptionsPanel;
        internal AlertsPanel2 ChartPanel;
        private SettingsPanel settingsPanel;
        internal StatusPanel2 statusPanel2;
        internal ChartTabItem ChartControls;
        internal ChartPanel2 SpreadInput;
        internal AlertSettings AlertConfig;
        internal AlertRibbonBar TradingTab;
        internal BacktestPanel Backtests;
        internal BackstageTab AnalysisTab;
        internal BacktestTab ChartButtonsPanel;
        internal ButtonBar ButtonRow;
        internal AlertHost Alerts;
        internal AlertsListControl AlertsList;
        internal ButtonSave ContainerHost;
        internal AlertNotifier Tabs;
        internal ButtonRefresh FileItem;
        /// <summary>
        /// Static, so every form instance reads and writes the same title value.
        /// </summary>
        private static string DefaultTitle;
        internal AnalysisSetupDialog DisplayTab;
        internal ActivePanelSlot ActivePanel;
        internal AlertControls AlertPanel;
        internal ChainBar LoginDialogHost;
        internal AboutDialog AboutDialogHost;
        internal AccountRibbonBar AccountBar;
        internal DepthPanel DataGrid;
        internal AboutTab ActiveChart;
        internal AlertsTabPanel AlertsTab;
        /// <summary>
        /// One of three separate load flags (with isLoaded2 and isLoaded3); each is tracked
        /// independently, and only isLoaded3 is visible outside the class.
        /// </summary>
        private bool isLoaded;
        private AlertPanel2 activeDockTarget;
        internal CommissionPanel ExportButton;
        internal NewsPanel CurrentState;
        internal ActiveSearchType ActiveSearch;
        internal ButtonStyle Chart;
        internal ButtonItems DockPanelItem;
        internal AccountTabSection WatchlistPanel;
        internal CointegrationRibbonBinder Options;
        internal AccountPanel statusBar;
        internal CommandBar2 CommandBar;
        internal AlertSet CloseButton;
        internal AccountMenuGroup AccountMenu;
        internal AboutMenuGroup AboutMenu;
        /// <summary>
        /// Static and readonly, so one holder is shared across all instances and the reference
        /// cannot be reassigned after type initialization, though the wrapped string may still
        /// change through it.
        /// </summary>
        internal static readonly calneVo.ThreadSafeObject<string> SharedLabel;
        /// <summary>
        /// Static, thread-safe map keyed by form instance. Form does not override Equals, so keys
        /// compare by reference, and each entry keeps its form reachable until the entry is
        /// removed.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<MainRibbonForm, int> InstanceCounts;
        /// <summary>
        /// Internal counterpart of the private Instance field below; both are static and writable,
        /// so they can point at different forms.
        /// </summary>
        internal static MainRibbonForm Instance2;
        private static MainRibbonForm Instance;
        private string StatusText;
        /// <summary>
        /// HandleRef pairs a native window handle with a managed owner so the owner stays alive
        /// during interop calls; readonly limits assignment to the constructor.
        /// </summary>
        internal readonly System.Runtime.InteropServices.HandleRef WindowHandle;
        private System.Guid SessionId;
        internal int RefreshCount;
        private System.Windows.Forms.Control activeControl;
        internal bool isLoaded3;
        private bool isLoaded2;
        private DevComponents.DotNetBar.DockContainerItem dockItem;
        /// <summary>
        /// A plain Dictionary with no built-in synchronization, unlike the concurrent maps here.
        /// Keys use the feeds' own equality.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<DataFeed.IDataFeed, int> feedCounts;
        private string SelectedSymbol;
        /// <summary>
        /// Readonly fixes only the list reference; ids can still be added or removed.
        /// </summary>
        private readonly System.Collections.Generic.List<System.Guid> selectedIds;
        /// <summary>
        /// Concurrent map from dock container items to ints, safe for simultaneous access without
        /// external locking.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentDictionary<DevComponents.DotNetBar.DockContainerItem, int> dockIndexes;
        private long lastUpdateTicks;
        private Nevron.UI.WinForm.Controls.NCalculatorDropDown calculatorDropDown;
        private DevComponents.DotNetBar.QatCustomizeItem customizeItem;
        /// <summary>
        /// Public, so code outside the class can read or replace this combo command directly, as
        /// with StrategyCombo.
        /// </summary>
        public Nevron.UI.WinForm.Controls.NComboBoxCommand CurrencyCombo;
        public Nevron.UI.WinForm.Controls.NComboBoxCommand StrategyCombo;
        private DevComponents.Editors.ComboItem cboItem;
        private DevComponents.Editors.ComboItem selectedItem;
        public DevComponents.DotNetBar.LabelItem StatusLabel;
        private System.Windows.Forms.ToolTip toolTip;
        private DevComponents.Editors.ComboItem selectedComboItem;
        private DevComponents.Editors.ComboItem secondComboItem;
        private DevComponents.DotNetBar.DockSite mainDockSite;
        private DevComponents.DotNetBar.DockSite leftDockSite;
        private DevComponents.DotNetBar.DockSite rightDockSite;
        private DevComponents.DotNetBar.ItemContainer itemContainer;
        private DevComponents.DotNetBar.ControlContainerItem controlContainer;
        private DevComponents.DotNetBar.ProgressBarItem progressItem;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private DevComponents.DotNetBar.ItemContainer menuContainer;
        private DevComponents.DotNetBar.ButtonX buttonRefresh;
        private DevComponents.DotNetBar.TextBoxItem SearchBox;
        internal DevComponents.DotNetBar.ProgressBarItem ProgressItem;
        private DevComponents.DotNetBar.LabelItem labelStatus;
        private ProgressHostControl statusPanel;
        private ChartTimers.BarManagerHost ribbonControl;
    }
}
