/*
 * A settings panel where the user picks a symbol, periodicity, interval, bar count and an optional
 * time-of-day filter for a chart, and these choices are written into a ChartSelection. LoadChart
 * fills the controls from an existing chart, and FillSelection copies them back, with
 * HasSelectionChanged running FillSelection on a copy to compare. Choosing a symbol asks its data
 * feed for an optional history-parameters control; the panel is then resized around that control,
 * and subscribers are told the pixel change. Trading hours are fetched through a callback that is
 * marshalled to the UI thread. The IsReady flag is false while that request is pending.
 */
using calneVo;
using miraFen.Resources;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;


namespace ChartDialogs
{
	sealed class ChartSettingsPanel : UserControl
	{
		/// <summary>
		/// Used for the market-closed status. It and the highlight color are reassigned in the
		/// constructor when the canvas check passes.
		/// </summary>
		readonly Color m_ErrorTextColor;
		readonly Color m_HighlightColor;
		/// <summary>
		/// Cleared by RequestTradingHours and set again when ShowTradingHours finishes or after the
		/// delayed fallback. It is read through Volatile because the trading-hours callback may run
		/// on another thread.
		/// </summary>
		public bool IsReady;
		/// <summary>
		/// Feed-supplied control shown in the first row of sectionHistoricalData. It is null when
		/// no symbol is chosen or the feed returns none.
		/// </summary>
		CtlHistoryParameters ctlHistoryParameters;
		/// <summary>
		/// Delegate list raised after the user picks a symbol with the button. AddTimeframeChanged
		/// and RemoveTimeframeChanged edit it.
		/// </summary>
		EventHandler DatafeedSelected;
		beeTableLayoutPanel sectionAbout;
		Label label_TimeValue;
		beeTableLayoutPanel sectionHistoricalData;
		CheckBoxX checkBoxX_filterData;
		Label label_BarsCount;
		IntegerInput integerInput_Interval;
		Label label_SymbolName;
		Label label_symbol;
		Label label_TradingHours;
		Label label_filterData;
		GroupPanel groupPanel_About;
		PanelEx panelEx_Main;
		GroupPanel groupPanel_HistoricalData;
		DateTimeInput dateTimeAdv_filterDataFrom;
		DateTimeInput dateTimeAdv_filterDataTo;
		/// <summary>
		/// Holds the controls shared with the ControlSet type and the HeightChanged delegate, which
		/// Show/RemoveHistoryParameters raise with the pixel delta.
		/// </summary>
		EquiVolumeShadowForm.ControlSet ui;

		public ChartSettingsPanel() :
	base()
		{
			ui = new EquiVolumeShadowForm.ControlSet();
			m_ErrorTextColor = beeAnalyzerDialogManager.GetErrorColor( 172, 252 );
			ui.NormalTextColor = MainForm.PickStatusColor( 'ƞ', 460 );
			m_HighlightColor = Color.FromArgb( 255, 223, 127 );
			IsReady = true;
			InitializeComponent();
			ObjectStyleEditor.PrepareControl( this, 663, 752 );
			// The handle is forced to exist here because the trading-hours callback calls Invoke,
			// which needs a window handle.
			if( !IsHandleCreated )
			{
				this.CreateHandle();
			}
			_ = base.Handle;
			MetroColorGeneratorParameters colors = EnumHelper.GetMetroColors( 193, 204 );
			// When the value read from the canvas color exceeds 127, all three text colors are
			// replaced by alternatives.
			if( ChartStyleData.ReadColorValue( colors.CanvasColor, 344, 'Ŋ' ) > 127 )
			{
				ui.NormalTextColor = MainForm.PickStatusColor( 'ʛ', 712 );
				m_ErrorTextColor = ctlSidebarAlerts.GetLightErrorColor( 'Ƞ', 'Ʉ' );
				m_HighlightColor = ColorPickerPanel.PickDefaultColor( 646, 749 );
			}
			groupPanel_HistoricalData.BackColor = ctlSidebarStrategy.GetPanelBackColor( 615, 538 );
			ui.ChartGroup.BackColor = ctlSidebarStrategy.GetPanelBackColor( 345, 292 );
			groupPanel_About.BackColor = ctlSidebarStrategy.GetPanelBackColor( 134, 251 );
			ui.MainLayout.BackColor = ctlSidebarStrategy.GetPanelBackColor( 603, 550 );
			ui.ChartLayout.BackColor = ctlSidebarStrategy.GetPanelBackColor( 757, 648 );
			sectionHistoricalData.BackColor = ctlSidebarStrategy.GetPanelBackColor( 422, 475 );
			sectionAbout.BackColor = ctlSidebarStrategy.GetPanelBackColor( 736, 669 );
			label_SymbolName.ForeColor = m_HighlightColor;
			BacktestController.SetTriggerType( integerInput_Interval, eTriggerType.Enter, 'º', 'Ë' );
			ChartStyleForm.AttachInputHandler( integerInput_Interval, new EventHandler( OnIntervalInputTriggered ), 544, 556 );
			BacktestController.SetTriggerType( ui.BarsCountInput, eTriggerType.Enter, '˦', 'ʗ' );
			ChartStyleForm.AttachInputHandler( ui.BarsCountInput, new EventHandler( OnBarsCountInputTriggered ), 239, 227 );
			ui.SymbolButton.Click += OnSymbolButtonClick;
			ObjectPropertiesForm.AttachComboHandler( ui.PeriodicityCombo, new EventHandler( OnPeriodicityChanged ), 937, 'ά' );
			checkBoxX_filterData.CheckedChanged += OnFilterDataChanged;
			ui.PeriodicityCombo.SelectedIndexChanged += OnPeriodicityChanged;
			DateTime now = DateTime.Now;
			// Both pickers start at today's midnight. ShowTradingHours treats that exact value as
			// "not yet set" when deciding whether to overwrite them.
			dateTimeAdv_filterDataFrom.Value = new DateTime( now.Year, now.Month, now.Day, 0, 0, 0, 0 );
			dateTimeAdv_filterDataTo.Value = dateTimeAdv_filterDataFrom.Value;
			// The item values are 0, -2, -3 and 1 to 5. The Periodicity getter and
			// OnPeriodicityChanged cast the stored value directly to the enum.
			ui.PeriodicityCombo.Items.Clear();
			beeUI.ComboItem.AddComboItem( ui.PeriodicityCombo, frmSelectChart.PeriodicityTick(), 0 );
			beeUI.ComboItem.AddComboItem( ui.PeriodicityCombo, frmSelectChart.PeriodicityMinus2(), -2 );
			beeUI.ComboItem.AddComboItem( ui.PeriodicityCombo, frmSelectChart.PeriodicityMinus3(), -3 );
			beeUI.ComboItem.AddComboItem( ui.PeriodicityCombo, frmSelectChart.Periodicity1(), 1 );
			beeUI.ComboItem.AddComboItem( ui.PeriodicityCombo, frmSelectChart.Periodicity2(), 2 );
			beeUI.ComboItem.AddComboItem( ui.PeriodicityCombo, frmSelectChart.Periodicity3(), 3 );
			beeUI.ComboItem.AddComboItem( ui.PeriodicityCombo, frmSelectChart.Periodicity4(), 4 );
			beeUI.ComboItem.AddComboItem( ui.PeriodicityCombo, frmSelectChart.Periodicity5(), 5 );
		}
		public string SymbolName
		{
			get
			{
				return label_SymbolName.Text;
			}
		}
		public SymbolSelection SymbolSelection
		{
			get
			{
				return ui.SymbolButton.Tag as SymbolSelection;
			}
		}
		public Periodicity Periodicity
		{
			get
			{
				return (Periodicity)ColoredAreasForm.ReadComboValue( ui.PeriodicityCombo, -1, 586, 'Ș' );
			}
		}
		public int Interval
		{
			get
			{
				return integerInput_Interval.Value;
			}
		}
		public int BarsCount
		{
			get
			{
				return ui.BarsCountInput.Value;
			}
		}
		/// <summary>
		/// Lock-free add: the current list is read and a combined list is built. The combined list
		/// is swapped in only if the field still holds what was read; otherwise the loop retries
		/// with the value another thread stored.
		/// </summary>
		public void AddTimeframeChanged( EventHandler value )
		{
			EventHandler q;
			EventHandler r;
			EventHandler q1 = DatafeedSelected;
			do
			{
				q = q1;
				r = (EventHandler)Delegate.Combine( q, value );
				q1 = Interlocked.CompareExchange( ref DatafeedSelected, r, q );
			}
			while( (object)q1 != q );
		}
		/// <summary>
		/// Same compare-and-swap retry as the add, using Delegate.Remove, so concurrent removals
		/// never overwrite each other.
		/// </summary>
		public void RemoveTimeframeChanged( EventHandler value )
		{
			EventHandler q;
			EventHandler r;
			EventHandler q1 = DatafeedSelected;
			do
			{
				q = q1;
				r = (EventHandler)Delegate.Remove( q, value );
				q1 = Interlocked.CompareExchange( ref DatafeedSelected, r, q );
			}
			while( (object)q1 != q );
		}
		/// <summary>
		/// Subscribes to ui.HeightChanged, whose int argument is the signed pixel change in panel
		/// height. It uses the same compare-and-swap loop.
		/// </summary>
		public void AddBarsLoaded( EventHandler<int> value )
		{
			EventHandler<int> q;
			EventHandler<int> r;
			EventHandler<int> q1 = ui.HeightChanged;
			do
			{
				q = q1;
				r = (EventHandler<int>)Delegate.Combine( q, value );
				q1 = Interlocked.CompareExchange( ref ui.HeightChanged, r, q );
			}
			while( (object)q1 != q );
		}
		public void RemoveBarsLoaded( EventHandler<int> value )
		{
			EventHandler<int> q;
			EventHandler<int> r;
			EventHandler<int> q1 = ui.HeightChanged;
			do
			{
				q = q1;
				r = (EventHandler<int>)Delegate.Remove( q, value );
				q1 = Interlocked.CompareExchange( ref ui.HeightChanged, r, q );
			}
			while( (object)q1 != q );
		}
		/// <summary>
		/// A null pair is ignored. The handler is called directly after setting the combo and
		/// interval, so dependent enabling and the history control see the new timeframe; for Daily
		/// to Monthly it forces the interval back to 1.
		/// </summary>
		public void ApplyPeriodicity( PeriodicityPair value )
		{
			if( value == null )
			{
				return;
			}
			CtlPriceStyleTPOView.SelectComboValue( ui.PeriodicityCombo, (int)value.Periodicity, 'Ɋ', 544 );
			integerInput_Interval.Value = value.Interval;
			OnPeriodicityChanged( this, EventArgs.Empty );
		}
		/// <summary>
		/// The old history control is always removed first. A non-null symbol then gets its feed's
		/// control. A null symbol instead takes the default feed's default bar count, if such a
		/// feed exists.
		/// </summary>
		void SetSymbol( SymbolSelection symbol )
		{
			ui.SymbolButton.Tag = symbol;
			label_SymbolName.Text = symbol != null ? ctlOptimizationEstimate.GetSymbolText( symbol, 107, 'P' ) : null;
			RemoveHistoryParameters();
			if( symbol != null )
			{
				ShowHistoryParameters( ColoredAreasForm.GetDataFeedForSelection( symbol, 814, 893 ) as IDataFeed );
				return;
			}
			IDataFeed datafeed = DataFeed.DataManager.GetDefaultDataFeed();
			if( datafeed == null )
			{
				return;
			}
			ui.BarsCountInput.Value = datafeed.CONFIG.HistoryDefaultBarsCount;
		}
		/// <summary>
		/// Does nothing without a chart or its StockChartX1. Filter dates are copied only when the
		/// stored selection has filtering on; otherwise the pickers keep their midnight defaults.
		/// </summary>
		public void LoadChart( miraFen.ctlChart parentChart )
		{
			if( (parentChart == null) )
			{
				return;
			}
			if( parentChart.StockChartX1 == null )
			{
				return;
			}
			ui.Selection = parentChart.ChartSelection;
			if( ui.Selection != null )
			{
				CtlPriceStyleTPOView.SelectComboValue( ui.PeriodicityCombo, (int)ui.Selection.Periodicity, 'ρ', 939 );
				integerInput_Interval.Value = ui.Selection.Interval;
				ui.BarsCountInput.Value = ui.Selection.BarsCount;
				checkBoxX_filterData.Checked = ui.Selection.FilterData;
				if( checkBoxX_filterData.Checked )
				{
					dateTimeAdv_filterDataFrom.Value = ui.Selection.FilterDataFrom;
					dateTimeAdv_filterDataTo.Value = ui.Selection.FilterDataTo;
				}
			}
			if( !PriceStyleSettingsPanel2.IsTimeframeChangeable( EnumHelper.GetPriceStyle( parentChart.StockChartX1, '˝', '˖' ), 609, 534 ) )
			{
				ui.PeriodicityCombo.Enabled = false;
				integerInput_Interval.Enabled = false;
				ui.PeriodicityLabel.Enabled = false;
				ui.IntervalLabel.Enabled = false;
			}
			// A negative minimum means no limit. Otherwise the value is raised first, so a minimum
			// of 500 turns a value of 250 into 500 before MinValue is set.
			int minValue = ColoredAreaEditor.GetMinBarsCount( EnumHelper.GetPriceStyle( parentChart.StockChartX1, 'Ύ', '΅' ), 339, 302 );
			if( minValue >= 0 )
			{
				ui.BarsCountInput.Value = Math.Max( minValue, ui.BarsCountInput.Value );
				ui.BarsCountInput.MinValue = minValue;
			}
			// This runs after the minimum adjustment, so a null symbol's default-feed bar count
			// replaces the adjusted value.
			SetSymbol( parentChart.SymbolSelection );
			OnFilterDataChanged( null, null );
			// Trading hours come from the stored selection's symbol, not the chart's, and
			// keepHistory false lets only untouched midnight pickers take the session times.
			RequestTradingHours( ui.Selection?.SymbolSelection, false );
		}
		/// <summary>
		/// For a price style whose timeframe is fixed, the style's periodicity pair (when one
		/// exists) is applied before the timeframe controls are disabled.
		/// </summary>
		public void ApplyPriceStyle( PriceStyleEnum value )
		{
			if( !PriceStyleSettingsPanel2.IsTimeframeChangeable( value, 680, 735 ) )
			{
				PeriodicityPair periodicityPair = StrategySettingsPanel.GetPeriodicityPair( value, 943, 'ϋ' );
				if( periodicityPair != null )
				{
					ApplyPeriodicity( periodicityPair );
				}
				ui.PeriodicityCombo.Enabled = false;
				integerInput_Interval.Enabled = false;
				ui.PeriodicityLabel.Enabled = false;
				ui.IntervalLabel.Enabled = false;
			}
			int minValue = ColoredAreaEditor.GetMinBarsCount( value, 160, 221 );
			if( minValue >= 0 )
			{
				ui.BarsCountInput.Value = Math.Max( minValue, ui.BarsCountInput.Value );
				ui.BarsCountInput.MinValue = minValue;
			}
		}
		public bool CheckLoaded()
		{
			return Volatile.Read( ref IsReady );
		}
		/// <summary>
		/// Returns false without a selection or symbol. Otherwise it fills a copy with the panel's
		/// values and reports a change when the symbols differ or the historical request IDs
		/// differ. The non-short-circuit | evaluates both.
		/// </summary>
		public bool HasSelectionChanged( ChartSelection SelectedChart )
		{
			if( SelectedChart == null || SelectedChart.SymbolSelection == null )
			{
				return false;
			}
			ChartSelection xyz = new ChartSelection( SelectedChart );
			FillSelection( xyz );
			return miraFen.Forms.FormOpenPositionSettings.CompareSymbols( SelectedChart.SymbolSelection, xyz.SymbolSelection, 'Ƶ', 495 ) != 0 |
				xyz.GetHistoricalRequestID() != SelectedChart.GetHistoricalRequestID();
		}
		/// <summary>
		/// Null is ignored. UseVolume and DatafeedTradingHours are always cleared. Renko and
		/// Point_N_KagiLine also drop keep-up-to-date. Tick leaves DatafeedKeepUpToDate as the
		/// caller had it, and other periodicities take the feed's history parameters.
		/// </summary>
		public void FillSelection( ChartSelection SelectedChart )
		{
			if( SelectedChart == null )
			{
				return;
			}

			SelectedChart.SymbolSelection = SymbolSelection;
			SelectedChart.Periodicity = this.Periodicity;
			SelectedChart.Interval = this.Interval;
			SelectedChart.BarsCount = this.BarsCount;

			SelectedChart.UseVolume = false;
			SelectedChart.DatafeedTradingHours = false;

			switch( SelectedChart.Periodicity )
			{
				case Periodicity.Renko:
				case Periodicity.Point_N_KagiLine:
					SelectedChart.DatafeedKeepUpToDate = false;
					SelectedChart.DatafeedTradingHours = false;
					break;
				case Periodicity.Tick:
					break;
				default:
					if( ctlHistoryParameters != null )
					{
						DoubleInputControl.ApplyHistoryParameters( ctlHistoryParameters, SelectedChart, 'ē', 284 );
					}
					break;
			}

			// Keep-up-to-date and filtering are mutually exclusive here. The return also leaves
			// FilterDataFrom and FilterDataTo unchanged.
			if( SelectedChart.DatafeedKeepUpToDate )
			{
				SelectedChart.FilterData = false;
				return;
			}

			SelectedChart.FilterData = checkBoxX_filterData.Checked;
			if( (checkBoxX_filterData.Checked == false) )
			{
				return;
			}

			// Only the pickers' hour and minute are used, placed on today's date. Example: 22:30
			// to 04:00 gives today 22:30 to tomorrow 04:00. Equal times are not shifted.
			DateTime x = DateTime.Now;
			SelectedChart.FilterDataFrom = new DateTime( x.Year, x.Month, x.Day, dateTimeAdv_filterDataFrom.Value.Hour, dateTimeAdv_filterDataFrom.Value.Minute, 0 );
			SelectedChart.FilterDataTo = new DateTime( x.Year, x.Month, x.Day, dateTimeAdv_filterDataTo.Value.Hour, dateTimeAdv_filterDataTo.Value.Minute, 0 );
			if( SelectedChart.FilterDataTo < SelectedChart.FilterDataFrom )
			{
				SelectedChart.FilterDataTo = SelectedChart.FilterDataTo.AddDays( 1 );
			}
		}
		/// <summary>
		/// 1 focuses the symbol button, 2 and 3 the periodicity combo, and any other value does
		/// nothing.
		/// </summary>
		public void FocusControl( int UIPartID )
		{
			switch( UIPartID )
			{
				default:
					break;
				case 1:
					ui.SymbolButton.Focus();
					break;
				case 2:
					ui.PeriodicityCombo.Focus();
					break;
				case 3:
					ui.PeriodicityCombo.Focus();
					break;
			}
		}
		void OnPeriodicityChanged( object a, EventArgs c )
		{
			Periodicity period = (Periodicity)ColoredAreasForm.ReadComboValue( ui.PeriodicityCombo, 3, 451, 'Ƒ' );
			// This is a range test on the enum's numeric order. Inside it the interval is pinned
			// to 1 and filtering is unchecked and disabled.
			if( period >= Periodicity.Daily && period <= Periodicity.Monthly )
			{
				integerInput_Interval.Value = 1;
				integerInput_Interval.Enabled = false;
				ui.IntervalLabel.Enabled = false;
				label_filterData.Enabled = false;
				ui.FilterFromLabel.Enabled = false;
				ui.FilterToLabel.Enabled = false;
				checkBoxX_filterData.Enabled = false;
				checkBoxX_filterData.Checked = false;
				dateTimeAdv_filterDataFrom.Enabled = false;
				dateTimeAdv_filterDataTo.Enabled = false;
			}
			else
			{
				integerInput_Interval.Enabled = true;
				ui.IntervalLabel.Enabled = true;
				label_filterData.Enabled = true;
				checkBoxX_filterData.Enabled = true;
			}
			ctlHistoryParameters?.OnTimeframeChanged( period, integerInput_Interval.Value );
		}
		/// <summary>
		/// Returns silently if no feed is chosen, the selection list is empty, or its first entry
		/// is null. A symbol without historical charts shows a message and is not applied.
		/// </summary>
		void OnSymbolButtonClick( object a, EventArgs c )
		{
			IDataFeed datafeed = ProgressPanel.SelectFeed( ui.Selection, 500, 'ǐ' ) as IDataFeed;
			if( datafeed == null )
			{
				return;
			}
			SymbolSelection current = ui.SymbolButton?.Tag as SymbolSelection;
			List<SymbolSelection> data = datafeed.SelectSymbols( SymbolSelectionFlags.None, current, (List<int>)null ) as List<SymbolSelection>;
			if( data == null || data.Count < 1 )
			{
				return;
			}
			SymbolSelection selected = data[0];
			if( selected == null )
			{
				return;
			}
			if( !selected.CanHaveHistoricalChart )
			{
				miraFen.Forms.FormOpenPositionSettings.ShowMessage<string, IWin32Window, string>( Common.SymbolHasNoHistory(), Common.SymbolHasNoHistoryCaption(), true, null, 'Ĭ', 'ĺ' );
				return;
			}
			ui.SymbolButton.Tag = selected;
			label_SymbolName.Text = PriceStylePanel.GetSymbolName( selected, 'Ǽ', 'Ɵ' );
			RequestTradingHours( selected, true );
			ShowHistoryParameters( datafeed );
			DatafeedSelected?.Invoke( this, EventArgs.Empty );
		}
		/// <summary>
		/// While the history control is enabled and reports keep-up-to-date, the filter controls
		/// are left as they are. Otherwise the pickers and their labels follow the checkbox.
		/// </summary>
		void OnFilterDataChanged( object a, EventArgs c )
		{
			if( ctlHistoryParameters != null &&
				PointAndFigureSettingsForm.GetControlEnabled( ctlHistoryParameters, '\u0098', '£' ) &&
				CtlPriceStyleTPOView.IsKeepUpToDate( ctlHistoryParameters, 114, '\u0013' ) )
			{
				return;
			}
			ui.FilterFromLabel.Enabled = checkBoxX_filterData.Checked;
			ui.FilterToLabel.Enabled = checkBoxX_filterData.Checked;
			dateTimeAdv_filterDataFrom.Enabled = checkBoxX_filterData.Checked;
			dateTimeAdv_filterDataTo.Enabled = checkBoxX_filterData.Checked;
		}
		/// <summary>
		/// The undo of ShowHistoryParameters. The row collapses to 0 and main row 2 returns to its
		/// 110 base, so a 120-pixel row shrinks a 400-pixel-high panel to 280 and raises
		/// HeightChanged with -120.
		/// </summary>
		void RemoveHistoryParameters()
		{
			if( ctlHistoryParameters == null )
			{
				return;
			}
			sectionHistoricalData.Controls.Remove( ctlHistoryParameters );
			ctlHistoryParameters.Dispose();
			ctlHistoryParameters = null;
			groupPanel_HistoricalData.Text = frmSelectChart.HistoricalDataTitle();
			float height = sectionHistoricalData.RowStyles[0].Height;
			sectionHistoricalData.RowStyles[0].Height = 0f;
			ui.MainLayout.RowStyles[2].Height = 110f;
			int delta = (int)Math.Round( height );
			ClientSize = new Size( ClientSize.Width, ClientSize.Height - delta );
			ui.HeightChanged?.Invoke( this, -delta );
		}
		/// <summary>
		/// The height is read before Dock is set to Fill and the control is added, so it is the
		/// control's own height. Math.Round uses banker's rounding, so 84.5 grows the panel by 84.
		/// </summary>
		void ShowHistoryParameters( IDataFeed datafeed )
		{
			if( ctlHistoryParameters != null )
			{
				RemoveHistoryParameters();
			}
			ctlHistoryParameters = datafeed?.GetHistoryParametersControl();
			if( ctlHistoryParameters == null )
			{
				return;
			}
			KagiSettingsPanel.AttachChangedHandler( ctlHistoryParameters, new EventHandler( OnHistoryParametersChanged ), 893, 833 );
			groupPanel_HistoricalData.Text = frmSelectChart.HistoryParametersTitle();
			float height = ctlHistoryParameters.Height;
			ctlHistoryParameters.Dock = DockStyle.Fill;
			sectionHistoricalData.Controls.Add( ctlHistoryParameters, 0, 0 );
			sectionHistoricalData.SetColumnSpan( ctlHistoryParameters, 2 );
			ChartStyleForm.ShowParameters( ctlHistoryParameters, ui.Selection, 100, 123 );
			sectionHistoricalData.RowStyles[0].Height = height;
			ui.MainLayout.RowStyles[2].Height = 110f + height;
			int delta = (int)Math.Round( height );
			ClientSize = new Size( ClientSize.Width, ClientSize.Height + delta );
			ui.HeightChanged?.Invoke( this, delta );
		}
		/// <summary>
		/// The finally sets IsReady on every path, including the disposed early return and
		/// exceptions.
		/// </summary>
		void ShowTradingHours( bool hasInfo, bool isOpen, string tradingHours, DateTime fromDate, DateTime toDate, bool keepHistory )
		{
			try
			{
				if( IsDisposed )
				{
					return;
				}
				if( !hasInfo )
				{
					ui.TradingHoursValueLabel.Visible = false;
					ui.CurrentTimeLabel.Visible = false;
					label_TimeValue.Visible = false;
					label_TradingHours.Visible = false;
					ui.StatusLabel.ForeColor = m_HighlightColor;
					ui.StatusLabel.Text = Common.NoTradingHoursInfo();
					ui.StatusLabel.Visible = true;
					return;
				}
				if( string.IsNullOrEmpty( tradingHours ) )
				{
					ui.TradingHoursValueLabel.Text = Common.TradingHoursNotAvailable();
				}
				else
				{
					ui.TradingHoursValueLabel.Text = tradingHours;
				}
				if( isOpen )
				{
					ui.StatusLabel.Text = Common.MarketOpen();
					// An open market with no hours text is shown in the highlight color rather
					// than the normal one.
					ui.StatusLabel.ForeColor = string.IsNullOrEmpty( tradingHours ) ? m_HighlightColor : ui.NormalTextColor;
				}
				else
				{
					ui.StatusLabel.ForeColor = m_ErrorTextColor;
					ui.StatusLabel.Text = Common.MarketClosed();
				}
				label_TimeValue.Text = DateTime.Now.ToString( CtlPriceStyleTPOView.DecodeString( 3, typeof( ExpertSidebar.ChartRefreshState ), 152427994 ) );
				ui.CurrentTimeLabel.ForeColor = ui.StatusLabel.ForeColor;
				label_TimeValue.ForeColor = ui.StatusLabel.ForeColor;
				label_TradingHours.ForeColor = ui.StatusLabel.ForeColor;
				ui.TradingHoursValueLabel.ForeColor = ui.StatusLabel.ForeColor;
				ui.TradingHoursValueLabel.Visible = true;
				ui.CurrentTimeLabel.Visible = true;
				label_TimeValue.Visible = true;
				label_TradingHours.Visible = true;
				ui.StatusLabel.Visible = true;
				// With keepHistory true, any real session time overwrites the pickers.
				if( keepHistory )
				{
					if( fromDate != DateTime.MinValue )
					{
						dateTimeAdv_filterDataFrom.Value = fromDate;
					}
					if( toDate != DateTime.MinValue )
					{
						dateTimeAdv_filterDataTo.Value = toDate;
					}
					return;
				}
				// Without keepHistory, only pickers still at today's midnight default take the
				// session times, so loaded or edited filter times survive.
				DateTime now = DateTime.Now;
				DateTime today = new DateTime( now.Year, now.Month, now.Day, 0, 0, 0, 0 );
				if( fromDate != DateTime.MinValue && dateTimeAdv_filterDataFrom.Value == today )
				{
					dateTimeAdv_filterDataFrom.Value = fromDate;
				}
				if( toDate != DateTime.MinValue && dateTimeAdv_filterDataTo.Value == today )
				{
					dateTimeAdv_filterDataTo.Value = toDate;
				}
			}
			finally
			{
				Volatile.Write( ref IsReady, true );
			}
		}
		/// <summary>
		/// A null symbol reports "no info" synchronously. Otherwise the answer arrives through the
		/// GetTradingHours callback, and its session start and end are placed on today's date.
		/// </summary>
		void RequestTradingHours( SymbolSelection symbol, bool keepHistory )
		{
			Volatile.Write( ref IsReady, false );
			if( symbol == null )
			{
				ShowTradingHours( false, false, string.Empty, DateTime.MinValue, DateTime.MinValue, keepHistory );
			}
			else
			{
				symbol.GetTradingHours( DateTime.Now, ( start, end, isOpen ) =>
				{
					if( IsDisposed || Disposing )
					{
						return;
					}
					DateTime now = DateTime.Now;
					DateTime fromDate = new DateTime( now.Year, now.Month, now.Day, start.Hours, start.Minutes, 0, 0 );
					DateTime toDate = new DateTime( now.Year, now.Month, now.Day, end.Hours, end.Minutes, 0, 0 );
					string summaryText = string.Format( ctlSidebarBacktest.DecodeString( 1186632545, 5, null ),
						fromDate.ToString( CtlPriceStyleTPOView.DecodeString( 6, typeof( AreaSettingsPanel ), 152427999 ) ),
						toDate.ToString( CtlPriceStyleTPOView.DecodeString( 5, typeof( frmSelectChart ), 152427996 ) ) );
					// Invoke runs the update on the UI thread and blocks the callback until it
					// finishes; disposal is checked again there.
					Invoke( new MethodInvoker( () =>
					{
						if( IsDisposed )
						{
							return;
						}
						ShowTradingHours( true, isOpen, summaryText, fromDate, toDate, keepHistory );
					} ) );
				} );
			}
			// Fallback so IsReady becomes true even when the callback never arrives or returns
			// after disposal.
			DelayedActions.AddAction( 10000, () =>
			{
				if( IsDisposed || Disposing )
				{
					return;
				}
				Volatile.Write( ref IsReady, true );
			} );
		}
		/// <summary>
		/// Fires on the Enter trigger set in the constructor and selects the input's text.
		/// </summary>
		void OnIntervalInputTriggered( object a, EventArgs c )
		{
			miraFen.Resources.DataManager.SelectInputText( integerInput_Interval, 641, 646 );
		}
		void OnBarsCountInputTriggered( object a, EventArgs c )
		{
			miraFen.Resources.DataManager.SelectInputText( ui.BarsCountInput, 15, 8 );
		}
		/// <summary>
		/// Keep-up-to-date disables the filter checkbox. Calling OnFilterDataChanged then re-syncs
		/// the pickers.
		/// </summary>
		void OnHistoryParametersChanged( object a, EventArgs c )
		{
			bool enabled = !CtlPriceStyleTPOView.IsKeepUpToDate( ctlHistoryParameters, 230, '\u0087' );
			label_filterData.Enabled = enabled;
			checkBoxX_filterData.Enabled = enabled;
			OnFilterDataChanged( this, EventArgs.Empty );
		}
		/// <summary>
		/// Only ui.Components is disposed explicitly; base.Dispose handles the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (ui.Components != null) )
			{
				ui.Components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds the control tree: MainLayout rows 1, 2 and 3 hold the chart, historical-data and
		/// about groups. Row 2 is the one the history-control methods resize. Layout is suspended
		/// during setup and Interval and bar count start at 15 and 250, both with a minimum of 1.
		/// </summary>
		void InitializeComponent()
		{
			ComponentResourceManager ComponentResourceManager1 = new ComponentResourceManager( typeof( ChartSettingsPanel ) );
			this.ui.MainLayout = new beeTableLayoutPanel();
			this.groupPanel_About = new GroupPanel();
			this.sectionAbout = new beeTableLayoutPanel();
			this.ui.TradingHoursValueLabel = new Label();
			this.label_TradingHours = new Label();
			this.label_TimeValue = new Label();
			this.ui.CurrentTimeLabel = new Label();
			this.ui.StatusLabel = new Label();
			this.groupPanel_HistoricalData = new GroupPanel();
			this.sectionHistoricalData = new beeTableLayoutPanel();
			this.checkBoxX_filterData = new CheckBoxX();
			this.ui.FilterToLabel = new Label();
			this.ui.FilterFromLabel = new Label();
			this.label_filterData = new Label();
			this.dateTimeAdv_filterDataFrom = new DateTimeInput();
			this.dateTimeAdv_filterDataTo = new DateTimeInput();
			this.ui.ChartGroup = new GroupPanel();
			this.ui.ChartLayout = new beeTableLayoutPanel();
			this.ui.BarsCountInput = new IntegerInput();
			this.label_BarsCount = new Label();
			this.integerInput_Interval = new IntegerInput();
			this.ui.IntervalLabel = new Label();
			this.ui.PeriodicityCombo = new ComboBoxEx();
			this.ui.PeriodicityLabel = new Label();
			this.label_SymbolName = new Label();
			this.label_symbol = new Label();
			this.ui.SymbolButton = new ButtonX();
			this.ui.SymbolLabel = new Label();
			this.panelEx_Main = new PanelEx();
			this.ui.MainLayout.SuspendLayout();
			this.groupPanel_About.SuspendLayout();
			this.sectionAbout.SuspendLayout();
			this.groupPanel_HistoricalData.SuspendLayout();
			this.sectionHistoricalData.SuspendLayout();
			((ISupportInitialize)dateTimeAdv_filterDataFrom).BeginInit();
			((ISupportInitialize)dateTimeAdv_filterDataTo).BeginInit();
			this.ui.ChartGroup.SuspendLayout();
			this.ui.ChartLayout.SuspendLayout();
			((ISupportInitialize)ui.BarsCountInput).BeginInit();
			((ISupportInitialize)integerInput_Interval).BeginInit();
			this.panelEx_Main.SuspendLayout();
			this.SuspendLayout();
			//
			//MainLayout
			//
			this.ui.MainLayout.BackColor = ctlSidebarStrategy.GetPanelBackColor( 352, 285 );
			ComponentResourceManager1.ApplyResources( this.ui.MainLayout, ctlSidebarBacktest.DecodeString( 1186632145, 8, null ) );
			this.ui.MainLayout.Controls.Add( this.groupPanel_About, 0, 3 );
			this.ui.MainLayout.Controls.Add( this.groupPanel_HistoricalData, 0, 2 );
			this.ui.MainLayout.Controls.Add( this.ui.ChartGroup, 0, 1 );
			this.ui.MainLayout.Name = ctlSidebarBacktest.DecodeString( 1186632158, 7, null );
			//
			//groupPanel_About
			//
			this.groupPanel_About.BackColor = ChartStyleData.BuildColor( ';', 799 );
			this.groupPanel_About.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel_About.Controls.Add( this.sectionAbout );
			this.groupPanel_About.DisabledBackColor = Color.Empty;
			ComponentResourceManager1.ApplyResources( this.groupPanel_About, VolumeOverlaySettingsPanel.DecodeString( typeof( StrategySettingsPresenter.ResourceEntry ), 1083452239, 0 ) );
			this.groupPanel_About.Name = VolumeOverlaySettingsPanel.DecodeString( typeof( StrategySettingsPanel2 ), 1083452235, 4 );
			this.groupPanel_About.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.groupPanel_About.Style.BackColorGradientAngle = 90;
			this.groupPanel_About.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.groupPanel_About.Style.BorderBottom = eStyleBorderType.Solid;
			this.groupPanel_About.Style.BorderBottomWidth = 1;
			this.groupPanel_About.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.groupPanel_About.Style.BorderLeft = eStyleBorderType.Solid;
			this.groupPanel_About.Style.BorderLeftWidth = 1;
			this.groupPanel_About.Style.BorderRight = eStyleBorderType.Solid;
			this.groupPanel_About.Style.BorderRightWidth = 1;
			this.groupPanel_About.Style.BorderTop = eStyleBorderType.Solid;
			this.groupPanel_About.Style.BorderTopWidth = 1;
			this.groupPanel_About.Style.CornerDiameter = 4;
			this.groupPanel_About.Style.CornerType = eCornerType.Rounded;
			this.groupPanel_About.Style.TextAlignment = eStyleTextAlignment.Center;
			this.groupPanel_About.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.groupPanel_About.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.groupPanel_About.StyleMouseDown.CornerType = eCornerType.Square;
			this.groupPanel_About.StyleMouseOver.CornerType = eCornerType.Square;
			//
			//sectionAbout
			//
			ComponentResourceManager1.ApplyResources( this.sectionAbout, frmStrategySettings.DecodeString( '\u009E', 27, 2014818412, 1 ) );
			this.sectionAbout.Controls.Add( this.ui.TradingHoursValueLabel, 1, 2 );
			this.sectionAbout.Controls.Add( this.label_TradingHours, 0, 2 );
			this.sectionAbout.Controls.Add( this.label_TimeValue, 1, 1 );
			this.sectionAbout.Controls.Add( this.ui.CurrentTimeLabel, 0, 1 );
			this.sectionAbout.Controls.Add( this.ui.StatusLabel, 0, 0 );
			this.sectionAbout.Name = frmStrategySettings.DecodeString( 'F', 25, 2014818409, 4 );
			//
			//TradingHoursValueLabel
			//
			ComponentResourceManager1.ApplyResources( this.ui.TradingHoursValueLabel, frmStrategySettings.DecodeString( 'm', 9, 2014818320, 7 ) );
			this.ui.TradingHoursValueLabel.Name = frmStrategySettings.DecodeString( '\u009D', 12, 2014818322, 5 );
			//
			//label_TradingHours
			//
			ComponentResourceManager1.ApplyResources( this.label_TradingHours, StringTable.DecodeString( 'Þ', 8, 'Û', 813750022 ) );
			this.label_TradingHours.Name = StringTable.DecodeString( '\u0098', 0, '?', 813750030 );
			//
			//label_TimeValue
			//
			ComponentResourceManager1.ApplyResources( this.label_TimeValue, ChartGroupForm.DecodeString( typeof( CandlePriceStyleEditor ), 2, 1120990563 ) );
			this.label_TimeValue.Name = ChartGroupForm.DecodeString( typeof( ParameterRangeForm ), 7, 1120990566 );
			//
			//CurrentTimeLabel
			//
			ComponentResourceManager1.ApplyResources( this.ui.CurrentTimeLabel, ctlSidebarBacktest.DecodeString( 1186632181, 2, null ) );
			this.ui.CurrentTimeLabel.Name = ctlSidebarBacktest.DecodeString( 1186632178, 5, null );
			//
			//StatusLabel
			//
			ComponentResourceManager1.ApplyResources( this.ui.StatusLabel, ctlSidebarBacktest.DecodeString( 1186632064, 3, null ) );
			this.sectionAbout.SetColumnSpan( this.ui.StatusLabel, 2 );
			this.ui.StatusLabel.Name = ctlSidebarBacktest.DecodeString( 1186632064, 3, null );
			//
			//groupPanel_HistoricalData
			//
			this.groupPanel_HistoricalData.BackColor = ChartStyleData.BuildColor( 'ˑ', 688 );
			this.groupPanel_HistoricalData.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel_HistoricalData.Controls.Add( this.sectionHistoricalData );
			this.groupPanel_HistoricalData.DisabledBackColor = Color.Empty;
			ComponentResourceManager1.ApplyResources( this.groupPanel_HistoricalData, VolumeOverlayForm.ResolveResourceString( 19, null, 2, 914841716 ) );
			this.groupPanel_HistoricalData.Name = VolumeOverlayForm.ResolveResourceString( 15, null, 4, 914841714 );
			this.groupPanel_HistoricalData.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.groupPanel_HistoricalData.Style.BackColorGradientAngle = 90;
			this.groupPanel_HistoricalData.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.groupPanel_HistoricalData.Style.BorderBottom = eStyleBorderType.Solid;
			this.groupPanel_HistoricalData.Style.BorderBottomWidth = 1;
			this.groupPanel_HistoricalData.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.groupPanel_HistoricalData.Style.BorderLeft = eStyleBorderType.Solid;
			this.groupPanel_HistoricalData.Style.BorderLeftWidth = 1;
			this.groupPanel_HistoricalData.Style.BorderRight = eStyleBorderType.Solid;
			this.groupPanel_HistoricalData.Style.BorderRightWidth = 1;
			this.groupPanel_HistoricalData.Style.BorderTop = eStyleBorderType.Solid;
			this.groupPanel_HistoricalData.Style.BorderTopWidth = 1;
			this.groupPanel_HistoricalData.Style.CornerDiameter = 4;
			this.groupPanel_HistoricalData.Style.CornerType = eCornerType.Rounded;
			this.groupPanel_HistoricalData.Style.TextAlignment = eStyleTextAlignment.Center;
			this.groupPanel_HistoricalData.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.groupPanel_HistoricalData.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.groupPanel_HistoricalData.StyleMouseDown.CornerType = eCornerType.Square;
			this.groupPanel_HistoricalData.StyleMouseOver.CornerType = eCornerType.Square;
			//
			//sectionHistoricalData
			//
			ComponentResourceManager1.ApplyResources( this.sectionHistoricalData, frmStrategySettings.DecodeString( '\u0087', 24, 2014818414, 4 ) );
			this.sectionHistoricalData.Controls.Add( this.checkBoxX_filterData, 1, 1 );
			this.sectionHistoricalData.Controls.Add( this.ui.FilterToLabel, 0, 3 );
			this.sectionHistoricalData.Controls.Add( this.ui.FilterFromLabel, 0, 2 );
			this.sectionHistoricalData.Controls.Add( this.label_filterData, 0, 1 );
			this.sectionHistoricalData.Controls.Add( this.dateTimeAdv_filterDataFrom, 1, 2 );
			this.sectionHistoricalData.Controls.Add( this.dateTimeAdv_filterDataTo, 1, 3 );
			this.sectionHistoricalData.Name = frmStrategySettings.DecodeString( 'Ø', 18, 2014818413, 7 );
			//
			//checkBoxX_filterData
			//
			this.checkBoxX_filterData.BackgroundStyle.CornerType = eCornerType.Square;
			ComponentResourceManager1.ApplyResources( this.checkBoxX_filterData, StringTable.DecodeString( '\u0001', 3, 'x', 813750112 ) );
			this.checkBoxX_filterData.Name = StringTable.DecodeString( 'ç', 1, '*', 813750114 );
			this.checkBoxX_filterData.Style = eDotNetBarStyle.StyleManagerControlled;
			//
			//FilterToLabel
			//
			ComponentResourceManager1.ApplyResources( this.ui.FilterToLabel, StringTable.DecodeString( 'Ù', 0, 'ù', 813750020 ) );
			this.ui.FilterToLabel.Name = StringTable.DecodeString( '\u0098', 3, '|', 813750023 );
			//
			//FilterFromLabel
			//
			ComponentResourceManager1.ApplyResources( this.ui.FilterFromLabel, StringTable.DecodeString( 'Ó', 5, '7', 813750153 ) );
			this.ui.FilterFromLabel.Name = StringTable.DecodeString( '\u001A', 7, '´', 813750155 );
			//
			//label_filterData
			//
			ComponentResourceManager1.ApplyResources( this.label_filterData, ctlSidebarBacktest.DecodeString( 1186632075, 6, null ) );
			this.label_filterData.Name = ctlSidebarBacktest.DecodeString( 1186632072, 5, null );
			//
			//dateTimeAdv_filterDataFrom
			//
			this.dateTimeAdv_filterDataFrom.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString( 2074763309, 'A', null, 3 );
			this.dateTimeAdv_filterDataFrom.BackgroundStyle.CornerType = eCornerType.Square;
			this.dateTimeAdv_filterDataFrom.ButtonDropDown.Shortcut = eShortcut.AltDown;
			ComponentResourceManager1.ApplyResources( this.dateTimeAdv_filterDataFrom, MainForm.DecodeString( null, 1, 900949948, typeof( CandlePriceStyleEditor ) ) );
			this.dateTimeAdv_filterDataFrom.Format = eDateTimePickerFormat.Long;
			this.dateTimeAdv_filterDataFrom.IsPopupCalendarOpen = false;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.CalendarDimensions = new Size( 1, 1 );
			this.dateTimeAdv_filterDataFrom.MonthCalendar.ClearButtonVisible = true;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.DisplayMonth = new DateTime( 2018, 4, 1, 0, 0, 0, 0 );
			this.dateTimeAdv_filterDataFrom.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			this.dateTimeAdv_filterDataFrom.MonthCalendar.TodayButtonVisible = true;
			this.dateTimeAdv_filterDataFrom.Name = MainForm.DecodeString( null, 4, 900949945, typeof( miraFen.ctlChart.CursorEntry ) );
			this.dateTimeAdv_filterDataFrom.ShowUpDown = true;
			this.dateTimeAdv_filterDataFrom.Style = eDotNetBarStyle.StyleManagerControlled;
			//
			//dateTimeAdv_filterDataTo
			//
			this.dateTimeAdv_filterDataTo.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString( 2074763302, 'Ò', null, 8 );
			this.dateTimeAdv_filterDataTo.BackgroundStyle.CornerType = eCornerType.Square;
			this.dateTimeAdv_filterDataTo.ButtonDropDown.Shortcut = eShortcut.AltDown;
			ComponentResourceManager1.ApplyResources( this.dateTimeAdv_filterDataTo, ctlSidebarBacktest.DecodeString( 1186632073, 1, null ) );
			this.dateTimeAdv_filterDataTo.Format = eDateTimePickerFormat.Long;
			this.dateTimeAdv_filterDataTo.IsPopupCalendarOpen = false;
			this.dateTimeAdv_filterDataTo.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			this.dateTimeAdv_filterDataTo.MonthCalendar.CalendarDimensions = new Size( 1, 1 );
			this.dateTimeAdv_filterDataTo.MonthCalendar.ClearButtonVisible = true;
			this.dateTimeAdv_filterDataTo.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			this.dateTimeAdv_filterDataTo.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.dateTimeAdv_filterDataTo.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			this.dateTimeAdv_filterDataTo.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			this.dateTimeAdv_filterDataTo.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.dateTimeAdv_filterDataTo.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.dateTimeAdv_filterDataTo.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			this.dateTimeAdv_filterDataTo.MonthCalendar.DisplayMonth = new DateTime( 2018, 4, 1, 0, 0, 0, 0 );
			this.dateTimeAdv_filterDataTo.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
			this.dateTimeAdv_filterDataTo.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.dateTimeAdv_filterDataTo.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.dateTimeAdv_filterDataTo.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.dateTimeAdv_filterDataTo.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			this.dateTimeAdv_filterDataTo.MonthCalendar.TodayButtonVisible = true;
			this.dateTimeAdv_filterDataTo.Name = ctlSidebarBacktest.DecodeString( 1186632072, 0, null );
			this.dateTimeAdv_filterDataTo.ShowUpDown = true;
			this.dateTimeAdv_filterDataTo.Style = eDotNetBarStyle.StyleManagerControlled;
			//
			//ChartGroup
			//
			this.ui.ChartGroup.BackColor = Color.White;
			this.ui.ChartGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.ui.ChartGroup.Controls.Add( this.ui.ChartLayout );
			this.ui.ChartGroup.DisabledBackColor = Color.Empty;
			ComponentResourceManager1.ApplyResources( this.ui.ChartGroup, VolumeOverlaySettingsPanel.DecodeString( typeof( miraFen.ctlChart.SeriesEntry ), 1083452237, 5 ) );
			this.ui.ChartGroup.Name = VolumeOverlaySettingsPanel.DecodeString( typeof( BacktestController.ButtonImageKey ), 1083452232, 0 );
			this.ui.ChartGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.ui.ChartGroup.Style.BackColorGradientAngle = 90;
			this.ui.ChartGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.ui.ChartGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.ui.ChartGroup.Style.BorderBottomWidth = 1;
			this.ui.ChartGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.ui.ChartGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.ui.ChartGroup.Style.BorderLeftWidth = 1;
			this.ui.ChartGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.ui.ChartGroup.Style.BorderRightWidth = 1;
			this.ui.ChartGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.ui.ChartGroup.Style.BorderTopWidth = 1;
			this.ui.ChartGroup.Style.CornerDiameter = 4;
			this.ui.ChartGroup.Style.CornerType = eCornerType.Rounded;
			this.ui.ChartGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.ui.ChartGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.ui.ChartGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.ui.ChartGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.ui.ChartGroup.StyleMouseOver.CornerType = eCornerType.Square;
			//
			//ChartLayout
			//
			ComponentResourceManager1.ApplyResources( this.ui.ChartLayout, VolumeOverlaySettingsPanel.DecodeString( typeof( ColorPickerPanel ), 1083452244, 6 ) );
			this.ui.ChartLayout.Controls.Add( this.ui.BarsCountInput, 1, 4 );
			this.ui.ChartLayout.Controls.Add( this.label_BarsCount, 0, 4 );
			this.ui.ChartLayout.Controls.Add( this.integerInput_Interval, 1, 3 );
			this.ui.ChartLayout.Controls.Add( this.ui.IntervalLabel, 0, 3 );
			this.ui.ChartLayout.Controls.Add( this.ui.PeriodicityCombo, 1, 2 );
			this.ui.ChartLayout.Controls.Add( this.ui.PeriodicityLabel, 0, 2 );
			this.ui.ChartLayout.Controls.Add( this.label_SymbolName, 1, 1 );
			this.ui.ChartLayout.Controls.Add( this.label_symbol, 0, 1 );
			this.ui.ChartLayout.Controls.Add( this.ui.SymbolButton, 1, 0 );
			this.ui.ChartLayout.Controls.Add( this.ui.SymbolLabel, 0, 0 );
			this.ui.ChartLayout.Name = VolumeOverlaySettingsPanel.DecodeString( typeof( miraFen.ctlChart.PanelEntry ), 1083452244, 6 );
			//
			//BarsCountInput
			//
			this.ui.BarsCountInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString( 2074763302, '¦', null, 8 );
			this.ui.BarsCountInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.ui.BarsCountInput.ButtonFreeText.Shortcut = eShortcut.F2;
			ComponentResourceManager1.ApplyResources( this.ui.BarsCountInput, miraFen.frmSelectChartGroup.DecodeString( 838267351, null, 4 ) );
			this.ui.BarsCountInput.MinValue = 1;
			this.ui.BarsCountInput.Name = miraFen.frmSelectChartGroup.DecodeString( 838267344, null, 3 );
			this.ui.BarsCountInput.ShowUpDown = true;
			this.ui.BarsCountInput.Value = 250;
			//
			//label_BarsCount
			//
			ComponentResourceManager1.ApplyResources( this.label_BarsCount, VolumeOverlayForm.ResolveResourceString( 30, null, 5, 914841665 ) );
			this.label_BarsCount.Name = VolumeOverlayForm.ResolveResourceString( 25, null, 7, 914841667 );
			//
			//integerInput_Interval
			//
			this.integerInput_Interval.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString( 2074763302, '®', null, 8 );
			this.integerInput_Interval.BackgroundStyle.CornerType = eCornerType.Square;
			this.integerInput_Interval.ButtonFreeText.Shortcut = eShortcut.F2;
			ComponentResourceManager1.ApplyResources( this.integerInput_Interval, StringTable.DecodeString( '\u0099', 2, 'l', 813750142 ) );
			this.integerInput_Interval.MinValue = 1;
			this.integerInput_Interval.Name = StringTable.DecodeString( '"', 0, 'I', 813750140 );
			this.integerInput_Interval.ShowUpDown = true;
			this.integerInput_Interval.Value = 15;
			//
			//IntervalLabel
			//
			ComponentResourceManager1.ApplyResources( this.ui.IntervalLabel, VolumeOverlaySettingsPanel.DecodeString( typeof( miraFen.ctlChart.AxisEntry ), 1083452223, 1 ) );
			this.ui.IntervalLabel.Name = VolumeOverlaySettingsPanel.DecodeString( typeof( ChartNotesPanel ), 1083452217, 7 );
			//
			//PeriodicityCombo
			//
			this.ui.PeriodicityCombo.DisplayMember = ctlSidebarBacktest.DecodeString( 1186632181, 5, null );
			ComponentResourceManager1.ApplyResources( this.ui.PeriodicityCombo, VolumeOverlayForm.ResolveResourceString( 7, null, 6, 914841610 ) );
			this.ui.PeriodicityCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.ui.PeriodicityCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ui.PeriodicityCombo.FormattingEnabled = true;
			this.ui.PeriodicityCombo.Name = VolumeOverlayForm.ResolveResourceString( 20, null, 1, 914841613 );
			this.ui.PeriodicityCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			//
			//PeriodicityLabel
			//
			ComponentResourceManager1.ApplyResources( this.ui.PeriodicityLabel, ChartGroupForm.DecodeString( typeof( miraFen.Resources.Images ), 7, 1120990569 ) );
			this.ui.PeriodicityLabel.Name = ChartGroupForm.DecodeString( typeof( DateLabel ), 4, 1120990570 );
			//
			//label_SymbolName
			//
			ComponentResourceManager1.ApplyResources( this.label_SymbolName, frmStrategySettings.DecodeString( '&', 20, 2014819037, 3 ) );
			this.label_SymbolName.Name = frmStrategySettings.DecodeString( 'ô', 24, 2014819038, 0 );
			//
			//label_symbol
			//
			ComponentResourceManager1.ApplyResources( this.label_symbol, StringTable.DecodeString( '\n', 0, '\u0003', 813750027 ) );
			this.label_symbol.Name = StringTable.DecodeString( '*', 5, 'ÿ', 813750030 );
			//
			//SymbolButton
			//
			this.ui.SymbolButton.AccessibleRole = AccessibleRole.PushButton;
			ComponentResourceManager1.ApplyResources( this.ui.SymbolButton, miraFen.frmSelectChartGroup.DecodeString( 838267352, null, 6 ) );
			this.ui.SymbolButton.Name = miraFen.frmSelectChartGroup.DecodeString( 838267356, null, 2 );
			//
			//SymbolLabel
			//
			ComponentResourceManager1.ApplyResources( this.ui.SymbolLabel, ChartGroupForm.DecodeString( typeof( DataEditForm.OrderKeyCache ), 2, 1120990670 ) );
			this.ui.SymbolLabel.Name = ChartGroupForm.DecodeString( typeof( miraFen.Resources.chartSignal ), 5, 1120990665 );
			//
			//panelEx_Main
			//
			this.panelEx_Main.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx_Main.Controls.Add( this.ui.MainLayout );
			this.panelEx_Main.DisabledBackColor = Color.Empty;
			ComponentResourceManager1.ApplyResources( this.panelEx_Main, ChartGroupForm.DecodeString( typeof( ChartLayoutHelper ), 5, 1120990587 ) );
			this.panelEx_Main.Name = ChartGroupForm.DecodeString( typeof( miraFen.ctlChart.LegendEntry ), 6, 1120990584 );
			this.panelEx_Main.Style.Alignment = StringAlignment.Center;
			this.panelEx_Main.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx_Main.Style.Border = eBorderType.SingleLine;
			this.panelEx_Main.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx_Main.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx_Main.Style.GradientAngle = 90;
			//
			//ChartSettingsPanel
			//
			ComponentResourceManager1.ApplyResources( this, MainForm.DecodeString( null, 4, 900949997, typeof( miraFen.Resources.ctlSidebarExpert ) ) );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.panelEx_Main );
			this.DoubleBuffered = true;
			this.Name = MainForm.DecodeString( null, 1, 900949063, typeof( ChartSettings ) );
			this.ui.MainLayout.ResumeLayout( false );
			this.groupPanel_About.ResumeLayout( false );
			this.sectionAbout.ResumeLayout( false );
			this.sectionAbout.PerformLayout();
			this.groupPanel_HistoricalData.ResumeLayout( false );
			this.sectionHistoricalData.ResumeLayout( false );
			this.sectionHistoricalData.PerformLayout();
			((ISupportInitialize)dateTimeAdv_filterDataFrom).EndInit();
			((ISupportInitialize)dateTimeAdv_filterDataTo).EndInit();
			this.ui.ChartGroup.ResumeLayout( false );
			this.ui.ChartLayout.ResumeLayout( false );
			this.ui.ChartLayout.PerformLayout();
			((ISupportInitialize)ui.BarsCountInput).EndInit();
			((ISupportInitialize)integerInput_Interval).EndInit();
			this.panelEx_Main.ResumeLayout( false );
			this.ResumeLayout( false );
		}
	}
}
