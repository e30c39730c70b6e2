/*
 * A WinForms base control for order-book views that sets up the shared refresh machinery, default
 * order handling and hooks for subclasses. Each instance adds itself to a static set when it is
 * built and removes itself when disposed. After InitializeDOMs starts a static thread-pool timer,
 * each tick copies that set and passes qualifying books' stored handles with WM_TIMER_UPDATE to
 * SendWindowMessage; when that message reaches WndProc, it runs the virtual OnUpdate. Static
 * default handlers place orders and cancel a symbol's pending orders through the book's IDataFeed,
 * and show a dialog when something fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Drawing.Drawing2D;
using calneVo;
using beeUI;
using zalneBex;
using App.Charting;
using DataFeedUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DataFeed
{
	public partial class CtlBaseBook : UserControl
	{
		/// <summary>
		/// Both the first delay and the period of refreshTimer, so each qualifying book is messaged
		/// up to 20 times a second (1000 / 50).
		/// </summary>
		protected const int	REFRESH_INTERVAL = 50;    // ms
		protected const double MIN_TIME_BETWEEN_ORDERS_MSEC = 1000;
		protected const int HIGHLIGHT_TIMEOUT = 100;
		protected DateTime m_lastOrderDateTime = DateTime.MinValue;

		// Window message for updating data on timer tick
		protected const uint WM_TIMER_UPDATE = 0x464;
		/// <summary>
		/// Set once in the constructor so the timer thread can use the handle without reading
		/// Control.Handle off the UI thread.
		/// </summary>
		protected readonly HandleRef HWND;

		private readonly SymbolSelection selection;
		private object requestTag;
		private ProfitLossPrice profitLossPriceType = ProfitLossPrice.MARKET;
		private TextBoxPriceControl.PopupSide pricePopupSide = TextBoxPriceControl.PopupSide.None;

		private IDataFeed datafeed;
		private MultiLegSymbol mlSymbol;
		private SymbolSelection microChartSymbol;
		private int levels = 5;
		private bool connected;
		/// <summary>
		/// Starting border color, which the BorderColor setter can replace.
		/// </summary>
		private Color borderColor = OpenInterestExport.ChartDataItem.GetColor( '\u0180', 469 );
		private IContainer components = null;
        
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual IDataFeed Datafeed
		{ get => datafeed; }
        
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual SymbolSelection SymbolSelection
		{ get => selection; }

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual MultiLegSymbol MLSymbol
		{
			get { return mlSymbol; }
			set { mlSymbol = value; }
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual SymbolSelection MicroChartSymbol
		{
			get { return microChartSymbol; }
			protected set { microChartSymbol = value; }
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual int Levels
        {
			get { return levels; }
			set { levels = value; }
		}


		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool Connected
		{
			get { return connected; }
			set { connected = value; }
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual object RequestTag
		{
			get { return requestTag; }
			set { requestTag = value; }
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual ProfitLossPrice ProfitLossPriceType
		{
			get { return profitLossPriceType; }
			set { profitLossPriceType = value; }
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual TextBoxPriceControl.PopupSide PricePopupSide
		{
			get { return pricePopupSide; }
			set { pricePopupSide = value; }
		}

		/// <summary>
		/// Raised by FireComboSelectionChanged and FireOpenOrderManager below, each with this book
		/// as sender.
		/// </summary>
		public event EventHandler<SymbolSelection> OnComboSelectionChanged;
		public event EventHandler<EventArgs> OnOpenOrderManager;

		public CtlBaseBook()
		{
			this.InitializeComponent();
			Resources.CtlBaseBook.InitializeControl( this, 878, 796 );

			// Outside design mode the window handle is created here, before HWND is captured and
			// before the book is put in lstBooks, so the timer never sees a registered book
			// without a handle.
			if( !this.DesignMode )
				CreateHandle();

			HWND = new HandleRef( this, Handle );

			// Registration is under m_lock because ResetCallback reads lstBooks from a timer
			// thread.
			lock( m_lock )
				lstBooks.Add( this );
		}

		/// <summary>
		/// These base versions place nothing and report false.
		/// </summary>
		protected virtual bool FireOnPlaceOrder( OrderRequest request, double limitPrice = 0 )
		{
			return false;
		}

		protected virtual bool FireOnPlaceOrder( MultiLegOrderRequest request, double limitPrice = 0 )
		{
			return false;
		}

		protected virtual void FireOnClearPendingOrders( bool askConfirm )
		{
		}

		/// <summary>
		/// Public delegate fields; Default_OnPlaceOrder and Default_OnClearPendingOrders match
		/// their signatures.
		/// </summary>
		public Func<object, OrderRequest, double, bool> OnPlaceOrder;
		public Func<object, MultiLegOrderRequest, double, bool> OnPlaceOrderMultiLeg;
		public Action<object, bool>						OnClearPendingOrders;

		public Action<object>							OnSettingsChanged;
		protected virtual void FireOnSettingsChanged()
		{
			// Skips the call when no handler is set.
			if( OnSettingsChanged != null )
				OnSettingsChanged( this );
		}

		protected static Color	ORDERS_BACKGROUND_COLOR;
		protected static Color	COLOR_POSITIVE;
		protected static Color	COLOR_NEGATIVE;
		protected static string	STR_ORDERS_BACKGROUND_COLOR;
		protected static Font	m_defaultLabelFont = new Font( "Microsoft Sans Serif", 11f, FontStyle.Regular );

		/// <summary>
		/// Runs once per type: the luminance of a generated palette color picks all three shared
		/// colors. For a luminance of 200 they are RoyalBlue, Red and Green; for 50 they are
		/// Yellow, Coral and PaleGreen.
		/// </summary>
		static CtlBaseBook()
		{
			MetroColorGeneratorParameters parameters = Resources.Images.GetMetroColorParameters( 147, 246 );
			int luminance = BookSettingsControl.GetLuminance( OpenInterestDistribution.GetPaletteColor( ref parameters, 167, '\u00DE' ), 116, 'm' );
			ORDERS_BACKGROUND_COLOR = luminance > 127 ? Color.RoyalBlue : Color.Yellow;
			// A string form of the same color, for places that need text rather than a Color.
			STR_ORDERS_BACKGROUND_COLOR = ColorTranslator.ToHtml( ORDERS_BACKGROUND_COLOR );
			COLOR_NEGATIVE = luminance > 127 ? Color.Red : Color.Coral;
			COLOR_POSITIVE = luminance > 127 ? Color.Green : Color.PaleGreen;
		}


		protected virtual void FireComboSelectionChanged( SymbolSelection s )
		{
			if( OnComboSelectionChanged != null )
				OnComboSelectionChanged( this, s );
		}


		protected virtual void FireOpenOrderManager()
		{
			if( OnOpenOrderManager != null )
				OnOpenOrderManager( this, EventArgs.Empty );
		}
        
		//=======================================================
		// class CellInfo
		public class CellInfo
		{
			public double CurrentValue;
			public int TickTime;
			public BookHighlightStatus Highlight;
		} // class CellInfo

		public enum BookHighlightStatus
		{
			Negative = -1
			, Neutral = 0
			, Positive = 1
		}

        protected enum DOMColumns
        {
            ASK
            , ASK_OFFERS
            , ASK_QTY
            , BID
            , BID_OFFERS
            , BID_QTY
            , SEPARATOR
            , NONE
            // Columns the Fendetix books (039) tag their time-and-sales and order grids with.
            , Price
            , Last
            , BuyPrice
            , SellPrice
            , BuyVolume
            , SellVolume
            , _DateTimeOfQuote
            , DOMColumnAL
            , DOMColumnAP
            , DOMColumnAQ
            , DOMColumnBP
            , DOMColumnBQ
            , DOMColumnVB
            , DOMColumnVL
        }

		/// <summary>
		/// Guards lstBooks, which the constructor and Dispose change on the UI thread while
		/// ResetCallback reads it on a timer thread.
		/// </summary>
		private static readonly object m_lock = new object();
		/// <summary>
		/// A set, so each book is held once and removing a book that is not there does nothing.
		/// </summary>
		private static readonly HashSet<CtlBaseBook> lstBooks = new HashSet<CtlBaseBook>();
		private static System.Threading.Timer refreshTimer = null;
		/// <summary>
		/// Stops timer ticks from overlapping when one tick's sends take longer than
		/// REFRESH_INTERVAL.
		/// </summary>
		static readonly ThreadSafeBool refreshing = new ThreadSafeBool( false );
		public static void InitializeDOMs()
		{
			refreshTimer = new System.Threading.Timer( ResetCallback, null, REFRESH_INTERVAL, REFRESH_INTERVAL );
		}

		/// <summary>
		/// Disposing the timer stops further ticks; clearing the field makes a second call do
		/// nothing.
		/// </summary>
		public static void ShutdownDOMs()
		{
			if( refreshTimer != null )
			{
				refreshTimer.Dispose();
				refreshTimer = null;
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread. The body runs only when TestAndSetFlag on refreshing lets
		/// it in; the finally clears the flag even after an exception, so later ticks are not
		/// locked out.
		/// </summary>
		static void ResetCallback( object o )
		{
			if( OrderSmartMove.TestAndSetFlag( refreshing, false, true, 871, '\u0366' ) )
			{
				try
				{
					// A copy taken under m_lock keeps Dispose from removing a book mid-loop,
					// and no message is sent while the lock is held.
					var books = new List<CtlBaseBook>();
					lock( m_lock )
						books.AddRange( lstBooks );
					// A book gets the message only when both IsControlFocusable and
					// IsControlUsable return false for it.
					foreach( var l in books )
							if( l is CtlBaseBook && !IChartSourceSerializationSupport.IsControlFocusable( l, 21, 6 ) && !IChartSource.IsControlUsable( l, 711, 758 ) )
								OpenInterestByExpiry.SendWindowMessage( l.HWND, WM_TIMER_UPDATE, IntPtr.Zero, IntPtr.Zero, '\u0334', '\u0346' );
				}
				catch( Exception ex ) { Logger.Main.Error( ex ); }
				finally { refreshing.Value = false; }
			}
		}

		#region Windows Form
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// After this, later ticks no longer see the book, though a copy taken just before
				// may still reach it once.
				lock( m_lock )
					lstBooks.Remove( this );

				if( components != null )
				{
					components.Dispose();
					components = null;
				}
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager( typeof( CtlBaseBook ) );
			this.SuspendLayout();
			resources.ApplyResources( this, ChartPriceEditor.ResolveAssemblyString( 0, null, null, 1947107646 ) );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = OpenInterestByExpiry.ChartDataItem.ResolveString( 20, 1632378156, null, 0 );
			this.ResumeLayout( false );
		}
		#endregion

		protected override void WndProc(ref Message m)
		{
			switch( m.Msg )
			{
				// Handled here without calling base.WndProc; an exception from OnUpdate is logged
				// and does not leave the message handler. OnUpdate's return value is not used.
				case ( int )WM_TIMER_UPDATE:
				{
					try { OnUpdate(); }
					catch( Exception ex ) { zalneBex.Logger.Main.Error( ex ); }
					break;
				}
				default:
					base.WndProc( ref m );
					break;
			}
		}
		/// <summary>
		/// The book the symbol's data feed makes for it; null when the symbol has no feed or the
		/// feed has no book of its own (the caller then keeps its current book).
		/// </summary>
		public static CtlBaseBook CreateInstanceBySymbol( SymbolSelection symbol )
		{
			return AvailableDataFeeds.GetBySymbolSelection( symbol )?.CreateDOM( symbol );
		}

		public virtual void Connect()
		{
		} // Connect()

		public virtual void Disconnect()
		{
		} // Disconnect()

		public virtual void ChangeChartSelection( SymbolSelection selection, double last, bool autoConnect )
		{
		} // ChangeChartSelection()

		public virtual void SetSelectionList( List<SymbolSelection> list )
		{
		}

		public virtual List<SymbolSelection> GetSelectionList()
		{
			return null;
		}

		public virtual void SetMicroChartSymbol( SymbolSelection microChartSymbol )
		{
		}

		public virtual void SetTargetQuantity( double qty )
		{
		}

		public virtual void SetOrderQuantity( double qty )
		{
		}
		public virtual void SetWarningVisibility( bool v )
		{
		}

		/// <summary>
		/// Base version does nothing; it is the work each WM_TIMER_UPDATE triggers.
		/// </summary>
		public virtual bool OnUpdate()
		{
			return false;
		}

		/// <summary>
		/// Returns false without placing anything when the sender is not a book, the request is
		/// null, or the book's Datafeed is not an IDataFeed.
		/// </summary>
		public static bool Default_OnPlaceOrder( object sender, OrderRequest request, double limitPrice = 0)
		{
			if( sender is CtlBaseBook == false )
				return false;

			if( request == null )
				return false;

			object datafeed = ( sender as CtlBaseBook ).Datafeed;
			if( !( datafeed is IDataFeed ) )
				return false;

			bool result = false;
			Guid g = Guid.Empty;
			string error = string.Empty;
			// The order is tagged with the book's RequestTag when one is set, otherwise with the
			// book itself.
			if( ( sender as CtlBaseBook ).RequestTag != null )
				request.Tag = ( sender as CtlBaseBook ).RequestTag;
			else
				request.Tag = ( CtlBaseBook )sender;

			// A multi-leg request passed in as OrderRequest is cast back, so the PlaceOrder
			// overload for multi-leg requests is called.
			MultiLegOrderRequest mlOrderRequest = request as MultiLegOrderRequest;
			if( mlOrderRequest != null )
				result = ( datafeed as IDataFeed ).PlaceOrder( mlOrderRequest, out g, out error );
			else
				result = ( datafeed as IDataFeed ).PlaceOrder( request, out g, out error );

			// On failure the feed's error text is logged and shown in a dialog. The order id
			// returned in g is not used either way.
			if( result == false )
			{
				// Log error for debug purposes
				Logger.Main.Error( $"PlaceOrder error: {error}" );
				beeDialogs.ShowTaskError( Resources.CtlBaseBook.GetLocalizedText08(), string.Format( Resources.CtlBaseBook.GetLocalizedText10(), error ), true );
				return false;
			}

			return true;
		}

		/// <summary>
		/// A book with a SymbolSelection has that symbol's orders cleared and its MLSymbol is
		/// ignored; with neither set, nothing happens.
		/// </summary>
		public static void Default_OnClearPendingOrders( object sender, bool askConfirm )
		{
			CtlBaseBook ctlDOM = sender as CtlBaseBook;
			if( ctlDOM == null )
				return;

			object datafeed = ctlDOM.Datafeed;
			object ss = ctlDOM.SymbolSelection;
			if( ss as SymbolSelection != null )
			{
				DefaultClearPendingOrders( datafeed as IDataFeed, ss as SymbolSelection, askConfirm );
				return;
			}
			var ml = ( sender as CtlBaseBook ).MLSymbol;
			if( ml is MultiLegSymbol )
				DefaultClearPendingOrders( datafeed as IDataFeed, ml, askConfirm );
		}
		/// <summary>
		/// A null feed or symbol ends the call without a dialog.
		/// </summary>
		private static void DefaultClearPendingOrders( IDataFeed datafeed, SymbolSelection symbol, bool askConfirm )
		{
			if( datafeed == null )
				return;
			if( symbol == null )
				return;
			IComparable name;
			name = symbol.Name;
			string msg;
			if( askConfirm )
			{
				// Cancellation goes ahead only when the dialog returns 100; any other result
				// leaves the orders untouched.
				if( FrmConfirmCancelOrders.ShowConfirmTaskDialog( Resources.CtlBaseBook.GetLocalizedText06(), string.Format( Resources.CtlBaseBook.GetLocalizedText04(), name ), new string[] { string.Format( Resources.CtlBaseBook.GetLocalizedText07(), name as string ), Resources.CtlBaseBook.GetLocalizedText05() }, ( IWin32Window )Form.ActiveForm, "Cancel Selected Orders", "Cancel All Orders", false, "Close", 989, 962 ) != 100 )
					return;            
			}
			msg = string.Empty;
			var lstOrders = DataManager.GetPendingOrders( symbol );
			var orders = new List<string>();
			// Each pending order is cancelled on its own, and only failures are kept. For three
			// orders where one fails with error text, a single line built from that order id and
			// the text is kept.
			foreach( var orderId in lstOrders )
			{
				string cancelError = string.Empty;
				if( datafeed.CancelOrder( orderId, out cancelError ) )
					continue;

				string orderErrors = string.Empty;
				if( string.IsNullOrEmpty( cancelError ) )
					orderErrors = string.Format( Resources.CtlBaseBook.GetLocalizedText01(), orderId );
				else
					orderErrors = string.Format( Resources.CtlBaseBook.GetLocalizedText02(), orderId, cancelError );
				orders.Add( orderErrors );
			}

			// The error dialog appears only when at least one cancel failed, listing one failure
			// per line.
			if( orders.Count > 0 )
			{
				msg = $"{orders.StringListJoin( "\n" )}";

				msg = string.Format( Resources.CtlBaseBook.GetLocalizedText03(), ( name as string ), msg );
				beeDialogs.ShowTaskError( Resources.CtlBaseBook.GetLocalizedText09(), msg, true );
			}
		}
		/// <summary>
		/// Same flow as the overload above, but the name comes from ToString and pending orders are
		/// looked up by the multi-leg symbol.
		/// </summary>
		private static void DefaultClearPendingOrders( IDataFeed datafeed, MultiLegSymbol symbol, bool askConfirm )
		{
			if( datafeed == null )
				return;
			if( symbol == null )
				return;
			IComparable name;
			name = symbol.ToString();
			string msg;
			if( askConfirm )
			{
				// As above, only a result of 100 lets the cancels run.
				if( FrmConfirmCancelOrders.ShowConfirmTaskDialog( Resources.CtlBaseBook.GetLocalizedText06(), string.Format( Resources.CtlBaseBook.GetLocalizedText04(), name ), new string[] { string.Format( Resources.CtlBaseBook.GetLocalizedText07(), name as string ), Resources.CtlBaseBook.GetLocalizedText05() }, ( IWin32Window )Form.ActiveForm, "Cancel All Orders", "Cancel Selected Orders", false, "Close", 1002, 1013 ) != 100 )
					return;
			}
			msg = string.Empty;
			var lstOrders = DataManager.GetPendingOrders( symbol );
			var orders = new List<string>();
			foreach( var orderId in lstOrders )
			{
				string cancelError = string.Empty;
				if( datafeed.CancelOrder( orderId, out cancelError ) )
					continue;

				string orderErrors = string.Empty;
				if( string.IsNullOrEmpty( cancelError ) )
					orderErrors = string.Format( Resources.CtlBaseBook.GetLocalizedText01(), orderId );
				else
					orderErrors = string.Format( Resources.CtlBaseBook.GetLocalizedText02(), orderId, cancelError );
				orders.Add( orderErrors );
			}

			if( orders.Count > 0 )
			{
				msg = $"{orders.StringListJoin( "\n" )}";

				msg = string.Format( Resources.CtlBaseBook.GetLocalizedText03(), ( name as string ), msg );
				beeDialogs.ShowTaskError( Resources.CtlBaseBook.GetLocalizedText09(), msg, true );
			}
		}
	}
}
