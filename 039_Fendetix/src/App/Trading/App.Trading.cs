/*
 * An order-book panel that follows one selected symbol on a data feed and redraws itself from
 * queued ticks. Disconnect undoes a subscription: it unsubscribes the current symbol and its
 * depth, detaches the four feed handlers, and does the same for the micro-chart symbol's feed.
 * OnUpdate is the repeating entry point. It first hands any pending selection context to
 * SubscribeMicroChart, which switches symbols through ApplySelection and may reconnect. Otherwise
 * it drains ticks from LastTick and refreshes the styling and chart data. The selection setters
 * store context builders in LevelSource through TestAndSet, and SubscribeMicroChart later reads
 * one back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using beeBook;
using zalneBex;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Logger = zalneBex.Logger;

namespace App.Trading
{
	// Fendetix.CtrlOrderBook
	internal sealed partial class OrderBookPanel : CtlBaseBook
	{
		public override void Disconnect()
		{
			// When not connected there is nothing to undo, so Connected is left unchanged.
			if (!LoginForm2.IsConnected(this, 3, 78))
			{
				return;
			}
			try
			{
				EmbeddedAssemblyResolver.LogInfo(FendetixOrderRequest.GetFendetixLogger(176, 219), HelperMethods.FormatString("Disconnected ", LastPrice.ToString(CultureInfo.InvariantCulture), 'ĝ', 271), 106, '&');
				CurrentPosition.Value = null;
				IDataFeed dataFeed = EmbeddedAssemblyResolver.GetDatafeed(this, 212, 189) as IDataFeed;
				if (dataFeed == null)
				{
					return;
				}
				// Unsubscribes using the selection still held in SelectionLock, which
				// ApplySelection later replaces.
				dataFeed.UnSubscribe(SelectionLock.Value);
				dataFeed.UnSubscribeMarketDepth(SelectionLock.Value);
				dataFeed.OnNewQuote -= ApplyTick;
				dataFeed.OnUpdateMarketDepth -= ApplyDepth;
				dataFeed.OnPortfolioChanged -= ApplyAccount;
				dataFeed.OnOrderStatusNotification -= HandleMarketOrder;
				// The micro-chart symbol may belong to a different feed, so that feed is looked up
				// separately and unsubscribed on its own.
				if (HelperMethods.GetMicroChartSymbol(this, 827, '͝') != null)
				{
					IDataFeed chartFeed = AvailableDataFeeds.GetBySymbolSelection(MicroChartSymbol);
					if (chartFeed != null)
					{
						chartFeed.UnSubscribe(MicroChartSymbol);
						chartFeed.OnNewQuote -= ApplyLatestTick;
					}
				}
			}
			finally
			{
				// Clearing Connected in finally means the panel counts as disconnected even if an
				// unsubscribe call throws.
				Connected = false;
			}
		}

		public override bool OnUpdate()
		{
			try
			{
				TickBuffer buffer = new TickBuffer();
				// A pending selection switch takes priority: when one was handled, this round
				// returns false and skips tick processing.
				if (SubscribeMicroChart())
				{
					return false;
				}
				if (!LoginForm2.IsConnected(this, 388, 457))
				{
					return false;
				}
				UpdateAveragePrice();
				// The list must exist before TestAndSet runs, because buffer.CollectTick is the
				// callback that gathers ticks into it.
				buffer.Ticks = new List<Tick>();
				LastTick.TestAndSet(Handlers.Instance.AcceptTick, buffer.CollectTick);
				NotifyTicksChanged(buffer.Ticks);
				if (buffer.Ticks.Count > 0)
				{
					SendTicksMessage(buffer.Ticks);
					UpdateProfitLossHighlight();
				}
				if (LoginForm2.TestAndSetFlag(IsBusy, false, true, 377, 'ň'))
				{
					UpdateProfitLossHighlight();
					UpdateOrderButtonStyles();
				}
				RefreshChartData();
			}
			catch (Exception arg)
			{
				FendetixOrderRequest.GetFendetixLogger(185, 210).Error(arg);
			}
			return true;
		}

		public override void SetMicroChartSymbol(SymbolSelection selection)
		{
			SelectionContextBuilder builder = new SelectionContextBuilder
			{
				Selection = selection
			};
			// Only stores a builder for the selection; SubscribeMicroChart pulls the resulting
			// context out on a later OnUpdate.
			LevelSource.TestAndSet(Handlers.Instance.IsOrderContextActive, builder.CreateSelectionContext);
		}

		public override void SetOrderQuantity(double quantity)
		{
			AmountInput.Value = FendetixOrderRequest.AbsoluteValue(quantity, 'Ǜ', 'Ǫ');
			AmountInput.SetDisplayFormat();
		}

		public override void SetSelectionList(List<SymbolSelection> selections)
		{
			ListContextBuilder builder = new ListContextBuilder
			{
				Selections = selections
			};
			LevelSource.TestAndSet(Handlers.Instance.IsSelectionAvailable, builder.CreateListContext);
		}

		public override void SetTargetQuantity(double quantity)
		{
			bidLabel.Text = Fendetix.Resources.beeBook.GetTargetText();
			LastPrice3 = quantity;
			LoginForm2.LogDebug(FendetixOrderRequest.GetFendetixLogger(994, 905), string.Format("SetTargetQuantity: {0}", quantity), 'ʝ', 669);
			BookHighlightStatus status = (BookHighlightStatus)LoginForm2.SignOf(quantity, 256, 312);
			ApplyLabelStyle(FooterLabel, quantity, false, status, false, false);
			CellStyles.Visible = true;
			bidLabel.Visible = true;
		}

		public override void SetWarningVisibility(bool visible)
		{
			toolbarPanel.Visible = visible;
		}

		private void ApplySelection(SymbolSelection selection)
		{
			SelectionApplier applier = new SelectionApplier
			{
				Owner = this,
				Selection = selection
			};
			// Selections that compare equal to null, or that are not ContractSelection, are
			// ignored, as are calls made after disposal.
			if (OptionSelectionWindow.AreSymbolsEqual(selection, null, 'ɡ', 'ȃ'))
			{
				return;
			}
			ContractSelection contract = selection as ContractSelection;
			if (contract == null)
			{
				return;
			}
			if (IsDisposed || Disposing)
			{
				return;
			}
			// From another thread the same work is re-run on the UI thread through an applier
			// holding this panel and the selection; the return stops it running twice.
			if (InvokeRequired)
			{
				LoginForm2.InvokeControl(this, new MethodInvoker(applier.ApplySelection), 872, 780);
				return;
			}
			// Keeps the previous selection before it is replaced.
			CurrentSelection = SelectionLock.Value;
			SelectionLock.Value = selection;
			RefreshRowCount(DepthLevels);
			// Clears the session id, labels, cached prices and ticks so that nothing from the
			// previous symbol stays on screen.
			SessionId = Guid.Empty;
			ApplyLabelStyle(SpreadLabel, 0.0, true, BookHighlightStatus.None, false, false);
			ApplyLabelStyle(PriceLabel, 0.0, false, BookHighlightStatus.None, false, false);
			UpdateTitle(TitleLabel, 0.0, false, BookHighlightStatus.None, false, true);
			ApplyLabelStyle(askLabel2, 0.0, false, BookHighlightStatus.None, false, false);
			if (FendetixOrderRequest.IsControlEnabled(AmountInput, 817, 792))
			{
				Fendetix.Resources.Fendetix.SetPriceValue(PriceInput, 0.0, 'ȓ', 557);
			}
			IsConnected = true;
			IsInitialized = false;
			Tick lastTick = LastTick.Value;
			if (lastTick != null)
			{
				ProgressForm.ClearTickData(lastTick, false, 744, 691);
			}
			Tick askTick = AskTick.Value;
			if (askTick != null)
			{
				ProgressForm.ClearTickData(askTick, false, 289, 378);
			}
			Depth = null;
			LastPriceValue.Value = 0.0;
			BidValue.Value = 0.0;
			PriceSlot.Value = 0.0;
			LastPrice2 = 0.0;
			if (FendetixOrderRequest.IsControlEnabled(AmountInput, 153, 176))
			{
				AmountInput.Value = 0.0;
			}
			// Currency captions are set only when instrument details exist; the reset above
			// happens either way.
			if (contract.Details == null || contract.Details.Instrument == null)
			{
				return;
			}
			BookData.BaseCurrencyCheckBox.Text = contract.Details.Instrument.BaseCurrency.Trim().ToUpper();
			BookData.QuoteCurrencyCheckBox.Text = contract.Details.Instrument.QuoteCurrency.Trim().ToUpper();
			BookData.QuoteCurrencyCheckBox.Checked = true;
		}

		protected bool SubscribeMicroChart()
		{
			// Context stays null when no context is pending, and returning false then lets
			// OnUpdate go on with ticks.
			BookUpdate update = new BookUpdate
			{
				Context = null
			};
			LevelSource.TestAndSet(Handlers.Instance.AcceptContext, update.CloneContext);
			if (update.Context == null)
			{
				return false;
			}
			if (OptionSelectionWindow.AreSymbolsEqual(update.Context.PrimarySelection, null, 'Ƃ', 'Ǡ'))
			{
				return false;
			}
			try
			{
				// The connection state is read before DisconnectBook, so the reconnect decision
				// reflects the state before the switch.
				bool connected = LoginForm2.IsConnected(this, 264, 325);
				LoginForm2.DisconnectBook(this, 'Ȫ', 564);
				Fendetix.Resources.beeBook.InvalidateControl(this, '̿', 837);
				FendetixOrderRequest.RefreshControl(this, '̽', 807);
				ApplySelection(update.Context.PrimarySelection);
				MicroChartSymbol = update.Context.Selection;
				ProgressForm.SetupTextBoxSymbol(PriceInput, update.Context.PrimarySelection, update.Context.Price, 'ϛ', 949);
				Fendetix.Resources.beeBook.InvalidateControl(this, '\u008F', 245);
				FendetixOrderRequest.RefreshControl(this, 'ͷ', 877);
				// Connected and active: reconnect and redraw. Not connected: redraw only.
				// Connected but inactive: neither, so the book stays disconnected.
				if (!connected || update.Context.IsActive)
				{
					if (connected)
					{
						Connect();
					}
					base.Invalidate();
					base.Update();
				}
				LastPriceValue.Value = update.Context.Price;
			}
			catch (Exception o)
			{
				Logger.DFFendetix.Error(o);
			}
			// Returns true even when the switch threw, so OnUpdate still skips ticks for this
			// round.
			return true;
		}

		public override List<SymbolSelection> GetSelectionList()
		{
			List<SymbolSelection> selections = new List<SymbolSelection>();
			// Combo entries that are not ComboItem are skipped, as are values that are not
			// SymbolSelection or that compare equal to null.
			foreach (object entry in EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetComboItems(SymbolCombo, 374, 305))
			{
				beeUI.ComboItem item = entry as beeUI.ComboItem;
				if (item == null)
				{
					continue;
				}
				SymbolSelection value = item.Value as SymbolSelection;
				if (!OptionSelectionWindow.AreSymbolsEqual(value, null, 'Ϋ', 'ω'))
				{
					selections.Add(value);
				}
			}
			return selections;
		}
	}
}
