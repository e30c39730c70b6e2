/*
 * Starts searches from the ribbon form. The template form and the strategy page raise events.
 * Static dispatchers look for a live form instance and move the work onto its thread. Private
 * handlers then create a search engine, show an error dialog when none is created, and open a
 * docked in-progress control keyed by a fresh Guid. Before creating the engine, each handler fills
 * a small context object with the owner and its arguments, and passes one of that object's methods
 * as the engine callback. The dispatchers return silently when no form is found or it is disposed
 * or disposing.
 */
namespace App.Ribbon;

using DataFeed;
using IxroLio;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.SimpleDesign;
using System;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;

internal sealed partial class MainRibbonForm : RibbonForm
{
    #region Menu Ribbon

    /// <summary>
    /// Opens the template-selection form without blocking the ribbon, and wires its start-search
    /// event to StartSearch, which receives the strategy, symbols, ratio and title chosen there.
    /// </summary>
    internal void ShowTemplateSelection()
    {
        // Show form
        FormSimpleTemplateSelection form = new FormSimpleTemplateSelection();
        form.OnStartSearch += new FormSimpleTemplateSelection.OnStartSearchDelegate(StartSearch);
        form.Show();
    }

    private void InitializeStrategyPage()
    {
        #region Create Control
        // Create master strategy control
        StrategyOpenHandler handler = new StrategyOpenHandler();
        // The handler keeps both the form and the new control, so its methods wired below can open
        // search tabs and refresh titles.
        handler.Owner = this;
        handler.StrategyControl = new CtlMasterStrategy() { Dock = DockStyle.Fill, };
        #endregion

        #region Execute
        // Page title
        string title = Labels.GetText(() => Labels.strStriker);
        // The title starts as the plain label and is formatted with the strategy's name only when
        // the control already carries a master strategy.
        if (handler.StrategyControl.MasterStrategy != null)
            title = string.Format(Labels.GetText(() => Labels.strStrategyTitle), title, handler.StrategyControl.MasterStrategy.Name);

        // Events
        handler.StrategyControl.OnStartStrategySearch += ClickHandlers.Instance.ForwardToHandler;
        // Strategy searches go to the shared click handlers, while chain updates and title changes
        // go to this page's own handler.
        handler.StrategyControl.OnStartChainsUpdate += handler.OpenSearchTab;
        handler.StrategyControl.OnTitleChanged += handler.RefreshSearchTitle;
        #endregion

        // Open page
        CreateDockItem(handler.StrategyControl, title, DockSide.HorizontalGravity, Guid.Empty);
    }

    #endregion

    #region Execute Searches

    /// <summary>
    /// Sender and args are copied into a forwarder before the form check, so the same pair can be
    /// handed to Invoke as a parameterless MethodInvoker when the call has to be marshalled.
    /// </summary>
    internal static void DispatchSearchEvent(object sender, EventArgs e)
    {
        // Keep arguments
        ArgsForwarder forwarder = new ArgsForwarder();
        forwarder.Sender = sender;
        forwarder.Args = e;

        // Check
        if (GetActiveInstance() is not MainRibbonForm form || form.IsDisposed || form.Disposing)
            return;

        // Start task
        if (form.ActiveTabIndex == Thread.CurrentThread)
            form.RouteSearchCompletion(forwarder.Sender, forwarder.Args);
        else
            form.Invoke(new MethodInvoker(forwarder.InvokeHandler));
    }

    /// <summary>
    /// Works like DispatchSearchEvent but also keeps the originating control. On the direct path, a
    /// sender that is not a SearchMasterStrategy becomes null, and ShowSearchProgress then returns
    /// without doing anything; the original args are replaced by EventArgs.Empty.
    /// </summary>
    public static void HandleSearchStarted(object sender, EventArgs e, CtlMasterStrategy masterStrategy)
    {
        // Keep arguments
        ChartUpdateContext context = new ChartUpdateContext();
        context.Sender = sender;
        context.Args = e;
        context.StrategyControl = masterStrategy;

        // Check
        if (GetActiveInstance() is not MainRibbonForm form || form.IsDisposed || form.Disposing)
            return;

        // Start task
        if (form.ActiveTabIndex == Thread.CurrentThread)
            form.ShowSearchProgress(context.Sender as SearchMasterStrategy, EventArgs.Empty, context.StrategyControl);
        else
            form.Invoke(new MethodInvoker(context.InvokeStrategyHandler));
    }

    /// <summary>
    /// The context is filled before the null check, so a null argument leaves it unused and opens
    /// nothing.
    /// </summary>
    private void ShowSearchProgress(SearchMasterStrategy argument, EventArgs e, CtlMasterStrategy masterStrategy)
    {
        CalendarImageHolder context = new CalendarImageHolder();
        context.Owner = this;
        context.StrategyControl = masterStrategy;

        // Check
        if (argument == null)
            return;

        #region Execute
        // Create engine
        context.SearchId = Guid.NewGuid();
        // The same Guid goes into the callback's context and into CreateDockItem, which ties the
        // engine's callback to the dock item opened here.
        SearchEngine engine = argument.CreateEngine(new EventHandler(context.RunSearchEngine));

        // Check
        if (engine == null)
            {
            //Notification
            beeUI.beeDialogs.ShowTaskError(Labels.GetText(() => Labels.strError), Labels.GetText(() => Labels.strIncorrectArgument), true, null);
            // A null engine is reported as an incorrect argument, and no dock item is created.
            return;
            }

        // Start task
        Control control = new CtlSearchInProgress(engine) { Dock = DockStyle.Fill };
        CreateDockItem(control as CtlSearchInProgress, Labels.GetText(() => Labels.strSearching), DockSide.SearchShort, context.SearchId);
        #endregion
    }

    /// <summary>
    /// Routes by sender type. SearchParameters is tested first and returns early, then
    /// SearchMasterStrategy; any other sender, including null, is ignored.
    /// </summary>
    private void RouteSearchCompletion(object sender, EventArgs e)
    {
        // Make cast
        SearchParameters parameters = sender as SearchParameters;

        // Check
        if (parameters != null)
            {
            //Start task
            HandleParametersChanged(parameters, e);
            return;
            }

        // Check argument
        if (sender is SearchMasterStrategy masterStrategy)
            {
            //Start task
            HandleMasterStrategyChanged(masterStrategy, e);
            }
    }

    private void HandleParametersChanged(SearchParameters argument, EventArgs e)
    {
        ParametersContext context = new ParametersContext();
        context.Owner = this;
        context.Parameters = argument;

        // Check
        if (context.Parameters == null)
            return;

        #region Execute
        // Create engine
        context.SessionId = Guid.NewGuid();
        // Unlike ShowSearchProgress, the engine is built from search parameters with true as the
        // second argument, and calls back through ShowSearchPanel.
        SearchEngine engine = context.Parameters.CreateEngine(new EventHandler(context.ShowSearchPanel), true);

		// Check
		if (engine == null)
		    {
		    //Notification
		    beeUI.beeDialogs.ShowTaskError(Labels.GetText(() => Labels.strError), Labels.GetText(() => Labels.strIncorrectArgument), true, null);
            return;
		    }

		// Start task
		Control control = new CtlSearchInProgress(engine) { Dock = DockStyle.Fill };
        CreateDockItem(control as CtlSearchInProgress, Labels.GetText(() => Labels.strSearching), DockSide.SearchShort, context.SessionId);
        #endregion
    }

    private void HandleMasterStrategyChanged(SearchMasterStrategy argument, EventArgs e)
    {
        ImageHolderB context = new ImageHolderB();
        context.Owner = this;
        context.MasterStrategy = argument;

        // Check
        if (context.MasterStrategy == null)
            return;

        #region Execute
        // Create engine
        context.SessionId = Guid.NewGuid();
        // Same flow as the parameters case, with the master strategy as source and
        // ShowMasterStrategy as callback.
        SearchEngine engine = context.MasterStrategy.CreateEngine(new EventHandler(context.ShowMasterStrategy), true);

		// Check
		if (engine == null)
            {
            //Notification
            beeUI.beeDialogs.ShowTaskError(Labels.GetText(() => Labels.strError), Labels.GetText(() => Labels.strIncorrectArgument), true, null);
            return;
		    }

		// Start task
		Control control = new CtlSearchInProgress(engine) { Dock = DockStyle.Fill };
        CreateDockItem(control as CtlSearchInProgress, Labels.GetText(() => Labels.strSearching), DockSide.SearchShort, context.SessionId);
        #endregion
    }

    /// <summary>
    /// All arguments go into the context before the thread check, so a marshalled ApplyParameters
    /// call carries exactly the values given here.
    /// </summary>
    private void StartSearch(object sender, 
                             SearchStrategy strategy, 
                             SymbolSelection selection, 
                             bool loading, double ratio, string title)
    {
        // Set variables
        ParameterApplier context = new ParameterApplier();
        context.Owner = this;
        context.Payload = sender;
        context.Engine = strategy;
        context.Symbols = selection;
        context.Flag = loading;
        context.Threshold = ratio;
        context.Title = title;

        // Check
        if (GetActiveInstance() is not MainRibbonForm form || form.IsDisposed || form.Disposing)
            return;

        // Switch to the interface thread
        if (form.ActiveTabIndex != Thread.CurrentThread)
            {
            // Once Invoke returns, this call does nothing more; the engine is created only on the
            // direct path.
            form.Invoke(new MethodInvoker(context.ApplyParameters));
            return;
            }

        // Create engine
        context.RequestId = Guid.NewGuid();
        // CreateEngine returns an IDisposable here, and only a SearchEngine result is accepted, so
        // null or any other type is reported as an incorrect argument.
        IDisposable search = context.Engine.CreateEngine(context.Symbols,
                                                         context.Flag,
                                                         new EventHandler(context.HandleSearchEvent),
                                                         context.Threshold,
                                                         context.Title);

		// Check
		if (search is not SearchEngine searchEngine)
		    {
		    //Notification
		    beeUI.beeDialogs.ShowTaskError(Labels.GetText(() => Labels.strError), Labels.GetText(() => Labels.strIncorrectArgument), true, null);
            return;
		    }

		// Start task
		Control control = new CtlSearchInProgress(searchEngine) { Dock = DockStyle.Fill };
        // The request Guid matches the one in the callback context, as in the other handlers.
        CreateDockItem(control as CtlSearchInProgress, Labels.GetText(() => Labels.strSearching), DockSide.SearchShort, context.RequestId);
    }

    #endregion
}
