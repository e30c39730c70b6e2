/*
 * A symbol-picker window that shows search results in a virtual-mode grid, drawing on an IQFeed
 * client and a cache whose SQLite connection supplies the category list. The constructor builds
 * the UI, fills the exchange and category combos with searching suspended, wires the grid events
 * and creates two timers that start stopped. A key press arms a 250 ms search timer, and its tick
 * reaches RunSearch through RefreshOnUiThread, which moves the call onto the UI thread. Enter
 * searches at once, and a second Enter in a row confirms. Requests from the base class are added
 * to postLoadingActions, and RunPostLoadingActions is called right after each one is added.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Timer = System.Threading.Timer;

namespace App.Feed
{
	internal sealed partial class GridSymbolWindow : DataFeed.SymbolSelectionWindow
    {
		/// <summary>
		/// Set after Enter has started a search and cleared by any other key, so only a second
		/// Enter in a row calls OnConfirm.
		/// </summary>
		private bool isSearching;
		private Timer refreshTimer;
		private global::IQFeed.IQFeed feedClient;
		private ChartDataCache config;
		private string selectedSymbol;
		private List<string> symbols;

		private readonly object syncRoot;
		private ConcurrentDictionary<string, ColumnDescriptor> columnCache;
		private List<string> loadedSymbols;

		private IContainer components;
		private PanelEx mainPanel;
		private ComboBoxEx exchangeCombo;
		private ButtonX menuButton;
		private ButtonX cancelButton;
		private beeUI.beeSuperGrid resultGrid;
		private ComboBoxEx categoryCombo;
		private System.Windows.Forms.Label statusLabel;
		private ComboBoxEx groupCombo;
		private System.Windows.Forms.Label groupLabel;
		/// <summary>
		/// Holds the search box, the search timer, the current category filter and the
		/// SearchEnabled flag that decides whether a filter change runs a search.
		/// </summary>
		private SymbolFeedHandler.SymbolWindowState controls;

		private static readonly Array lookupTable;
		private static readonly object charBuffer;
		private static readonly object disposedKey;

		public GridSymbolWindow(global::IQFeed.IQFeed iqfeed, ChartDataCache cache)
        {
            this.controls = new SymbolFeedHandler.SymbolWindowState();
            this.controls.SearchEnabled = true;
            this.selectedSymbol = string.Empty;
            this.controls.Filter = string.Empty;
            this.symbols = new List<string>();
            this.syncRoot = new object();
            this.columnCache = new ConcurrentDictionary<string, ColumnDescriptor>();
            this.loadedSymbols = new List<string>();

            InitializeComponent();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DecodeString(747022297, 2, 7), global::IQFeed.Resources.IQFeed.DecodeString(557962995, 1, null, 15));
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }
            exchangeCombo.Items.Clear();
            exchangeCombo.Items.Add(global::IQFeed.Resources.IQFeed.GetFirstExchangeItem());
            exchangeCombo.Items.Add(global::IQFeed.Resources.IQFeed.GetSecondExchangeItem());
            exchangeCombo.SelectedIndex = 0;

            // Due time and period are both Infinite, so the timer stays idle until a key press or
            // ResetSearchState calls Change(250, 250).
            Timer timer = new Timer(OnRefreshTimerTick, null, Timeout.Infinite, Timeout.Infinite);
            this.controls.SearchTimer = timer;
            this.feedClient = iqfeed;
            this.config = cache;

			// With SearchEnabled false, a run of UpdateSelectedFilter during loading only updates
			// the filter and does not call RunSearch.
			this.controls.SearchEnabled = false;
			LoadSymbols();
			LoadCategoriesFromDatabase();
			this.controls.SearchEnabled = true;
			BuildColumns();

			resultGrid.Font = this.Font;
			global::IQFeed.Resources.IQFeed.SetPanelOption(resultGrid.PrimaryGrid, true, 275, 'Ŝ');
			global::IQFeed.Resources.IQFeed.SetPanelOption(resultGrid.PrimaryGrid, false, 548, 'ɴ');
			ApplyGridContainerOptions<GridContainer>(resultGrid.PrimaryGrid, true, 193, 159);
			ChartDataCache.BarBuffer.ApplyGridSelection(resultGrid.PrimaryGrid, false, 'ƾ', 453);
			resultGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
			ApplyGridContainerOptions<GridContainer>(resultGrid.PrimaryGrid, false, 542, 577);
			global::IQFeed.Resources.IQFeed.SetPanelOption(resultGrid.PrimaryGrid, false, 824, 'ͩ');

			resultGrid.PrimaryGrid.ShowTreeLines = false;
			resultGrid.PrimaryGrid.EnterKeySelectsNextRow = false;
			resultGrid.PrimaryGrid.GroupByRow.Visible = false;
			resultGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
			resultGrid.PrimaryGrid.NoRowsText = global::IQFeed.Resources.IQFeed.GetNoRowsText();
			// In virtual mode the grid asks for each row's content through LoadVirtualRow, which
			// is wired to LoadQuotes below.
			resultGrid.PrimaryGrid.VirtualMode = true;
			resultGrid.PrimaryGrid.RowHeaderWidth = 60;

			resultGrid.LoadVirtualRow += LoadQuotes;
			// A sort change runs the search again through the same path as a timer tick.
			resultGrid.SortChanged += RefreshOnUiThread;
			resultGrid.Scroll += OnGridScrolled;
			resultGrid.CellDoubleClick += OnCellDoubleClick;

			// Also created stopped; Dispose releases it.
			this.refreshTimer = new Timer(StopPolling, null, Timeout.Infinite, Timeout.Infinite);

			this.loading.Value = false;
			this.RunPostLoadingActions();
			resultGrid.PrimaryGrid.NoRowsText = string.Empty;

		}

		/// <summary>
		/// Both timers are disposed and set to null. The null checks in HandleEnterKey,
		/// ResetSearchState and RefreshOnUiThread rely on SearchTimer being null after this.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (refreshTimer != null)
				{
					refreshTimer.Dispose();
					refreshTimer = null;
				}
				if (controls.SearchTimer != null)
				{
					controls.SearchTimer.Dispose();
					controls.SearchTimer = null;
				}
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				if (symbols != null)
					symbols.Clear();
				if (columnCache != null)
					columnCache.Clear();
				config = null;
			}
			base.Dispose(disposing);
		}

		private void QueueDeferredAction(object sender, EventArgs e)
		{
			SymbolFeedHandler.IsControlUsable(controls.SearchBox, 649, 758);
			this.postLoadingActions.Add(new Action(ReloadSymbols));
			this.RunPostLoadingActions();
		}

		/// <summary>
		/// The target is held in a handler object, and AssignSelection is queued instead of running
		/// here.
		/// </summary>
		public override void Initialize(DataFeed.SymbolSelection target)
		{
			InitializeHandler handler = new InitializeHandler { Selection = target, Owner = this };
			this.postLoadingActions.Add(new Action(handler.AssignSelection));
			RunPostLoadingActions();
		}


		/// <summary>
		/// Returns early when the value matches supportMultiple, so the base setter and the queued
		/// ApplyMultiSelect run only on a real change.
		/// </summary>
		protected override void SetSupportMultiple(bool value)
		{
			MultiSelectClosure closure = new MultiSelectClosure();
			closure.Owner = this;
			closure.MultiSelect = value;
			if (closure.MultiSelect == this.supportMultiple)
				return;
			base.SetSupportMultiple(closure.MultiSelect);

			this.postLoadingActions.Add(new Action(closure.ApplyMultiSelect));
			this.RunPostLoadingActions();
		}

		/// <summary>
		/// This override and the filter overrides below are empty, so these options have no effect
		/// in this window.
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


		protected override void SetFilterCategory(int filterCategory) { }

		protected override void SetFilterCategories(System.Collections.Generic.IList<int> filterCategories) { }


		private void HandleEnterKey(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// The first Enter runs the search at once and sets isSearching; a second Enter
				// without other keys in between confirms the selection.
				case Keys.Enter:
					if (isSearching)
					{
						OnConfirm(null, null);
						break;
					}
					RefreshOnUiThread(null, (EventArgs)null);
					isSearching = true;
					break;

				// Each other key resets the timer to a 250 ms due time. Typing three keys 100 ms
				// apart therefore gives one tick, 250 ms after the last key.
				default:
					if (controls.SearchTimer != null)
						controls.SearchTimer.Change(250, 250);
					isSearching = false;
					break;
			}
		}

		/// <summary>
		/// Clearing the search box also re-arms the timer, so the emptied query runs after 250 ms.
		/// </summary>
		private void ResetSearchState(object sender, EventArgs e)
		{
			isSearching = false;
			controls.SearchBox.Text = string.Empty;
			if (controls.SearchTimer != null)
				controls.SearchTimer.Change(250, 250);
		}

		private void RefreshOnUiThread(object sender, EventArgs e)
		{
			EventRaiseClosure closure = new EventRaiseClosure();
			closure.Owner = this;
			closure.Sender = sender;
			closure.Args = e;

			// The timer is stopped first so its 250 ms period does not keep repeating the search.
			// Only a later key press arms it again.
			if (controls.SearchTimer != null)
				controls.SearchTimer.Change(Timeout.Infinite, Timeout.Infinite);

			if (SymbolFeedHandler.IsControlUsable(this, 2, 130))
				return;
			if (SymbolFeedHandler.IsControlUsable(this, 975, 846))
				return;

			// Timer ticks arrive on a thread-pool thread. The sender and args are stored in the
			// closure, and the call is passed to closure.InvokeChanged on the UI thread.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(closure.InvokeChanged));
				return;
			}
			RunSearch();
		}

		private void OnRefreshTimerTick(Object o)
		{
			RefreshOnUiThread(this, EventArgs.Empty);
		}

		/// <summary>
		/// Returns without changes when there is no cache, no connection or the connection is not
		/// open.
		/// </summary>
		private void LoadCategoriesFromDatabase()
		{
			if (config == null || config.Connection == null)
				return;
			if (config.Connection.State != System.Data.ConnectionState.Open)
				return;

			try
			{
				categoryCombo.BeginUpdate();
				categoryCombo.Items.Clear();
				categoryCombo.Items.Add(global::IQFeed.Resources.IQFeed.GetDefaultCategoryItem());

				using (SQLiteCommand command = new SQLiteCommand(DecodeString(747022274, 1, 1), config.Connection))
				{
					using (SQLiteDataReader reader = command.ExecuteReader())
					{
						// Column 0 of each row is read as a string and added after the default
						// item.
						while (reader.Read())
							categoryCombo.Items.Add(reader.GetString(0));
						reader.Close();
					}
				}

				if (categoryCombo.Items.Count > 0)
					categoryCombo.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.DFIQFeed.Error(ex);
			}
			finally
			{
				// Runs even after an exception, so EndUpdate always matches the BeginUpdate above.
				categoryCombo.EndUpdate();
			}
		}

		private void UpdateSelectedFilter(object sender, EventArgs e)
		{
			// Index 0 is the default item and means no filter. Any other item's text becomes the
			// filter; choosing the third entry sets Filter to that entry's text.
			if (categoryCombo.SelectedIndex != 0)
				controls.Filter = Convert.ToString(categoryCombo.SelectedItem);
			else
				controls.Filter = string.Empty;

			if (controls.SearchEnabled)
				RunSearch();
		}

	}
}
