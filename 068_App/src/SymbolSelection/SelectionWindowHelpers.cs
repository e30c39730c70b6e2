/*
 * Symbol-selection window that lists symbols in a virtual-mode grid and fills its exchange list
 * from an open SQLite connection held by the feed session. The constructor sets up the mode combo,
 * loads the exchange list, configures the grid and wires its events, then runs the queued
 * post-loading actions. Initialize, SetSupportMultiple and OnPostLoadingRequested add actions to
 * postLoadingActions and then call RunPostLoadingActions. Typing in the filter box re-arms a 250
 * ms System.Threading.Timer. Its thread-pool callback reaches RefreshGridSafely, which stops the
 * timer and moves the work to the UI thread before RefreshSortedSymbols runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using beeUI;
using Timer = System.Threading.Timer;

namespace App.SymbolSelection
{
    using SymbolSelection = DataFeed.SymbolSelection;
	internal sealed partial class SelectionWindowHelpers : SymbolSelectionWindow
	{
		/// <summary>
		/// Set true once Enter has refreshed the grid, so a second Enter in a row calls
		/// HandleOkClick. Any other key clears it.
		/// </summary>
		private bool isEditing;
		private SymbolSelection currentSelection;
		/// <summary>
		/// Empty when the first exchange entry (index 0) is selected; otherwise holds the selected
		/// exchange item's text.
		/// </summary>
		private string filterText = string.Empty;
		private List<string> sortedNames = new List<string>();
		private readonly object syncLock = new object();
		private ConcurrentDictionary<string, CachedPage> loadedPages = new ConcurrentDictionary<string, CachedPage>();
		private List<string> symbolNames = new List<string>();
		private IContainer components;
		private PanelEx mainPanel;
		private ButtonX okButton;
		private ButtonX button;
		private beeSuperGrid symbolGrid;
		private ComboBoxEx exchangeCombo;
		private Label infoLabel;
		private ComboBoxEx comboBox;
		/// <summary>
		/// The constructor sets Initialized to false around LoadSymbolsFromDatabase. If
		/// OnComboSelectionChanged runs while the exchange list is being filled, it therefore skips
		/// RefreshSortedSymbols.
		/// </summary>
		private FeedSocketClient.SelectionState context = new FeedSocketClient.SelectionState
		{
			Initialized = true,
			FilterText = string.Empty
		};
		private static readonly Array cachedArray;
		private static readonly object cachedKeyA;
		private static readonly object cachedKeyB;

		/// <summary>
		/// Both timers are created with due time and period -1, which leaves them disabled. Nothing
		/// fires until a keystroke or OnPollTimerTick calls Change.
		/// </summary>
		public SelectionWindowHelpers(IQFeed.IQFeed feed, FeedSession session)
		{
			InitializeComponent();
			string iconPath = FeedSession.ReplaceOrJoin<string, string, string>(
				SubscriptionManager.GetBaseDirectory<AppDomain>(FeedSession2.GetCurrentDomain(245, 199), 248, 152),
				LookupString(typeof(FeedSession.ConnectionWorker2), 6, 1477615504),
				LoginPanel.LookupCachedString(null, 8, 559565701, null),
				868, 880);
			// The window icon is set only when the resolved file exists; otherwise the default
			// icon stays.
			if (FileExists<string>(iconPath, 119, 'O'))
			{
				IQFeed.Resources.IQFeed.SetIcon<OfficeForm, Icon>(this, new Icon(iconPath), 23, 'i');
			}
			// Resets the mode combo to exactly two entries and selects the first.
			FeedSession2.GetItems<ComboBoxEx>(context.ModeCombo, 597, 610).Clear();
			FeedSession2.GetItems<ComboBoxEx>(context.ModeCombo, 132, 179).Add(IQFeed.Resources.IQFeed.LookupText18());
			FeedSession2.GetItems<ComboBoxEx>(context.ModeCombo, 203, 252).Add(IQFeed.Resources.IQFeed.LookupText19());
			FeedSession2.SetSelectedIndex<ListControl>(context.ModeCombo, 0, 562, 631);
			context.RefreshTimer = new Timer(new System.Threading.TimerCallback(OnRefreshTimer), null, -1, -1);
			context.Feed = feed;
			context.Session = session;
			context.Initialized = false;
			PopulateComboBox();
			LoadSymbolsFromDatabase();
			context.Initialized = true;
			BuildGridColumns();
			LoginPanel.SetFont<Font, SuperGridControl>(symbolGrid, FeedSession.GetFont<Control>(this, 389, 474), 574, 597);
			FeedSession.ApplyGridOptions<GridPanel>(SubscriptionManager.GetGridPanel<SuperGridControl>(symbolGrid, '͝', 831), true, '\u0010', 'e');
			QuoteRecord.SetAllowEdit<GridPanel>(SubscriptionManager.GetGridPanel<SuperGridControl>(symbolGrid, '\u0088', 234), false, 767, 747);
			IQFeed.Resources.IQFeed.ConfigureGrid<GridContainer>(SubscriptionManager.GetGridPanel<SuperGridControl>(symbolGrid, 'ʣ', 705), true, 989, 943);
			FeedSession.ApplyGridOptions<GridPanel>(SubscriptionManager.GetGridPanel<SuperGridControl>(symbolGrid, 'ϖ', 948), false, '˛', 'ʭ');
			QuoteRecord.SetExpandButtonType<GridPanel>(SubscriptionManager.GetGridPanel<SuperGridControl>(symbolGrid, 'Ɯ', 510), ExpandButtonType.Circle, 320, 268);
			IQFeed.Resources.IQFeed.ConfigureGrid<GridContainer>(SubscriptionManager.GetGridPanel<SuperGridControl>(symbolGrid, '͈', 810), false, 869, 790);
			FeedSession.ApplyGridOptions<GridPanel>(SubscriptionManager.GetGridPanel<SuperGridControl>(symbolGrid, '\u0018', 122), false, 'Ǣ', 'ƕ');
			FeedSession.ApplyGridOptions<GridPanel>(SubscriptionManager.GetGridPanel<SuperGridControl>(symbolGrid, 'ǀ', 418), false, 'Θ', 'Ϡ');
			symbolGrid.PrimaryGrid.EnterKeySelectsNextRow = false;
			symbolGrid.PrimaryGrid.GroupByRow.Visible = false;
			symbolGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
			symbolGrid.PrimaryGrid.NoRowsText = IQFeed.Resources.IQFeed.LookupText16();
			// In virtual mode the grid holds no rows itself and asks HandleVirtualRow for each row
			// as it is needed.
			symbolGrid.PrimaryGrid.VirtualMode = true;
			symbolGrid.PrimaryGrid.RowHeaderWidth = 60;
			symbolGrid.LoadVirtualRow += HandleVirtualRow;
			symbolGrid.SortChanged += HandleGridEvent;
			symbolGrid.Scroll += HandleGridScroll;
			symbolGrid.CellDoubleClick += HandleCellDoubleClick;
			context.SecondaryTimer = new Timer(new System.Threading.TimerCallback(DisposeTimer), null, -1, -1);
			// The loading flag is cleared before the queued actions run. NoRowsText is blanked
			// only after they finish.
			loading.Value = false;
			RunPostLoadingActions();
			symbolGrid.PrimaryGrid.NoRowsText = string.Empty;
		}

		/// <summary>
		/// Timers are disposed and set to null first. The null checks in OnFilterKeyDown,
		/// OnPollTimerTick and RefreshGridSafely then skip them after disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (context.SecondaryTimer != null)
				{
					SubscriptionManager.DisposeObject<Timer>(context.SecondaryTimer, 507, 502);
					context.SecondaryTimer = null;
				}
				if (context.RefreshTimer != null)
				{
					SubscriptionManager.DisposeObject<Timer>(context.RefreshTimer, 949, 952);
					context.RefreshTimer = null;
				}
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				if (sortedNames != null)
				{
					sortedNames.Clear();
				}
				if (loadedPages != null)
				{
					loadedPages.Clear();
				}
				// Dropping the session makes any later LoadSymbolsFromDatabase call return without
				// touching the database.
				context.Session = null;
			}
			base.Dispose(disposing);
		}

		private void OnPostLoadingRequested(object sender, EventArgs e)
		{
			QuoteRecord.FocusControl<Control>(context.FilterBox, 402, 396);
			// Focuses the filter box, then queues ResetSelection behind any actions already
			// pending.
			postLoadingActions.Add(new Action(ResetSelection));
			RunPostLoadingActions();
		}

		public override void Initialize(SymbolSelection selection)
		{
			FeedQueries queries = new FeedQueries
			{
				Selection = selection,
				Owner = this
			};
			// The selection is captured in a FeedQueries object, so ApplySelection can run later
			// from the queue with the right value.
			postLoadingActions.Add(new Action(queries.ApplySelection));
			RunPostLoadingActions();
		}

		protected override void SetSupportMultiple(bool value)
		{
			MultiSelectApplier applier = new MultiSelectApplier
			{
				Owner = this,
				IsMultiSelect = value
			};
			// When the value matches the current supportMultiple, nothing changes: no base call
			// and no queued action.
			if (applier.IsMultiSelect == supportMultiple)
			{
				return;
			}
			base.SetSupportMultiple(applier.IsMultiSelect);
			postLoadingActions.Add(new Action(applier.ApplyMultiSelect));
			RunPostLoadingActions();
		}

		/// <summary>
		/// These option and category setters have empty bodies, so the values passed in have no
		/// effect on this window.
		/// </summary>
		protected override void SetShowOnlyOptions(bool value)
		{
		}

		protected override void SetShowOnlyCustom(bool value)
		{
		}

		protected override void SetShowOnlyPredefined(bool value)
		{
		}

		protected override void SetFilterCategory(int value)
		{
		}

		protected override void SetFilterCategories(IList<int> value)
		{
		}

		private void OnFilterKeyDown(object sender, KeyEventArgs e)
		{
			// First Enter refreshes at once and sets isEditing; an immediate second Enter confirms
			// through HandleOkClick.
			if (FeedSocketClient.GetKeyCode<KeyEventArgs>(e, 107, 57) == Keys.Return)
			{
				if (isEditing)
				{
					HandleOkClick(null, null);
					return;
				}
				RefreshGridSafely(null, null);
				isEditing = true;
				return;
			}
			if (context.RefreshTimer != null)
			{
				// Each non-Enter key moves the next refresh to 250 ms from now. For example, keys
				// typed 100 ms apart keep pushing it back, so one refresh happens 250 ms after the
				// last key.
				ChangeTimer<Timer>(context.RefreshTimer, 250, 250, 710, '˃');
			}
			isEditing = false;
		}

		/// <summary>
		/// Clears the filter text and arms the refresh timer, so the grid reloads about 250 ms
		/// later with no filter.
		/// </summary>
		private void OnPollTimerTick(object sender, EventArgs e)
		{
			isEditing = false;
			SubscriptionManager.SetControlText<string, Control>(context.FilterBox, string.Empty, 143, 151);
			if (context.RefreshTimer != null)
			{
				context.RefreshTimer.Change(250, 250);
			}
		}

		private void RefreshGridSafely(object sender, EventArgs e)
		{
			RefreshContext refresh = new RefreshContext
			{
				Owner = this,
				Sender = sender,
				Args = e
			};
			if (context.RefreshTimer != null)
			{
				// The timer is stopped first because its period is also 250 ms and would otherwise
				// keep refreshing repeatedly.
				ChangeTimer<Timer>(context.RefreshTimer, -1, -1, 660, 'ʑ');
			}
			if (IQFeed.Resources.IQFeed.IsControlDisposing<Control>(this, 101, 19))
			{
				return;
			}
			// Timer callbacks run on a thread-pool thread. Invoke blocks that thread until the UI
			// thread has run the handler.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(refresh.HandleSelectionEvent));
				return;
			}
			RefreshSortedSymbols();
		}

		private void OnRefreshTimer(object state)
		{
			RefreshGridSafely(this, EventArgs.Empty);
		}

		/// <summary>
		/// With no session, no connection or a connection that is not Open, this returns before the
		/// try block. The exchange combo is left as it was, and no BeginComboUpdate is left
		/// unmatched.
		/// </summary>
		private void LoadSymbolsFromDatabase()
		{
			if (context.Session == null || context.Session.Connection == null)
			{
				return;
			}
			if (FeedSocketClient.GetConnectionState<DbConnection>(context.Session.Connection, 'Ů', 347) != ConnectionState.Open)
			{
				return;
			}
			try
			{
				IQFeed.Resources.IQFeed.BeginComboUpdate<ComboBox>(exchangeCombo, 200, 191);
				FeedSession2.GetItems<ComboBoxEx>(exchangeCombo, 818, 773).Clear();
				// The fixed first entry stays at index 0, which OnComboSelectionChanged treats as
				// "no exchange filter".
				FeedSession2.GetItems<ComboBoxEx>(exchangeCombo, 28, 43).Add(IQFeed.Resources.IQFeed.LookupText02());
				using (SQLiteCommand command = new SQLiteCommand(LookupString(typeof(CachedEntryResolver), 5, 1477615515), context.Session.Connection))
				using (DbDataReader reader = QuoteRecord.ExecuteReader2<SQLiteCommand>(command, 746, 652))
				{
					while (ReadRow<DbDataReader>(reader, 408, 462))
					{
						// Each result row adds its first column as one exchange entry.
						FeedSession2.GetItems<ComboBoxEx>(exchangeCombo, 275, 292).Add(LoginPanel.ReadString<DbDataReader>(reader, 0, 'ĝ', 269));
					}
					QuoteRecord.CloseReader<DbDataReader>(reader, 'Ϊ', 'Μ');
				}
				if (exchangeCombo.Items.Count > 0)
				{
					exchangeCombo.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				// A query failure is logged and not rethrown, leaving the combo with whatever
				// entries were added before the error.
				Logger.DFIQFeed.Error(ex);
			}
			finally
			{
				// Runs even after an exception, so the update begun above is always ended.
				exchangeCombo.EndUpdate();
			}
		}

		private void OnComboSelectionChanged(object sender, EventArgs e)
		{
			// Example: choosing the third entry (index 2) sets filterText to that item's text;
			// choosing index 0 resets it to empty.
			if (LoginPanel.GetSelectedIndex<ListControl>(exchangeCombo, 835, 854) != 0)
			{
				filterText = SubscriptionManager.ToStringValue<object>(FeedSocketClient.GetSelectedItem<ComboBox>(exchangeCombo, 802, 893), 'ɞ', 'ɗ');
			}
			else
			{
				filterText = string.Empty;
			}
			if (context.Initialized)
			{
				RefreshSortedSymbols();
			}
		}
	}
}
