/*
 * Declares two nested holder classes for StrategyPanel that carry only internal fields and have no
 * behaviour. FeedState groups data-feed state: a queue of pending feed and order pairs, the feeds,
 * the selected row and trade, the open DOM views, a running flag, handlers and a context menu.
 * ControlRegistry groups the analysis views and their settings, state flags, secondary forms,
 * event handlers, toolbar buttons, tabs and layout panels. The classes set nothing themselves, so
 * the code that fills and reads these fields decides their order and lifetime.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Trades;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.GammaScalping.Views;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Strategy.Forms.Basket;
using IxroLio.Strategy.Forms.Securities;
using IxroLio.Tools;
using IxroLio.Hedging.Views;
using IxroLio.StrategyEvolution;
using IxroLio.Volatility.Controls;
using IxroLio.Workflow.Designer;
using DataFeed;
using Nevron.UI.WinForm.Controls;

namespace StrategyPanels
{
    partial class StrategyPanel
    {
        /// <summary>
        /// Every field starts at its default value, null or false, until other code assigns it.
        /// </summary>
        internal sealed class FeedState
        {
            /// <summary>
            /// A ConcurrentQueue lets different threads enqueue and dequeue without extra locking.
            /// Each item pairs a feed with an order.
            /// </summary>
            internal ConcurrentQueue<Tuple<IDataFeed, RealMarketOrder>> pendingOrders;
            internal List<IDataFeed> feeds;
            internal GridRow selectedRow;
            internal Trade trade;
            /// <summary>
            /// A HashSet ignores a second add of the same view, so each view is held at most once.
            /// </summary>
            internal HashSet<FrmBaseDOM> openViews;
            internal bool isRunning;
            internal EventHandler<EventArgs> updateHandler;
            internal EventHandler<EventArgs> changedHandler;
            internal IContainer components;
            internal NContextMenu contextMenu;
            internal ToolStripMenuItem menuItem;
            internal PanelEx panel;
        }

        /// <summary>
        /// Like FeedState, this class has no constructor logic, so every view, form and panel
        /// reference is null until assigned.
        /// </summary>
        internal sealed class ControlRegistry
        {
            internal ctlPayoff payoffView;
            internal ctlComparison comparisonView;
            internal ctlViewHedging hedgingView;
            internal ctlWhatIf whatIfView;
            internal ctlStrategyEvaluatorCompound evaluatorView;
            internal ctlMontecarlo monteCarloView;
            internal CtlGammaScalpingView gammaView;
            internal VolatilityViewSettings volatilitySettings;
            internal StrategyEvaluatorSettings evaluatorSettings;
            /// <summary>
            /// These flags are false when the registry is created.
            /// </summary>
            internal bool isLoaded;
            internal bool isChainRefreshed;
            internal bool isHedgeDirty;
            internal bool isExpanded;
            internal bool isVisible;
            internal frmFullAutoOrderNotification orderNotification;
            internal StrategySettingsForm helperBag;
            internal frmStrategyEvolution evolutionForm;
            internal FrmExtendedChain extendedChainForm;
            /// <summary>
            /// These are plain delegate fields, not events, so any code in the assembly can invoke,
            /// replace or clear them.
            /// </summary>
            internal EventHandler onSaved;
            internal EventHandler onClosed;
            internal EventHandler<PaletteItem> onPaletteItemAdded;
            internal EventHandler<string> onNameChanged;
            internal EventHandler<string> onStatusChanged;
            internal EventHandler onRefresh;
            internal ButtonItem saveButton;
            internal ButtonItem deleteButton;
            internal ButtonItem exportButton;
            internal SuperTabControl tabControl;
            internal SuperTabItem firstTab;
            internal SuperTabControlPanel firstTabPanel;
            internal SuperTabItem secondTab;
            internal SuperTabControlPanel secondTabPanel;
            internal SuperTabControlPanel thirdTabPanel;
            internal SuperTabItem thirdTab;
            internal SuperTabControlPanel fourthTabPanel;
            internal SuperTabItem fourthTab;
            internal SuperTabControlPanel fifthTabPanel;
            internal SuperTabControlPanel sixthTabPanel;
            internal PanelEx topPanel;
            internal PanelEx bottomPanel;
            internal PanelEx leftPanel;
            internal PanelEx rightPanel;
            internal PanelEx headerPanel;
            internal PanelEx footerPanel;
            internal PanelEx contentPanel;
            internal PanelEx sidePanel;
            internal SuperTabItem seventhTab;
        }
    }
}
