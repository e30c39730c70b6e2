using App.OptionStrategyEditors;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.UI
{
    public partial class AbstractPartControl : UserControl
    {
        protected const short HIGH_CPU_LEVEL = 50;
        protected const short LOW_CPU_LEVEL = 10;

        // Window messages used to run the rendering methods on the owner thread
        protected const uint WM_FULL_REDRAW = 11025;
        /// <summary>
        /// 11025–11027 fall in the WM_USER range (0x0400–0x7FFF) that Windows leaves to private
        /// window-class messages. WndProc swallows all three, so no other message this window must
        /// see may share these values.
        /// </summary>
        protected const uint WM_FAST_REDRAW = 11026;
        protected const uint WM_AUTO_SIZE = 11027;

        /// <summary>
        /// Cached handle for HWND so that we can use PostMessage()
        /// </summary>
        protected readonly System.Runtime.InteropServices.HandleRef HWND;

        /// <summary>
        /// This is used to see that the control is not being run by the
        /// owner thread, in which case a window message is posted to the
        /// owner thread to run its rendering methods. Gets set on creation
        /// and does never change
        /// </summary>
        protected int m_guiThreadID;

        /// <summary>
        /// The strategy shown by the control
        /// </summary>
        protected StrategyContext strategy;

        /// <summary>
        /// Determines if the control should adjust its size on the next redraw
        /// </summary>
        protected bool m_autoSize;

        /// <summary>
        /// Determines if control should perform auto size when full redraw
        /// have been perfomed
        /// </summary>
        protected bool m_autoSizeAfterFullRedraw = false;

        /// <summary>
        /// The fields below are internal, so code elsewhere in the assembly can read and write
        /// them. Until assigned they hold their defaults: null, false or zero.
        /// </summary>
        internal Trade currentTrade;
        internal ToolStripMenuItem copyMenuItem;
        internal ToolStripMenuItem pasteMenuItem;
        internal ToolStripMenuItem deleteMenuItem;
        internal ToolStripMenuItem editMenuItem;
        internal ToolStripSeparator copySeparator;
        internal DividendsForm gridEditorHost;
        internal ToolStripMenuItem sortMenuItem;
        internal ToolStripMenuItem filterMenuItem;
        internal beeSuperGrid superGrid;
        internal ToolStripMenuItem groupMenuItem;
        internal ToolStripMenuItem collapseMenuItem;
        internal ToolStripMenuItem zoomInMenuItem;
        internal ToolStripMenuItem zoomOutMenuItem;
        internal ToolStripMenuItem resetZoomMenuItem;
        internal ToolStripMenuItem showLegendMenuItem;
        internal ToolStripMenuItem showGridMenuItem;
        internal ToolStripSeparator chartSeparator;
        internal ToolStripMenuItem autoScaleMenuItem;
        internal ToolTip tooltip;
        internal Dictionary<GridColumn, int> gridColumnSizes;
        internal string selectedSymbolText;
        internal EventHandler sortChangedHandler;
        internal EventHandler selectionChangedHandler;
        internal EventHandler refreshHandler;
        internal EventHandler<Security> securitySelectedHandler;
        internal ToolStripMenuItem lockMenuItem;
        internal ToolStripMenuItem unlockMenuItem;
        internal ToolStripSeparator contextSeparator;
        internal ToolStripMenuItem pinMenuItem;
        internal ToolStripMenuItem unpinMenuItem;
        internal ToolStripMenuItem resizeMenuItem;
        internal ToolStripMenuItem autoSizeMenuItem;
        internal ToolStripMenuItem fitMenuItem;
        internal ToolStripMenuItem hideMenuItem;
        internal Panel headerPanel;
        internal Label titleLabel;
        internal Label statusLabel;
        internal Label valueLabel;
        internal ToolStripMenuItem printPreviewMenuItem;
        internal ToolStripMenuItem printSetupMenuItem;
        internal ToolStripMenuItem colorMenuItem;
        internal ToolStripMenuItem fontMenuItem;
        internal SaveFileDialog saveDialog;
        internal Series primarySeries;
        internal Series secondarySeries;
        internal Series tertiarySeries;
        internal int seriesCount;
        /// <summary>
        /// A ManualResetEvent wraps an OS handle and stays signalled once Set until Reset is
        /// called.
        /// </summary>
        internal ManualResetEvent renderCompleteSignal;
        internal List<Series> chartSeriesList;
        internal bool isChartDirty;
        internal int chartPointCount;
        internal bool isLayoutPending;
        internal LastValueMarker highMarker;
        internal LastValueMarker lowMarker;
        internal LastValueMarker closeMarker;
        internal LastValueMarker openMarker;
        internal LastValueMarker lastMarker;
        internal Control hostControl2;
        internal EventHandler<PortfolioHistoryInfoPanelDataEventArgs> portfolioInfoHandler;
        internal IContainer componentContainer;
        internal Chart priceChart;
        internal ContextMenuStrip chartContextMenu2;
        internal ToolStripMenuItem chartExportMenuItem;
        internal ToolStripMenuItem chartPrintMenuItem;
        internal ToolStripMenuItem chartCopyMenuItem;
        internal ToolStripMenuItem chartSettingsMenuItem;
        internal ToolStripSeparator chartMenuSeparator;
        internal IContainer designerComponents;
        /// <summary>
        /// Keeps this delegate, and so its subscribers, out of runtime serialization of the
        /// control; no other field here carries the attribute.
        /// </summary>
        [NonSerialized]
        internal EventHandler<EventArgs> renderRequestHandler;
        internal ToolStripMenuItem closeMenuItem;
        internal ToolStripMenuItem reloadMenuItem;
        internal ToolStripSeparator toolbarSeparator;
        internal ToolStripMenuItem toolbarMenuItem;
    }
}
