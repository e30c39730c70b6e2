/*
 * Hosts a DotNetBar SuperGrid that shows portfolio data inside a part control. The constructor
 * creates the control holder, builds the child controls and then, outside the designer, applies a
 * saved double-click setting and configures the primary grid. It then loads the default columns,
 * attaches grid, menu and timer handlers, and starts with no strategy. Four pairs of Add/Remove
 * methods let callers subscribe to selection, cell-click, edit and portfolio-change callbacks.
 * Dispose releases the refresh timer and component container and drops the references the control
 * holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : AbstractPartControl
    {
        /// <summary>
        /// Static, so this color is shared by every instance of the control.
        /// </summary>
        private static Color accentColor;

        private static Color BorderColor;

        /// <summary>
        /// Cleared in Dispose together with activeBinding and activeHeader, so nothing this control
        /// held is kept reachable through it.
        /// </summary>
        private List<SuspendedContextPair> strategies;

        private AlertGridPanel activeBinding;

        private ColumnGridPanel activeHeader;

        /// <summary>
        /// Backing field for DisplayModeValue; the constructor can set it from the double-click
        /// setting, otherwise it keeps the enum's zero value.
        /// </summary>
        private DisplayMode columnBinder;

        /// <summary>
        /// The four delegate fields below are changed only through the matching Add/Remove methods,
        /// which swap them with compare-exchange.
        /// </summary>
        private ActionHandler actionHandler;

        private CellClickHandler cellClickHandler;

        private CellCache cellCache;

        private EventHandler<PortfolioData.Properties> columnChanged;

        private System.Windows.Forms.ContextMenuStrip contextMenu;

        private ToolStripMenuItem copyMenuItem;

        private ToolStripSeparator menuSeparator;

        private ToolStripMenuItem collapseAllMenuItem;

        private System.Windows.Forms.ContextMenuStrip gridContextMenu;

        private ToolStripSeparator menuSeparator2;

        private ToolStripMenuItem sortAscendingMenuItem;

        private ToolStripMenuItem sortDescendingMenuItem;

        private ToolStripMenuItem filterMenuItem;

        private ToolStripMenuItem hideColumnMenuItem;

        private ToolStripMenuItem showColumnMenuItem;

        private ToolStripSeparator copyMenuSeparator;

        private ToolStripMenuItem copyMenuItem2;

        private ToolStripMenuItem exportMenuItem;

        private PanelEx detailPanel;

        private ToolStripMenuItem exportMenuItem2;

        private ToolStripMenuItem deleteStrategyMenuItem;

        private ToolStripMenuItem gridMenuItemFive;

        public PanelEx MainPanel;

        private System.Windows.Forms.Panel leftPanel;

        private System.Windows.Forms.Panel rightPanel;

        private System.Windows.Forms.Panel bottomPanel;

        private System.Windows.Forms.PictureBox logoPictureBox;

        private System.Windows.Forms.Label titleLabel;

        private System.Windows.Forms.Label statusLabel;

        private System.Windows.Forms.Label statusLabel2;

        private System.Windows.Forms.Label totalLabel;

        private ToolStripSeparator contextSeparator;

        private ToolStripMenuItem deleteMenuItem;

        private ToolStripMenuItem clearMenuItem;

        private ToolStripMenuItem alertsMenuItem;

        /// <summary>
        /// Holds the portfolio, the grid, the refresh timer and the component container; the
        /// constructor creates it first because every later step reads from it.
        /// </summary>
        private PortfolioSettingsPanel4.ControlHolder controls;

        /// <summary>
        /// Hidden from the designer's property list and never serialized by it; reads come from the
        /// control holder, while writes go through SetPortfolio rather than storing the value
        /// directly.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return controls.Portfolio;
            }
            set
            {
                SetPortfolio(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            // Returns the strategy field, which the constructor resets to null.
            get
            {
                return strategy;
            }
            set
            {
            }
        }

        /// <summary>
        /// Plain wrapper over columnBinder, with no validation of the assigned value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DisplayMode DisplayModeValue
        {
            get
            {
                return columnBinder;
            }
            set
            {
                columnBinder = value;
            }
        }

        /// <summary>
        /// Lock-free subscribe: it combines m with the value last read and publishes the result
        /// only if the field still holds that value. If another thread changed it meanwhile,
        /// CompareExchange returns the newer delegate and the loop retries with it. For example,
        /// the field holds A, so the combined value is A+B, and the write succeeds if the field is
        /// still A. A null field combines to m alone.
        /// </summary>
        public void AddSelectionChanged(ActionHandler m)
        {
            ActionHandler current = actionHandler;
            ActionHandler previous;
            do
            {
                previous = current;
                ActionHandler combined = (ActionHandler)Delegate.Combine(previous, m);
                // CompareExchange returns the field's value before the call; it equals previous
                // exactly when the swap happened, which ends the loop.
                current = Interlocked.CompareExchange(ref actionHandler, combined, previous);
            }
            while ((object)current != previous);
        }

        /// <summary>
        /// Lock-free unsubscribe using the same retry loop. Delegate.Remove drops the last
        /// occurrence of m and returns the list unchanged if m is absent. It returns null when m
        /// was the only handler, so the field goes back to null.
        /// </summary>
        public void RemoveSelectionChanged(ActionHandler m)
        {
            ActionHandler current = actionHandler;
            ActionHandler previous;
            do
            {
                previous = current;
                ActionHandler reduced = (ActionHandler)Delegate.Remove(previous, m);
                current = Interlocked.CompareExchange(ref actionHandler, reduced, previous);
            }
            while ((object)current != previous);
        }

        /// <summary>
        /// Same compare-exchange subscribe loop as AddSelectionChanged, applied to the cell-click
        /// handler.
        /// </summary>
        public void AddCellClick(CellClickHandler m)
        {
            CellClickHandler current = cellClickHandler;
            CellClickHandler previous;
            do
            {
                previous = current;
                CellClickHandler combined = (CellClickHandler)Delegate.Combine(previous, m);
                current = Interlocked.CompareExchange(ref cellClickHandler, combined, previous);
            }
            while ((object)current != previous);
        }

        public void RemoveCellClick(CellClickHandler m)
        {
            CellClickHandler current = cellClickHandler;
            CellClickHandler previous;
            do
            {
                previous = current;
                CellClickHandler reduced = (CellClickHandler)Delegate.Remove(previous, m);
                current = Interlocked.CompareExchange(ref cellClickHandler, reduced, previous);
            }
            while ((object)current != previous);
        }

        /// <summary>
        /// Same loop over the cellCache delegate; the delegate type is used as a handler list here.
        /// </summary>
        public void AddGridEdit(CellCache m)
        {
            CellCache current = cellCache;
            CellCache previous;
            do
            {
                previous = current;
                CellCache combined = (CellCache)Delegate.Combine(previous, m);
                current = Interlocked.CompareExchange(ref cellCache, combined, previous);
            }
            while ((object)current != previous);
        }

        public void RemoveGridEdit(CellCache m)
        {
            CellCache current = cellCache;
            CellCache previous;
            do
            {
                previous = current;
                CellCache reduced = (CellCache)Delegate.Remove(previous, m);
                current = Interlocked.CompareExchange(ref cellCache, reduced, previous);
            }
            while ((object)current != previous);
        }

        /// <summary>
        /// Adds to columnChanged, the handler list for portfolio property changes, with the same
        /// retry loop.
        /// </summary>
        public void AddPortfolioChanged(EventHandler<PortfolioData.Properties> m)
        {
            EventHandler<PortfolioData.Properties> current = columnChanged;
            EventHandler<PortfolioData.Properties> previous;
            do
            {
                previous = current;
                EventHandler<PortfolioData.Properties> combined = (EventHandler<PortfolioData.Properties>)Delegate.Combine(previous, m);
                current = Interlocked.CompareExchange(ref columnChanged, combined, previous);
            }
            while ((object)current != previous);
        }

        public void RemovePortfolioChanged(EventHandler<PortfolioData.Properties> m)
        {
            EventHandler<PortfolioData.Properties> current = columnChanged;
            EventHandler<PortfolioData.Properties> previous;
            do
            {
                previous = current;
                EventHandler<PortfolioData.Properties> reduced = (EventHandler<PortfolioData.Properties>)Delegate.Remove(previous, m);
                current = Interlocked.CompareExchange(ref columnChanged, reduced, previous);
            }
            while ((object)current != previous);
        }

        public GridPartControl()
        {
            // Created before BuildControls and before any access to controls.SuperGrid below.
            controls = new PortfolioSettingsPanel4.ControlHolder();
            BuildControls();
            // LicenseManager reports Designtime when the control is hosted in the forms designer.
            // Settings reading, grid setup and handler wiring are then skipped, so only the built
            // controls appear.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // If the setting is empty or not an integer, DisplayModeValue keeps its current
                // value.
                string value = beeSettings.Iceberg.Portfolio.DoubleClickBehaviour;
                int num = 0;
                if (!string.IsNullOrEmpty(value)
                    && int.TryParse(value, out num))
                {
                    // Collapses any number to two modes: "0" gives 0, while "2" or "-1" gives 1.
                    DisplayModeValue = (DisplayMode)(num == 0 ? 0 : 1);
                }

                // Three-element property list whose middle entry is the enum's default value; it
                // is passed inside the column-population arguments below.
                StrategyContext.Properties[] properties = new StrategyContext.Properties[3]
                {
                    StrategyContext.Properties.Color,
                    default(StrategyContext.Properties),
                    StrategyContext.Properties.StatusColor
                };
                // Populates the primary grid's columns from a four-element argument array: a flag,
                // an empty string, a resolved color and the property list.
                PortfolioColorSettingsControl.PopulateGridColumns<GridPanel>(controls.SuperGrid.PrimaryGrid, new object[4]
                {
                    true,
                    string.Empty,
                    ChartPartControl3.ResolveColor('ˮ', '˗'),
                    properties
                }, '˅', 'ʤ');
                // Fonts come from this control's own font, first for the whole SuperGrid and then
                // for the primary panel.
                PortfolioColorSettingsControl.SetGridFont<SuperGridControl, Font>(controls.SuperGrid, StrategyHelpers.GetControlFont<Control>(this, 'ȿ', 581), 617, 'ɗ');
                OptionPanelState.SetPanelFont<Font, GridPanel>(controls.SuperGrid.PrimaryGrid, StrategyHelpers.GetControlFont<Control>(this, '\u0090', 234), 676, 'ʜ');
                // The control and the primary panel get different expand-button types.
                PortfolioChartControl2.ApplyExpandButtonType<SuperGridControl>(controls.SuperGrid, (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)0, 'Ű', 'Š');
                SimulationAnalysisView.SetExpandButtonType<GridPanel>(controls.SuperGrid.PrimaryGrid, (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)2, 378, 356);
                // ApplyGridPanelOptions runs three times with different trailing arguments, the
                // third time passing false.
                HedgeSettingsForm.ApplyGridPanelOptions<GridPanel>(controls.SuperGrid.PrimaryGrid, true, 582, 616);
                ChartHelper.SetContainerOption<GridContainer>(controls.SuperGrid.PrimaryGrid, true, 852, '̾');
                ctlStrategiesQuickAlerts.ConfigureGridPanel<GridPanel>(controls.SuperGrid.PrimaryGrid, true, 665, 'ʫ');
                HedgeSettingsForm.ApplyGridPanelOptions<GridPanel>(controls.SuperGrid.PrimaryGrid, true, 72, 125);
                HedgeSettingsForm.ApplyGridPanelOptions<GridPanel>(controls.SuperGrid.PrimaryGrid, false, 438, 409);
                ChartHelper.SetContainerOption<GridContainer>(controls.SuperGrid.PrimaryGrid, true, 469, 'Ƽ');
                GallalorImportPhysical.ApplyGridOption<GridPanel>(controls.SuperGrid.PrimaryGrid, true, 506, 422);
                // Selection granularity is fixed here; HandleGridSelectionChanged, attached below,
                // receives the grid's selection changes.
                PayoffSettingsPanel.SetSelectionGranularity<GridPanel>(controls.SuperGrid.PrimaryGrid, (DevComponents.DotNetBar.SuperGrid.SelectionGranularity)2, 183, 168);
                PortfolioSettingsPanel3.GridPanelHelper<GridPanel, string>(controls.SuperGrid.PrimaryGrid, ctlGreeksHistogram.GetText(1, 0, 456478981), '\u000E', 47);
                PortfolioSettingsPanel3.GridPanelHelper<GridPanel, string>(controls.SuperGrid.PrimaryGrid, ctlStrategiesGrid.GetDefaultColumnGroup(), 'a', 64);
                // Columns are applied before any grid handler is attached, so events raised while
                // the columns are set up reach none of them, including SaveColumnsLayout.
                ApplyColumns(LoadDefaultColumns());
                PortfolioSettingsPanel4.SetAutoSizeAfterRedraw<AbstractPartControl>(this, true, 95, 119);
                // The control starts with no strategy; the Strategy getter returns null until
                // strategy is assigned elsewhere.
                strategy = null;
                controls.SuperGrid.CellActivated += OnGridCellActivated;
                controls.SuperGrid.CellDoubleClick += OnGridCellDoubleClick;
                controls.SuperGrid.MouseDown += OnGridMouseDown;
                // The grid's CellMouseUp event is routed to OnGridCellMouseDown.
                controls.SuperGrid.CellMouseUp += OnGridCellMouseDown;
                controls.SuperGrid.BeforeExpand += OnBeforeRowExpand;
                controls.SuperGrid.AfterCollapse += OnAfterRowCollapse;
                controls.SuperGrid.GetCellFormattedValue += OnCellValueFormatting;
                controls.SuperGrid.CellClick += OnCellClick;
                controls.SuperGrid.BeginEdit += OnEditBegin;
                controls.SuperGrid.EndEdit += OnEditEnd;
                controls.SuperGrid.GetCellToolTip += OnGetCellToolTip;
                // GetCellStyle and GetCellFormattedValue are raised while the grid renders cells,
                // so these handlers run on every repaint of visible cells.
                controls.SuperGrid.GetCellStyle += ApplyCellStyle;
                controls.SuperGrid.GetColumnHeaderToolTip += OnGetColumnHeaderToolTip;
                controls.SuperGrid.CompareElements += CompareCellElements;
                controls.SuperGrid.SelectionChanged += HandleGridSelectionChanged;
                // Every column move triggers SaveColumnsLayout, so the layout is saved as soon as
                // the user reorders columns.
                controls.SuperGrid.ColumnMoved += SaveColumnsLayout;
                // The expand item is shown only to admins; the collapse item depends on a separate
                // permission check.
                controls.ExpandMenuItem.Visible = UserInfo.Admin;
                controls.CollapseMenuItem.Visible = UserInfo.HasPermission((UserPermissions)82);
                deleteMenuItem.Click += DispatchSummaryRefresh;
                controls.ToolsMenuItem.Click += DispatchSummaryClear;
                clearMenuItem.Click += DispatchSummaryTotal;
                // A due time and period of -1 (Timeout.Infinite) create the timer stopped;
                // StopRefreshTimer runs only after something calls Change on it.
                controls.RefreshTimer = new System.Threading.Timer(StopRefreshTimer, null, -1, -1);
            }
        }

        /// <summary>
        /// When m is true, the call comes from Dispose and owned resources are released here. When
        /// false, only the base class runs.
        /// </summary>
        protected override void Dispose(bool m)
        {
            if (m)
            {
                if (controls.RefreshTimer != null)
                {
                    // Disposing the timer stops future callbacks, though a callback already
                    // running can still finish. The field is nulled even when it was already null.
                    controls.RefreshTimer.Dispose();
                }
                controls.RefreshTimer = null;
                if (controls.ComponentContainer != null)
                {
                    // Disposing the container also disposes the components registered in it.
                    controls.ComponentContainer.Dispose();
                    controls.ComponentContainer = null;
                }
                strategies = null;
                activeBinding = null;
                activeHeader = null;
                // Dropping the portfolio reference lets its data be collected even if this control
                // object stays reachable.
                controls.Portfolio = null;
            }
            base.Dispose(m);
        }
    }
}
