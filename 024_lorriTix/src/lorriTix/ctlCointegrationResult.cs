/*
 * A partial WinForms user control that holds the state behind a grid of cointegration pair
 * results. That state covers the calculation settings, the full and filtered pair lists, a
 * thread-safe cache of chart feed subscribers, a cancellation source with a calculating flag, and
 * worker threads. AddManualPair lets the user choose two symbols in a dialog. It builds two chart
 * selections on the control's current timeframe and hands them to CalculateForcedPair. Settings
 * are exposed through read-only designer-hidden properties, and outside listeners subscribe to the
 * control's events through lock-free add and remove accessors.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;

using beeUI;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using App.Charting;

namespace lorriTix
{
	public partial class ctlCointegrationResult : UserControl
	{
		/// <summary>
		/// Being const, this value is copied into any code that reads it at compile time, so
		/// changing it needs that code rebuilt.
		/// </summary>
		protected const int AUTOSIZE_COLUMNS_DELAY = 250;

		/// <summary>
		/// Static, so one counter is shared by every instance of the control rather than kept per
		/// control.
		/// </summary>
		protected static ThreadSafeLong CalculateCounter;

		/// <summary>
		/// Static, so all instances share one file name value.
		/// </summary>
		protected static string autoFiltersFileName;

		protected int m_guiThreadID;
		/// <summary>
		/// Backing fields for the read-only MinCointegrationValue, StatisticalPeriods and
		/// ScorePeriods properties. Outside code can only read them, so only the control itself can
		/// change them.
		/// </summary>
		protected double m_minValue;
		protected int m_periods;
		protected int m_scorePeriods;
		protected string m_title;
		protected string m_progressText;

		/// <summary>
		/// A ConcurrentDictionary lets several threads add, read and remove entries without a
		/// separate lock.
		/// </summary>
		internal ConcurrentDictionary<string, ChartFeedSubscriber> PairCache;

		internal CointegrationResultForm ColumnHelper;

		protected DateTime m_lastUpdate;

		protected bool m_filterHistoricalDataWarning;

		protected List<string> directoriesToRemove;

		protected List<GenericColumnTag> _MyColumns;
		/// <summary>
		/// The full pair list. ReadOnlyPairs wraps this same list for outside readers, and
		/// _filteredResults holds a separate list.
		/// </summary>
		internal List<CointegrationPair> Pairs;
		protected List<CointegrationPair> _filteredResults;

		protected Filters m_filters;

		protected bool updated;

		protected CancellationTokenSource cancellation;

		/// <summary>
		/// Readonly fixes the flag object itself, so callers change its value but can never swap in
		/// a new instance that other threads would miss.
		/// </summary>
		protected readonly ThreadSafeBool Calculating;

		protected CointegrationPair m_currentlySelectedPair;

		protected System.Threading.Timer m_timerAutoSizeColumns;
		protected int timerRefreshCounter;

		/// <summary>
		/// Readonly means the list reference stays fixed, but threads can still be added to or
		/// removed from it.
		/// </summary>
		protected readonly List<Thread> m_calculationThreads;

		public Guid ID;

		public Dictionary<SymbolSelection, string> filesToImport;
		public List<ChartSelection> symbols;
		public Dictionary<string, AssetsActionsData> AlertsSettings;

		/// <summary>
		/// Backing delegates for the events below. Each one is only swapped as a whole through
		/// Interlocked.CompareExchange in the accessors, never modified in place.
		/// </summary>
		private ctlCointegrationResult.OnCalculateCompleteDelegate onCalculateComplete;
		private ctlCointegrationResult.OnCreateViewDelegate onCreateView;
		private ctlCointegrationResult.OnAddPairsToMonitorDelegate onAddPairsToMonitor;
		private ctlCointegrationResult.OnRemovePairDelegate onRemovePair;
		private ctlCointegrationResult.OnFiltersSaveDelegate onFiltersSave;
		private ctlCointegrationResult.OnOpenAlertsSettingsDelegate onOpenAlertsSettings;
		private ctlCointegrationResult.OnCreateChartDelegate createChartHandler;
		private ctlCointegrationResult.OnAddToWatchlistDelegate addToWatchlistHandler;

		private IContainer components;
		private ToolStripMenuItem colorizeMenuItem;
		private ToolStripMenuItem addPairMenuItem;
		private ToolStripMenuItem mnuCopySymbols;
		protected ToolStripMenuItem mnuSendToMonitor;
		protected ContextMenuStrip mnuPopup;
		protected ToolStripMenuItem mnuRemovePair;
		protected Label lblDateTime;
		private ToolStripMenuItem columnsMenuItem;
		private ToolStripMenuItem alertsMenuItem;
		private ToolStripMenuItem clearColorMenuItem;
		protected ToolStripMenuItem mnuAlertsSettings;
		protected ToolStripMenuItem mnuShowInvalidData;
		private ButtonX actionButton;
		private Panel contentPanel;
		private Label infoLabel2;
		private Label statusLabel;
		private Label lblLegendB;
		private Label lblStatus;
		protected internal beeTableLayoutPanel layoutLegend;
		protected internal PanelEx pnlLegend;
		protected internal SuperGridControl grd;
		protected internal PanelEx pnlProgress;
		protected internal PanelEx panelEx1;
		internal Panel leftPanel;
		internal Panel rightPanel;
		internal Label infoLabel;
		internal Label statusLabel2;
		internal Label valueLabel;
		internal Label dateLabel;
		internal Label countLabel;
		private ControlPanelForm.FormControls calculation;

		/// <summary>
		/// Shows the pair dialog modally and does nothing unless it closes with OK. It then builds
		/// two chart selections that differ only in symbol and passes them, with the two values
		/// from the dialog, to CalculateForcedPair.
		/// </summary>
		public void AddManualPair()
		{
			Periodicity firstPeriodicity;
			int num;

			// The using block disposes the dialog on every exit path, including the early return
			// after a cancel.
			using (Cointegration.PairSettingsForm o = new Cointegration.PairSettingsForm())
			{
				if (o.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				// Both selections take the same periodicity and interval from this one call, so
				// the two legs of the pair are requested on identical timeframes.
				GetTimeframe(out firstPeriodicity, out num);
				ChartSelection obj = new ChartSelection()
				{
					SymbolSelection = o.FirstSymbol,
					Periodicity = firstPeriodicity,
					Interval = num,
					BarsCount = 1500,
					UseVolume = false,
					FirstBarDateTime = DateTime.MinValue
				};

				ChartSelection obj2 = new ChartSelection()
				{
					SymbolSelection = o.SecondSymbol,
					Periodicity = firstPeriodicity,
					Interval = num,
					BarsCount = 1500,
					UseVolume = false,
					FirstBarDateTime = DateTime.MinValue
				};

				// This runs inside the using block, so the dialog's FirstValue and SecondValue are
				// read before the form is disposed.
				CalculateForcedPair(obj, obj2, o.FirstValue, o.SecondValue);
			}
		}

		/// <summary>
		/// Browsable(false) hides the property from the Properties window. The Hidden serialization
		/// setting keeps the designer from writing it into generated initialisation code.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public double MinCointegrationValue
		{
			get
			{
				return m_minValue;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public int StatisticalPeriods
		{
			get
			{
				return m_periods;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public int ScorePeriods
		{
			get
			{
				return m_scorePeriods;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public string Title
		{
			get
			{
				return m_title;
			}
			set
			{
				m_title = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public bool FilterHistoricalDataWarning
		{
			get
			{
				return m_filterHistoricalDataWarning;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		internal IList<CointegrationPair> ReadOnlyPairs
		{
			get
			{
				ReadOnlyCollection<CointegrationPair> asReadOnly = Pairs.AsReadOnly();
				return asReadOnly;
			}
		}

		public event OnCalculateCompleteDelegate OnCalculateComplete
		{
			// Lock-free subscribe. It builds a combined delegate from the handler last seen, and
			// CompareExchange stores it only if the field still holds that same delegate.
			// Otherwise the loop retries with the value another thread wrote. For example, if two
			// threads add handlers A and B at once, one exchange fails, that thread re-reads a
			// field already holding the other handler, and both handlers end up subscribed.
			add
			{
				OnCalculateCompleteDelegate current = onCalculateComplete;
				OnCalculateCompleteDelegate previous;
				do
				{
					previous = current;
					OnCalculateCompleteDelegate combined = (OnCalculateCompleteDelegate)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref onCalculateComplete, combined, previous);
				}
				while (current != previous);
			}
			// The same retry loop as add, using Delegate.Remove. Removing a handler that was never
			// added leaves the list unchanged, and removing the last handler leaves the field
			// null.
			remove
			{
				OnCalculateCompleteDelegate current = onCalculateComplete;
				OnCalculateCompleteDelegate previous;
				do
				{
					previous = current;
					OnCalculateCompleteDelegate removed = (OnCalculateCompleteDelegate)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref onCalculateComplete, removed, previous);
				}
				while (current != previous);
			}
		}

		/// <summary>
		/// Same compare-and-swap subscribe and unsubscribe pattern, applied to onCreateView.
		/// </summary>
		public event OnCreateViewDelegate OnCreateView
		{
			add
			{
				OnCreateViewDelegate current = onCreateView;
				OnCreateViewDelegate previous;
				do
				{
					previous = current;
					OnCreateViewDelegate combined = (OnCreateViewDelegate)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref onCreateView, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				OnCreateViewDelegate current = onCreateView;
				OnCreateViewDelegate previous;
				do
				{
					previous = current;
					OnCreateViewDelegate removed = (OnCreateViewDelegate)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref onCreateView, removed, previous);
				}
				while (current != previous);
			}
		}

		/// <summary>
		/// Same compare-and-swap pattern, applied to onAddPairsToMonitor.
		/// </summary>
		public event OnAddPairsToMonitorDelegate OnAddPairsToMonitor
		{
			add
			{
				OnAddPairsToMonitorDelegate current = onAddPairsToMonitor;
				OnAddPairsToMonitorDelegate previous;
				do
				{
					previous = current;
					OnAddPairsToMonitorDelegate combined = (OnAddPairsToMonitorDelegate)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref onAddPairsToMonitor, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				OnAddPairsToMonitorDelegate current = onAddPairsToMonitor;
				OnAddPairsToMonitorDelegate previous;
				do
				{
					previous = current;
					OnAddPairsToMonitorDelegate removed = (OnAddPairsToMonitorDelegate)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref onAddPairsToMonitor, removed, previous);
				}
				while (current != previous);
			}
		}

		/// <summary>
		/// Same compare-and-swap pattern, applied to onRemovePair.
		/// </summary>
		public event OnRemovePairDelegate OnRemovePair
		{
			add
			{
				OnRemovePairDelegate current = onRemovePair;
				OnRemovePairDelegate previous;
				do
				{
					previous = current;
					OnRemovePairDelegate combined = (OnRemovePairDelegate)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref onRemovePair, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				OnRemovePairDelegate current = onRemovePair;
				OnRemovePairDelegate previous;
				do
				{
					previous = current;
					OnRemovePairDelegate removed = (OnRemovePairDelegate)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref onRemovePair, removed, previous);
				}
				while (current != previous);
			}
		}

		/// <summary>
		/// The event's public name differs from its backing field onFiltersSave, but the accessors
		/// follow the same compare-and-swap loop.
		/// </summary>
		public event OnFiltersSaveDelegate OnFiltersSaveEvent
		{
			add
			{
				OnFiltersSaveDelegate current = onFiltersSave;
				OnFiltersSaveDelegate previous;
				do
				{
					previous = current;
					OnFiltersSaveDelegate combined = (OnFiltersSaveDelegate)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref onFiltersSave, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				OnFiltersSaveDelegate current = onFiltersSave;
				OnFiltersSaveDelegate previous;
				do
				{
					previous = current;
					OnFiltersSaveDelegate removed = (OnFiltersSaveDelegate)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref onFiltersSave, removed, previous);
				}
				while (current != previous);
			}
		}

		/// <summary>
		/// Same compare-and-swap pattern, applied to onOpenAlertsSettings.
		/// </summary>
		public event OnOpenAlertsSettingsDelegate OnOpenAlertsSettings
		{
			add
			{
				OnOpenAlertsSettingsDelegate current = onOpenAlertsSettings;
				OnOpenAlertsSettingsDelegate previous;
				do
				{
					previous = current;
					OnOpenAlertsSettingsDelegate combined = (OnOpenAlertsSettingsDelegate)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref onOpenAlertsSettings, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				OnOpenAlertsSettingsDelegate current = onOpenAlertsSettings;
				OnOpenAlertsSettingsDelegate previous;
				do
				{
					previous = current;
					OnOpenAlertsSettingsDelegate removed = (OnOpenAlertsSettingsDelegate)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref onOpenAlertsSettings, removed, previous);
				}
				while (current != previous);
			}
		}
	}
}
