/*
 * Builds the main ribbon form's command table and its search panel. InitializeRibbonItems makes
 * thirty-two PageCache.Store calls. Each call pairs two DecodeString results with a FeedConnection
 * that carries a third DecodeString result and an EventHandler, so every registered entry keeps
 * its handler alongside its strings. Most handlers are methods of this form, and five come from
 * the object DelegateCache.Instance returns. After registration it creates a SuperGridPanel,
 * installs it as ribbonControl.SearchPanel, wires three handlers to it and adds it to the form's
 * Controls.
 */
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Makes no checks of its own: every Store call and handler binding runs unconditionally,
        /// in source order. If it is called twice, every Store call is made again, SearchPanel is
        /// assigned a second new panel, and that panel is also added to Controls. Every handler it
        /// names must exist on this form or on the object DelegateCache.Instance returns at the
        /// moment of the call.
        /// </summary>
        private void InitializeRibbonItems()
        {
            // Each Store call takes three strings from DecodeString helpers on various resource
            // classes. The first two go straight to Store, and the third goes into the
            // FeedConnection together with the handler. Every entry passes default(EntryKind), the
            // type's default value, so within this method entries differ only by their strings and
            // handler. This first entry binds its handler to DelegateCache.Instance rather than to
            // the form.
            PageCache.Store(ResourceLookup.DecodeString('&', 144714091, null, 4), brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(0, 1596271543, 11), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(3, 1596271557, 0), new EventHandler(DelegateCache.Instance.OnLoadWorkspaceClick)));
            // Form methods such as OnRefreshRequested2 are wrapped in EventHandler, so each must
            // take (object sender, EventArgs e) and return void. Changing one of these signatures
            // breaks the registration at compile time.
            PageCache.Store(brameDor.Resources.Forms.frmUIPreview.DecodeString(7, null, 1354107335), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(22, 7, 182109533, null), new FeedConnection(default(EntryKind), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(16, 4, 182109547, null), new EventHandler(OnRefreshRequested2)));
            PageCache.Store(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(28, 4, 182109446, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(1, null, 1354107340), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.frmUIPreview.DecodeString(1, null, 1354107376), new EventHandler(OnLayoutRequested)));
            PageCache.Store(brameDor.Resources.Forms.frmUIPreview.DecodeString(0, null, 1354107285), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(30, 5, 182109449, null), new FeedConnection(default(EntryKind), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(18, 1, 182109458, null), new EventHandler(OnSettingsRequested)));
            PageCache.Store(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(31, 4, 182109489, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(0, null, 1354107283), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.frmUIPreview.DecodeString(4, null, 1354107272), new EventHandler(OnAlertsRequested)));
            PageCache.Store(brameDor.Resources.Forms.frmUIPreview.DecodeString(1, null, 1354107326), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(25, 8, 182109495, null), new FeedConnection(default(EntryKind), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(22, 8, 182109638, null), new EventHandler(OnStrategiesRequested)));
            PageCache.Store(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(2, 7, 182109662, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(0, null, 1354107301), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.frmUIPreview.DecodeString(5, null, 1354106964), new EventHandler(OnStartupTasks)));
            PageCache.Store(brameDor.Resources.Forms.frmUIPreview.DecodeString(3, null, 1354106995), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(6, 7, 182109668, null), new FeedConnection(default(EntryKind), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(12, 1, 182109681, null), new EventHandler(OnCommissionsRequested)));
            PageCache.Store(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(8, 2, 182109589, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(6, null, 1354107003), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.frmUIPreview.DecodeString(4, null, 1354106985), new EventHandler(OnStrategyMenuRequested)));
            PageCache.Store(brameDor.Resources.Forms.frmUIPreview.DecodeString(3, null, 1354106884), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(16, 0, 182109584, null), new FeedConnection(default(EntryKind), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(0, 0, 182109595, null), new EventHandler(OnOrdersRequested)));
            // The delegate captures the object DelegateCache.Instance returns when this line runs.
            // If Instance later yields a different object, this entry still calls the one read
            // here.
            PageCache.Store(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(19, 6, 182109621, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(4, null, 1354106887), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.frmUIPreview.DecodeString(5, null, 1354106895), new EventHandler(DelegateCache.Instance.OnFirstCommandClick)));
            PageCache.Store(OrderConfirmationPanel.DecodeString(1955393134, 7, 12L, 13), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(0, 7, 2046526253, 2), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(4, 8, 2046526257, 6), new EventHandler(OnDomRequested)));
            PageCache.Store(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(1, 14, 2046526221, 1), OrderConfirmationPanel.DecodeString(1955393122, 7, 6L, 14), new FeedConnection(default(EntryKind), OrderConfirmationPanel.DecodeString(1955393117, 8, 7L, 10), new EventHandler(OnPanelRequested)));
            // This is another handler on the shared DelegateCache object, and its target is fixed
            // at registration just as in the other DelegateCache entries.
            PageCache.Store(OrderConfirmationPanel.DecodeString(1955393101, 8, 14L, 6), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(6, 14, 2046526229, 13), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(8, 10, 2046526315, 15), new EventHandler(DelegateCache.Instance.OnSecondCommandClick)));
            PageCache.Store(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45599678, null, 0), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826343131, 15L), new FeedConnection(default(EntryKind), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826343112, 5L), new EventHandler(OnCloseRequested)));
            PageCache.Store(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(1, null, 826343160, 3L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45599667, null, 2), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45599631, null, 2), new EventHandler(OnChartRequested)));
            PageCache.Store(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45599639, null, 1), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(3, null, 826343153, 6L), new FeedConnection(default(EntryKind), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826343143, 9L), new EventHandler(OnWatchlistRequested)));
            PageCache.Store(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(7, null, 826343173, 14L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45599593, null, 0), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45599614, null, 7), new EventHandler(OnAlertPanelRequested)));
            PageCache.Store(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45599562, null, 3), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(4, null, 826343224, 9L), new FeedConnection(default(EntryKind), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826343214, 2L), new EventHandler(OnPortfolioRequested)));
            PageCache.Store(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(4, null, 826343262, 7L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45599558, null, 5), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45599575, null, 5), new EventHandler(OnSidebarRequested)));
            // The fourth of the five DelegateCache handlers; the rest of this group bind to form
            // methods.
            PageCache.Store(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45599539, null, 3), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(1, null, 826343253, 13L), new FeedConnection(default(EntryKind), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(5, null, 826343232, 1L), new EventHandler(DelegateCache.Instance.OnThirdCommandClick)));
            PageCache.Store(FeedConnection.DecodeString(307717371, null, 7), brameDor.Resources.Forms.frmMain_it.DecodeString(1083110179, 8, 1), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.frmMain_it.DecodeString(1083110193, 6, 3), new EventHandler(OnSearchRequested)));
            PageCache.Store(brameDor.Resources.Forms.frmMain_it.DecodeString(1083110351, 9, 1), FeedConnection.DecodeString(307717361, null, 8), new FeedConnection(default(EntryKind), FeedConnection.DecodeString(307717322, null, 5), new EventHandler(OnSettingsMessagesRequested)));
            PageCache.Store(FeedConnection.DecodeString(307717342, null, 1), brameDor.Resources.Forms.frmMain_it.DecodeString(1083110358, 12, 1), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.frmMain_it.DecodeString(1083110368, 14, 0), new EventHandler(OnWorkspaceReset)));
            PageCache.Store(brameDor.Resources.Forms.frmMain_it.DecodeString(1083110284, 4, 8), FeedConnection.DecodeString(307717338, null, 3), new FeedConnection(default(EntryKind), FeedConnection.DecodeString(307717297, null, 7), new EventHandler(OnToolbarRequested)));
            PageCache.Store(FeedConnection.DecodeString(307717252, null, 7), brameDor.Resources.Forms.frmMain_it.DecodeString(1083110275, 9, 0), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.frmMain_it.DecodeString(1083110296, 5, 1), new EventHandler(OnWhatIfRequested)));
            PageCache.Store(brameDor.Resources.Forms.frmMain_it.DecodeString(1083110328, 14, 8), FeedConnection.DecodeString(307717262, null, 3), new FeedConnection(default(EntryKind), FeedConnection.DecodeString(307717272, null, 5), new EventHandler(OnStrategyCloseRequested)));
            PageCache.Store(FeedConnection.DecodeString(307717235, null, 6), brameDor.Resources.Forms.frmMain_it.DecodeString(1083110331, 13, 4), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.frmMain_it.DecodeString(1083109965, 6, 1), new EventHandler(OnStrategyLoopRequested)));
            PageCache.Store(brameDor.Resources.Forms.frmMain_it.DecodeString(1083109984, 5, 5), FeedConnection.DecodeString(307717243, null, 5), new FeedConnection(default(EntryKind), FeedConnection.DecodeString(307717190, null, 7), new EventHandler(OnAlertsSidebarRequested)));
            // ResetRibbon is registered like any other entry, so it too must keep the signature
            // EventHandler requires.
            PageCache.Store(FeedConnection.DecodeString(307717167, null, 0), brameDor.Resources.Forms.frmMain_it.DecodeString(1083109991, 7, 4), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.frmMain_it.DecodeString(1083110007, 3, 7), new EventHandler(ResetRibbon)));
            // The last DelegateCache entry; OnVolatilityCalculatorClick is resolved against
            // whatever Instance returns at this point.
            PageCache.Store(brameDor.Resources.Forms.frmMain_it.DecodeString(1083109901, 13, 4), FeedConnection.DecodeString(307717165, null, 4), new FeedConnection(default(EntryKind), FeedConnection.DecodeString(307717183, null, 7), new EventHandler(DelegateCache.Instance.OnVolatilityCalculatorClick)));
            // This is the thirty-second and final Store call, and OpenMonteCarloPanel is wired the
            // same way as the form methods above.
            PageCache.Store(ResourceLookup.DecodeString('{', 144714097, null, 3), brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(4, 1596271599, 11), new FeedConnection(default(EntryKind), brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(3, 1596271609, 0), new EventHandler(OpenMonteCarloPanel)));

            // A new SuperGridPanel is created on every call. Until the assignment to ribbonControl
            // below, it is held only in this local variable.
            SuperGridPanel searchPanel = new SuperGridPanel();
            // SetVisible is called with false on the new panel before the panel joins the form's
            // Controls. Its character and integer arguments are passed as given.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.SetVisible<Control>(searchPanel, false, 'ŵ', 380);
            // From here on, the panel is reached through ribbonControl.SearchPanel. The handler
            // calls that follow therefore act on whatever that property returns.
            ribbonControl.SearchPanel = searchPanel;
            // Selection in the panel routes to ClearSearchBox. Together with FocusSearchBox and
            // ScheduleUiRefresh below, the panel carries three form handlers, each with the
            // EventHandler signature.
            ribbonControl.SearchPanel.AddSelectionHandler(new EventHandler(ClearSearchBox));
            // Unlike the other two handlers, this one is attached through the generic
            // AttachHandler helper, with explicit Control and EventHandler type arguments, rather
            // than through a method on the panel. Its extra numeric and character arguments are
            // passed as given.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.AttachHandler<Control, EventHandler>(ribbonControl.SearchPanel, new EventHandler(FocusSearchBox), 556, 'ɱ');
            // Cancelling in the panel goes to ScheduleUiRefresh, a separate path from the clearing
            // and focusing handlers above.
            ribbonControl.SearchPanel.AddCancelHandler(new EventHandler(ScheduleUiRefresh));
            // Adding the panel to Controls makes it a child of this form. WinForms only lays out
            // and paints a control that belongs to a parent's Controls collection, so without this
            // line the panel would never appear, even if made visible later. It is added last,
            // after all three handlers are attached.
            Controls.Add(ribbonControl.SearchPanel);
        }
    }
}
