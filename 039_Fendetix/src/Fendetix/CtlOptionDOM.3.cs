/*
 * Switches an option depth-of-market book to a newly chosen instrument and connects it to live
 * data. ChangeChartSelection only records a pending selection, and only for instrument symbols.
 * Connect later takes that pending value through TestAndSet with a setter that returns null, and
 * uses it to fill the instrument combo. It then sets up the quantity field from the block size,
 * attaches feed handlers, subscribes quotes and depth, and requests the open position. Connected
 * is set in a finally block, so even an early return or an exception marks the control as
 * connected.
 */
using System;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using calneVo;
using zalneBex;
using beeBook;
using System.Globalization;
using System.Collections.Generic;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Editors;
using beeUI.Extensions;
using SymbolManagerConnector2;
using beeHistoricalData;
using System.Linq;
using App.Instruments;

namespace Fendetix
{
	public partial class CtlOptionDOM : CtlBaseBook
	{
		#region public override methods
		public override void ChangeChartSelection(SymbolSelection selection, double last, bool autoConnect)
		{
			var newSelection = new NewSelectionData() { Selection = selection, Last = last, AutoConnect = autoConnect };

			// Other selection kinds are dropped; for instruments the test always passes, so any
			// earlier pending selection is overwritten.
			if (selection is InstrumentSymbol)
			{
				m_newSelection.TestAndSet(d => { return true; }, (d) =>
					{
						return newSelection;
					});
			}
		}

		public override void Connect()
		{
			if (!Connected)
			{
				try
				{
					var dataFeed = GetInterface<IDataFeed>();
					// Returning here still runs the finally block, so Connected becomes true
					// without any subscription.
					if (dataFeed == null)
						return;

					CtlBook_Resize(null, null);
					// A realtime symbol that differs from the previous one raises the confirmation
					// flag.
					if (dataFeed.CompareRealtimeSymbols(m_prevSymbolSelection, m_symbolSelection.Value) != CompareResult.Equal)
					{
						m_askConfirm = true;
					}

					List<SymbolSelection> selections = null;
					m_newSelection.TestAndSet(d => { return true; }, (d) =>
						{
							selections = d?.Selections;
							return null;
						});
					// With several candidate symbols the combo is rebuilt from them; otherwise the
					// existing items are searched for the current symbol.
					if (selections != null && selections.Count > 1)
					{
						var items = cmbStrumento.Items;
						items.Clear();
						ComboItem newItem = null;
						foreach (var ins in selections)
						{
							var item = new ComboItem(ins.Description, ins);
							if (dataFeed.CompareRealtimeSymbols(m_symbolSelection.Value, ins) == CompareResult.Equal)
								newItem = item;
							items.Add(item);
						}

						// The current symbol is appended when it is not among the candidates, so
						// the combo can always select it.
						if (newItem == null)
						{
							newItem = new ComboItem(m_symbolSelection.Value.Map(d => d.ShortDescription), m_symbolSelection.Value);
							items.Add(newItem);
						}

						cmbStrumento.Select(newItem);
					}
					else
					{
						ComboItem newValue = null;
						foreach (ComboItem ci in cmbStrumento.Items)
						{
							var selection = ci?.Value as SymbolSelection;

							if (dataFeed.CompareRealtimeSymbols(selection, m_symbolSelection.Value) == CompareResult.Equal)
							{
								newValue = ci;
								break;
							}
						}

						if (newValue == null)
						{
							newValue = new ComboItem(m_symbolSelection.Value.Map(v => v.ShortDescription), m_symbolSelection.Value);
							cmbStrumento.Items.Add(newValue);
						}

						cmbStrumento.Select(newValue);
					}

					var ok = SymbolSelection != null && SymbolSelection.OrdersQuantityBlockSize > 0;
					if (ok)
					{
						var blockSize = SymbolSelection.OrdersQuantityBlockSize;
						txtQuantity.MinValue = blockSize;
						txtQuantity.Value = blockSize;
						txtQuantity.Increment = blockSize;
						txtQuantity.AutoFill = false;
						txtQuantity.BlockMultiplier = false;
						// decimal.GetBits element 3 is the flags word, and its byte 2 is the
						// scale. For example, a block size of 0.01 has scale 2 and gives the
						// format "00", while scale 0 gives an empty format.
						var decimals = BitConverter.GetBytes(decimal.GetBits((decimal)blockSize)[3])[2];
						txtQuantity.DisplayFormat = decimals > 0 ? "" + new string('0', decimals) : "";
					}
					else
					{
						// Without a block size the quantity starts at 0 and steps by 1.
						txtQuantity.MinValue = 0;
						txtQuantity.Value = 0;
						txtQuantity.Increment = 1;
						txtQuantity.AutoFill = true;
						txtQuantity.BlockMultiplier = true;
						txtQuantity.Unformat();
					}

					if (SymbolSelection != null)
					{
						if (SymbolSelection.OrdersQuantityBlockSize > 0)
						{
							lblQuantity.Text = string.Format(CultureInfo.CurrentCulture, Resources.beeBook.QuantityBlockSizeFormat,
								SymbolSelection.OrdersQuantityBlockSize.ToString("", CultureInfo.CurrentCulture),
								Resources.beeBook.CryptoCurrencyFendetixContractQuantityFormat(SymbolSelection)
								);
						}
						else
						{
							lblQuantity.Text = string.Format(CultureInfo.CurrentCulture, Resources.beeBook.QuantityFormat,
								Resources.beeBook.CryptoCurrencyFendetixContractQuantityFormat(SymbolSelection)
								);

							// A hint from the symbol replaces the default label, and
							// UseAmountAsQuantity overrides both.
							if (!string.IsNullOrEmpty(SymbolSelection.QuantityFieldHint))
							{
								lblQuantity.Text = SymbolSelection.QuantityFieldHint;
							}

							if (SymbolSelection.UseAmountAsQuantity)
							{
								lblQuantity.Text = Resources.beeBook.Amount;
							}
						}
					}

					// Cached prices are reset to NaN before the handlers are attached, so the
					// first tick is never compared with values from an earlier symbol.
					m_portfolioPositionShown.Value = false;
					CurrentTickBid.Value = double.NaN;
					CurrentTickAsk.Value = double.NaN;
					CurrentTickLast.Value = double.NaN;
					m_prevTimeAndSalesPrice = double.NaN;
					dataFeed.OnNewQuote += OnNewQuoteHandler;
					dataFeed.OnUpdateMarketDepth += OnUpdateMarketDepthCaching;
					dataFeed.OnPortfolioChanged += OnPortfolioChanged;
					dataFeed.OnOrderStatusNotification += OnOrderStatusNotification;


					// An empty account string is filled from the feed before subscribing.
					if (SymbolSelection != null && SymbolSelection.BrokerOrderParameters != null && string.IsNullOrEmpty(SymbolSelection.BrokerOrderParameters.AccountString))
						SymbolSelection.BrokerOrderParameters.AccountString = dataFeed.GetAccountString(SymbolSelection.BrokerOrderParameters);

					dataFeed.Subscribe(m_symbolSelection.Value, true, true);
					dataFeed.SubscribeMarketDepth(m_symbolSelection.Value, 5);
					// The callback is a closure over expectedId and shows a position only when its
					// request id matches the id returned by this call.
					var expectedId = Guid.Empty;
					expectedId = dataFeed.GetOpenPositionBySymbolAsync(m_symbolSelection.Value, (feed, requestId, position) =>
										{
											if (requestId == expectedId && position != null)
											{
												PrintOpenPosition(position);
												m_portfolioPositionShown.Value = false;
											}
										});



					// The micro chart falls back to the book's own symbol, and its feed is looked
					// up separately because it may differ from the book's.
					if (MicroChartSymbol == null)
						MicroChartSymbol = SymbolSelection;

					if (MicroChartSymbol != null)
					{
						if (AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol) is IDataFeed microChartFeed)
						{
							microChartFeed.OnNewQuote += OnNewMicroChartQuote;
							microChartFeed.Subscribe(MicroChartSymbol, true, true);
						}
						microChart.DataPoints.Clear();
					}

					var instrument = (m_symbolSelection.Value as InstrumentSymbol)?.Mapper?.Instrument;
					if (instrument != null)
					{
						// confirmPending is true only while these checkboxes are being set here.
						confirmPending = true;
						ShowOffersCheck.Text = "";
						OrderControls.BaseCurrencyCheck.Text = instrument.BaseCurrency;
						ShowOffersCheck.Checked = false;
						OrderControls.BaseCurrencyCheck.Checked = true;
						confirmPending = false;
					}

					// PostMessage queues the quote request, so it is handled on the window's
					// thread after Connect returns.
					UIExtensions.PostMessage(WindowHandle, WM_QUOTE_REQUEST,
						default(IntPtr), default(IntPtr));
				}
				catch (Exception ex)
				{
					// Errors are logged and not rethrown.
					Logger.DFFendetix.Error(ex);
				}
				finally
				{
					Connected = true;
				}
			}
		}
		#endregion
	}
}
