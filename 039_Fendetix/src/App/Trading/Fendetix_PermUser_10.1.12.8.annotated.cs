/*
 * Ties a book control to its data feed and fills in its symbol, price and hint widgets.
 * ChangeChartSelection packs its arguments into a state object and, for an
 * EmbeddedAssemblyResolver selection, passes that state's BuildSnapshot to CellCache.TestAndSet.
 * Connect returns at once if already connected; otherwise it fetches the feed, rebuilds or
 * reselects the symbol combo, configures PriceInput and StatusLabel from the symbol selection, and
 * resets cached prices to NaN. It then hooks four feed events, subscribes quotes and depth,
 * requests the open position asynchronously and wires a separate micro chart feed. Connected is
 * set in a finally block.
 */
using calneVo;
using beeUI;
using DataFeed;
using Fendetix;
using System;
using System.Windows.Forms;

namespace App.Trading
{
	internal sealed partial class BookFeedControl : CtlBaseBook
	{
		public override void ChangeChartSelection(SymbolSelection item, double amount, bool enabled)
		{
			// The state object carries the arguments so the BuildSnapshot callback can read them;
			// whether and when it runs depends on TestAndSet and the IsSnapshotValid predicate.
			BookFeedControl.SelectionChangeState state = new BookFeedControl.SelectionChangeState();
			state.Symbol = item;
			state.Quantity = amount;
			state.IsEnabled = enabled;
			// The symbol is compared against null, and work continues only when that comparison
			// fails.
			if (!OptionSelectionWindow.AreSymbolsEqual<SymbolSelection, SymbolSelection>(state.Symbol, null, 'ȉ', 'ɫ'))
			{
				if (state.Symbol is EmbeddedAssemblyResolver)
				{
					this.CellCache.TestAndSet(BookFeedControl.PredicateCache.Instance.IsSnapshotValid, state.BuildSnapshot);
				}
			}
		}

		public override void Connect()
		{
			// ConnectState is shared with the TakeSymbols and ApplyPositionValue callbacks, which
			// read and write its Symbols and PositionId fields.
			BookFeedControl.ConnectState state = new BookFeedControl.ConnectState();
			state.Owner = this;
			// This return comes before the try block, so Connected is not set here and no handlers
			// are attached.
			bool flag = LoginForm2.IsConnected<CtlBaseBook>(this, 893, 816);
			if (flag)
			{
				return;
			}
			try
			{
				IDataFeed datafeed = EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 705, 680) as IDataFeed;
				// This return is inside the try, so the finally block still sets Connected to true
				// even though no feed was found.
				if (datafeed == null)
				{
					return;
				}
				this.ResetView(null, null);
				if (datafeed.CompareRealtimeSymbols(this.CurrentSymbol, this.SharedSelection.Value) != 0)
				{
					this.IsActive2 = true;
				}
				// Symbols is cleared first, so if TakeSymbols does not run it stays null and the
				// else branch below keeps the existing combo items.
				state.Symbols = null;
				this.CellCache.TestAndSet(BookFeedControl.PredicateCache.Instance.IsSnapshotReady, state.TakeSymbols);
				// With more than one symbol the combo is rebuilt from scratch; with zero or one,
				// the current items are searched instead.
				if (state.Symbols != null && state.Symbols.Count > 1)
				{
					this.SymbolCombo.Items.Clear();
					ComboItem selected = null;
					foreach (SymbolSelection symbol in state.Symbols)
					{
						ComboItem comboItem = new ComboItem(LoginForm2.GetSymbolName<SymbolSelection>(symbol, 'ʔ', 734), symbol);
						// Every item matching the shared selection overwrites selected, so when
						// several match, the last one is chosen.
						if (datafeed.CompareRealtimeSymbols(this.SharedSelection.Value, symbol) == 0)
						{
							selected = comboItem;
						}
						this.SymbolCombo.Items.Add(comboItem);
					}
					// When nothing matched, the shared selection is appended so the combo can
					// still show it; its text is null when the selection itself is null.
					if (selected == null)
					{
						SymbolSelection current = this.SharedSelection.Value;
						ComboItem added = new ComboItem((current == null) ? null : LoginForm2.GetSymbolName<SymbolSelection>(current, 'ʽ', 758), this.SharedSelection.Value);
						this.SymbolCombo.Items.Add(added);
						selected = added;
					}
					ColorComparer.SetSelectedItem<object, ComboBox>(this.SymbolCombo, selected, 403, 'Ɖ');
				}
				else
				{
					ComboItem selected = null;
					foreach (ComboItem comboItem in this.SymbolCombo.Items)
					{
						SymbolSelection symbol = ((comboItem != null) ? comboItem.Value : null) as SymbolSelection;
						// Unlike the rebuild loop, this search breaks at the first match.
						if (datafeed.CompareRealtimeSymbols(symbol, this.SharedSelection.Value) == 0)
						{
							selected = comboItem;
							break;
						}
					}
					if (selected == null)
					{
						SymbolSelection current = this.SharedSelection.Value;
						ComboItem added = new ComboItem((current == null) ? null : LoginForm2.GetSymbolName<SymbolSelection>(current, 'ƚ', 465), this.SharedSelection.Value);
						this.SymbolCombo.Items.Add(added);
						selected = added;
					}
					ColorComparer.SetSelectedItem<object, ComboBox>(this.SymbolCombo, selected, 476, 'ǆ');
				}
				// GetSymbolSelection is called again for each value it supplies rather than being
				// read once into a local.
				if (ChannelNameBuilder.AreDifferent<SymbolSelection, SymbolSelection>(Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 1000, 986), null, 1020, 'β'))
				{
					// With a valid block size, the value, minimum and increment all equal that
					// size, and the spinner and auto-overwrite are turned off.
					if (EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 302, 284).OrdersQuantityBlockSize, 209, 209))
					{
						ControlEventBinder.SetValue<DevComponents.Editors.DoubleInput>(this.PriceInput, Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 254, 204).OrdersQuantityBlockSize, 'ɟ', 545);
						EmbeddedAssemblyResolver.SetMinValue<DevComponents.Editors.DoubleInput>(this.PriceInput, Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 316, 270).OrdersQuantityBlockSize, 250, 181);
						OptionSelectionWindow.SetIncrement<DevComponents.Editors.DoubleInput>(this.PriceInput, Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 877, 863).OrdersQuantityBlockSize, 489, 502);
						OptionSelectionWindow.SetShowUpDown<beeDoubleInput>(this.PriceInput, false, 252, 142);
						ChannelNameFormatter.SetAutoOverwrite<beeDoubleInput>(this.PriceInput, false, 1010, 955);
						int decimals = Fendetix.Resources.Fendetix.GetDecimalCount(Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 567, 517).OrdersQuantityBlockSize, 440, 499);
						// The format is a decoded prefix followed by one '0' per decimal; for
						// example, three decimals append "000". With zero decimals, a separate
						// decoded string is used.
						ChannelNameFormatter.SetDisplayFormat<DevComponents.Editors.NumericInputBase, string>(this.PriceInput, (decimals > 0) ? ChannelNameBuilder.Concat<string, string>(Fendetix.Resources.Fendetix.DecodeString(7, 1023189358, 5L), new string('0', decimals), 'ˊ', 767) : Fendetix.Resources.Fendetix.DecodeString(4, 1023189361, 4L), 'ɞ', 'ȡ');
					}
					else
					{
						// Without a valid block size, the input falls back to 0 with a minimum of
						// 0, a step of 1, and the spinner and overwrite on.
						ControlEventBinder.SetValue<DevComponents.Editors.DoubleInput>(this.PriceInput, 0d, 'α', 975);
						EmbeddedAssemblyResolver.SetMinValue<DevComponents.Editors.DoubleInput>(this.PriceInput, 0d, 122, 53);
						OptionSelectionWindow.SetIncrement<DevComponents.Editors.DoubleInput>(this.PriceInput, 1d, 373, 362);
						OptionSelectionWindow.SetShowUpDown<beeDoubleInput>(this.PriceInput, true, 191, 205);
						ChannelNameFormatter.SetAutoOverwrite<beeDoubleInput>(this.PriceInput, true, 949, 1020);
						FendetixOrderRequest.ApplyDisplayFormat<beeDoubleInput>(this.PriceInput, 299, 'Ĥ');
					}
				}
				if (ChannelNameBuilder.AreDifferent<SymbolSelection, SymbolSelection>(Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 736, 722), null, 353, 'į'))
				{
					// Hint priority: a non-empty QuantityFieldHint wins; next, with
					// UseAmountAsQuantity, an amount hint that includes the block size when it is
					// valid; otherwise the generic quantity hint.
					if (!LoginForm2.IsNullOrEmptyText<string>(Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 642, 688).QuantityFieldHint, 187, 209))
					{
						ChannelNameBuilder.SetText<string, Control>(this.StatusLabel, Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 194, 240).QuantityFieldHint, 343, 317);
					}
					else if (Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 724, 742).UseAmountAsQuantity)
					{
						if (EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 609, 595).OrdersQuantityBlockSize, 526, 526))
						{
							// The block size is formatted with the invariant culture, so the hint
							// does not depend on the user's locale.
							ChannelNameBuilder.SetText<string, Control>(this.StatusLabel, Fendetix.Resources.beeBook.Format<object, object, string>(Fendetix.Resources.beeBook.GetAmountBlockHint(), Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 319, 269).OrdersQuantityBlockSize.ToString(Converter.DecodeString(1L, 'Ó', 551953598, 8), (IFormatProvider)ChannelNameFormatter.GetInvariantCulture('ȏ', 621)), ControlEventBinder.GetCurrencyName<SymbolSelection>(Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 1006, 988), '̚', 853), 1012, 'Ϋ'), 1021, 919);
						}
						else
						{
							ChannelNameBuilder.SetText<string, Control>(this.StatusLabel, HelperMethods.FormatString<object, string>(Fendetix.Resources.beeBook.GetAmountHint(), ControlEventBinder.GetCurrencyName<SymbolSelection>(Fendetix.Resources.Fendetix.GetSymbolSelection<CtlBaseBook>(this, 32, 18), 'ɞ', 529), '̂', 784), 537, 627);
						}
					}
					else
					{
						ChannelNameBuilder.SetText<string, Control>(this.StatusLabel, Fendetix.Resources.beeBook.GetQuantityHint(), 81, 59);
					}
				}
				// The updating flag and the three price fields are reset before handlers are
				// attached, so until new values are written they read as NaN rather than older
				// values.
				ChannelNameFormatter.SetBool<ThreadSafeBool>(this.IsUpdating, false, 'ʊ', 765);
				ChannelNameBuilder.SetDouble<ThreadSafeDouble>(this.BestBid, double.NaN, 'ņ', 375);
				ChannelNameBuilder.SetDouble<ThreadSafeDouble>(this.AskPrice, double.NaN, 'ȳ', 514);
				ChannelNameBuilder.SetDouble<ThreadSafeDouble>(this.LastPrice, double.NaN, 'l', 93);
				this.LastPrice2 = double.NaN;
				// Handlers are attached before the Subscribe calls, so quotes and depth arriving
				// right after subscription reach them.
				datafeed.OnNewQuote += new NewQuoteHandler(this.ProcessTick);
				datafeed.OnUpdateMarketDepth += new UpdateMarketDepthHandler(this.ProcessDepth);
				datafeed.OnPortfolioChanged += new PortfolioChangedDelegate(this.ConfigureAccount);
				datafeed.OnOrderStatusNotification += new OrderStatusNotificationHandler(this.HandleOrder);
				// The account string is taken from the feed only when it is empty; an existing
				// value is kept.
				if (this.SymbolSelection != null && this.SymbolSelection.BrokerOrderParameters != null && string.IsNullOrEmpty(this.SymbolSelection.BrokerOrderParameters.AccountString))
				{
					this.SymbolSelection.BrokerOrderParameters.AccountString = datafeed.GetAccountString(this.SymbolSelection.BrokerOrderParameters);
				}
				datafeed.Subscribe(this.SharedSelection.Value, true, true, (OnSubscriptionCompletedDelegate)null);
				datafeed.SubscribeMarketDepth(this.SharedSelection.Value, 5, (OnSubscriptionCompletedDelegate)null);
				state.PositionId = Guid.Empty;
				// The Guid returned by the request is stored on the same state object whose
				// ApplyPositionValue receives the completion.
				state.PositionId = datafeed.GetOpenPositionBySymbolAsync(this.SharedSelection.Value, new OnGetOpenPositionBySymbolAsyncCompletedDelegate(state.ApplyPositionValue));
				// The micro chart falls back to SymbolSelection and looks up its own feed, which
				// may differ from the main one, with ApplyTick as its quote handler.
				if (this.MicroChartSymbol == null)
				{
					this.MicroChartSymbol = this.SymbolSelection;
				}
				if (this.MicroChartSymbol != null)
				{
					IDataFeed microChartFeed = AvailableDataFeeds.GetBySymbolSelection(this.MicroChartSymbol) as IDataFeed;
					if (microChartFeed != null)
					{
						microChartFeed.OnNewQuote += new NewQuoteHandler(this.ApplyTick);
						microChartFeed.Subscribe(this.MicroChartSymbol, true, true, (OnSubscriptionCompletedDelegate)null);
					}
				}
				this.DepthChart.DataPoints.Clear();
				EmbeddedAssemblyResolver option = this.SharedSelection.Value as EmbeddedAssemblyResolver;
				FendetixInstrument instrument = (option != null && option.Tables != null) ? option.Tables.Instrument : null;
				// Only option selections with an instrument table get the currency check setup,
				// and the changes are wrapped in SuppressEvents true and false.
				if (instrument != null)
				{
					this.OptionsPanel.SuppressEvents = true;
					this.OptionsPanel.CurrencyCheck.Text = Converter.DecodeString(5L, '\u0085', 551954085, 4);
					this.AutoRefreshCheck.Text = instrument.BaseCurrency;
					this.OptionsPanel.CurrencyCheck.Checked = false;
					this.AutoRefreshCheck.Checked = true;
					this.OptionsPanel.SuppressEvents = false;
				}
				// Posts message 1026 with zero parameters to the control's own window handle.
				UIExtensions.PostMessage(this.WindowHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
			}
			catch (Exception ex)
			{
				// Any exception in the setup is logged and not rethrown, so the caller sees
				// Connect return normally.
				zalneBex.Logger.DFFendetix.Error(ex);
			}
			finally
			{
				this.Connected = true;
			}
		}
	}
}
