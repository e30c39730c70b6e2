/*
 * A Windows Forms user control that shows a DpdCalculator's output as a chart and grid for one
 * data feed and symbol. Either constructor builds the controls, forces a window handle, styles the
 * chart and, given a non-null feed and symbol, creates the calculator and subscribes
 * NotifyTaskFailed and PopulateChartSeries to its OnError and OnRedraw events. RunCalculation
 * rebuilds the calculator only when its last update is at least an hour old, reusing its feed and
 * symbol and the strike step in priceInput. WndProc handles two custom window messages by reading
 * cachedState or pendingMessage and passing the value to those same two handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using PremiumIntelligenceUi;

using IxroLio.Tools;
using IxroLio.Tools.Properties;
using IxroLio.Tools.Forms;


namespace IxroLio.Tools {
	public partial class DpdChartControl : UserControl {
		/// <summary>
		/// Both ids sit just above WM_USER (0x400), the range Windows leaves free for private
		/// messages, so WndProc handles them itself instead of passing them to the base class.
		/// </summary>
		private const int WM_CALCULATION_RESULT = 0x401;
		private const int WM_CALCULATION_ERROR = 0x402;

		/// <summary>
		/// Pairs this control with its window handle; assigned only after the constructor has
		/// forced the handle to exist.
		/// </summary>
		private readonly HandleRef handleRef;
		/// <summary>
		/// Holds the value that WndProc passes to PopulateChartSeries when WM_CALCULATION_RESULT
		/// arrives.
		/// </summary>
		private readonly ThreadSafeObject<object> cachedState = new ThreadSafeObject<object>(null);
		/// <summary>
		/// Holds the sender and text that WndProc passes to NotifyTaskFailed when
		/// WM_CALCULATION_ERROR arrives.
		/// </summary>
		private readonly ThreadSafeObject<Tuple<object, string>> pendingMessage = new ThreadSafeObject<Tuple<object, string>>();

		/// <summary>
		/// Set true only at the end of Dispose; the IsDisposed property ORs it with the base flag.
		/// </summary>
		bool isLoaded = false;
		private string exportName;

		private IContainer components;
		private ButtonX actionButton;
		private ToolStripMenuItem contextMenuItem;
		private Label statusLabel;
		private beeDoubleInput priceInput;
		private ButtonX clearButton;
		private GridColumn gridColumn;
		private GridColumn valueColumn;
		private PanelEx chartPanel2;
		private ExpandableSplitter chartSplitter;
		private PanelEx bottomPanel;
		private PayoffChartPanel.ExportState chartPanel = new PayoffChartPanel.ExportState();

		#region Properties

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public new bool IsDisposed { get { return isLoaded || base.IsDisposed; } }

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public DataFeed.SymbolSelection Symbol {
			get {
				// Null until a calculator exists, for example after a constructor received a null
				// feed or symbol.
				return chartPanel.Calculator == null ? null : chartPanel.Calculator.Symbol;
			}
		}
		#endregion Properties

		#region Constructors
		/// <summary>
		/// Starts priceInput at 0, so the calculator is created without a strike step.
		/// </summary>
		public DpdChartControl(DataFeed.IDataFeed df, DataFeed.SymbolSelection symbol, string imageFolder ) : base() {
			chartPanel.RowIndex = 1;
			exportName = string.Empty;
			chartPanel.Title = string.Empty;

			InitializeComponent();

			LongShortPremiumIntelligence.SerializationSupport.InitializeControl<Control>( this, 765, '˨' );

			#region Create Handle
			// Creating the handle now, on the constructing thread, gives HandleRef a real window
			// handle.
			if ( !this.IsHandleCreated ) CreateHandle();
			handleRef = new HandleRef( this, this.Handle );
			#endregion Create Handle

			// Records the managed id of the thread that built the control.
			chartPanel.ColumnIndex = Thread.CurrentThread.ManagedThreadId;

			frmOptionEvaluator.InitializeChart( chartPanel.ResultChart, 288, 279 );

			DoubleBuffered = true;

			chartPanel.ResultChart.Visible = false;

			chartPanel.Title = imageFolder;

			priceInput.Value = 0d;

			chartPanel.SuperGrid.Font = this.Font;
			chartPanel.SuperGrid.PrimaryGrid.ShowRowHeaders = false;
			chartPanel.SuperGrid.Dock = DockStyle.Fill;

			ConfigureChartAppearance();

			// All three buttons start disabled.
			actionButton.Enabled = false;
			chartPanel.RunButton.Enabled = false;
			clearButton.Enabled = false;

			chartPanel.InfoLabel.Text = string.Empty;

			Color canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			// A light canvas (luminance above 127) gets the picked color; a dark canvas gets pale
			// yellow 255,255,192 for contrast.
			chartPanel.InfoLabel.ForeColor = PremiumEntryList.GetColorLuminance( canvasColor, 731, '˻' ) > 127 ? CtlAnalysisChartSettingsAxis.PickColor( 'ȗ', 593 ) : Color.FromArgb( 255, 255, 192 );

			// With a missing feed or symbol the error dialog shows and the constructor returns
			// with Calculator null, so Symbol returns null and RunCalculation reports that it
			// cannot start.
			if( df == null || symbol == null ) {
				beeDialogs.ShowTaskError( Resources.ResourceStrings.GetText09(), Resources.ResourceStrings.GetText08(), true, null );
				return;
			}
			else {
				exportName = symbol.Name;
				chartPanel.ResultChart.Titles[ 1 ].Text = symbol.Name;
				chartPanel.ResultChart.Titles[ 2 ].Text = string.Empty;
				chartPanel.Calculator = new DpdCalculator( df, symbol, true );
				chartPanel.Calculator.OnError += NotifyTaskFailed;
				chartPanel.Calculator.OnRedraw += PopulateChartSeries;
			}
		}

		/// <summary>
		/// Same steps as the other constructor, except that priceInput and the calculator take
		/// strikeStep.
		/// </summary>
		public DpdChartControl(DataFeed.IDataFeed df, DataFeed.SymbolSelection symbol, double strikeStep, string imageFolder ) : base() {
			chartPanel.RowIndex = 1;
			exportName = string.Empty;
			chartPanel.Title = string.Empty;

			InitializeComponent();

			LongShortPremiumIntelligence.SerializationSupport.InitializeControl<Control>( this, 65, 'T' );

			#region Create Handle
			if ( !this.IsHandleCreated ) CreateHandle();
			handleRef = new HandleRef( this, this.Handle );
			#endregion Create Handle

			chartPanel.ColumnIndex = Thread.CurrentThread.ManagedThreadId;

			frmOptionEvaluator.InitializeChart( chartPanel.ResultChart, 310, 257 );

			DoubleBuffered = true;

			chartPanel.ResultChart.Visible = false;

			chartPanel.Title = imageFolder;

			priceInput.Value = strikeStep;

			chartPanel.SuperGrid.Font = this.Font;
			chartPanel.SuperGrid.PrimaryGrid.ShowRowHeaders = false;
			chartPanel.SuperGrid.Dock = DockStyle.Fill;

			ConfigureChartAppearance();

			actionButton.Enabled = false;
			chartPanel.RunButton.Enabled = false;
			clearButton.Enabled = false;

			chartPanel.InfoLabel.Text = string.Empty;

			Color canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			chartPanel.InfoLabel.ForeColor = PremiumEntryList.GetColorLuminance( canvasColor, 905, 'Ω' ) > 127 ? CtlAnalysisChartSettingsAxis.PickColor( 'ǀ', 390 ) : Color.FromArgb( 255, 255, 192 );

			if( df == null || symbol == null ) {
				beeDialogs.ShowTaskError( Resources.ResourceStrings.GetText09(), Resources.ResourceStrings.GetText08(), true, null );
				return;
			}
			else {
				exportName = symbol.Name;
				chartPanel.ResultChart.Titles[ 1 ].Text = symbol.Name;
				chartPanel.ResultChart.Titles[ 2 ].Text = string.Empty;
				chartPanel.Calculator = new DpdCalculator( df, symbol, true, strikeStep );
				chartPanel.Calculator.OnError += NotifyTaskFailed;
				chartPanel.Calculator.OnRedraw += PopulateChartSeries;
			}
		}
		#endregion Constructors

		#region Private Methods

		/// <summary>
		/// With no calculator, or one whose feed or symbol is unusable, it falls through to the
		/// error dialog at the end.
		/// </summary>
		private void RunCalculation( object sender, EventArgs e ) {
			bool started = false;

			if( chartPanel.Calculator != null ) {
				TimeSpan elapsed = DateTime.Now - chartPanel.Calculator.LastUpdate;
				if( elapsed.TotalHours < 1d ) {
					// Minutes left until the hour is up, e.g. 20.4 minutes elapsed gives
					// Round(39.6) = 40.
					int minutes = (int)Math.Round( 60d - elapsed.TotalMinutes );
					beeDialogs.ShowTaskError( Resources.ResourceStrings.GetText11(), string.Concat( Resources.ResourceStrings.GetText11(), minutes.ToString(), Resources.ResourceStrings.GetText10() ), true, null );
					return;
				}

				object datafeed = chartPanel.Calculator.Datafeed;
				DataFeed.SymbolSelection symbol = chartPanel.Calculator.Symbol;

				// The feed is held as object, so this type test guards the casts below.
				if( datafeed is DataFeed.IDataFeed && symbol != null ) {
					chartPanel.RowIndex = 1;
					double strikeStep = priceInput.Value;
					priceInput.Value = strikeStep;

					actionButton.Enabled = false;
					chartPanel.RunButton.Enabled = false;
					clearButton.Enabled = false;

					chartPanel.InfoLabel.Text = string.Empty;

					exportName = symbol.Name;
					chartPanel.SuperGrid.PrimaryGrid.Rows.Clear();

					Chart chart = chartPanel.ResultChart;
					chart.Titles[ 0 ].Visible = true;
					chart.Titles[ 1 ].Text = symbol.Name;
					chart.Titles[ 2 ].Text = string.Empty;

					// Series 0 and 1 are emptied so points from the previous run do not mix with
					// the new ones.
					Series firstSeries = chart.Series[ 0 ];
					Series secondSeries = chart.Series[ 1 ];
					if( firstSeries != null )
						firstSeries.Points.Clear();
					if( secondSeries != null )
						secondSeries.Points.Clear();

					// Unsubscribing before Dispose stops the old calculator's events from reaching
					// this control.
					chartPanel.Calculator.OnError -= NotifyTaskFailed;
					chartPanel.Calculator.OnRedraw -= PopulateChartSeries;
					chartPanel.Calculator.Dispose();
					chartPanel.Calculator = null;

					// A strike step of 0 selects the constructor overload that takes no step.
					chartPanel.Calculator = strikeStep != 0d
						? new DpdCalculator( (DataFeed.IDataFeed)datafeed, symbol, true, strikeStep )
						: new DpdCalculator( (DataFeed.IDataFeed)datafeed, symbol, true );
					chartPanel.Calculator.OnError += NotifyTaskFailed;
					chartPanel.Calculator.OnRedraw += PopulateChartSeries;

					started = true;
				}
			}

			// Reached when no new calculator was created; the one-hour case returns earlier with
			// its own message.
			if( !started )
				beeDialogs.ShowTaskError( Resources.ResourceStrings.GetText04(), Resources.ResourceStrings.GetText03(), true, null );
		}
		#endregion Private Methods

		#region Override Methods
		/// <summary>
		/// Releases the designer components and the calculator only on an explicit dispose, then
		/// lets the base class finish.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( this.components != null ) {
					this.components.Dispose();
					this.components = null;
				}

				if( chartPanel.Calculator != null ) {
					chartPanel.Calculator.Dispose();
					chartPanel.Calculator = null;
				}
			}

			base.Dispose( disposing );

			// Set after base.Dispose so IsDisposed reports true from here on.
			this.isLoaded = true;
		}

		protected override void WndProc( ref Message m ) {
			if( m.Msg == WM_CALCULATION_ERROR ) {
				Tuple<object, string> error = null;

				// The test always passes; the setter copies the value it receives into error and
				// returns it unchanged.
				pendingMessage.TestAndSet(
					// Test
					result => true,
					// Value To Set
					testResult => { error = testResult; return testResult; } );

				// A null value is skipped, so NotifyTaskFailed is not called for this message.
				if( error != null )
					NotifyTaskFailed( error.Item1, error.Item2 );
			}
			else if( m.Msg == WM_CALCULATION_RESULT ) {
				object state = null;

				cachedState.TestAndSet(
					// Test
					result => true,
					// Value To Set
					testResult => { state = testResult; return testResult; } );

				// Unlike the error branch, state is passed on even when it is null.
				PopulateChartSeries( state );
			}
			else {
				// Any other message gets the normal UserControl handling.
				base.WndProc( ref m );
			}
		}
		#endregion Override Methods
	}
}
