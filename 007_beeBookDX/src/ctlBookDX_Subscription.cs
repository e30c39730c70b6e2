/*
 * Connects and disconnects the order book control to its data feed and queues chart selection
 * changes. Connect fills the instrument combo, configures the quantity editor and label from the
 * current symbol, resets tick state, hooks the feed events, subscribes to quotes and market depth,
 * requests the open position asynchronously and posts a quote request to the window. Disconnect
 * reverses the subscriptions and handlers. Both methods are guarded by Connected, and the finally
 * blocks set it even when the feed is null or a step throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using calneVo;
using beeBookDX.Resources;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using beeUI;

namespace beeBookDX
{
	public partial class ctlBook : CtlBaseBook
	{
		public override void Connect( )
		{
			if ( !Connected )
			{
				try
				{
					IDataFeed df = Datafeed;
					if ( df == null )
						return;

					// m_askConfirm is raised when the realtime symbol differs from the previous
					// selection.
					if ( df.CompareRealtimeSymbols( m_prevSymbolSelection, m_symbolSelection.Value ) != 0 )
						m_askConfirm = true;

					List<SymbolSelection> selections = null;
					// When a new selection is pending, its list is read out; the setter hands back
					// the same object.
					m_newSelection.TestAndSet( ns => ns != null, ns =>
					{
						selections = ns.SelectionList;
						return ( ns );
					} );

					// Only a list with two or more entries rebuilds the combo; otherwise the
					// existing items are searched.
					if ( selections != null && selections.Count > 1 )
					{
						cmbStrumento.Items.Clear( );
						beeUI.ComboItem selectedItem = null;
						foreach ( SymbolSelection selection in selections )
						{
							beeUI.ComboItem item = new beeUI.ComboItem( selection.Name, selection );
							if ( df.CompareRealtimeSymbols( m_symbolSelection.Value, selection ) == 0 )
								selectedItem = item;

							cmbStrumento.Items.Add( item );
						}

						// If the current symbol is not in the list, it is appended under its
						// ToString text, so the combo always shows the active symbol.
						if ( selectedItem == null )
						{
							selectedItem = new beeUI.ComboItem( m_symbolSelection.Value?.ToString( ), m_symbolSelection.Value );
							cmbStrumento.Items.Add( selectedItem );
						}

						cmbStrumento.SelectedItem = selectedItem;
					}
					else
					{
						beeUI.ComboItem currentItem = null;
						foreach ( beeUI.ComboItem item in cmbStrumento.Items )
						{
							if ( df.CompareRealtimeSymbols( item?.Value as SymbolSelection, m_symbolSelection.Value ) == 0 )
							{
								currentItem = item;
								break;
							}
						}

						if ( currentItem == null )
						{
							currentItem = new beeUI.ComboItem( m_symbolSelection.Value?.ToString( ), m_symbolSelection.Value );
							cmbStrumento.Items.Add( currentItem );
						}

						cmbStrumento.SelectedItem = currentItem;
					}

					if ( SymbolSelection != null && IsPriceValid( SymbolSelection.OrdersQuantityBlockSize ) )
					{
						txtQuantity.MinValue = SymbolSelection.OrdersQuantityBlockSize;
						txtQuantity.Value = SymbolSelection.OrdersQuantityBlockSize;
						txtQuantity.Increment = SymbolSelection.OrdersQuantityBlockSize;
						txtQuantity.AutoSetIncrement = false;
						txtQuantity.AutoSetDisplayFormat = false;

						// For example, two digits give the format "00".
						int digits = ComputeSignAndDigits( SymbolSelection.OrdersQuantityBlockSize );
						txtQuantity.DisplayFormat = digits > 0 ? "" + new string( '0', digits ) : "";
					}
					else
					{
						// Without a valid block size, the editor falls back to step 1 from 0 and
						// lets the control choose its own increment and format.
						txtQuantity.MinValue = 0;
						txtQuantity.Value = 0;
						txtQuantity.Increment = 1;
						txtQuantity.AutoSetIncrement = true;
						txtQuantity.AutoSetDisplayFormat = true;
						txtQuantity.SetDisplayFormat( );
					}

					if ( SymbolSelection != null )
					{
						// Label priority: the symbol's own hint, then the amount wording (with the
						// block size when it is valid), then the default text.
						if ( !string.IsNullOrEmpty( SymbolSelection.QuantityFieldHint ) )
							lblQuantity.Text = SymbolSelection.QuantityFieldHint;
						else if ( SymbolSelection.UseAmountAsQuantity )
						{
							if ( IsPriceValid( SymbolSelection.OrdersQuantityBlockSize ) )
								lblQuantity.Text = string.Format( beeBook.ResourceText20(), SymbolSelection.OrdersQuantityBlockSize.ToString( "", CultureInfo.InvariantCulture ), SymbolSelection.ToString( ) );
							else
								lblQuantity.Text = string.Format( beeBook.ResourceText19(), SymbolSelection.ToString( ) );
						}
						else
							lblQuantity.Text = beeBook.ResourceText18();
					}

					// Clears the position flag and the prices of any earlier subscription, so
					// stale values are not shown for the new symbol.
					m_portfolioPositionShown.Value = false;
					CurrentTickBid.Value = double.NaN;
					CurrentTickAsk.Value = double.NaN;
					CurrentTickLast.Value = double.NaN;
					m_prevTimeAndSalesPrice = double.NaN;

					// Handlers are attached before Subscribe so that the first updates reach them.
					df.OnNewQuote += OnNewQuoteHandler;
					df.OnUpdateMarketDepth += OnUpdateMarketDepthCaching;
					df.OnPortfolioChanged += OnPortfolioChanged;
					df.OnOrderStatusNotification += OnOrderStatusNotification;

					// The account string is fetched only when it is blank.
					if ( SymbolSelection != null && SymbolSelection.BrokerOrderParameters != null && string.IsNullOrEmpty( SymbolSelection.BrokerOrderParameters.AccountString ) )
						SymbolSelection.BrokerOrderParameters.AccountString = df.GetAccountString( SymbolSelection.BrokerOrderParameters );

					df.Subscribe( m_symbolSelection.Value, true, true, null );
					df.SubscribeMarketDepth( m_symbolSelection.Value, 5, null );

					// The lambda reads requestKey when the callback runs, so only the reply
					// matching the returned key updates m_openPosition.
					Guid requestKey = Guid.Empty;
					OnGetOpenPositionBySymbolAsyncCompletedDelegate onOpenPosition = ( feed, key, position ) =>
					{
						if ( key == requestKey )
							m_openPosition.Value = position;
					};
					requestKey = df.GetOpenPositionBySymbolAsync( m_symbolSelection.Value, onOpenPosition );

					// The micro chart defaults to the main symbol, and its feed is looked up
					// separately because it may be a different feed.
					if ( MicroChartSymbol == null )
						MicroChartSymbol = SymbolSelection;

					if ( MicroChartSymbol != null )
					{
						IDataFeed microChartFeed = AvailableDataFeeds.GetBySymbolSelection( MicroChartSymbol );
						if ( microChartFeed != null )
						{
							microChartFeed.OnNewQuote += OnNewMicroChartQuote;
							microChartFeed.Subscribe( MicroChartSymbol, true, true, null );
						}
					}

					m_pricesGrid.Symbol = SymbolSelection;
					m_marketPressure.Symbol = SymbolSelection;
					m_timeSalesGrid.Symbol = SymbolSelection;

					// Posted rather than sent, so the quote request is handled later on the
					// window's message loop.
					UIExtensions.PostMessage( HWND, WM_QUOTE_REQUEST, IntPtr.Zero, IntPtr.Zero );
				}
				catch( Exception exp )
				{
					// Errors are logged and swallowed; Connected still becomes true, so a later
					// Connect call does nothing until Disconnect runs.
					Logger.Main.Error( exp );
				}
				finally
				{
					Connected = true;
				}
			}
		}

		public override void Disconnect( )
		{
			if ( Connected )
			{
				try
				{
					// Logs the average update interval with three decimals in invariant culture.
					Logger.Main.Info( string.Format( "Average update interval {0} [ms]", m_avgUpdateInterval.ToString( "F3", CultureInfo.InvariantCulture ) ) );

					// The open position is cleared before the feed check, so it is reset even when
					// no feed is present.
					m_openPosition.Value = null;
					IDataFeed df = Datafeed;
					if( df == null )
						return;

					df.UnSubscribe( m_symbolSelection.Value );
					df.UnSubscribeMarketDepth( m_symbolSelection.Value );
					df.OnNewQuote -= OnNewQuoteHandler;
					df.OnUpdateMarketDepth -= OnUpdateMarketDepthCaching;
					df.OnPortfolioChanged -= OnPortfolioChanged;
					df.OnOrderStatusNotification -= OnOrderStatusNotification;

					// The micro-chart subscription is removed only when SymbolSelection is set,
					// using the feed found for MicroChartSymbol.
					if( SymbolSelection != null )
					{
						df = AvailableDataFeeds.GetBySymbolSelection( MicroChartSymbol );
						if( df != null )
						{
							df.UnSubscribe( MicroChartSymbol );
							df.OnNewQuote -= OnNewMicroChartQuote;
						}
					}

				}
				finally
				{
					// There is no catch here, so exceptions reach the caller after Connected is
					// reset.
					Connected = false;
				}
			}
		}

		public override void ChangeChartSelection( SymbolSelection selection, double last, bool autoConnect )
		{
			// A new selection is only stored when none is pending; INT_ChangeChartSelection connects it when
			// autoConnect is set or the book was connected.
			m_newSelection.TestAndSet( ns => ns == null, ns =>
			{
				// Stores the target symbol, its last price and the autoConnect flag for the later
				// switch.
				return ( new NewSelectionData( )
				{
					AutoConnect = autoConnect,
					Symbol = selection,
					Last = last
				} );
			} );
		}
	}
}
