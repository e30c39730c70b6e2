/*
 * Builds a grid-based result control for cointegration pairs. The public constructor sets default
 * state, forces the window handle into existence and records the creating thread. It then runs
 * InitVariables, which resets state, creates a stopped column auto-size timer and wires grid
 * events, and only after that applies the caller's settings. Next it configures the grid for
 * virtual mode, builds its columns inside an update bracket, creates the filters form, deletes
 * several files if they exist and loads a saved column layout when that file is present. Events
 * use custom accessors that store handlers in private delegates or on the calculation object.
 */
using App.Charting;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace lorriTix
{
	public partial class ctlCointegrationResult : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Subscriptions are stored on the calculation object's ClickHandler, not on this control,
		/// so handlers run whenever that object raises ClickHandler.
		/// </summary>
		public event System.EventHandler<System.EventArgs> OnFiltersCompleted
		{
			add { calculation.ClickHandler += value; }
			remove { calculation.ClickHandler -= value; }
		}

		/// <summary>
		/// Handlers live in the private createChartHandler delegate, which FireOnCreateChart
		/// invokes.
		/// </summary>
		public event ctlCointegrationResult.OnCreateChartDelegate OnCreateChart
		{
			add { createChartHandler += value; }
			remove { createChartHandler -= value; }
		}

		/// <summary>
		/// Handlers live in the private addToWatchlistHandler delegate, which FireOnAddToWatchlist
		/// invokes.
		/// </summary>
		public event ctlCointegrationResult.OnAddToWatchlistDelegate OnAddToWatchlist
		{
			add { addToWatchlistHandler += value; }
			remove { addToWatchlistHandler -= value; }
		}

		/// <summary>
		/// Writes the text to the log first, then shows it in a task message dialog; being virtual,
		/// a derived control can replace both steps.
		/// </summary>
		protected virtual void FireDisplayInfo(string info)
		{
			RealMarketSettingsView.LogInfo<object, Logger>(CointegrationMonitorForm.GetOverspreadLogger(982, 973), info, 'R', 71);
			beeDialogs.ShowTaskMessage(lorriTix.Resources.Forms.MainForm.Common.GetTooltipText(), info, true, null);
		}

		protected void FireRemovePair(CointegrationPair pair)
		{
			// The null check makes the call a no-op when nobody has subscribed; the same check
			// guards the two Fire methods below.
			if (onRemovePair != null)
				onRemovePair(pair);
		}

		protected void FireOnCreateChart(DataFeed.ChartSelection cs)
		{
			if (createChartHandler != null)
				createChartHandler(cs);
		}

		protected void FireOnAddToWatchlist(DataFeed.ChartSelection cs)
		{
			if (addToWatchlistHandler != null)
				addToWatchlistHandler(cs);
		}

		#region Constructors
		/// <summary>
		/// Sets the same defaults as the public constructor but stops there: no handle creation, no
		/// GUI thread ID, no InitVariables call, so no timer, grid event wiring or columns.
		/// </summary>
		internal ctlCointegrationResult()
		{
			// Must exist before anyone subscribes to OnFiltersCompleted, because its accessors
			// dereference calculation.
			calculation = new ControlPanelForm.FormControls();
			this.InitializeComponent();
			m_minValue = 0.5;
			// Starts from the AUTOSIZE_COLUMNS_DELAY constant; the public constructor later
			// overwrites it with the periods argument.
			m_periods = AUTOSIZE_COLUMNS_DELAY;
			m_scorePeriods = 200;
			m_title = string.Empty;
			m_progressText = string.Empty;
			this.PairCache = new ConcurrentDictionary<string, ChartFeedSubscriber>();
			m_lastUpdate = DateTime.MinValue;
			directoriesToRemove = new List<string>();
			_MyColumns = new List<GenericColumnTag>();
			Pairs = new List<CointegrationPair>();
			m_filters = new Filters();
			cancellation = new CancellationTokenSource();
			Calculating = new ThreadSafeBool(false);
			m_calculationThreads = new List<Thread>();
			ID = Guid.NewGuid();
		}

		/// <summary>
		/// The arguments are applied only after InitVariables, which resets them to defaults. For
		/// example, passing 0.8, 100, 50 gives 0.5, AUTOSIZE_COLUMNS_DELAY and 200 after
		/// InitVariables, then 0.8, 100 and 50 again.
		/// </summary>
		public ctlCointegrationResult(double minCointegrationValue, int periods, int scorePeriods)
		{
			calculation = new ControlPanelForm.FormControls();
			this.InitializeComponent();
			m_minValue = 0.5;
			m_periods = AUTOSIZE_COLUMNS_DELAY;
			m_scorePeriods = 200;
			m_title = string.Empty;
			m_progressText = string.Empty;
			this.PairCache = new ConcurrentDictionary<string, ChartFeedSubscriber>();
			m_lastUpdate = DateTime.MinValue;
			directoriesToRemove = new List<string>();
			_MyColumns = new List<GenericColumnTag>();
			Pairs = new List<CointegrationPair>();
			m_filters = new Filters();
			cancellation = new CancellationTokenSource();
			Calculating = new ThreadSafeBool(false);
			m_calculationThreads = new List<Thread>();
			ID = Guid.NewGuid();
			SpreadUtilities.EnsureControlCreated<Control>(this, 570, 556);
			// Reading Handle on the next line would also force creation; either way the control
			// has a window before InitVariables touches the grid.
			if (!this.IsHandleCreated)
				this.CreateHandle();
			IntPtr handle = this.Handle;
			// The value is the GUI thread ID only if the control is constructed on the UI thread.
			m_guiThreadID = Thread.CurrentThread.ManagedThreadId;
			InitVariables();
			CointegrationPair.InitNumericFormats();
			m_minValue = minCointegrationValue;
			m_periods = periods;
			m_scorePeriods = scorePeriods;
			// The filtered view starts as the very same list object as Pairs, not a copy;
			// InitVariables had left it null.
			_filteredResults = Pairs;
			mnuAlertsSettings.Visible = false;
			grd.Font = this.Font;
			// In virtual mode the grid does not hold row data; each row's content comes from
			// Grd_LoadVirtualRow, wired in InitVariables.
			grd.PrimaryGrid.VirtualMode = true;
			AssetGridPanel.SetCustomFilterHelp<SuperGridControl>(grd, true, 812, '\u0359');
			lorriTix.Resources.Controls.CtlPairsPortfolio.SetFilterUseExtendedDialog<SuperGridControl>(grd, true, 523, '\u0204');
			// The BeginUpdate/EndUpdate bracket batches column creation and panel settings into
			// one refresh.
			grd.BeginUpdate();
			GridPanel panel = grd.PrimaryGrid;
			lorriTix.Resources.Forms.FrmRealMarketSettings_it.SetPanelText<GridPanel, string>(panel, lorriTix.Resources.Classes.Filters.DecodeCachedString(5, 13, null, 1323792659), 673, 744);
			lorriTix.Resources.Controls.ctlCointegrationResult_it.BeginPanelUpdate<GridPanel>(panel, 768, '\u0336');
			CreateColums(panel);
			lorriTix.Resources.Forms.MainForm.Scanner.EndGridUpdate<GridPanel>(panel, 77, 0);
			grd.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
			lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.ApplyGridPanelSettings<GridPanel>(grd.PrimaryGrid, true, 505, '\u01B3');
			grd.EndUpdate();

			CreateFiltersForm();

			// Each path below is deleted only if it exists, so a missing file is not an error;
			// File.Delete can still throw on a locked file or denied access, and the exception
			// leaves the constructor.
			string removalTarget = Path.Combine(lorriTix.Resources.Controls.ctlSpreadViewComplete.GetAppDataFolder(568, 571), ctlSpreadViewTechnical.ႷႰ(12, 3, 1381633259, null));

			if (File.Exists(removalTarget) == true)
				File.Delete(removalTarget);

			removalTarget = Path.Combine(UserFolders.AppData, lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 7, null, 542937618));

			if (File.Exists(removalTarget) == true)
				File.Delete(removalTarget);

			removalTarget = Path.Combine(UserFolders.AppData, lorriTix.Resources.Classes.Filters.DecodeString(8, '\u009C', 1780461557, periods));

			if (File.Exists(removalTarget) == true)
				File.Delete(removalTarget);

			removalTarget = Path.Combine(UserFolders.AppData, PairChartControl.DecodeString(2, 34843016, periods, typeof(lorriTix.Resources.Forms.frmSpreadGridView_it)));

			if (File.Exists(removalTarget) == true)
				File.Delete(removalTarget);

			// The layout path is built from the machine-wide CommonApplicationData folder plus
			// three further segments; if the file is absent, the columns created above keep their
			// default layout.
			removalTarget = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			removalTarget = Path.Combine(removalTarget, lorriTix.Resources.Classes.Filters.DecodeCachedString(8, 25, null, 1323792833), PairChartControl.DecodeString(7, 34842752, 7, typeof(OverspreadScannerData)), lorriTix.Resources.Classes.Filters.DecodeCachedString(3, 12, null, 1323792889));

			if (File.Exists(removalTarget) == true)
				LoadColumnLayout(removalTarget);
		}

		#endregion


		/// <summary>
		/// Resets Pairs to a new empty list, _filteredResults to null and ID to a new Guid.
		/// Handlers are attached with +=, so a second call would attach each grid handler twice and
		/// create another timer.
		/// </summary>
		protected virtual void InitVariables()
		{
			m_minValue = 0.5;
			m_periods = AUTOSIZE_COLUMNS_DELAY;
			m_scorePeriods = 200;
			m_title = string.Empty;
			m_progressText = string.Empty;
			this.PairCache = new ConcurrentDictionary<string, ChartFeedSubscriber>();
			this.ColumnHelper = null;
			m_lastUpdate = DateTime.MinValue;
			_MyColumns = new List<GenericColumnTag>();
			Pairs = new List<CointegrationPair>();
			_filteredResults = null;
			updated = false;
			ID = Guid.NewGuid();
			filesToImport = null;
			symbols = null;

			// Infinite due time and period keep the timer stopped until something changes it; its
			// callback runs on a thread-pool thread, not the GUI thread.
			m_timerAutoSizeColumns = new System.Threading.Timer(new TimerCallback(OnTimerColumnsAutoSize), null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
			lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.ApplyGridPanelSettings<GridPanel>(grd.PrimaryGrid, true, 469, '\u019E');
			ctlSpreadViewTechnical.ႷႳ<GridPanel>(grd.PrimaryGrid, true, 862, 892);
			// Row header numbering is offset by 1, so the first row shows 1 rather than 0.
			grd.PrimaryGrid.RowHeaderIndexOffset = 1;

			grd.ColumnMoved += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridColumnEventArgs>(Grd_ColumnMoved);
			grd.GetCellStyle += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs>(ApplyCellStyle);
			grd.LoadVirtualRow += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs>(Grd_LoadVirtualRow);
			grd.SelectionChanged += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEventArgs>(GridSelectionChanged);
			grd.SortChanged += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEventArgs>(Grd_SortChanged);
			grd.DoubleClick += new System.EventHandler(Grd_DoubleClick);

		}

		/// <summary>
		/// Forwards to Dispose(true), the path that releases managed resources too.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
		}

	}
}
