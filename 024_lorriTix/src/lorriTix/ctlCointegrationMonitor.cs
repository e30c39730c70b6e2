/*
 * Watches a fixed set of cointegration pairs in the inherited result grid. AddPairs records each
 * pair's two chart selections under its pair ID and collects the distinct symbols. For each static
 * pair that has results, it builds a live copy bound to this control, hooks its events, starts it
 * and adds it to the pair list. RemovePair undoes this for one confirmed selected row and then
 * rebuilds the grid. The full constructor creates the window handle and records the GUI thread
 * before the rest of its setup, loads a saved column layout if one exists and queues a delayed
 * refresh.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using App.Charting;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using lorriTix.RealMarket;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;
using zalneBex;

namespace lorriTix
{
	public partial class ctlCointegrationMonitor : ctlCointegrationResult
	{
		/// <summary>
		/// Maps each PairID to its two selections. AddPairs uses it to reject duplicate IDs,
		/// RemovePair releases an entry, and InitVariables clears it.
		/// </summary>
		private ConcurrentDictionary<string, Tuple<ChartSelection, ChartSelection>> calculatedPairs;

		private System.Threading.Timer refreshTimer;

		internal ConcurrentDictionary<string, OrdersSymbolSettings> SymbolSettings;

		internal static readonly ConcurrentDictionary<Guid, List<Cointegration.PairOrder>> ActiveCalculations;

		private IContainer components;

		private CointegrationMonitorView ContentPanel;

		private PanelEx MainPanel;

		private beeUI.beeTableLayoutPanel layoutPanel;

		private Panel containerPanel;

		private Panel gridPanel;

		private Panel statusPanel;

		private Label statusLabel;

		private Label progressLabel;

		private Resources.Forms.frmManualPair.PairControlSet manualPairForm;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Periodicity Periodicity => GetPeriodicity();

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Interval => GetInterval();

		/// <summary>
		/// Pairs2 returns the base list instance and ReadOnlyPairs returns the filtered list
		/// instance, not copies, so callers see later changes.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal List<CointegrationPair> Pairs2 => base.Pairs;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal List<CointegrationPair> ReadOnlyPairs => _filteredResults;

		/// <summary>
		/// Puts "Symbols: " and the periodicity name built from Periodicity and Interval in front
		/// of the text before the base class shows it.
		/// </summary>
		protected override void FireDisplayInfo(string info)
		{
			info = "Symbols: " + Resources.Classes.AssetInternalPosition.GetPeriodicityName(Periodicity, Interval, 194, 234) + " " + info;
			base.FireDisplayInfo(info);
		}

		/// <summary>
		/// Only creates the collections and designer components; it does not create the handle,
		/// record the GUI thread or load a layout as the other constructor does.
		/// </summary>
		internal ctlCointegrationMonitor()
		{
			manualPairForm = new Resources.Forms.frmManualPair.PairControlSet();
			calculatedPairs = new ConcurrentDictionary<string, Tuple<ChartSelection, ChartSelection>>();
			SymbolSettings = new ConcurrentDictionary<string, OrdersSymbolSettings>();
			InitializeComponent();
		}

		public ctlCointegrationMonitor(double minCointegrationValue, int periods, int scorePeriods)
			: base(minCointegrationValue, periods, scorePeriods)
		{
			manualPairForm = new Resources.Forms.frmManualPair.PairControlSet();
			calculatedPairs = new ConcurrentDictionary<string, Tuple<ChartSelection, ChartSelection>>();
			SymbolSettings = new ConcurrentDictionary<string, OrdersSymbolSettings>();
			InitializeComponent();
			SpreadUtilities.EnsureControlCreated(this, 137, 159);
			// The handle is forced and read before the thread id is stored, so the id belongs to
			// the thread that owns the handle.
			if (!base.IsHandleCreated)
			{
				CreateHandle();
			}
			_ = base.Handle;
			m_guiThreadID = Thread.CurrentThread.ManagedThreadId;
			CointegrationPair.InitNumericFormats();
			symbols = new List<ChartSelection>();
			// This view offers pair removal in the context menu but hides sending to the monitor
			// and alert settings.
			mnuSendToMonitor.Visible = false;
			mnuRemovePair.Visible = true;
			mnuAlertsSettings.Visible = false;
			pnlLegend.Visible = false;
			string layoutPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			layoutPath = JohansenCointegrationResults.CombinePaths(layoutPath, Resources.Classes.Filters.DecodeCachedString(7, 7, null, 1323792846), PairChartControl.DecodeString(1, 34842758, scorePeriods, typeof(Resources.Controls.ctlCointegrationMonitor_it)), Resources.Classes.Filters.DecodeCachedString(8, 9, null, 1323792882), '\u0018', 33);
			// Columns keep their defaults unless the layout file is present.
			if (File.Exists(layoutPath))
			{
				LoadColumnLayout(layoutPath);
			}
			HideProgress();
			// Due time and period of -1 create the timer dormant; it fires only after a Change
			// call.
			refreshTimer = new System.Threading.Timer(StopTimer, null, -1, -1);
			Resize += AdjustPanelHeight;
			DelayedActions.AddAction(1000, MarshalRefresh);
		}

		/// <summary>
		/// Clearing calculatedPairs after the base reset stops previously watched IDs from blocking
		/// a later AddPairs.
		/// </summary>
		protected override void InitVariables()
		{
			base.InitVariables();
			calculatedPairs = new ConcurrentDictionary<string, Tuple<ChartSelection, ChartSelection>>();
		}

		public void AddPairs(List<CointegrationPair> pairs)
		{
			// Null or empty input is logged and returns before progress is shown or a redraw
			// happens.
			if (pairs == null || pairs.Count < 1)
			{
				Logger.Overspread.Info("Programming error: attempting to watch an empty set of symbols");
				return;
			}
			if (calculatedPairs == null)
			{
				calculatedPairs = new ConcurrentDictionary<string, Tuple<ChartSelection, ChartSelection>>();
			}
			if (symbols == null)
			{
				symbols = new List<ChartSelection>();
			}
			if (base.Pairs == null)
			{
				// Both fields refer to the same new list, so pairs added below also appear in the
				// filtered view.
				base.Pairs = new List<CointegrationPair>();
				_filteredResults = base.Pairs;
			}
			SetupProgress(pairs.Count, string.Format(Resources.Controls.ctlCointegrationMonitor.LookupCaption(), pairs.Count));
			try
			{
				int num = 0;
				foreach (CointegrationPair pair in pairs)
				{
					// Breaking here still reaches HideProgress and the forced Redraw below.
					if (cancellation.IsCancellationRequested)
					{
						break;
					}
					if (pair == null)
					{
						continue;
					}
					// Pairs missing either asset or either selection are skipped without a log
					// entry and are not counted.
					if (pair.AssetA == null || pair.Actions == null)
					{
						continue;
					}
					if (pair.AssetA.selection == null || pair.Actions.selection == null)
					{
						continue;
					}
					string pairID = pair.PairID;
					// The first registration of an ID stays; later duplicates are logged and
					// skipped.
					if (calculatedPairs.ContainsKey(pairID))
					{
						Logger.Overspread.Info("Programming error: attempting to watch a symbol multiple times" + pairID);
						continue;
					}
					Tuple<ChartSelection, ChartSelection> selectionPair = new Tuple<ChartSelection, ChartSelection>(pair.AssetA.selection, pair.Actions.selection);
					calculatedPairs.AddOrUpdate(pairID, selectionPair, (key, existing) => selectionPair);
					// Symbols are de-duplicated, so pairs A/B and A/C give the symbol list A, B,
					// C.
					if (!symbols.Contains(pair.AssetA.selection))
					{
						symbols.Add(pair.AssetA.selection);
					}
					if (!symbols.Contains(pair.Actions.selection))
					{
						symbols.Add(pair.Actions.selection);
					}
					// The ID and symbols are already recorded here, so a pair without results, or
					// a dynamic pair, keeps its ID reserved but gets no live copy.
					if (pair.Results == null)
					{
						continue;
					}
					if (!pair.IsStatic)
					{
						Logger.Overspread.Info("Programming error: adding dynamic pair into static pairs list is prohibited" + pairID);
						continue;
					}
					// The source pair is fully recalculated before being copied into the live pair
					// that this control owns.
					pair.FullRecalc();
					CointegrationPair cointegrationPair = new CointegrationPair(pair, this);
					cointegrationPair.IsFromWatchlist = true;
					cointegrationPair.OnGetCalculationType += OnGetCalculationType;
					cointegrationPair.OnRedraw += OnPairRedraw;
					cointegrationPair.OnRealMarketUpdated += OnPairChanged;
					cointegrationPair.Start();
					base.Pairs.Add(cointegrationPair);
					if (pair.IsStatic)
					{
						pair.SetAsStaticPair();
					}
					// num counts only started pairs, so with 5 pairs of which 2 are skipped,
					// progress reaches 3 of 5.
					ShowProgress(++num);
				}
			}
			catch (OperationCanceledException ex)
			{
				Logger.Overspread.Info("cancellation happens", ex);
			}
			catch (Exception e)
			{
				Logger.Overspread.Error(e);
			}
			HideProgress();
			Logger.Overspread.Debug("Adding finished");
			Redraw(forced: true);
		}

		public override void RemovePair()
		{
			// Removal goes ahead only with exactly one selected row and a dialog result of 100.
			if (grd.PrimaryGrid.GetSelectedRows().Count < 1)
			{
				return;
			}
			if (grd.PrimaryGrid.GetSelectedRows().Count > 1)
			{
				return;
			}
			if (Resources.Forms.MainForm.Common_it.ShowLocalizedTaskDialog<string, string, string, string, string, IWin32Window>(
				Resources.Controls.ctlCointegrationResult.GetTextI(),
				string.Format(Resources.Controls.ctlCointegrationResult.GetTextG(), grd.PrimaryGrid.GetSelectedRows().Count),
				new string[] { Resources.Controls.ctlCointegrationResult.GetTextJ(), Resources.Controls.ctlCointegrationResult.GetTextH() },
				null,
				Resources.Classes.Filters.DecodeCachedString(4, 22, null, 1323793334),
				Resources.Classes.Filters.DecodeCachedString(0, 3, null, 1323793330),
				false,
				Resources.Classes.Filters.DecodeCachedString(8, 12, null, 1323793338),
				952, 'Α') != 100)
			{
				return;
			}
			foreach (GridRow row in grd.PrimaryGrid.GetSelectedRows())
			{
				if (row == null)
				{
					continue;
				}
				// Rows whose Tag is not a CointegrationPair are ignored.
				CointegrationPair cointegrationPair = row.Tag as CointegrationPair;
				if (cointegrationPair == null)
				{
					continue;
				}
				ContentPanel.AddPair(cointegrationPair);
				FireRemovePair(cointegrationPair);
				// The pair leaves both lists, its handlers are detached and its ID is released, so
				// AddPairs can accept the same pair again later.
				base.Pairs?.Remove(cointegrationPair);
				_filteredResults?.Remove(cointegrationPair);
				cointegrationPair.OnGetCalculationType -= OnGetCalculationType;
				cointegrationPair.OnRedraw -= OnPairRedraw;
				cointegrationPair.OnRealMarketUpdated -= OnPairChanged;
				string text = cointegrationPair.PairID;
				calculatedPairs.TryRemove(text, out Tuple<ChartSelection, ChartSelection> _);
				cointegrationPair.Stop();
			}
			// Re-sorting before FillGrids rebuilds the grid without the removed row.
			Grd_SortChanged(this, new GridEventArgs(grd.PrimaryGrid));
			FillGrids();
		}

		public void Dispose()
		{
			// Forwards to Dispose(true).
			Dispose(disposing: true);
		}
	}
}
