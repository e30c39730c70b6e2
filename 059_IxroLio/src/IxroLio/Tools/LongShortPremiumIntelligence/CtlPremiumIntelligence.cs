/*
 * A WinForms control that pairs a symbol grid with a premium-intelligence results grid and keeps
 * its shared runtime state in one strategy object: a running flag, the current symbol, range
 * bounds, a premium-data dictionary, the control's window handle and a refresh timer. The public
 * events store their subscribers directly in that object's delegate fields. Custom window messages
 * sent to this control's handle are routed in WndProc to the refresh, timer-state and
 * queue-draining routines on the UI thread. Loading and saving move a PremiumIntelligenceData
 * snapshot built from both grids to and from a binary file, then raise Changed so the title can be
 * refreshed.
 */
using calneVo;
using galdaLio.Options;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Tools.Forms;
using PremiumIntelligenceUi;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.Tools.LongShortPremiumIntelligence;

public partial class CtlPremiumIntelligence : UserControl
{
	/// <summary>
	/// Created in the constructor; Dispose disposes it and sets the field to null.
	/// </summary>
	private CancellationTokenSource cancellationSource;

	/// <summary>
	/// Starts as null, so a null value means no request is stored.
	/// </summary>
	private readonly ThreadSafeObject<Tuple<string, int, int, int>> pendingRequest = new ThreadSafeObject<Tuple<string, int, int, int>>(null);

	/// <summary>
	/// Concurrent so items can be enqueued off the UI thread; message 1027 makes WndProc call
	/// DrainEntries on the UI thread.
	/// </summary>
	private readonly ConcurrentQueue<PIEntry> entryQueue = new ConcurrentQueue<PIEntry>();

	private IContainer components;

	private PanelEx headerPanel;

	private ButtonX addButton;

	private ButtonX removeButton;

	private SymbolGridControl primaryController;

	private PremiumIntelligenceGrid entryGrid;

	private PanelEx contentPanel;

	private beeTableLayoutPanel layoutPanel;

	private Label countLabel;

	private Label nameLabel;

	private Label dateLabel;

	private ButtonX refreshButton;

	private StyleManagerAmbient styleManager;

	private ButtonX loadButton;

	/// <summary>
	/// Holds the shared state and the delegate fields that back all three public events, so it must
	/// exist before any handler is attached.
	/// </summary>
	private ctlMarketStrategy.UiControls strategy;

	/// <summary>
	/// Lock-free subscription: read the current delegate, combine it with the new handler, and swap
	/// it in with CompareExchange only if the field is unchanged. If two threads add at once, one
	/// swap fails, that thread rereads the other's combined delegate and retries, so neither
	/// handler is lost.
	/// </summary>
	public event EventHandler OnTitleChanged
	{
		add
		{
			EventHandler eventHandler = strategy.Changed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref strategy.Changed, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = strategy.Changed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref strategy.Changed, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
	}

	/// <summary>
	/// Uses the same compare-exchange retry loop, but against the strategy's StatusChanged field.
	/// </summary>
	public event EventHandler<string> OnOpenStrategyFile
	{
		add
		{
			EventHandler<string> eventHandler = strategy.StatusChanged;
			EventHandler<string> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<string> value2 = (EventHandler<string>)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref strategy.StatusChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler<string> eventHandler = strategy.StatusChanged;
			EventHandler<string> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<string> value2 = (EventHandler<string>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref strategy.StatusChanged, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
	}

	/// <summary>
	/// Uses the same compare-exchange retry loop, but against the strategy's OptionAdded field.
	/// </summary>
	public event EventHandler<AddOptionToStrategyEventArgs> OnAddOptionToStrategy
	{
		add
		{
			EventHandler<AddOptionToStrategyEventArgs> eventHandler = strategy.OptionAdded;
			EventHandler<AddOptionToStrategyEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<AddOptionToStrategyEventArgs> value2 = (EventHandler<AddOptionToStrategyEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref strategy.OptionAdded, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler<AddOptionToStrategyEventArgs> eventHandler = strategy.OptionAdded;
			EventHandler<AddOptionToStrategyEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<AddOptionToStrategyEventArgs> value2 = (EventHandler<AddOptionToStrategyEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref strategy.OptionAdded, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}

	/// <summary>
	/// Hidden from the designer so it is never serialized. It returns the resource string alone
	/// when SymbolText is null or empty; otherwise it returns SymbolText, a separator string and
	/// then the resource string.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public string Title
	{
		get
		{
			string text = IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString048();
			if (string.IsNullOrEmpty(strategy.SymbolText))
			{
				return text;
			}
			return strategy.SymbolText + ProbabilityMapCalculator.DecodeString(438895240, null, 2, null) + text;
		}
	}

	/// <summary>
	/// Pass-through to entryGrid; this control keeps no copy of the filter.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public OptionSeries? OptionSeriesFilter
	{
		get
		{
			return entryGrid.SelectedOptionSeries;
		}
		set
		{
			entryGrid.SelectedOptionSeries = value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public OptionMoneyness? OptionMoneynessFilter
	{
		get
		{
			return entryGrid.SelectedMoneyness;
		}
		set
		{
			entryGrid.SelectedMoneyness = value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public PremiumIntelligenceSignal? SignalFilter
	{
		get
		{
			return entryGrid.PremiumSignal;
		}
		set
		{
			entryGrid.PremiumSignal = value;
		}
	}

	/// <summary>
	/// True once the shared premium-data dictionary holds at least one key.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	internal bool HasEntries => strategy.PremiumData.Count > 0;

	public CtlPremiumIntelligence()
	{
		// The strategy state objects are built before InitializeComponent and before any handlers
		// are wired, so callbacks never meet null fields.
		strategy = new ctlMarketStrategy.UiControls();
		ThreadSafeBool threadSafeBool = new ThreadSafeBool(value: false);
		strategy.IsRunning = threadSafeBool;
		ThreadSafeObject<string> threadSafeObject = new ThreadSafeObject<string>(null);
		strategy.CurrentSymbol = threadSafeObject;
		ThreadSafeObject<Tuple<int, int>> threadSafeObject2 = new ThreadSafeObject<Tuple<int, int>>(null);
		strategy.RangeBounds = threadSafeObject2;
		strategy.PremiumData = new ConcurrentDictionary<string, PremiumIntelligenceData>();
		InitializeComponent();
		SerializationSupport.InitializeControl(this, 0, '\0');
		// Forces creation of the native window now, so the HandleRef stored in the strategy points
		// to the window that receives the custom messages in WndProc.
		if (!base.IsHandleCreated)
		{
			CreateHandle();
		}
		HandleRef handleRef = new HandleRef(this, base.Handle);
		strategy.WindowHandle = handleRef;
		nameLabel.Text = string.Empty;
		dateLabel.Text = string.Empty;
		countLabel.Text = string.Empty;
		primaryController.PremiumControl = this;
		entryGrid.PremiumIntelligenceView = this;
		// Changing the symbol-grid selection calls HandleSettingsRefresh. Grid signals and
		// add-option requests are relayed outward through this control.
		primaryController.AddSelectionChanged(HandleSettingsRefresh);
		entryGrid.AddSignalHandler(RelayStatusMessage);
		entryGrid.AddOptionToStrategyHandler(RelayAddOptionRequest);
		cancellationSource = new CancellationTokenSource();
		IxroLio.Tools.Properties.Resources.AddControlHandler(this, new EventHandler(ApplySplitterDistance));
		addButton.Click += HandleStartRequested;
		removeButton.Click += HandleStopRequested;
		loadButton.Click += HandleResetRequested;
		strategy.signalsButton.Click += HandleExportRequested;
		strategy.chartsButton.Click += OnRecalculateRequested;
		refreshButton.Click += CancelLoading;
		// A due time and period of -1 mean Timeout.Infinite, so the timer is created stopped and
		// calls ResetChartAxis only after it is rescheduled.
		System.Threading.Timer refreshTimer = new System.Threading.Timer(ResetChartAxis, null, -1, -1);
		strategy.RefreshTimer = refreshTimer;
	}

	/// <summary>
	/// Disposes the timer, the token source and the designer components. Each field is set to null
	/// afterwards, so a second call skips them through the null checks.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			System.Threading.Timer refreshTimer = strategy.RefreshTimer;
			if (refreshTimer != null)
			{
				refreshTimer.Dispose();
			}
			strategy.RefreshTimer = null;
			CancellationTokenSource cancellationTokenSource = cancellationSource;
			if (cancellationTokenSource != null)
			{
				cancellationTokenSource.Dispose();
			}
			cancellationSource = null;
			IContainer iContainer = components;
			if (iContainer != null)
			{
				iContainer.Dispose();
			}
			components = null;
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// 1025–1027 are WM_USER+1 to WM_USER+3. Those three messages return early without reaching
	/// base.WndProc; all other messages go to default handling.
	/// </summary>
	protected override void WndProc(ref Message m)
	{
		switch (m.Msg)
		{
		case 1025:
			RefreshView();
			return;
		case 1026:
			ApplyTimerState();
			return;
		case 1027:
			DrainEntries();
			return;
		}
		base.WndProc(ref m);
	}

	/// <summary>
	/// Thin wrappers that hand the symbol-list operations to the symbol grid.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void AddUnderlying()
	{
		primaryController.LoadSymbolGrid();
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void RemoveSelectedUnderlying()
	{
		primaryController.CollectCheckedRows();
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void LoadSymbolsListFromFile()
	{
		primaryController.LoadSymbolsFromFile();
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void SaveSymbolsListToFile()
	{
		primaryController.SaveSymbolsToFile();
	}

	/// <summary>
	/// Resolves a folder under the documents path, creates it if needed, and then resolves the file
	/// name. A null file name or data that fails to load returns false with no state changed.
	/// </summary>
	public bool LoadFromFile()
	{
		try
		{
			string folder = GetDocumentsFolder(0, 0);
			folder = CtlAnalysisChartSettingsAxis.ResolvePath(folder, ProbabilityMapCalculator.DecodeString(438895434, null, 4, null), ctlMontecarlo.GetCachedString(7, 25, 300327756), '\0', 0);
			IxroLio.Tools.Properties.Resources.EnsureDirectory(folder, 0, '\0');
			string fileName = CtlAnalysisChartSettingsAxis.ResolvePath(frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceGrid.FilterHandlers), 8, 518045570), folder, frmVolatilityCalculator.LookupString(typeof(CachedEntryKind), 7, 518045203), '\0', 0);
			if (fileName == null)
			{
				return false;
			}
			PremiumIntelligenceData data = PremiumIntelligenceData.LoadFromFileBinary(fileName, true, out Exception error);
			if (data == null)
			{
				return false;
			}
			// Applies the loaded data, records the file name in SymbolText, and raises Changed so
			// Title users see the new name.
			SetWorkspaceData(data, false);
			strategy.SymbolText = PremiumIntelligenceData.EncodeName(fileName);
			EventHandler eventHandler = strategy.Changed;
			if (eventHandler == null)
			{
				return true;
			}
			eventHandler(this, EventArgs.Empty);
			return true;
		}
		catch (Exception ex)
		{
			global::zalneBex.Logger.Iceberg.Error(ex);
			return false;
		}
	}

	/// <summary>
	/// Has no try/catch, so exceptions from path resolution or saving reach the caller. A null file
	/// name from the dialog returns silently.
	/// </summary>
	public void SaveToFile()
	{
		string folder = GetDocumentsFolder(0, 0);
		folder = CtlAnalysisChartSettingsAxis.ResolvePath(folder, ProbabilityMapCalculator.DecodeString(438895435, null, 5, null), ctlMontecarlo.GetCachedString(3, 30, 300327752), '\0', 0);
		IxroLio.Tools.Properties.Resources.EnsureDirectory(folder, 0, '\0');
		string fileName = FrmExportSettings.ShowSaveDialog(frmVolatilityCalculator.LookupString(typeof(OptionSettingsControl), 5, 518045583), folder, frmVolatilityCalculator.LookupString(typeof(SkewCalculator.StrikeBelowFilter), 2, 518045206), '\0', 0);
		if (fileName == null)
		{
			return;
		}
		PremiumIntelligenceData data = GetWorkspaceData();
		// On failure it shows an error form and returns, leaving SymbolText and the title
		// unchanged.
		if (!data.SaveToFileBinary(fileName, false))
		{
			ctlOptionEvaluatorChart3D.ShowErrorForm(ctlMontecarlo.GetCachedString(6, 23, 300327497), PremiumIntelligenceData.LookupString(4, 6, 2000925445), true, (IWin32Window)null, '\0', '\0');
			return;
		}
		strategy.SymbolText = PremiumIntelligenceData.EncodeName(fileName);
		EventHandler eventHandler = strategy.Changed;
		if (eventHandler != null)
		{
			eventHandler(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Builds a new snapshot each call from the symbol grid's definitions, the result grid's
	/// entries and the current SymbolText. SaveToFile writes this object.
	/// </summary>
	public PremiumIntelligenceData GetWorkspaceData()
	{
		return new PremiumIntelligenceData
		{
			SymbolDefinitions = new SymbolDefinitionList
			{
				Symbols = primaryController.GetSymbolDefinitions()
			},
			Results = entryGrid.GetEntries(),
			FileName = strategy.SymbolText
		};
	}
}
