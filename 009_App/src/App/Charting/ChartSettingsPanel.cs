/*
 * A settings panel for choosing a chart's symbol, periodicity, interval, bar count and an optional
 * daily time filter, which it writes into a ChartSelection. LoadFromChart or ApplyPriceStyle fill
 * and lock the controls, CaptureSelection copies them back, and IsSelectionChanged compares a
 * captured copy with the original. Picking a symbol swaps in the data feed's own
 * history-parameters control, resizing the panel and raising HeightChanged. Trading hours arrive
 * through TradingHoursHandler callbacks. Initialized is cleared while a request is pending and set
 * again when UpdateTradingHours finishes or a delayed action fires, and IsSettingsReady reports
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using StockChartDX;

namespace App.Charting
{
	internal sealed class ChartSettingsPanel : UserControl
	{
		/// <summary>
		/// Read and written through Volatile because the trading-hours callback and the delayed
		/// action can touch it off the UI thread; starting at true means a panel that never
		/// requested hours reports ready.
		/// </summary>
		public bool Initialized = true;

		private IContainer components = null;
		private beeTableLayoutPanel tradingHoursLayout;
		private Label hoursValueLabel;
		private Label dateValueLabel;
		private Label sessionStatusLabel;
		private CheckBoxX filterDataCheckBox;
		private IntegerInput intervalInput;
		private Label symbolLabel;
		private Label toLabel;
		private Label fromLabel;
		private PanelEx containerPanel;

		private Label NameLabel;
		private Label TitleLabel;
		private Label StartLabel;
		private ButtonX ApplyButton;
		private Label EndLabel;
		private Label DescriptionLabel;
		private Label StatusLabel;
		private ComboBoxEx StrategyComboBox;
		private IntegerInput PeriodInput;
		private Label UnitsLabel;
		private beeTableLayoutPanel MainLayoutPanel;
		private beeTableLayoutPanel SideLayoutPanel;
		private beeTableLayoutPanel FooterLayoutPanel;
		private GroupPanel OptionsPanel;
		private GroupPanel DisplayPanel;
		private GroupPanel RangePanel;
		private Label NotesLabel;
		private DateTimeInput StartDateInput;
		private DateTimeInput EndDateInput;
		/// <summary>
		/// Set only by LoadFromChart; ApplyButton_Click uses it to find the data feed and
		/// ShowHistoryParameters passes it to the hosted control.
		/// </summary>
		private ChartSelection SelectedChart;
		/// <summary>
		/// The feed-supplied control hosted in row 0 of SideLayoutPanel, or null when none is
		/// shown; this panel removes and disposes it when it is replaced.
		/// </summary>
		private CtlHistoryParameters HistoryParameters;
		/// <summary>
		/// The three status colours: AccentColor marks no trading hours or an open session with no
		/// description, BorderColor an open session with a description, and HeaderColor a closed
		/// session.
		/// </summary>
		private Color HeaderColor;
		private Color BorderColor;
		private Color AccentColor;

		/// <summary>
		/// Raised only after the user picks a symbol through ApplyButton that can have a historical
		/// chart.
		/// </summary>
		public event EventHandler SettingsChanged;

		/// <summary>
		/// Carries the signed change in client height in pixels, positive when a history control is
		/// added and negative when one is removed.
		/// </summary>
		public event EventHandler<int> HeightChanged;

		public ChartSettingsPanel()
		{
			HeaderColor = VolumeOverlaySettingsForm2.GetDefaultColor(166, 186);
			BorderColor = OptimizationProgressPanel.PickColor('ő', 268);
			AccentColor = Color.FromArgb(255, 223, 127);
			InitializeComponent();
			VolumeOverlaySettingsForm2.RefreshControl(this, 1016, 999);
			// The handle is created up front so that Owner.Invoke in TradingHoursHandler has a
			// window to marshal to before the panel is shown, because Control.Invoke throws when
			// no handle exists.
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			_ = Handle;
			var colorParameters = StyleManager.MetroColorGeneratorParameters;
			// When the metro canvas colour's luminance is above 127, all three status colours are
			// replaced with alternates.
			if (StrategySettingsDialog.GetLuminance(colorParameters.CanvasColor, '\u0099', 210) > 127)
			{
				BorderColor = KagiStyleForm.GetDefaultColor(711, 'ˆ');
				HeaderColor = PriceStyleForm.GetHeaderColor(140, 'é');
				AccentColor = CandlesStyleEditor.GetNamedColor(459, 501);
			}
			DisplayPanel.BackColor = Color.Transparent;
			RangePanel.BackColor = Color.Transparent;
			OptionsPanel.BackColor = Color.Transparent;
			MainLayoutPanel.BackColor = Color.Transparent;
			FooterLayoutPanel.BackColor = Color.Transparent;
			SideLayoutPanel.BackColor = Color.Transparent;
			tradingHoursLayout.BackColor = Color.Transparent;
			symbolLabel.ForeColor = AccentColor;
			ValueEventArgs.SetValueChangedTrigger(intervalInput, eTriggerType.Immediate, 'Ļ', 'Ų');
			intervalInput.ValueChanged += IntervalInput_ValueChanged;
			ValueEventArgs.SetValueChangedTrigger(PeriodInput, eTriggerType.Immediate, 'á', '¨');
			PeriodInput.ValueChanged += PeriodInput_ValueChanged;
			ApplyButton.Click += ApplyButton_Click;
			StrategyComboBox.SelectedIndexChanged += StrategyComboBox_SelectedIndexChanged;
			filterDataCheckBox.CheckedChanged += FilterDataCheckBox_CheckedChanged;
			DateTime now = DateTime.Now;
			// Both inputs start at today's midnight; UpdateTradingHours treats that exact value as
			// untouched and only then overwrites it with session times when applyDates is false.
			StartDateInput.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, 0);
			EndDateInput.Value = StartDateInput.Value;
			// Each item carries an integer periodicity value. CaptureSelection turns
			// keep-up-to-date off for -3, -2 and 0, and StrategyComboBox_SelectedIndexChanged
			// locks the interval to 1 for 3 through 5.
			StrategyComboBox.Items.Clear();
			beeUI.ComboItem.AddComboItem(StrategyComboBox, miraFen.Resources.frmSelectChart.PromptText(), 0);
			beeUI.ComboItem.AddComboItem(StrategyComboBox, miraFen.Resources.frmSelectChart.HintText(), -2);
			beeUI.ComboItem.AddComboItem(StrategyComboBox, miraFen.Resources.frmSelectChart.ErrorText(), -3);
			beeUI.ComboItem.AddComboItem(StrategyComboBox, miraFen.Resources.frmSelectChart.ButtonText(), 1);
			beeUI.ComboItem.AddComboItem(StrategyComboBox, miraFen.Resources.frmSelectChart.LabelText(), 2);
			beeUI.ComboItem.AddComboItem(StrategyComboBox, miraFen.Resources.frmSelectChart.TooltipText(), 3);
			beeUI.ComboItem.AddComboItem(StrategyComboBox, miraFen.Resources.frmSelectChart.NoteText(), 4);
			beeUI.ComboItem.AddComboItem(StrategyComboBox, miraFen.Resources.frmSelectChart.MessageText(), 5);
		}

		public string DisplayText
		{
			get { return symbolLabel.Text; }
		}

		public SymbolSelection SelectedSymbol
		{
			// The chosen symbol lives in ApplyButton.Tag, so this is null until a symbol is
			// applied, or if Tag holds another type.
			get { return ApplyButton.Tag as SymbolSelection; }
		}

		public Periodicity SelectedPeriodicity
		{
			get { return (Periodicity)miraFen.Resources.frmOptimizeParameter.ReadComboValue(StrategyComboBox, -1, 781, 779); }
		}

		public int Interval
		{
			get { return intervalInput.Value; }
		}

		public int BarsCount
		{
			get { return PeriodInput.Value; }
		}

		/// <summary>
		/// A null pair is ignored. The change handler is called directly so dependent controls
		/// update even when the index did not change; for periodicities 3 to 5 it resets the
		/// interval just set to 1.
		/// </summary>
		public void ApplyPeriodicityPair(PeriodicityPair pair)
		{
			if (pair == null)
			{
				return;
			}
			OptimizationProgressPanel.ApplyComboItem(StrategyComboBox, (int)pair.Periodicity, 729, 721);
			intervalInput.Value = pair.Interval;
			StrategyComboBox_SelectedIndexChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Returns without touching any control when the chart, its StockChartX1 or its
		/// ChartSelection is null. Dates are copied only when the selection filters data; otherwise
		/// they keep today's midnight.
		/// </summary>
		public void LoadFromChart(miraFen.ctlChart chart)
		{
			StockChartControl stockChart = chart == null ? null : chart.StockChartX1;
			if (stockChart == null)
			{
				return;
			}
			SelectedChart = chart?.ChartSelection;
			if (SelectedChart == null)
			{
				return;
			}
			OptimizationProgressPanel.ApplyComboItem(StrategyComboBox, (int)SelectedChart.Periodicity, 468, 476);
			intervalInput.Value = SelectedChart.Interval;
			PeriodInput.Value = SelectedChart.BarsCount;
			filterDataCheckBox.Checked = SelectedChart.FilterData;
			if (filterDataCheckBox.Checked)
			{
				StartDateInput.Value = SelectedChart.FilterDataFrom;
				EndDateInput.Value = SelectedChart.FilterDataTo;
			}
			// For price styles that fail this check, the periodicity and interval controls are
			// locked to what the selection holds.
			if (!ChartSettingsPanel2.IsPriceStyleValid(chart.StockChartX1.PriceStyle, '̕', '͖'))
			{
				StrategyComboBox.Enabled = false;
				intervalInput.Enabled = false;
				DescriptionLabel.Enabled = false;
				StatusLabel.Enabled = false;
			}
			// A negative minimum means none applies. Otherwise the bar count is raised to at least
			// the minimum before MinValue is set; for example, a minimum of 500 with a current 250
			// gives 500.
			int minBarsCount = OptimizationEstimateControl.GetMinBarsCount(chart.StockChartX1.PriceStyle, 822, '̻');
			if (minBarsCount >= 0)
			{
				int barsCount = Math.Max(minBarsCount, PeriodInput.Value);
				PeriodInput.Value = barsCount;
				PeriodInput.MinValue = minBarsCount;
			}
			ApplySymbolSelection(chart.SymbolSelection);
			// Called with null arguments only to bring the date controls' enabled state in line
			// with the checkbox just loaded.
			FilterDataCheckBox_CheckedChanged(null, null);
			// applyDates is false, so session times replace only dates still at today's midnight
			// and leave loaded filter times alone.
			RequestTradingHours(SelectedChart?.SymbolSelection, false);
		}

		/// <summary>
		/// For an invalid style the style's own periodicity pair is applied first, and the controls
		/// are disabled afterwards, because the change handler run by ApplyPeriodicityPair can
		/// re-enable intervalInput and StatusLabel.
		/// </summary>
		public void ApplyPriceStyle(PriceStyleEnum priceStyle)
		{
			if (!ChartSettingsPanel2.IsPriceStyleValid(priceStyle, '̕', '͖'))
			{
				var periodicityPair = OptimizationProgressPanel.GetPeriodicity(priceStyle, '\u038D', 989);
				if (periodicityPair != null)
				{
					ApplyPeriodicityPair(periodicityPair);
				}
				StrategyComboBox.Enabled = false;
				intervalInput.Enabled = false;
				DescriptionLabel.Enabled = false;
				StatusLabel.Enabled = false;
			}
			int minBarsCount = OptimizationEstimateControl.GetMinBarsCount(priceStyle, 1014, 'ϻ');
			if (minBarsCount >= 0)
			{
				int barsCount = Math.Max(minBarsCount, PeriodInput.Value);
				PeriodInput.Value = barsCount;
				PeriodInput.MinValue = minBarsCount;
			}
		}

		/// <summary>
		/// False from the moment RequestTradingHours starts until the result is applied or the
		/// delayed action fires.
		/// </summary>
		public bool IsSettingsReady()
		{
			return Volatile.Read(ref Initialized);
		}

		/// <summary>
		/// Returns false for a null selection or a null symbol. Otherwise a copy is overwritten
		/// with the panel's values, and the result is true if the symbols compare unequal or the
		/// historical request IDs differ.
		/// </summary>
		public bool IsSelectionChanged(ChartSelection selection)
		{
			if (selection == null)
			{
				return false;
			}
			if (selection.SymbolSelection == null)
			{
				return false;
			}
			var current = new ChartSelection(selection);
			CaptureSelection(current);
			// The non-short-circuit | evaluates both comparisons; either difference alone makes
			// the result true.
			return OptimizationEstimateControl.CompareSymbolSelections(selection.SymbolSelection, current.SymbolSelection, 'ˇ', '˰') != 0
				| current.GetHistoricalRequestID() != selection.GetHistoricalRequestID();
		}

		/// <summary>
		/// A null selection is ignored. UseVolume and DatafeedTradingHours are always reset to
		/// false before the history control, if any, applies its own values.
		/// </summary>
		public void CaptureSelection(ChartSelection selection)
		{
			if (selection == null)
			{
				return;
			}
			selection.SymbolSelection = SelectedSymbol;
			selection.Periodicity = SelectedPeriodicity;
			selection.Interval = Interval;
			selection.BarsCount = BarsCount;
			selection.UseVolume = false;
			selection.DatafeedTradingHours = false;
			int periodicity = (int)selection.Periodicity;
			if (periodicity == -3 || periodicity == -2 || periodicity == 0)
			{
				selection.DatafeedKeepUpToDate = false;
				selection.DatafeedTradingHours = false;
			}
			if (HistoryParameters != null)
			{
				miraFen.beeAnalyzerDialogManager.ApplyHistoryParameters(HistoryParameters, selection, 93, ')');
			}
			// Keeping data up to date excludes the time filter, so FilterData is forced off and
			// the dates are left as they were.
			if (selection.DatafeedKeepUpToDate)
			{
				selection.FilterData = false;
				return;
			}
			selection.FilterData = filterDataCheckBox.Checked;
			if (!filterDataCheckBox.Checked)
			{
				return;
			}
			// Only hour and minute come from the inputs; the date is always today's, whatever day
			// the inputs show.
			DateTime now = DateTime.Now;
			selection.FilterDataFrom = new DateTime(now.Year, now.Month, now.Day, StartDateInput.Value.Hour, StartDateInput.Value.Minute, 0, 0);
			selection.FilterDataTo = new DateTime(now.Year, now.Month, now.Day, EndDateInput.Value.Hour, EndDateInput.Value.Minute, 0, 0);
			// An end before the start is read as an overnight session: 22:00 to 06:00 becomes
			// today 22:00 to tomorrow 06:00. Equal times stay on the same day.
			if (selection.FilterDataTo < selection.FilterDataFrom)
			{
				selection.FilterDataTo = selection.FilterDataTo.AddDays(1d);
			}
		}

		/// <summary>
		/// Index 1 focuses the symbol button, 2 and 3 both focus the periodicity combo, and any
		/// other value does nothing.
		/// </summary>
		public void FocusControl(int index)
		{
			switch (index)
			{
				case 1:
					ApplyButton.Focus();
					break;
				case 2:
					StrategyComboBox.Focus();
					break;
				case 3:
					StrategyComboBox.Focus();
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Private Methods

		/// <summary>
		/// The old history control is always removed first. With a symbol, its feed's control is
		/// shown. With null, the default feed's default bar count, if a default feed exists, is put
		/// in PeriodInput.
		/// </summary>
		private void ApplySymbolSelection(SymbolSelection symbol)
		{
			ApplyButton.Tag = symbol;
			symbolLabel.Text = symbol != null ? StrategySettingsDialog.GetSymbolName(symbol, 'ɏ', 582) : null;
			RemoveHistoryParameters();
			if (symbol != null)
			{
				ShowHistoryParameters(StrategyOrderPanel.FindDataFeed(symbol, 876, 890));
				return;
			}
			var defaultDataFeed = DataManager.GetDefaultDataFeed();
			if (defaultDataFeed != null)
			{
				PeriodInput.Value = defaultDataFeed.CONFIG.HistoryDefaultBarsCount;
			}
		}

		/// <summary>
		/// Periodicities 3 to 5 force an interval of 1 and turn off and disable the date filter.
		/// Other values re-enable the interval and checkbox but leave the date inputs to
		/// FilterDataCheckBox_CheckedChanged.
		/// </summary>
		private void StrategyComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			var periodicity = (Periodicity)miraFen.Resources.frmOptimizeParameter.ReadComboValue(StrategyComboBox, 3, 831, 825);
			int periodicityValue = (int)periodicity;
			if (periodicityValue >= 3 && periodicityValue <= 5)
			{
				intervalInput.Value = 1;
				intervalInput.Enabled = false;
				StatusLabel.Enabled = false;
				NotesLabel.Enabled = false;
				fromLabel.Enabled = false;
				toLabel.Enabled = false;
				filterDataCheckBox.Enabled = false;
				filterDataCheckBox.Checked = false;
				StartDateInput.Enabled = false;
				EndDateInput.Enabled = false;
			}
			else
			{
				intervalInput.Enabled = true;
				StatusLabel.Enabled = true;
				NotesLabel.Enabled = true;
				filterDataCheckBox.Enabled = true;
			}
			// The hosted control receives the final interval, which is 1 after the forced branch.
			HistoryParameters?.OnTimeframeChanged(periodicity, intervalInput.Value);
		}

		/// <summary>
		/// Only the first symbol the user picks is used; cancelling, an empty result or a null
		/// entry leaves everything unchanged.
		/// </summary>
		private void ApplyButton_Click(object sender, EventArgs e)
		{
			var dataFeed = BarGridForm.FindDataFeed(SelectedChart, 421, 505);
			if (dataFeed == null)
			{
				return;
			}
			var currentSymbol = ApplyButton?.Tag as SymbolSelection;
			var symbols = dataFeed.SelectSymbols(SymbolSelectionFlags.None, currentSymbol, null);
			if (symbols == null || symbols.Count < 1)
			{
				return;
			}
			SymbolSelection symbol = symbols[0];
			if (symbol == null)
			{
				return;
			}
			// A symbol that cannot have a historical chart shows an error and the previous symbol
			// stays in place.
			if (!symbol.CanHaveHistoricalChart)
			{
				ChartOptionsPanel.ShowTaskErrorForm<IWin32Window, string, string>(miraFen.Resources.Common.GetLocalizedText2(), miraFen.Resources.Common.GetLocalizedText1(), true, null, 'Œ', 346);
				return;
			}
			ApplyButton.Tag = symbol;
			symbolLabel.Text = HeikinAshiStyleEditor.GetSymbolName(symbol, 144, 163);
			// applyDates is true here, so the session times overwrite both date inputs whatever
			// they hold.
			RequestTradingHours(symbol, true);
			ShowHistoryParameters(dataFeed);
			SettingsChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// While the hosted control is enabled and reports keep-up-to-date, the date controls keep
		/// their current enabled state.
		/// </summary>
		private void FilterDataCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (HistoryParameters != null && HistoryParameters.Enabled && PointAndFigureSettingsPanel.GetKeepUpToDate(HistoryParameters, 295, 263))
			{
				return;
			}
			fromLabel.Enabled = filterDataCheckBox.Checked;
			toLabel.Enabled = filterDataCheckBox.Checked;
			StartDateInput.Enabled = filterDataCheckBox.Checked;
			EndDateInput.Enabled = filterDataCheckBox.Checked;
		}

		/// <summary>
		/// Reverses ShowHistoryParameters. For example, a row height of 86.4 rounds to 86, so the
		/// panel shrinks by 86 and HeightChanged receives -86, while DisplayPanel's row returns to
		/// 110.
		/// </summary>
		private void RemoveHistoryParameters()
		{
			if (HistoryParameters == null)
			{
				return;
			}
			SideLayoutPanel.Controls.Remove(HistoryParameters);
			HistoryParameters.Dispose();
			HistoryParameters = null;
			DisplayPanel.Text = miraFen.Resources.frmSelectChart.TitleText();
			float height = SideLayoutPanel.RowStyles[0].Height;
			SideLayoutPanel.RowStyles[0].Height = 0f;
			MainLayoutPanel.RowStyles[2].Height = 110f;
			int delta = (int)Math.Round((double)height);
			ClientSize = new Size(ClientSize.Width, ClientSize.Height - delta);
			HeightChanged?.Invoke(this, -delta);
		}

		/// <summary>
		/// Any current control is removed first; a null feed or a feed with no control leaves the
		/// panel without one.
		/// </summary>
		private void ShowHistoryParameters(IDataFeed dataFeed)
		{
			if (HistoryParameters != null)
			{
				RemoveHistoryParameters();
			}
			HistoryParameters = dataFeed != null ? dataFeed.GetHistoryParametersControl() : null;
			if (HistoryParameters == null)
			{
				return;
			}
			miraFen.Resources.CtlPriceSyleTPOOther.AddParametersChangedHandler(HistoryParameters, new EventHandler(HistoryParameters_Changed), '˟', 'ʢ');
			DisplayPanel.Text = miraFen.Resources.frmSelectChart.WarningText();
			// The height is read before docking so that the control's own height, not the layout
			// cell's, sizes the rows. A 120 pixel control makes DisplayPanel's row 230 and raises
			// HeightChanged with +120.
			float height = HistoryParameters.Height;
			HistoryParameters.Dock = DockStyle.Fill;
			SideLayoutPanel.Controls.Add(HistoryParameters, 0, 0);
			SideLayoutPanel.SetColumnSpan(HistoryParameters, 2);
			StrategyOrderPanel.DisplayChartParameters(HistoryParameters, SelectedChart, 322, 'Ĉ');
			SideLayoutPanel.RowStyles[0].Height = height;
			MainLayoutPanel.RowStyles[2].Height = 110f + height;
			int delta = (int)Math.Round((double)height);
			ClientSize = new Size(ClientSize.Width, ClientSize.Height + delta);
			HeightChanged?.Invoke(this, delta);
		}

		/// <summary>
		/// Runs on the UI thread, and the finally block always sets Initialized back to true, even
		/// when the panel is disposed or an exception escapes.
		/// </summary>
		private void UpdateTradingHours(bool hasTradingHours, bool isSessionOpen, string description, DateTime sessionStart, DateTime sessionEnd, bool applyDates)
		{
			try
			{
				if (IsDisposed)
				{
					return;
				}
				if (hasTradingHours)
				{
					if (string.IsNullOrEmpty(description))
					{
						hoursValueLabel.Text = miraFen.Resources.Common.GetLocalizedText4();
					}
					else
					{
						hoursValueLabel.Text = description;
					}
					if (isSessionOpen)
					{
						sessionStatusLabel.Text = miraFen.Resources.Common.GetLocalizedText5();
						sessionStatusLabel.ForeColor = string.IsNullOrEmpty(description) ? AccentColor : BorderColor;
					}
					else
					{
						sessionStatusLabel.ForeColor = HeaderColor;
						sessionStatusLabel.Text = miraFen.Resources.Common.GetLocalizedText8();
					}
					DateTime now = DateTime.Now;
					dateValueLabel.Text = now.ToString(ValueEventArgs.DecodeString(3, 1311279778, null, 22));
					UnitsLabel.ForeColor = sessionStatusLabel.ForeColor;
					dateValueLabel.ForeColor = sessionStatusLabel.ForeColor;
					EndLabel.ForeColor = sessionStatusLabel.ForeColor;
					hoursValueLabel.ForeColor = sessionStatusLabel.ForeColor;
					hoursValueLabel.Visible = true;
					UnitsLabel.Visible = true;
					dateValueLabel.Visible = true;
					EndLabel.Visible = true;
					sessionStatusLabel.Visible = true;
					// DateTime.MinValue means no time was supplied, and that input is never
					// overwritten.
					if (applyDates)
					{
						if (sessionStart != DateTime.MinValue)
						{
							StartDateInput.Value = sessionStart;
						}
						if (sessionEnd != DateTime.MinValue)
						{
							EndDateInput.Value = sessionEnd;
						}
					}
					else
					{
						DateTime today = DateTime.Now;
						var midnight = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0, 0);
						// A date input replaced here must still equal today's midnight exactly, so
						// a time the user has changed is kept.
						if (sessionStart != DateTime.MinValue && StartDateInput.Value == midnight)
						{
							StartDateInput.Value = sessionStart;
						}
						if (sessionEnd != DateTime.MinValue && EndDateInput.Value == midnight)
						{
							EndDateInput.Value = sessionEnd;
						}
					}
				}
				else
				{
					hoursValueLabel.Visible = false;
					UnitsLabel.Visible = false;
					dateValueLabel.Visible = false;
					EndLabel.Visible = false;
					sessionStatusLabel.ForeColor = AccentColor;
					sessionStatusLabel.Text = miraFen.Resources.Common.GetLocalizedText3();
					sessionStatusLabel.Visible = true;
				}
			}
			finally
			{
				Volatile.Write(ref Initialized, true);
			}
		}

		/// <summary>
		/// Each request gets its own handler. A null symbol updates at once with no hours, which
		/// sets Initialized back to true before this method returns.
		/// </summary>
		private void RequestTradingHours(SymbolSelection symbol, bool applyDates)
		{
			var handler = new TradingHoursHandler();
			handler.Owner = this;
			handler.ShowHistory = applyDates;
			Volatile.Write(ref Initialized, false);
			if (symbol == null)
			{
				UpdateTradingHours(false, false, string.Empty, DateTime.MinValue, DateTime.MinValue, handler.ShowHistory);
			}
			else
			{
				symbol.GetTradingHours(DateTime.Now, new Action<TimeSpan, TimeSpan, bool>(handler.OnTradingHoursReceived));
			}
			// The delayed action marks the panel ready even if the trading-hours callback never
			// arrives.
			calneVo.DelayedActions.AddAction(10000, new Action(handler.DelayedUpdate));
		}

		/// <summary>
		/// Builds the control tree: RangePanel sits in row 1 of MainLayoutPanel, DisplayPanel in
		/// row 2 and OptionsPanel in row 3. Row 0 of SideLayoutPanel stays empty; the history
		/// control methods resize these rows.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartSettingsPanel));
			MainLayoutPanel = new beeTableLayoutPanel();
			OptionsPanel = new GroupPanel();
			tradingHoursLayout = new beeTableLayoutPanel();
			hoursValueLabel = new Label();
			EndLabel = new Label();
			dateValueLabel = new Label();
			UnitsLabel = new Label();
			sessionStatusLabel = new Label();
			DisplayPanel = new GroupPanel();
			SideLayoutPanel = new beeTableLayoutPanel();
			filterDataCheckBox = new CheckBoxX();
			toLabel = new Label();
			fromLabel = new Label();
			NotesLabel = new Label();
			StartDateInput = new DateTimeInput();
			EndDateInput = new DateTimeInput();
			RangePanel = new GroupPanel();
			FooterLayoutPanel = new beeTableLayoutPanel();
			PeriodInput = new IntegerInput();
			TitleLabel = new Label();
			intervalInput = new IntegerInput();
			StatusLabel = new Label();
			StrategyComboBox = new ComboBoxEx();
			DescriptionLabel = new Label();
			symbolLabel = new Label();
			NameLabel = new Label();
			ApplyButton = new ButtonX();
			StartLabel = new Label();
			containerPanel = new PanelEx();
			MainLayoutPanel.SuspendLayout();
			OptionsPanel.SuspendLayout();
			tradingHoursLayout.SuspendLayout();
			DisplayPanel.SuspendLayout();
			SideLayoutPanel.SuspendLayout();
			((ISupportInitialize)StartDateInput).BeginInit();
			((ISupportInitialize)EndDateInput).BeginInit();
			RangePanel.SuspendLayout();
			FooterLayoutPanel.SuspendLayout();
			((ISupportInitialize)PeriodInput).BeginInit();
			((ISupportInitialize)intervalInput).BeginInit();
			containerPanel.SuspendLayout();
			SuspendLayout();
			// 
			// MainLayoutPanel
			// 
			MainLayoutPanel.BackColor = Color.Transparent;
			resources.ApplyResources(MainLayoutPanel, miraFen.Resources.frmOptimizeParameter.DecodeString(4, 403852676, 5));
			MainLayoutPanel.Controls.Add(OptionsPanel, 0, 3);
			MainLayoutPanel.Controls.Add(DisplayPanel, 0, 2);
			MainLayoutPanel.Controls.Add(RangePanel, 0, 1);
			MainLayoutPanel.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(4, 403852672, 1);
			// 
			// OptionsPanel
			// 
			OptionsPanel.BackColor = Color.Transparent;
			OptionsPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			OptionsPanel.Controls.Add(tradingHoursLayout);
			OptionsPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(OptionsPanel, ChartStyleOptions.DecodeString(1035087252, 1, '6'));
			OptionsPanel.Name = ChartStyleOptions.DecodeString(1035087254, 3, '\u0085');
			OptionsPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			OptionsPanel.Style.BackColorGradientAngle = 90;
			OptionsPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			OptionsPanel.Style.BorderBottom = eStyleBorderType.Solid;
			OptionsPanel.Style.BorderBottomWidth = 1;
			OptionsPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			OptionsPanel.Style.BorderLeft = eStyleBorderType.Solid;
			OptionsPanel.Style.BorderLeftWidth = 1;
			OptionsPanel.Style.BorderRight = eStyleBorderType.Solid;
			OptionsPanel.Style.BorderRightWidth = 1;
			OptionsPanel.Style.BorderTop = eStyleBorderType.Solid;
			OptionsPanel.Style.BorderTopWidth = 1;
			OptionsPanel.Style.CornerDiameter = 4;
			OptionsPanel.Style.CornerType = eCornerType.Rounded;
			OptionsPanel.Style.TextAlignment = eStyleTextAlignment.Center;
			OptionsPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			OptionsPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
			OptionsPanel.StyleMouseDown.CornerType = eCornerType.Square;
			OptionsPanel.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// tradingHoursLayout
			// 
			resources.ApplyResources(tradingHoursLayout, OptimizeParameterForm.DecodeText(5, 733481383, typeof(miraFen.ctlChart.PendingAction2)));
			tradingHoursLayout.Controls.Add(hoursValueLabel, 1, 2);
			tradingHoursLayout.Controls.Add(EndLabel, 0, 2);
			tradingHoursLayout.Controls.Add(dateValueLabel, 1, 1);
			tradingHoursLayout.Controls.Add(UnitsLabel, 0, 1);
			tradingHoursLayout.Controls.Add(sessionStatusLabel, 0, 0);
			tradingHoursLayout.Name = OptimizeParameterForm.DecodeText(0, 733481378, typeof(ChartSettingsPanel.TradingHoursHandler));
			// 
			// hoursValueLabel
			// 
			resources.ApplyResources(hoursValueLabel, VolumeOverlayPanel.DecodeString(1340935552, '\u009C', 7));
			hoursValueLabel.Name = VolumeOverlayPanel.DecodeString(1340935556, '\u009D', 3);
			// 
			// EndLabel
			// 
			resources.ApplyResources(EndLabel, VolumeOverlayPanel.DecodeString(1340935458, '\u0091', 0));
			EndLabel.Name = VolumeOverlayPanel.DecodeString(1340935460, '¹', 6);
			// 
			// dateValueLabel
			// 
			resources.ApplyResources(dateValueLabel, OptimizeParameterForm.DecodeText(7, 733481390, typeof(DoubleInputPanel)));
			dateValueLabel.Name = OptimizeParameterForm.DecodeText(4, 733481389, typeof(CharTables));
			// 
			// UnitsLabel
			// 
			resources.ApplyResources(UnitsLabel, miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175794, typeof(VolumeOverlayPanel)));
			UnitsLabel.Name = miraFen.Resources.ctlChartRibbon.DecodeString(7, 1405175798, typeof(ChartSettingsPanel.TradingHoursHandler));
			// 
			// sessionStatusLabel
			// 
			resources.ApplyResources(sessionStatusLabel, OptimizeParameterForm.DecodeText(5, 733481385, typeof(BacktestController.ValueCapture)));
			tradingHoursLayout.SetColumnSpan(sessionStatusLabel, 2);
			sessionStatusLabel.Name = OptimizeParameterForm.DecodeText(4, 733481384, typeof(miraFen.ctlChart.PanelDataHolder));
			// 
			// DisplayPanel
			// 
			DisplayPanel.BackColor = Color.Transparent;
			DisplayPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			DisplayPanel.Controls.Add(SideLayoutPanel);
			DisplayPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(DisplayPanel, AreaStyleEditor.DecodeString(608904393, 4, '\u0090'));
			DisplayPanel.Name = AreaStyleEditor.DecodeString(608904395, 6, 'ä');
			DisplayPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			DisplayPanel.Style.BackColorGradientAngle = 90;
			DisplayPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			DisplayPanel.Style.BorderBottom = eStyleBorderType.Solid;
			DisplayPanel.Style.BorderBottomWidth = 1;
			DisplayPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			DisplayPanel.Style.BorderLeft = eStyleBorderType.Solid;
			DisplayPanel.Style.BorderLeftWidth = 1;
			DisplayPanel.Style.BorderRight = eStyleBorderType.Solid;
			DisplayPanel.Style.BorderRightWidth = 1;
			DisplayPanel.Style.BorderTop = eStyleBorderType.Solid;
			DisplayPanel.Style.BorderTopWidth = 1;
			DisplayPanel.Style.CornerDiameter = 4;
			DisplayPanel.Style.CornerType = eCornerType.Rounded;
			DisplayPanel.Style.TextAlignment = eStyleTextAlignment.Center;
			DisplayPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			DisplayPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
			DisplayPanel.StyleMouseDown.CornerType = eCornerType.Square;
			DisplayPanel.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// SideLayoutPanel
			// 
			resources.ApplyResources(SideLayoutPanel, miraFen.Resources.frmOptimizeParameter.DecodeString(2, 403852680, 4));
			SideLayoutPanel.Controls.Add(filterDataCheckBox, 1, 1);
			SideLayoutPanel.Controls.Add(toLabel, 0, 3);
			SideLayoutPanel.Controls.Add(fromLabel, 0, 2);
			SideLayoutPanel.Controls.Add(NotesLabel, 0, 1);
			SideLayoutPanel.Controls.Add(StartDateInput, 1, 2);
			SideLayoutPanel.Controls.Add(EndDateInput, 1, 3);
			SideLayoutPanel.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(6, 403852686, 2);
			// 
			// filterDataCheckBox
			// 
			filterDataCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(filterDataCheckBox, miraFen.Resources.frmOptimizeParameter.DecodeString(26, 403852675, 8));
			filterDataCheckBox.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(17, 403852680, 3);
			filterDataCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// toLabel
			// 
			resources.ApplyResources(toLabel, ValueEventArgs.DecodeString(8, 1311280777, null, 17));
			toLabel.Name = ValueEventArgs.DecodeString(0, 1311280769, null, 16);
			// 
			// fromLabel
			// 
			resources.ApplyResources(fromLabel, OptimizeParameterForm.DecodeText(8, 733481358, typeof(StrategySettingsPanel)));
			fromLabel.Name = OptimizeParameterForm.DecodeText(8, 733481358, typeof(miraFen.ctlChart.PanelDataHolder));
			// 
			// NotesLabel
			// 
			resources.ApplyResources(NotesLabel, ValueEventArgs.DecodeString(3, 1311280777, null, 20));
			NotesLabel.Name = ValueEventArgs.DecodeString(7, 1311280781, null, 31);
			// 
			// StartDateInput
			// 
			StartDateInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904262, 5, '5');
			StartDateInput.BackgroundStyle.CornerType = eCornerType.Square;
			StartDateInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
			resources.ApplyResources(StartDateInput, ChartStyleOptions.DecodeString(1035087253, 7, '6'));
			StartDateInput.Format = eDateTimePickerFormat.Custom;
			StartDateInput.IsPopupCalendarOpen = false;
			StartDateInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			StartDateInput.MonthCalendar.CalendarDimensions = new Size(1, 1);
			StartDateInput.MonthCalendar.ClearButtonVisible = true;
			StartDateInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			StartDateInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			StartDateInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			StartDateInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			StartDateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			StartDateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			StartDateInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			StartDateInput.MonthCalendar.DisplayMonth = new DateTime(2018, 4, 1, 0, 0, 0, 0);
			StartDateInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
			StartDateInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			StartDateInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			StartDateInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			StartDateInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			StartDateInput.MonthCalendar.TodayButtonVisible = true;
			StartDateInput.Name = ChartStyleOptions.DecodeString(1035087249, 3, 'Â');
			StartDateInput.ShowUpDown = true;
			StartDateInput.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// EndDateInput
			// 
			EndDateInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904267, 8, 'X');
			EndDateInput.BackgroundStyle.CornerType = eCornerType.Square;
			EndDateInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
			resources.ApplyResources(EndDateInput, miraFen.Resources.ctlChartRibbon.DecodeString(4, 1405175754, typeof(VolumeOverlayPanel)));
			EndDateInput.Format = eDateTimePickerFormat.Custom;
			EndDateInput.IsPopupCalendarOpen = false;
			EndDateInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			EndDateInput.MonthCalendar.CalendarDimensions = new Size(1, 1);
			EndDateInput.MonthCalendar.ClearButtonVisible = true;
			EndDateInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			EndDateInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			EndDateInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			EndDateInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			EndDateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			EndDateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			EndDateInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			EndDateInput.MonthCalendar.DisplayMonth = new DateTime(2018, 4, 1, 0, 0, 0, 0);
			EndDateInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
			EndDateInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			EndDateInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			EndDateInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			EndDateInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			EndDateInput.MonthCalendar.TodayButtonVisible = true;
			EndDateInput.Name = miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175758, typeof(miraFen.ctlChart.ChartPriceState));
			EndDateInput.ShowUpDown = true;
			EndDateInput.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// RangePanel
			// 
			RangePanel.BackColor = Color.White;
			RangePanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			RangePanel.Controls.Add(FooterLayoutPanel);
			RangePanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(RangePanel, ChartStyleOptions.DecodeString(1035087239, 8, '\u0088'));
			RangePanel.Name = ChartStyleOptions.DecodeString(1035087246, 1, 'ï');
			RangePanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			RangePanel.Style.BackColorGradientAngle = 90;
			RangePanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			RangePanel.Style.BorderBottom = eStyleBorderType.Solid;
			RangePanel.Style.BorderBottomWidth = 1;
			RangePanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			RangePanel.Style.BorderLeft = eStyleBorderType.Solid;
			RangePanel.Style.BorderLeftWidth = 1;
			RangePanel.Style.BorderRight = eStyleBorderType.Solid;
			RangePanel.Style.BorderRightWidth = 1;
			RangePanel.Style.BorderTop = eStyleBorderType.Solid;
			RangePanel.Style.BorderTopWidth = 1;
			RangePanel.Style.CornerDiameter = 4;
			RangePanel.Style.CornerType = eCornerType.Rounded;
			RangePanel.Style.TextAlignment = eStyleTextAlignment.Center;
			RangePanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			RangePanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
			RangePanel.StyleMouseDown.CornerType = eCornerType.Square;
			RangePanel.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// FooterLayoutPanel
			// 
			resources.ApplyResources(FooterLayoutPanel, AreaStyleEditor.DecodeString(608904412, 2, '\u0094'));
			FooterLayoutPanel.Controls.Add(PeriodInput, 1, 4);
			FooterLayoutPanel.Controls.Add(TitleLabel, 0, 4);
			FooterLayoutPanel.Controls.Add(intervalInput, 1, 3);
			FooterLayoutPanel.Controls.Add(StatusLabel, 0, 3);
			FooterLayoutPanel.Controls.Add(StrategyComboBox, 1, 2);
			FooterLayoutPanel.Controls.Add(DescriptionLabel, 0, 2);
			FooterLayoutPanel.Controls.Add(symbolLabel, 1, 1);
			FooterLayoutPanel.Controls.Add(NameLabel, 0, 1);
			FooterLayoutPanel.Controls.Add(ApplyButton, 1, 0);
			FooterLayoutPanel.Controls.Add(StartLabel, 0, 0);
			FooterLayoutPanel.Name = AreaStyleEditor.DecodeString(608904408, 6, '\u000B');
			// 
			// PeriodInput
			// 
			PeriodInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904257, 2, 'ó');
			PeriodInput.BackgroundStyle.CornerType = eCornerType.Square;
			PeriodInput.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(PeriodInput, OptimizeParameterForm.DecodeText(8, 733481399, typeof(ImbalanceStyleEditor.MarkupLinkOpener)));
			PeriodInput.MinValue = 1;
			PeriodInput.Name = OptimizeParameterForm.DecodeText(7, 733481400, typeof(BacktestController.OptimizationJob));
			PeriodInput.ShowUpDown = true;
			PeriodInput.Value = 250;
			// 
			// TitleLabel
			// 
			resources.ApplyResources(TitleLabel, OptimizeParameterForm.DecodeText(5, 733481352, typeof(miraFen.ctlChart.OrderCallbackState)));
			TitleLabel.Name = OptimizeParameterForm.DecodeText(2, 733481359, typeof(StrategyRunner.ChartTimeHelpers));
			// 
			// intervalInput
			// 
			intervalInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904260, 7, 'ì');
			intervalInput.BackgroundStyle.CornerType = eCornerType.Square;
			intervalInput.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(intervalInput, StrategySettingsDialog.DecodeString(null, 223099350, 6));
			intervalInput.MinValue = 1;
			intervalInput.Name = StrategySettingsDialog.DecodeString(null, 223099350, 6);
			intervalInput.ShowUpDown = true;
			intervalInput.Value = 15;
			// 
			// StatusLabel
			// 
			resources.ApplyResources(StatusLabel, miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175753, typeof(ChartSettingsPanel3.ValueChangedHandler)));
			StatusLabel.Name = miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175753, typeof(miraFen.ctlChart.PanelListFallback));
			// 
			// StrategyComboBox
			// 
			StrategyComboBox.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(6, 403852733, 7);
			resources.ApplyResources(StrategyComboBox, miraFen.Resources.chartSignal.DecodeString('\u0001', 0L, 1604655631, 7));
			StrategyComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			StrategyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			StrategyComboBox.FormattingEnabled = true;
			StrategyComboBox.Name = miraFen.Resources.chartSignal.DecodeString('|', 13L, 1604655624, 0);
			StrategyComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// DescriptionLabel
			// 
			resources.ApplyResources(DescriptionLabel, ValueEventArgs.DecodeString(5, 1311280794, null, 14));
			DescriptionLabel.Name = ValueEventArgs.DecodeString(3, 1311280796, null, 1);
			// 
			// symbolLabel
			// 
			resources.ApplyResources(symbolLabel, miraFen.Resources.chartSignal.DecodeStringFromTable(7, 132091750, 'Á'));
			symbolLabel.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(7, 132091750, 'Ì');
			// 
			// NameLabel
			// 
			resources.ApplyResources(NameLabel, miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175750, typeof(miraFen.Resources.ctlSidebarAlerts)));
			NameLabel.Name = miraFen.Resources.ctlChartRibbon.DecodeString(1, 1405175745, typeof(ChartSettingsHelper));
			// 
			// ApplyButton
			// 
			ApplyButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(ApplyButton, AreaStyleEditor.DecodeString(608904446, 3, '%'));
			ApplyButton.Name = AreaStyleEditor.DecodeString(608904444, 1, 'æ');
			// 
			// StartLabel
			// 
			resources.ApplyResources(StartLabel, miraFen.Resources.chartSignal.DecodeStringFromTable(0, 132091750, '1'));
			StartLabel.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(1, 132091751, ' ');
			// 
			// containerPanel
			// 
			containerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			containerPanel.Controls.Add(MainLayoutPanel);
			containerPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(containerPanel, OptimizeParameterForm.DecodeText(4, 733481351, typeof(miraFen.ctlChart.CancelAllOrdersHandler)));
			containerPanel.Name = OptimizeParameterForm.DecodeText(2, 733481345, typeof(TpoPriceStyleEditor.StyleChangedHandler));
			containerPanel.Style.Alignment = StringAlignment.Center;
			containerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			containerPanel.Style.Border = eBorderType.SingleLine;
			containerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			containerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			containerPanel.Style.GradientAngle = 90;
			// 
			// ChartSettingsPanel
			// 
			resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(5, 1405175785, typeof(miraFen.ctlChart.MarketOrderContext)));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(containerPanel);
			DoubleBuffered = true;
			Name = OptimizeParameterForm.DecodeText(7, 733481656, typeof(CancelOrderDialog.OcoFeedPair));
			MainLayoutPanel.ResumeLayout(false);
			OptionsPanel.ResumeLayout(false);
			tradingHoursLayout.ResumeLayout(false);
			tradingHoursLayout.PerformLayout();
			DisplayPanel.ResumeLayout(false);
			SideLayoutPanel.ResumeLayout(false);
			SideLayoutPanel.PerformLayout();
			((ISupportInitialize)StartDateInput).EndInit();
			((ISupportInitialize)EndDateInput).EndInit();
			RangePanel.ResumeLayout(false);
			FooterLayoutPanel.ResumeLayout(false);
			FooterLayoutPanel.PerformLayout();
			((ISupportInitialize)PeriodInput).EndInit();
			((ISupportInitialize)intervalInput).EndInit();
			containerPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		private void IntervalInput_ValueChanged(object sender, EventArgs e)
		{
			miraFen.Resources.ctlSidebarBacktest.ResetEditorInputPosition(intervalInput, 981, 'Ϲ');
		}

		private void PeriodInput_ValueChanged(object sender, EventArgs e)
		{
			miraFen.Resources.ctlSidebarBacktest.ResetEditorInputPosition(PeriodInput, 298, 'Ć');
		}

		/// <summary>
		/// A hosted control that keeps data up to date disables the filter checkbox and its label.
		/// The date controls are then re-synced, which FilterDataCheckBox_CheckedChanged skips
		/// while that mode is on.
		/// </summary>
		private void HistoryParameters_Changed(object sender, EventArgs e)
		{
			bool enabled = !PointAndFigureSettingsPanel.GetKeepUpToDate(HistoryParameters, 613, 581);
			NotesLabel.Enabled = enabled;
			filterDataCheckBox.Enabled = enabled;
			FilterDataCheckBox_CheckedChanged(this, EventArgs.Empty);
		}

		#endregion Private Methods

		/// <summary>
		/// Holds one request's panel and applyDates flag. The callback may run off the UI thread,
		/// so results are packed into an UpdateState and marshalled to the panel.
		/// </summary>
		internal sealed class TradingHoursHandler
		{
			public ChartSettingsPanel Owner;
			public bool ShowHistory;

			internal void OnTradingHoursReceived(TimeSpan sessionStart, TimeSpan sessionEnd, bool isSessionOpen)
			{
				var state = new UpdateState();
				state.Parent = this;
				state.Enabled = isSessionOpen;
				// Nothing is marshalled to a disposed or disposing panel, because Invoke would
				// fail there.
				if (Owner.IsDisposed || Owner.Disposing)
				{
					return;
				}
				DateTime now = DateTime.Now;
				// Only the hours and minutes of the session TimeSpans are used, placed on today's
				// date.
				state.FromDate = new DateTime(now.Year, now.Month, now.Day, sessionStart.Hours, sessionStart.Minutes, 0, 0);
				state.ToDate = new DateTime(now.Year, now.Month, now.Day, sessionEnd.Hours, sessionEnd.Minutes, 0, 0);
				state.Description = string.Format(miraFen.Resources.chartSignal.DecodeString('%', 11L, 1604655353, 2), state.FromDate.ToString(ValueEventArgs.DecodeString(8, 1311279785, null, 29)), state.ToDate.ToString(ValueEventArgs.DecodeString(0, 1311279777, null, 18)));
				// Invoke blocks the calling thread until the UI thread has applied the update.
				Owner.Invoke(new MethodInvoker(state.InvokeControlUpdate));
			}

			/// <summary>
			/// The fallback scheduled by RequestTradingHours, setting Initialized back to true
			/// unless the panel is being disposed.
			/// </summary>
			internal void DelayedUpdate()
			{
				if (Owner.IsDisposed || Owner.Disposing)
				{
					return;
				}
				Volatile.Write(ref Owner.Initialized, true);
			}
		}

		/// <summary>
		/// Carries one trading-hours result to the UI thread; Enabled holds whether the session is
		/// open.
		/// </summary>
		internal sealed class UpdateState
		{
			public bool Enabled;
			public string Description;
			public DateTime FromDate;
			public DateTime ToDate;
			public TradingHoursHandler Parent;

			/// <summary>
			/// The panel is checked again because it can be disposed between the callback and the
			/// marshalled call. Trading hours are always reported as present here.
			/// </summary>
			internal void InvokeControlUpdate()
			{
				if (Parent.Owner.IsDisposed)
				{
					return;
				}
				Parent.Owner.UpdateTradingHours(true, Enabled, Description, FromDate, ToDate, Parent.ShowHistory);
			}
		}
	}
}
