/*
 * Holds the small state classes that the feed's asynchronous calls capture: each carries the owner
 * feed, ids and a callback, and exposes the method that runs as the task body or continuation. The
 * request classes call the matching method on the feed, log and swallow any exception, and invoke
 * a non-null callback from a finally block, so the caller hears back even when the call throws.
 * The edit-order context shows an editor control on a host, waits on a shared flag until the
 * editor closes, removes it through the host's UI thread, and only then sends the modification.
 * The remaining classes are small projection helpers passed to LINQ and dictionary calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using Microsoft.AspNetCore.SignalR.Client;
using DataFeed;
using Items;
using SymbolManagerConnector;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using zalneBex;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using TelvaLio;
using DevComponents.Schedule.Model;
using System.Drawing;
using Microsoft.AspNetCore.SignalR;
using beeItems;
using calneVo;
using System.Reflection;
using System.Net.Http;
using renlaVel;
using OrderEntry;


namespace TelvaLio
{
	public partial class BririRio : IDataFeed
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Logs at error level with the exception when one is given, otherwise an info line,
			/// and returns a completed task so it fits a Task-returning delegate.
			/// </summary>
			internal Task LogFailure(Exception e)
			{
				if (e != null)
					Logger.DFObbeno.Error(StringDecoder.DecodeString(1830014820, 8, 10), e);
				else
					Logger.DFObbeno.Info(StringDecoder.DecodeString(1830014825, 5, 14));
				return Task.CompletedTask;
			}

			internal Task LogMessage(string e)
			{
				Logger.DFObbeno.DebugFormat(AssemblyResolverAttribute.DecodeString(612441188, '½', 6), e);
				return Task.CompletedTask;
			}

			internal bool IsTradable(SymbolSelection e)
			{
				// Both DateTime.MinValue and DateTime.MaxValue are rejected, so only a selection
				// with a concrete expiry date counts as tradable.
				return e.Expiry != DateTime.MinValue && e.Expiry != DateTime.MaxValue;
			}

			internal DateTime GetExpiry(SymbolSelection e)
			{
				return e.Expiry;
			}

			internal BrokerOrderParameters SelectOrderParameters(KeyValuePair<string, BrokerOrderParameters> e)
			{
				return e.Value;
			}

			internal BrokerOrderParameters ExtractOrderParameters(KeyValuePair<string, BrokerOrderParameters> e)
			{
				return e.Value;
			}

			internal string PassThroughDescription(long e, string m)
			{
				return m;
			}

			internal int GetCategoryKey(KeyValuePair<int, CategoryDescription> e)
			{
				return e.Key;
			}

			internal InstrumentModel ReturnInstrument(string e, InstrumentModel m)
			{
				return m;
			}

			internal InstrumentModel KeepInstrument(string e, InstrumentModel m)
			{
				return m;
			}
		}

		private sealed class ChainBuilder
		{
			public List<OptionChainElement> OptionChains;

			/// <summary>
			/// The key is ignored; the chains are appended to the passed list and that same list is
			/// returned, so as an update function it accumulates rather than replaces. OptionChains
			/// must be non-null or AddRange throws.
			/// </summary>
			internal List<OptionChainElement> CollectOptionChains(ChainKey e, List<OptionChainElement> m)
			{
				m.AddRange(OptionChains);
				return m;
			}
		}

		private sealed class HistoryRequest
		{
			public BririRio Owner;
			public ChartSelection Chart;
			public Guid RequestId;
			public OnGetHistoryAsyncCompletedDelegate Callback;
			public Guid CallbackId;

			/// <summary>
			/// Error starts empty and bars null; an exception resets bars to null and carries its
			/// message as the error, and the callback runs from finally either way.
			/// </summary>
			internal void RunGetHistory()
			{
				string error = string.Empty;
				List<Bar> bars = null;
				try
				{
					bars = Owner.GetHistory(Chart, out error, RequestId);
				}
				catch (Exception ex)
				{
					Logger.DFObbeno.Error(ex);
					bars = null;
					error = ex.Message;
				}
				finally
				{
					Callback?.Invoke(Owner, CallbackId, bars, error);
				}
			}
		}

		private sealed class ImpliedVolatilityRequest
		{
			public OnGetImpliedVolatilityHistoryDelegate ImpliedVolatilityCallback;
			public BririRio Owner;
			public Guid RequestId;

			internal void NotifyImpliedVolatility()
			{
				// Blocks the running thread for 50 ms, then reports failure (false) with no data.
				Task.Delay(50).Wait();
				ImpliedVolatilityCallback?.Invoke(Owner, RequestId, false, BririRioParametersPanel.ResolveString(8, 997148132, 12), null);
			}
		}

		private sealed class MinTickContext
		{
			public BririRio Owner;
			public SymbolSelection Symbol;
			public InstrumentModel Instrument;

			/// <summary>
			/// Looks up the instrument by local symbol and leaves the symbol's tick map unchanged
			/// when there is no instrument or no tick steps.
			/// </summary>
			internal void ApplyTickSizes()
			{
				Instrument = Owner.FindInstrument(Symbol.LocalSymbol);
				if (Instrument == null || Instrument.tickSizeCollection == null || Instrument.tickSizeCollection.tickSizes == null || Instrument.tickSizeCollection.tickSizes.Length == 0)
					return;

				// Sorted map from price threshold to tick size; steps {from 0, size 0.01} and
				// {from 1, size 0.05} give 0→0.01 and 1→0.05. Steps missing either value are
				// skipped, and a repeated threshold makes Add throw.
				SortedDictionary<double, double> ticks = new SortedDictionary<double, double>();
				foreach (TickSizeStepModel step in Instrument.tickSizeCollection.tickSizes)
				{
					if (step != null && step.from.HasValue && step.size.HasValue)
						ticks.Add(step.from.Value, step.size.Value);
				}
				Symbol.SetTicksMap(ticks);
			}
		}

		private sealed class MinTickCalculator
		{
			public BririRio Owner;
			public SymbolSelection Symbol;

			/// <summary>
			/// Forwards the price to the feed's GetMinTick with the captured symbol.
			/// </summary>
			internal double GetMinTickForPrice(double e)
			{
				return Owner.GetMinTick(Symbol, e);
			}
		}

		private sealed class MinTickProvider
		{
			public BririRio Owner;
			public SymbolSelection Symbol;

			/// <summary>
			/// Same forwarding as MinTickCalculator: the captured symbol plus this price go to the
			/// feed's GetMinTick.
			/// </summary>
			internal double ComputeMinTick(double e)
			{
				return Owner.GetMinTick(Symbol, e);
			}
		}

		private sealed class OrderContext
		{
			public SingleRealMarketOrder Order;

			/// <summary>
			/// Matches when the model's number, turned into a string, equals the id GetOrderId
			/// returns for the captured order.
			/// </summary>
			internal bool MatchesOrderNumber(OrderModel e)
			{
				return e.number.ToString() == NewOrderRequest.GetOrderId(Order, 991, 929);
			}
		}

		private sealed class EditContext
		{
			public bool Succeeded;
			public BririRio Owner;
			public Guid OrderGuid;
			public OrderRequest Request;
			public Guid ResultId;
			public string ErrorMessage;
			public Action<bool, OrderRequest, Guid, string> Callback;

			/// <summary>
			/// Stores the outcome in fields instead of returning it, so OnModifyCompleted can
			/// report it; an exception becomes a false result with its message.
			/// </summary>
			internal void ModifyOrder2()
			{
				try
				{
					Succeeded = Owner.ModifyOrder(OrderGuid, Request, out ResultId, out ErrorMessage);
				}
				catch (Exception ex)
				{
					ErrorMessage = ex.Message;
					Succeeded = false;
					Logger.DFObbeno.Error(ex);
				}
			}

			/// <summary>
			/// The finished task is not inspected; the captured fields are reported, so this must
			/// run only after ModifyOrder2 completes.
			/// </summary>
			internal void OnModifyCompleted(Task e)
			{
				Callback?.Invoke(Succeeded, Request, ResultId, ErrorMessage);
			}
		}

		private sealed class EditOrderContext
		{
			public CtlGenericEditOrder EditOrderControl;
			public BririRio Owner;
			public Rectangle Bounds;
			public UserControl Host;
			public ThreadSafeBool Closed;
			public OrderRequest SubmittedRequest;
			public OrderRequest Request;
			public SingleRealMarketOrder Order;
			public bool Modified;
			public OrderRequest ModifiedRequest;
			public Guid OrderGuid;
			public Guid ResultId;
			public string ErrorMessage;
			public Action<bool, OrderRequest, Guid, string> Callback;
			public MethodInvoker RemoveInvoker;

			/// <summary>
			/// Adds to Host.Controls, so it has to run on the host's UI thread; the editor is
			/// placed at Bounds and loaded with the current request.
			/// </summary>
			internal void ShowEditor()
			{
				CtlGenericEditOrder editor = new CtlGenericEditOrder(Owner);
				editor.Location = new Point(Bounds.Left, Bounds.Top);
				editor.Size = Bounds.Size;
				EditOrderControl = editor;
				Host.Controls.Add(EditOrderControl);
				EditOrderControl.OnCancel += OnCancel;
				EditOrderControl.OnSubmit += OnSubmit;
				EditOrderControl.Disposed += OnDisposed;
				EditOrderControl.SetOrderRequest(Request);
				EditOrderControl.BringToFront();
				EditOrderControl.Show();
			}

			internal void OnCancel(object e, EventArgs m)
			{
				Closed.Value = true;
			}

			/// <summary>
			/// The result of ChartOrderEditor.ႭႠ is stored before the flag is raised, so the
			/// waiting loop sees it once it exits.
			/// </summary>
			internal void OnSubmit(object e, EventArgs m)
			{
				SubmittedRequest = ChartOrderEditor.ႭႠ(EditOrderControl, 119, 118);
				Closed.Value = true;
			}

			internal void OnDisposed(object e, EventArgs m)
			{
				// Clearing the control makes SubmitModification skip removal, since a disposed
				// editor needs none.
				EditOrderControl = null;
				Closed.Value = true;
			}

			internal void SubmitModification()
			{
				// Polls every 50 ms, blocking this thread; it must not be the UI thread, because
				// cancel, submit and dispose are raised there and would never set the flag.
				while (!Closed.Value)
					Task.Delay(50).Wait();

				if (!Host.IsDisposed && EditOrderControl != null)
					Host.Invoke(RemoveInvoker ?? (RemoveInvoker = new MethodInvoker(RemoveEditor)));

				// Nothing is sent when the editor closed without a submitted request or when
				// ChartOrderEditor.ႭႷ returns false for the order.
				if (SubmittedRequest == null || !ChartOrderEditor.ႭႷ(Order, 835, 781))
				{
					Modified = false;
					return;
				}

				try
				{
					ModifiedRequest = SubmittedRequest;
					Modified = Owner.ModifyOrder(OrderGuid, ModifiedRequest, out ResultId, out ErrorMessage);
				}
				catch (Exception ex)
				{
					ErrorMessage = ex.Message;
					Modified = false;
					Logger.DFObbeno.Error(ex);
				}
			}

			internal void RemoveEditor()
			{
				Host.Controls.Remove(EditOrderControl);
				EditOrderControl.Dispose();
			}

			/// <summary>
			/// ModifiedRequest stays null when no modification was attempted.
			/// </summary>
			internal void NotifyModified(Task e)
			{
				Callback?.Invoke(Modified, ModifiedRequest, ResultId, ErrorMessage);
			}
		}

		private sealed class AccountStringParts
		{
			public string[] Names;

			internal bool MatchesName(BrokerOrderParameters e)
			{
				// A null parameter never matches; Names needs at least two entries, as the second
				// is the one compared.
				if (e != null)
					return e.Name == AssemblyResolverAttribute.PrepareTextValue(Names[1], 209, 253);
				return false;
			}
		}

		private sealed class KidAccumulator
		{
			public List<string> Symbols;

			internal List<string> GetSymbols(string e, List<string> m)
			{
				// Returns the captured list whatever key and list are passed, so as an update
				// function it replaces the existing value.
				return Symbols;
			}
		}

		private sealed class GetOpenPositionBySymbolState
		{
			public BririRio Owner;
			public SymbolSelection Symbol;
			public OnGetOpenPositionBySymbolAsyncCompletedDelegate Callback;
			public Guid RequestId;

			/// <summary>
			/// Any exception is logged and reported as a null position through the callback.
			/// </summary>
			internal void RunGetOpenPosition()
			{
				OpenPosition position = null;
				try
				{
					position = Owner.GetOpenPositionBySymbol(Symbol);
				}
				catch (Exception ex)
				{
					Logger.DFObbeno.Error(ex);
					position = null;
				}
				finally
				{
					Callback?.Invoke(Owner, RequestId, position);
				}
			}
		}

		private sealed class GetSymbolsWithOpenPositionState
		{
			public BririRio Owner;
			public OnGetSymbolsWithOpenPositionCompletedDelegate Callback;
			public Guid RequestId;

			/// <summary>
			/// Any exception is logged and reported as a null symbol list through the callback.
			/// </summary>
			internal void RunGetSymbolsWithOpenPosition()
			{
				List<SymbolSelection> symbols = null;
				try
				{
					symbols = Owner.GetSymbolsWithOpenPosition();
				}
				catch (Exception ex)
				{
					Logger.DFObbeno.Error(ex);
					symbols = null;
				}
				finally
				{
					Callback?.Invoke(Owner, RequestId, symbols);
				}
			}
		}

		private sealed partial class AllOpenPositionsRequest
		{
			public OnGetAllOpenPositionsAsyncCompletedDelegate Callback;
			public BririRio Feed;
			public Guid RequestId;
		}
	}
}
