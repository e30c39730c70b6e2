/*
 * Builds a ribbon dialog for choosing symbols from a SuperGrid and a bar period, then turns the
 * grid's rows into chart requests. The constructor sets defaults, loads button images from files
 * under the application's base directory, tags each period button with a PeriodicityPair, and
 * styles the grid for multi-row selection. GetChartSelections combines each row's SymbolSelection
 * tag with the current periodicity and interval. When ConfirmItem is checked, it also passes each
 * request to ApplyDatafeedSettings for trading-hours or session filtering. UpdateSelectionCaption
 * shows how many pairs the listed symbols can form.
 */
namespace SpreadGridViews
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using DataFeed;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.SuperGrid;
	using DevComponents.DotNetBar.SuperGrid.Primitives;
	using lorriTix;
	using lorriTix.Resources.Classes;
	using lorriTix.Resources.Controls;
	using lorriTix.Resources.Forms;
	using lorriTix.Resources.Forms.MainForm;
	using lorriTix.Resources.Forms.MainForm.Common;
	using beeUI;

	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Starts empty and is keyed by SymbolSelection, so each selection maps to at most one
		/// string.
		/// </summary>
		public Dictionary<SymbolSelection, string> CommonMainFormState;

		public string SelectedFileName;

		private readonly string InitialName;

		/// <summary>
		/// Set to 25 in the constructor before InitializeComponent runs.
		/// </summary>
		protected int LookupIndex;

		public RibbonBar ActionRibbonBar;

		private ButtonItem TimeframeItem;

		private ButtonItem WeeklyItem;

		private ButtonItem ImageSourceItem;

		private beeTableLayoutPanel ButtonLayoutPanel;

		private ButtonX OkButton;

		private ButtonX CancelButton;

		private ItemContainer SymbolItemContainer;

		private ButtonItem HeaderItem;

		private ButtonItem RootItem;

		private ButtonItem HourlyItem;

		private ButtonItem DayItem;

		private ButtonItem MinuteItem;

		private ButtonItem DefaultPeriodItem;

		private PictureBox LogoBox;

		private ContextMenuStrip GridContextMenu;

		private ToolStripMenuItem ExportMenuItem;

		private RibbonBar ActionRibbon;

		private ButtonItem ConfirmItem;

		private PanelEx ContentPanel;

		private ButtonItem DailyItem;

		private SpreadViewState dr;

		/// <summary>
		/// The one-day period, interval 1, empty file name and LookupIndex 25 are set before
		/// InitializeComponent. Images and period tags come after it, because those steps read
		/// button fields such as RootItem that the designer code creates.
		/// </summary>
		public MainRibbonForm(string fileName, string initialName)
		{
			dr =
				new SpreadViewState();
			CommonMainFormState =
				new Dictionary<SymbolSelection, string>();
			SelectedFileName =
				string.Empty;
			InitialName =
				string.Empty;
			int interval = 1;
			dr.Interval = interval;
			Periodicity periodicity = Periodicity.Day;
			dr.Periodicity = periodicity;
			string emptyFileName = string.Empty;
			dr.FileName = emptyFileName;
			LookupIndex = 25;
			InitializeComponent();

			LoadImages();

			// Each block below builds a PeriodicityPair, sets its periodicity and interval through
			// helper calls, and stores it in a button's Tag. The trailing number and character
			// arguments are passed through as given. Intervals run 1, 5, 10, 15 and 30 minutes,
			// then 1 and 2 hours.
			ButtonItem rootItem = RootItem;
			PeriodicityPair rootPair = new PeriodicityPair();
			Scanner_it.SetPeriodicity(rootPair, Periodicity.Minute, 258, 'Ă');
			CointegrationGridPanel.SetInterval(rootPair, 1, 423, 509);
			PairSettingsSnapshot.SetItemTag(rootItem, rootPair, '϶', 991);

			ButtonItem fiveMinuteItem = dr.FiveMinuteItem;
			PeriodicityPair fiveMinutePair = new PeriodicityPair();
			Scanner_it.SetPeriodicity(fiveMinutePair, Periodicity.Minute, 745, '˩');
			CointegrationGridPanel.SetInterval(fiveMinutePair, 5, 1010, 936);
			PairSettingsSnapshot.SetItemTag(fiveMinuteItem, fiveMinutePair, 'Ė', 319);

			ButtonItem tenMinuteItem = dr.TenMinuteItem;
			PeriodicityPair tenMinutePair = new PeriodicityPair();
			Scanner_it.SetPeriodicity(tenMinutePair, Periodicity.Minute, 140, '\u008C');
			CointegrationGridPanel.SetInterval(tenMinutePair, 10, 860, 774);
			PairSettingsSnapshot.SetItemTag(tenMinuteItem, tenMinutePair, '\u0016', 63);

			ButtonItem hourlyItem = HourlyItem;
			PeriodicityPair fifteenMinutePair = new PeriodicityPair();
			Scanner_it.SetPeriodicity(fifteenMinutePair, Periodicity.Minute, 530, 'Ȓ');
			CointegrationGridPanel.SetInterval(fifteenMinutePair, 15, 522, 592);
			PairSettingsSnapshot.SetItemTag(hourlyItem, fifteenMinutePair, 'Í', 228);

			ButtonItem dayItem = DayItem;
			PeriodicityPair thirtyMinutePair = new PeriodicityPair();
			Scanner_it.SetPeriodicity(thirtyMinutePair, Periodicity.Minute, 469, 'Ǖ');
			CointegrationGridPanel.SetInterval(thirtyMinutePair, 30, 229, 191);
			PairSettingsSnapshot.SetItemTag(dayItem, thirtyMinutePair, 'Ȳ', 539);

			ButtonItem minuteItem = this.MinuteItem;
			PeriodicityPair oneHourPair = new PeriodicityPair();
			Scanner_it.SetPeriodicity(oneHourPair, Periodicity.Hour, 974, 'ώ');
			CointegrationGridPanel.SetInterval(oneHourPair, 1, 339, 265);
			PairSettingsSnapshot.SetItemTag(minuteItem, oneHourPair, 'Ò', 251);

			ButtonItem twoHourItem = dr.TwoHourItem;
			PeriodicityPair twoHourPair = new PeriodicityPair();
			Scanner_it.SetPeriodicity(twoHourPair, Periodicity.Hour, 701, 'ʽ');
			CointegrationGridPanel.SetInterval(twoHourPair, 2, 598, 524);
			PairSettingsSnapshot.SetItemTag(twoHourItem, twoHourPair, 'Ź', 336);

			ButtonItem dailyItem = this.DailyItem;
			// The four-hour pair sets its Interval and the button's Tag directly rather than
			// through the helpers.
			PeriodicityPair fourHourPair = new PeriodicityPair();
			Scanner_it.SetPeriodicity(fourHourPair, Periodicity.Hour, 517, 'ȅ');
			fourHourPair.Interval = 4;
			dailyItem.Tag = fourHourPair;

			// Day and week pairs use object initializers, each with an interval of 1.
			DefaultPeriodItem.Tag = new PeriodicityPair
			{
				Periodicity = Periodicity.Day,
				Interval = 1
			};

			dr.WeekItem.Tag = new PeriodicityPair
			{
				Periodicity = Periodicity.Week,
				Interval = 1
			};

			// The caller's file name replaces the empty default set above.
			dr.FileName = fileName;
			InitialName = initialName;
			// The form starts with a result of Cancel.
			base.DialogResult = DialogResult.Cancel;

			// Row granularity with MultiSelect lets the user pick several whole rows at once.
			// GetChartSelections still reads every row of the primary grid, not only the selected
			// ones.
			GridStyle.SetSuperGridStyle(dr.SymbolGrid, this.Font);
			dr.SymbolGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
			dr.SymbolGrid.PrimaryGrid.MultiSelect = true;
			ConfirmItem.Enabled = true;
		}

		/// <summary>
		/// Resolves the base directory from the current AppDomain and sets the form icon. It then
		/// gives ThemeItem, ImageSourceItem, TimeframeItem, WeeklyItem and HeaderItem a normal
		/// image and a hover image through helper calls. Each path is the base directory joined
		/// with two segments returned by string lookups.
		/// </summary>
		private void LoadImages()
		{
			string baseDirectory = ChartHelpers.GetBaseDirectory<AppDomain>(ctlSpreadViewControl.GetCurrentDomain('ό', 'ξ'), 412, 503) as string;
			ctlCointegrationResult.SetIcon<Form, System.Drawing.Icon>(this, new System.Drawing.Icon(ctlSpreadViewTechnical.CombinePath<string, string, string>(baseDirectory, ctlSpreadViewStrategy_it.GetString('\u000C', null, 427993454, 6), CointegrationPair_it.GetResourceText(null, 1677996917, 0), 808, 873)), 719, '˲');

			string imagePath = ctlSpreadViewTechnical.CombinePath<string, string, string>(baseDirectory, ctlSpreadViewStrategy_it.GetString('@', null, 427993451, 3), CointegrationPair_it.GetString(1842806865, null, 1), 464, 401);
			FrmRealMarketSettings_it.SetButtonImage<ButtonItem, Image>(dr.ThemeItem, ctlSpreadViewComplete.LoadImage<string>(imagePath, true, 279, 'ś'), 675, 660);
			imagePath = ctlSpreadViewTechnical.CombinePath<string, string, string>(baseDirectory, ctlSpreadViewStrategy_it.GetString('/', null, 427993453, 5), ctlSpreadViewControl.GetString(1438618375, null, 7), 668, 733);
			AssetInternalPosition_it.SetButtonHoverImage<Image, ButtonItem>(dr.ThemeItem, ctlSpreadViewComplete.LoadImage<string>(imagePath, true, 904, 'τ'), 962, 1008);

			imagePath = ctlSpreadViewTechnical.CombinePath<string, string, string>(baseDirectory, ctlSpreadViewStrategy_it.GetString('ß', null, 427993449, 1), CtlPairsPortfolio_it.GetString(3, null, 1851837862, 'H'), 888, 825);
			FrmRealMarketSettings_it.SetButtonImage<ButtonItem, Image>(ImageSourceItem, ctlSpreadViewComplete.LoadImage<string>(imagePath, true, 182, 'ú'), 103, 80);
			imagePath = ctlSpreadViewTechnical.CombinePath<string, string, string>(baseDirectory, ctlSpreadViewStrategy_it.GetString('K', null, 427993452, 4), ctlSpreadViewTechnical.GetString(null, 379906982, 8), 125, 60);
			AssetInternalPosition_it.SetButtonHoverImage<Image, ButtonItem>(ImageSourceItem, ctlSpreadViewComplete.LoadImage<string>(imagePath, true, 126, '2'), 918, 932);

			imagePath = ctlSpreadViewTechnical.CombinePath<string, string, string>(baseDirectory, ctlSpreadViewStrategy_it.GetString('\u009B', null, 427993453, 5), ReadTableString('W', 1958736082, 3), 638, 575);
			FrmRealMarketSettings_it.SetButtonImage<ButtonItem, Image>(TimeframeItem, ctlSpreadViewComplete.LoadImage<string>(imagePath, true, 215, '\u009B'), 19, 36);
			imagePath = ctlSpreadViewTechnical.CombinePath<string, string, string>(baseDirectory, ctlSpreadViewStrategy_it.GetString('Ï', null, 427993449, 1), CointegrationPair_it.GetResourceText(null, 1677996780, 0), 650, 715);
			AssetInternalPosition_it.SetButtonHoverImage<Image, ButtonItem>(TimeframeItem, ctlSpreadViewComplete.LoadImage<string>(imagePath, true, 290, 'Ů'), 354, 336);

			imagePath = ctlSpreadViewTechnical.CombinePath<string, string, string>(baseDirectory, ctlSpreadViewStrategy_it.GetString('\u0085', null, 427993454, 6), ctlSpreadViewTechnical.GetText(7, null, 413881929), 403, 466);
			FrmRealMarketSettings_it.SetButtonImage<ButtonItem, Image>(WeeklyItem, ctlSpreadViewComplete.LoadImage<string>(imagePath, true, 482, 'Ʈ'), 923, 940);
			imagePath = ctlSpreadViewTechnical.CombinePath<string, string, string>(baseDirectory, ctlSpreadViewStrategy_it.GetString('o', null, 427993450, 2), ResourceKeyFactory.GetString(8, 'a', typeof(lorriTix.ctlCointegrationMonitor.StringTable), 2017122324), 920, 985);
			AssetInternalPosition_it.SetButtonHoverImage<Image, ButtonItem>(WeeklyItem, ctlSpreadViewComplete.LoadImage<string>(imagePath, true, 266, 'ņ'), 573, 527);

			imagePath = ctlSpreadViewTechnical.CombinePath<string, string, string>(baseDirectory, ctlSpreadViewStrategy_it.GetString(':', null, 427993454, 6), CointegrationPair_it.GetString(1842806861, null, 0), 141, 204);
			FrmRealMarketSettings_it.SetButtonImage<ButtonItem, Image>(HeaderItem, ctlSpreadViewComplete.LoadImage<string>(imagePath, true, 35, 'o'), 969, 1022);
			imagePath = ctlSpreadViewTechnical.CombinePath<string, string, string>(baseDirectory, ctlSpreadViewStrategy_it.GetString('Ò', null, 427993448, 0), FrmRealMarketSettingsHeaders.GetString(null, 648955882, 30, 1), 591, 526);
			AssetInternalPosition_it.SetButtonHoverImage<Image, ButtonItem>(HeaderItem, ctlSpreadViewComplete.LoadImage<string>(imagePath, true, 281, 'ŕ'), 28, 46);

			// OptionItem, RefreshItem and ConfirmItem load their images directly with
			// Image.FromFile. That call throws if a file is missing and keeps the file open for
			// the image's lifetime. The true argument enables embedded color management.
			dr.OptionItem.Image = Image.FromFile(System.IO.Path.Combine(baseDirectory, ctlSpreadViewStrategy_it.GetString('â', null, 427993440, 8), CtlPairsPortfolio_it.GetString(1, null, 1851837902, 'Ð')), true);
			dr.OptionItem.HoverImage = Image.FromFile(System.IO.Path.Combine(baseDirectory, ctlSpreadViewStrategy_it.GetString('³', null, 427993440, 8), CointegrationPair_it.GetResourceText(null, 1677996761, 2)), true);
			dr.RefreshItem.Image = Image.FromFile(System.IO.Path.Combine(baseDirectory, ctlSpreadViewStrategy_it.GetString('\u0018', null, 427993454, 6), CointegrationPair_it.GetString(1842806968, null, 2)), true);
			dr.RefreshItem.HoverImage = Image.FromFile(System.IO.Path.Combine(baseDirectory, ctlSpreadViewStrategy_it.GetString('\u000B', null, 427993450, 2), ctlSpreadViewControl.GetString(1438618389, null, 5)), true);
			ConfirmItem.Image = Image.FromFile(System.IO.Path.Combine(baseDirectory, ctlSpreadViewStrategy_it.GetString('F', null, 427993452, 4), CtlPairsPortfolio_it.GetString(1, null, 1851837936, '¾')), true);
			ConfirmItem.HoverImage = Image.FromFile(System.IO.Path.Combine(baseDirectory, ctlSpreadViewStrategy_it.GetString('\u0008', null, 427993440, 8), ctlSpreadViewTechnical.GetString(null, 379906992, 3)), true);
		}

		/// <summary>
		/// Returns one ChartSelection per grid row tagged with a usable SymbolSelection. Other rows
		/// are skipped, so an empty grid yields an empty list.
		/// </summary>
		public List<ChartSelection> GetChartSelections()
		{
			List<ChartSelection> list = new List<ChartSelection>();
			// Walks the rows of the symbol grid's primary grid; the using block disposes the
			// enumerator.
			using (IEnumerator<GridElement> enumerator = ((CustomCollection<GridElement>)Columns.GetRows<GridContainer>(ctlSpreadViewStrategy.GetPrimaryGrid<SuperGridControl>(dr.SymbolGrid, 998, 'ε'), 794, 820)).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GridRow row = (GridRow)enumerator.Current;
					if (row != null)
					{
						SymbolSelection symbolSelection = PairEditDialog.GetGridElementTag<GridElement>(row, 'ü', 205) as SymbolSelection;
						// A row whose tag AreSymbolsEqual matches with null is left out.
						if (!SpreadView.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbolSelection, null, 566, 'ɺ'))
						{
							object dataFeed = CtlPairsPortfolio_it.GetDataFeed<SymbolSelection>(symbolSelection, 'o', 55);
							// The base request asks for 1500 bars, with no volume and no
							// trading-hours filter, at the form's current periodicity and
							// interval. KeepUpToDate comes from the feed's CONFIG when the lookup
							// returns an IDataFeed, and is true otherwise.
							ChartSelection chartSelection = new ChartSelection
							{
								SymbolSelection = symbolSelection,
								Periodicity = dr.Periodicity,
								Interval = dr.Interval,
								BarsCount = 1500,
								UseVolume = false,
								DatafeedKeepUpToDate = dataFeed is IDataFeed ? ((IDataFeed)dataFeed).CONFIG.KeepUpToDate : true,
								DatafeedTradingHours = false
							};
							// With ConfirmItem checked, datafeed session settings are applied and
							// the bar count doubles. For example, a 15-minute request then spans
							// 3000 bars instead of 1500.
							if (frmSpreadSymbols.IsChecked<ButtonItem>(ConfirmItem, 37, 120))
							{
								ApplyDatafeedSettings(chartSelection, (IDataFeed)dataFeed);
								chartSelection.BarsCount = 3000;
							}
							list.Add(chartSelection);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns true when the selection ends up using the feed's trading hours or a session
		/// filter, and false otherwise. The checks run in order. A selection that AreSymbolsEqual
		/// matches with null stops at once. A feed with the TradingHours flag takes precedence and
		/// leaves FilterData unchanged. Otherwise the symbol needs at least one market ID before
		/// today's session is looked up.
		/// </summary>
		private static bool ApplyDatafeedSettings(ChartSelection chartSelection, IDataFeed dataFeed)
		{
			if (SpreadView.AreSymbolsEqual<SymbolSelection, SymbolSelection>(chartSelection.SymbolSelection, null, 452, 'ƈ'))
			{
				return false;
			}
			if (dataFeed != null && FrmRealMarketSettingsHeaders.HasFlag<Enum, Enum>(dataFeed.CONFIG.Features, DatafeedFeatures.TradingHours, 'ɂ', 512))
			{
				chartSelection.DatafeedTradingHours = (true);
				return (true);
			}
			// Null or empty MarketIDs return false without touching FilterData.
			if (chartSelection.SymbolSelection.MarketIDs == null || chartSelection.SymbolSelection.MarketIDs.Count < 1)
			{
				return false;
			}
			DateTime sessionStart = default(DateTime);
			DateTime sessionEnd = default(DateTime);
			// Both session bounds start at default(DateTime), which equals DateTime.MinValue, and
			// are filled by reference for the current time.
			PairSettingsForm.GetTodaySession<SymbolSelection>(chartSelection.SymbolSelection, SessionClock.GetCurrentTime('ϓ', 1021), ref sessionStart, ref sessionEnd, '\u001B', 'h');
			// If either bound is still DateTime.MinValue, the session counts as unknown and
			// filtering is switched off. For example, a found start with an unset end still
			// returns false.
			if (CointegrationParams.AreDatesEqual(sessionStart, DateTime.MinValue, 'Į', 340) || CointegrationParams.AreDatesEqual(sessionEnd, DateTime.MinValue, '\u008D', 247))
			{
				chartSelection.FilterData = false;
				return false;
			}
			// With both bounds found, bars are filtered to the session window.
			chartSelection.FilterData = true;
			chartSelection.FilterDataFrom = sessionStart;
			chartSelection.FilterDataTo = sessionEnd;
			return true;
		}

		/// <summary>
		/// Reports only whether OptionItem is checked; the grid rows are not inspected.
		/// </summary>
		public bool ValidateSelection()
		{
			return frmSpreadSymbols.IsChecked<ButtonItem>(dr.OptionItem, 569, 612);
		}

		/// <summary>
		/// Shows the number of distinct pairs the listed symbols can form, count*(count-1)/2, next
		/// to the symbol count.
		/// </summary>
		private void UpdateSelectionCaption()
		{
			int count = ((CustomCollection<GridElement>)Columns.GetRows<GridContainer>(ctlSpreadViewStrategy.GetPrimaryGrid<SuperGridControl>(dr.SymbolGrid, 544, 'ɳ'), 391, 425)).Count;
			// An empty grid clears the caption and returns early, so the formula below always sees
			// a count of at least 1.
			if (count <= 0)
			{
				SelectionHelper.SetControlText<string, Control>(dr.CaptionLabel, string.Empty, '͋', 878);
				return;
			}
			// For count = 4 this gives 3 * 2.0 = 6; for count = 5 it gives 4 * 2.5 = 10. When
			// count is odd, count-1 is even, so the product is always whole and the cast loses
			// nothing.
			int value = (int)(checked(count - 1) * ((double)count / 2.0));
			// The format string receives the pair count as argument 0 and the symbol count as
			// argument 1.
			dr.CaptionLabel.Text = string.Format(frmSpreadSymbols.GetPairsCaptionFormat(), value, count);
		}
	}
}
