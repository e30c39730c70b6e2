/*
 * Handles symbol changes and the connection of a futures order-book control to its data feed.
 * ChangeChartSelection stores a pending selection in m_newSelection, which Connect later reads
 * when it fills the instrument combo box. Connect then sets up the quantity field and its label
 * from the current SymbolSelection and resets the tick prices. It attaches the feed's quote,
 * depth, portfolio and order-status handlers, subscribes to quotes and market depth, requests the
 * open position and sets up the micro chart feed. It ends by posting a quote-request message to
 * the control's window.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using App.Instruments;
using zalneBex;
using beeUI;
using DataFeed;

namespace Fendetix
{
	public partial class CtlFutureDOM : CtlBaseBook
	{
		/// <summary>
		/// Only SelectionHolder instances are accepted, so null or any other selection is ignored.
		/// The factory packs the symbol, last price and auto-connect flag together, and the
		/// predicate passed with it holds only when the stored value is null.
		/// </summary>
		public override void ChangeChartSelection(SymbolSelection selection, double last, bool autoConnect)
		{
			if (selection != null && selection is SelectionHolder)
			{
				m_newSelection.TestAndSet((NewSelectionData input) => input == null, (NewSelectionData input) => new NewSelectionData
				{
					Symbol = selection,
					LastPrice = last,
					AutoConnect = autoConnect
				});
			}
		}

		public override void Connect()
		{
			if (Connected)
			{
				return;
			}
			try
			{
				IDataFeed dataFeed = GetDataFeed() as IDataFeed;
				// Without an IDataFeed the method returns inside the try, so the finally block
				// still sets Connected.
				if (dataFeed == null)
				{
					return;
				}
				CtlBook_Resize(null, null);
				// A realtime symbol that differs from the previous selection sets m_askConfirm.
				if (dataFeed.CompareRealtimeSymbols(m_prevSymbolSelection, m_symbolSelection.Value) != 0)
				{
					m_askConfirm = true;
				}
				List<SymbolSelection> symbols = null;
				m_newSelection.TestAndSet((NewSelectionData input) => input == null, delegate(NewSelectionData input)
				{
					symbols = input.Symbols;
					return input;
				});
				// With more than one pending symbol the combo box is rebuilt from them; otherwise
				// the existing items are searched. In both branches the current selection is added
				// when no item matches it, so there is always an item to select.
				if (symbols != null && symbols.Count > 1)
				{
					cmbStrumento.Items.Clear();
					ComboItem comboItem = null;
					foreach (SymbolSelection item in symbols)
					{
						ComboItem newItem = new ComboItem(item.ButtonCaption, item);
						if (dataFeed.CompareRealtimeSymbols(m_symbolSelection.Value, item) == 0)
						{
							comboItem = newItem;
						}
						cmbStrumento.Items.Add(newItem);
					}
					if (comboItem == null)
					{
						comboItem = new ComboItem(m_symbolSelection.Value?.ButtonCaption, m_symbolSelection.Value);
						cmbStrumento.Items.Add(comboItem);
					}
					cmbStrumento.SelectedItem = comboItem;
				}
				else
				{
					ComboItem comboItem2 = null;
					foreach (ComboItem item2 in cmbStrumento.Items)
					{
						if (dataFeed.CompareRealtimeSymbols(item2?.Value as SymbolSelection, m_symbolSelection.Value) == 0)
						{
							comboItem2 = item2;
							break;
						}
					}
					if (comboItem2 == null)
					{
						comboItem2 = new ComboItem(m_symbolSelection.Value?.ButtonCaption, m_symbolSelection.Value);
						cmbStrumento.Items.Add(comboItem2);
					}
					cmbStrumento.SelectedItem = comboItem2;
				}
				if (SymbolSelection != null)
				{
					double blockSize = SymbolSelection.OrdersQuantityBlockSize;
					// A positive block size locks the quantity to multiples of the block, starting
					// at one block, with free typing and auto-increment turned off. Otherwise the
					// field starts at zero, steps by one and accepts free input.
					if (blockSize > 0)
					{
						txtQuantity.MinValue = blockSize;
						txtQuantity.Value = blockSize;
						txtQuantity.Increment = blockSize;
						txtQuantity.AutoIncrement = false;
						txtQuantity.FreeInput = false;
						int decimals = GetDecimalPlaces(blockSize);
						// The format gets one zero per decimal place; for example, if
						// GetDecimalPlaces reports 2, the format ends in "00".
						txtQuantity.DisplayFormat = decimals > 0 ? string.Concat("", new string('0', decimals)) : "";
					}
					else
					{
						txtQuantity.MinValue = 0d;
						txtQuantity.Value = 0d;
						txtQuantity.Increment = 1d;
						txtQuantity.AutoIncrement = true;
						txtQuantity.FreeInput = true;
					}
					txtQuantity.Invalidate();
				}
				if (SymbolSelection != null)
				{
					// The label uses an explicit hint first. Failing that, it uses an amount
					// caption that includes the block size when one is set, and otherwise the
					// default quantity caption.
					if (!string.IsNullOrEmpty(SymbolSelection.QuantityFieldHint))
					{
						lblQuantity.Text = SymbolSelection.QuantityFieldHint;
					}
					else if (SymbolSelection.UseAmountAsQuantity)
					{
						if (SymbolSelection.OrdersQuantityBlockSize > 0)
						{
							lblQuantity.Text = string.Format(Properties.Resources.QuantityBlockFormat, SymbolSelection.OrdersQuantityBlockSize.ToString("", CultureInfo.CurrentCulture), SymbolSelection.Currency);
						}
						else
						{
							lblQuantity.Text = string.Format(Properties.Resources.QuantityAmountFormat, SymbolSelection.Currency);
						}
					}
					else
					{
						lblQuantity.Text = Properties.Resources.QuantityCaption;
					}
				}
				m_portfolioPositionShown.Value = false;
				// NaN marks the tick prices as not yet received for the new subscription.
				CurrentTickBid.Value = double.NaN;
				CurrentTickAsk.Value = double.NaN;
				CurrentTickLast.Value = double.NaN;
				m_prevTimeAndSalesPrice = double.NaN;
				dataFeed.OnNewQuote += OnNewQuoteHandler;
				dataFeed.OnUpdateMarketDepth += OnUpdateMarketDepthCaching;
				dataFeed.OnPortfolioChanged += OnPortfolioChanged;
				dataFeed.OnOrderStatusNotification += OnOrderStatusNotification;
				// An empty account string is filled in from the feed before subscribing.
				if (SymbolSelection != null && SymbolSelection.BrokerOrderParameters != null && string.IsNullOrEmpty(SymbolSelection.BrokerOrderParameters.AccountString))
				{
					SymbolSelection.BrokerOrderParameters.AccountString = dataFeed.GetAccountString(SymbolSelection.BrokerOrderParameters);
				}
				dataFeed.Subscribe(m_symbolSelection.Value, true, true, null);
				dataFeed.SubscribeMarketDepth(m_symbolSelection.Value, 5, null);
				Guid positionRequestId = Guid.Empty;
				// The lambda captures the positionRequestId variable itself, so once the
				// assignment completes it reads the ID that this call returned.
				positionRequestId = dataFeed.GetOpenPositionBySymbolAsync(m_symbolSelection.Value, (IDataFeed feed, Guid requestId, OpenPosition position) => OnOpenPositionBySymbolCompleted(feed, requestId, position, positionRequestId));
				// The micro chart follows the main symbol unless a symbol was already set, and it
				// subscribes through the feed found for that symbol.
				if (MicroChartSymbol == null)
				{
					MicroChartSymbol = SymbolSelection;
				}
				if (MicroChartSymbol != null)
				{
					IDataFeed microChartFeed = AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol) as IDataFeed;
					if (microChartFeed != null)
					{
						microChartFeed.OnNewQuote += OnNewMicroChartQuote;
						microChartFeed.Subscribe(MicroChartSymbol, true, true, null);
					}
				}
				microChart.DataPoints.Clear();
				// The currency labels come from the Fendetix instrument. Any other mapping unchecks
				// auto-move.
				if ((m_symbolSelection.Value as SelectionHolder)?.Mapper?.Instrument is FendetixInstrument instrument)
				{
					isInitialized = true;
					columnMap.QuoteCurrencyOption.Text = instrument.QuoteCurrency;
					autoMoveCheckBox.Text = instrument.BaseCurrency;
					columnMap.QuoteCurrencyOption.Checked = true;
				}
				else
				{
					autoMoveCheckBox.Checked = false;
					isInitialized = false;
				}
				// PostMessage only queues the request, so it is handled after Connect returns.
				UIExtensions.PostMessage(HWND, WM_QUOTE_REQUEST, IntPtr.Zero, IntPtr.Zero);
			}
			catch (Exception e2)
			{
				Logger.DFFendetix.Error(e2);
			}
			finally
			{
				// This runs on success, on the early return and after a logged exception alike.
				Connected = true;
			}
		}
	}
}
