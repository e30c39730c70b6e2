/*
 * Carries each request's inputs and its completion callback in a small state object, so that
 * trading, position, history and order-edit work can run away from the caller and report back.
 * Most worker methods call into the feed, log any exception, null the result, and invoke the
 * callback in a finally block with the request ID so that replies can be matched.
 * HistoricalDownloadState opens a chart socket and records socket errors, then sets a shared flag
 * when the socket reports it has loaded. EditOrderDialog shows an edit control and waits on a flag
 * until cancel, submit or disposal, removes the control through the parent's Invoke, and then
 * sends the edit.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using calneVo;
using zalneBex;
using DataFeed;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Concurrent;
using Evdalor.Controls;
using Evdalor.Resources;
using Trading.Helpers;

namespace Evdalor
{
	public partial class Evdalor : IDataFeed
	{
		#region Trading functions

		private sealed partial class AllOpenPositionsState
		{
			/// <summary>
			/// Keeps only non-null symbols whose position quantity is non-zero, and invokes the
			/// callback in every case. If there is no trading socket or no symbol list, the
			/// callback gets an empty dictionary.
			/// </summary>
			internal void LoadOpenPositions()
			{
				ConcurrentDictionary<SymbolSelection, OpenPosition> result = new ConcurrentDictionary<SymbolSelection, OpenPosition>();
				try
				{
					if (Feed.m_tradingSocket != null)
					{
						List<SymbolSelection> symbols = Feed.m_tradingSocket.GetSymbols();
						if (symbols != null)
						{
							foreach (SymbolSelection symbol in symbols)
							{
								if (symbol == null)
									continue;

								OpenPosition position = Feed.m_tradingSocket.GetOpenPosition(symbol);
								// Math.Abs keeps short positions: a quantity of -5 is kept and a
								// quantity of 0 is skipped.
								if (Math.Abs(position.Quantity) < double.Epsilon)
									continue;

								// If a symbol appears twice, the later position replaces the
								// earlier one.
								result.AddOrUpdate(symbol, position, (oldk, oldv) => { return position; });
							}
						}
					}
				}
				catch (Exception EV)
				{
					Logger.DFEvdalor.Error(EV);
					// A null result marks a failure, which the callback can tell apart from an
					// empty dictionary meaning no open positions.
					result = null;
				}
				finally
				{
					if (onCompleted != null)
						onCompleted.Invoke(Feed, RequestId, result);
				}
			}
		}

		private sealed class EmptyPositionNotifier
		{
			public OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted;
			public Evdalor Feed;

			internal void NotifyEmpty()
			{
				if (onCompleted == null)
					return;

				// This object carries no request ID, so the callback receives Guid.Empty along
				// with the empty position.
				onCompleted.Invoke(Feed, Guid.Empty, OpenPosition.Empty);
			}
		}

		private sealed class OpenPositionBySymbolRequest
		{
			public Evdalor Feed;
			public SymbolSelection Selection;
			public OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted;
			public Guid RequestId;

			internal void FetchPositionBySymbol()
			{
				OpenPosition result = null;
				try
				{
					// A null result passed to the callback means the lookup threw and the
					// exception was logged.
					result = Feed.GetOpenPositionBySymbol(Selection);
				}
				catch (Exception EV)
				{
					Logger.DFEvdalor.Error(EV);
					result = null;
				}
				finally
				{
					if (onCompleted != null)
						onCompleted.Invoke(Feed, RequestId, result);
				}
			}
		}

		private sealed class SymbolsOpenPositionRequest
		{
			public Evdalor Feed;
			public OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted;
			public Guid RequestId;

			internal void FetchSymbolsWithOpenPosition()
			{
				List<SymbolSelection> result = null;
				try
				{
					result = Feed.GetSymbolsWithOpenPosition();
				}
				catch (Exception EV)
				{
					Logger.DFEvdalor.Error(EV);
					result = null;
				}
				finally
				{
					if (onCompleted != null)
						onCompleted.Invoke(Feed, RequestId, result);
				}
			}
		}

		#endregion

		#region Symbol lookup

		private sealed class SymbolSearch
		{
			public SymbolSelection res;
			public string searchTicker;

			/// <summary>
			/// Ignores both arguments and always returns res, so any update callback built from it
			/// replaces the stored value with res.
			/// </summary>
			internal SymbolSelection GetSelection(string oldk, SymbolSelection oldv)
			{
				return res;
			}

			internal bool MatchTicker(InstrumentRecord record)
			{
				if (record == null)
					return false;

				// The comparison is an exact, case-sensitive match of Venue against searchTicker,
				// and null records never match.
				return string.Equals(record.Venue, searchTicker);
			}

			internal SymbolSelection GetSelectionCopy(string oldk, SymbolSelection oldv)
			{
				return res;
			}
		}

		private sealed class CurrencyMatcher
		{
			public InstrumentRecord item;

			internal bool MatchCurrency(KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> kvp)
			{
				if (kvp.Value == null)
					return false;

				// Null descriptions never match, and item must be set before this runs.
				return string.Equals(kvp.Value.Name, item.Exchange);
			}
		}

		#endregion

		#region On demand and Async history functions

		private sealed class HistoryRequest
		{
			public Evdalor Feed;
			public ChartSelection Selection;
			public Guid HistoryContextID;
			public OnGetHistoryAsyncCompletedDelegate onCompleted;
			public Guid RequestId;

			internal void FetchHistory()
			{
				// Error stays empty unless GetHistory sets it or an exception supplies its
				// message, so a failed call reports both null bars and a reason.
				string Error = String.Empty;
				List<Bar> SeriesResult = null;
				try
				{
					SeriesResult = Feed.GetHistory(Selection, out Error, HistoryContextID);
				}
				catch (Exception EV)
				{
					Logger.DFEvdalor.Error(EV);
					SeriesResult = null;
					Error = EV.Message;
				}
				finally
				{
					if (onCompleted != null)
						onCompleted.Invoke(Feed, RequestId, SeriesResult, Error);
				}
			}
		}

		private sealed class ImpliedVolatilityHistoryRequest
		{
			public OnGetImpliedVolatilityHistoryDelegate onComplete;
			public Evdalor Feed;
			public Guid RequestId;

			internal void CompleteWithEmptyHistory()
			{
				// Blocks the current thread for 50 ms, then reports failure with a localized
				// message and no data.
				Task.Delay(50).Wait();

				onComplete?.Invoke(Feed, RequestId, false, Strings.DDDataFeedDoesNotProvideIVData, null);
			}
		}

		#endregion

		#region Sockets

		internal sealed class HistoricalDownloadState
		{
			public ChartDataSource socket;
			public Evdalor Feed;
			public string socketError;
			public ThreadSafeBool m_complete;
			public ChartSelection Selection;
			public EventHandler<string> SocketErrorHandler;
			public EventHandler SocketClosedHandler;

			internal void Connect()
			{
				if ((socket = new ChartDataSource(Feed.m_historyPort)) != null)
				{
					// The handlers are created once and reused, so a later Connect attaches the
					// same delegate instances.
					if (SocketErrorHandler == null)
					{
						SocketErrorHandler = new EventHandler<string>(OnSocketError);
					}
					socket.AddMessageHandler(SocketErrorHandler);
					if (SocketClosedHandler == null)
					{
						SocketClosedHandler = new EventHandler(OnSocketClosed);
					}
					// The Loaded event is what marks completion, through OnSocketClosed setting
					// m_complete.
					socket.Loaded += SocketClosedHandler;
					socket.RequestBars(Selection);
				}
				else
				{
					m_complete.Value = true;
				}
			}

			internal void OnSocketError(object ss, string ee)
			{
				// Only the most recent error message is kept.
				socketError = ee;
			}

			internal void OnSocketClosed(object ss, EventArgs ee)
			{
				m_complete.Value = true;
			}

			internal void Disconnect()
			{
				// A local copy ensures the null check and Dispose use the same reference. Clearing
				// the field afterwards makes a repeated Disconnect do nothing.
				var socketClosure = socket;
				if (socketClosure != null)
				{
					socketClosure.Dispose();
				}
				socket = null;
			}
		}

		#endregion

		#region Order Edit Functions

		private sealed class EditOrderContext
		{
			public bool Result;
			public Evdalor Feed;
			public Guid PreviousOrderID;
			public OrderRequest Request;
			public Guid OrderID;
			public string Error;
			public Action<bool, OrderRequest, Guid, string> OnComplete;

			/// <summary>
			/// Writes Result, OrderID and Error into fields so that OnEditTaskCompleted can report
			/// them, so this must finish before that callback runs.
			/// </summary>
			internal void ExecuteEdit()
			{
				try
				{
					Result = Feed.INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
				}
				catch (Exception EV)
				{
					Error = EV.Message;
					Result = false;

					Logger.DFEvdalor.Error(EV);
				}
			}

			internal void OnEditTaskCompleted(Task t)
			{
				OnComplete?.Invoke(Result, Request, OrderID, Error);
			}
		}

		private sealed class EditOrderDialog
		{
			public CtlGenericEditOrder EditControl;
			public Evdalor Feed;
			public Rectangle parentPosition;
			public UserControl parentControl;
			public ThreadSafeBool editComplete;
			public OrderRequest editedRequest;
			public SingleRealMarketOrder oldNotify;
			public bool Result;
			public OrderRequest Request;
			public Guid PreviousOrderID;
			public Guid OrderID;
			public string Error;
			public Action<bool, OrderRequest, Guid, string> OnComplete;
			public MethodInvoker CloseAction;

			/// <summary>
			/// Places the editor over the parentPosition bounds, prefilled from oldNotify.Request,
			/// and wires the three events that end RunEdit's wait.
			/// </summary>
			internal void BuildDialog()
			{
				CtlGenericEditOrder editor = new CtlGenericEditOrder(Feed);
				editor.Location = new Point(parentPosition.Left, parentPosition.Top);
				editor.Size = parentPosition.Size;
				EditControl = editor;

				parentControl.Controls.Add(EditControl);
				EditControl.OnCancel += new EventHandler<EventArgs>(OnCancel);
				EditControl.OnSubmit += new EventHandler<EventArgs>(OnSubmit);
				// Disposal also sets the flag, so RunEdit does not wait forever if the control is
				// destroyed without a cancel or submit.
				EditControl.Disposed += new EventHandler(OnDisposed);

				EditControl.SetOrderRequest(oldNotify.Request);
				EditControl.BringToFront();
				EditControl.Show();
			}

			internal void OnCancel(object ss, EventArgs ee)
			{
				editComplete.Value = true;
			}

			internal void OnSubmit(object ss, EventArgs ee)
			{
				// Only submit sets editedRequest; after a cancel it stays null, and RunEdit then
				// treats the edit as abandoned.
				editedRequest = EditControl.Result;
				editComplete.Value = true;
			}

			internal void OnDisposed(object ss, EventArgs ee)
			{
				EditControl = null;
				editComplete.Value = true;
			}

			internal void RunEdit()
			{
				// Polls every 50 ms and blocks the calling thread; removing the control afterwards
				// goes through parentControl.Invoke.
				while (!editComplete.Value)
					Task.Delay(50).Wait();

				// Removal is skipped when the parent is gone or when OnDisposed has already
				// cleared EditControl.
				if (!parentControl.IsDisposed && !parentControl.Disposing && EditControl != null)
				{
					if (CloseAction == null)
						CloseAction = new MethodInvoker(RemoveDialog);
					parentControl.Invoke(CloseAction);
				}

				// If the dialog was cancelled or the order is no longer pending, no edit is sent
				// and Result is false.
				if (editedRequest == null || !oldNotify.IsPending)
				{
					Result = false;
					return;
				}

				try
				{
					// Request is replaced with the edited version so that the completion callback
					// reports what was actually submitted.
					Request = editedRequest;
					Result = Feed.INT_EditOrder(PreviousOrderID, editedRequest, out OrderID, out Error);
				}
				catch (Exception EV)
				{
					Error = EV.Message;
					Result = false;

					Logger.DFEvdalor.Error(EV);
				}
			}

			internal void RemoveDialog()
			{
				parentControl.Controls.Remove(EditControl);
				EditControl.Dispose();
			}

			internal void OnEditTaskDone(Task t)
			{
				// Reports the Result, Request, OrderID and Error fields set by RunEdit.
				OnComplete?.Invoke(Result, Request, OrderID, Error);
			}
		}

		#endregion
	}
}
