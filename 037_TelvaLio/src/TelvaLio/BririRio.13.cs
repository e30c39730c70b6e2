/*
 * Implements the order side of the data feed interface: editing an existing order, finding broker
 * parameters for an account string, building default market or priced orders, creating order-entry
 * controls, and listing pending orders. EditOrder checks its inputs in sequence and reports any
 * failure through the caller's callback. Once the checks pass, a shared context object is handed
 * to the UI thread to show the editor and to a background task that submits the change and then
 * notifies. GetDefaultOrder builds on GetDefaultMarketOrder, and the lookups read the
 * OrderParameters dictionary keyed by account string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using OrderEntry;

namespace TelvaLio
{
	public partial class BririRio : IDataFeed
	{
		/// <summary>
		/// Returns true only when the editor was started; the outcome then arrives later through
		/// OnComplete. Each early exit first invokes OnComplete, if it is not null, with Modified
		/// false, a null request, Guid.Empty and an error message, and then returns false.
		/// </summary>
		public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
		{
			// The context carries all state shared by ShowEditor, SubmitModification and
			// NotifyModified. Its "not modified" defaults are set here so that the failure
			// callbacks below report them.
			EditOrderContext context = new EditOrderContext();
			context.Owner = this;
			context.Bounds = parentPosition;
			context.Host = parentControl;
			context.OrderGuid = PreviousOrderID;
			context.Callback = OnComplete;
			context.Modified = false;
			context.ModifiedRequest = null;
			context.ResultId = Guid.Empty;
			context.ErrorMessage = string.Empty;
			// The paper-trading check runs before the host check. It is the only failure path that
			// also logs its message.
			if (NewOrderRequest.IsPaperTradingOnly(982, 946))
			{
				context.ErrorMessage = StringDecoder.GetPaperTradingMessage(115, 'a');
				ChartOrderEditor.ႳႳ<object, Logger>(OrderEntryPanel.GetLogger(952, 'Ϭ'), context.ErrorMessage, '\u0322', 817);
				context.Callback?.Invoke(context.Modified, context.ModifiedRequest, context.ResultId, context.ErrorMessage);
				return false;
			}
			if (context.Host == null)
			{
				context.ErrorMessage = AssemblyResolverAttribute.DecodeStringKeyed(3, 'K', 197282741, null);
				context.Callback?.Invoke(context.Modified, context.ModifiedRequest, context.ResultId, context.ErrorMessage);
				return false;
			}
			// The as cast turns an order of any other type into null, so it is rejected the same
			// way as an unknown id.
			context.Order = OrderEntryPanel.GetOrderById(context.OrderGuid, 778, 'ͽ') as SingleRealMarketOrder;
			if (context.Order == null)
			{
				context.ErrorMessage = BririRioParametersPanel.ResolveString(0, 997147630, 3);
				context.Callback?.Invoke(context.Modified, context.ModifiedRequest, context.ResultId, context.ErrorMessage);
				return false;
			}
			context.Request = NewOrderRequest.GetRequest<SingleRealMarketOrder>(context.Order, 46, 14);
			if (context.Request == null)
			{
				context.ErrorMessage = AssemblyResolverAttribute.DecodeString(612441842, ';', 8);
				context.Callback?.Invoke(context.Modified, context.ModifiedRequest, context.ResultId, context.ErrorMessage);
				return false;
			}
			// These fields are reset only after every check has passed. From here on, the same
			// context is used both by ShowEditor on the UI thread and by SubmitModification on a
			// pool thread.
			context.Closed = new ThreadSafeBool(false);
			context.SubmittedRequest = null;
			context.EditOrderControl = null;
			// Control.Invoke blocks until ShowEditor has run on the host's UI thread. This means
			// the editor exists before the background task below is started.
			context.Host.Invoke(new MethodInvoker(context.ShowEditor));
			// ContinueWith with no options runs NotifyModified after SubmitModification ends,
			// whether it completes or faults. EditOrder returns without waiting for either.
			Task.Run(new Action(context.SubmitModification)).ContinueWith(new Action<Task>(context.NotifyModified));
			return true;
		}

		/// <summary>
		/// Returns null when the text is empty or OrderParameters is null. A direct key hit wins;
		/// otherwise the string is parsed and matched against every entry.
		/// </summary>
		public BrokerOrderParameters GetBrokerOrderParametersFromAccountString(string accountString)
		{
			if (GuardAttribute.IsEmptyText(accountString, 613, 'Ȼ') || OrderParameters == null)
			{
				return null;
			}
			// A key whose stored value is null falls through to the parsing path instead of
			// returning null.
			if (OrderParameters.TryGetValue(accountString, out var value) && value != (BrokerOrderParameters)null)
			{
				return value;
			}
			AccountStringParts parts = new AccountStringParts();
			accountString = accountString.Replace(AssemblyResolverAttribute.DecodeStringFromKey(null, 573626748, accountString, 6), string.Empty);
			// Splitting on ']' turns "X]Y" into {"X","Y"}. Text without ']' gives a single part
			// and is rejected by the length check.
			parts.Names = accountString.Split(new char[] { ']' }, StringSplitOptions.None);
			if (parts.Names == null)
			{
				return null;
			}
			if (parts.Names.Length < 2)
			{
				return null;
			}
			// A first part equal to this decoded value means no parameters are returned.
			if (AssemblyResolverAttribute.CompareStrings(AssemblyResolverAttribute.PrepareTextValue(parts.Names[0], 855, 891), AssemblyResolverAttribute.DecodeStringFromKey(null, 573627378, accountString, 1), 1014, 935))
			{
				return null;
			}
			// The selector delegate is created on first use and then cached. FirstOrDefault yields
			// null when no projected entry satisfies MatchesName.
			return OrderParameters.Select(DelegateCache.ParameterSelector ?? (DelegateCache.ParameterSelector = DelegateCache.Instance.SelectOrderParameters)).FirstOrDefault(parts.MatchesName);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public ChartMarketOrderParameters GetChartMarketOrderParametersControl()
		{
			// Each call builds a new panel bound to this feed.
			return new OrderEntryPanel(this);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public ChartOrderParameters GetChartOrderParametersControl()
		{
			// Each call builds a new editor bound to this feed.
			return new ChartOrderEditor(this);
		}

		/// <summary>
		/// Returns null for a null selection, zero quantity, or missing or empty OrderParameters.
		/// The sign of Quantity picks the side, so -5 gives SELL and 5 gives BUY.
		/// </summary>
		public OrderRequest GetDefaultMarketOrder(SymbolSelection Selection, double Quantity)
		{
			if (Selection == (SymbolSelection)null)
			{
				return null;
			}
			if (Quantity == 0.0)
			{
				return null;
			}
			if (OrderParameters == null)
			{
				return null;
			}
			if (OrderParameters.Count < 1)
			{
				return null;
			}
			// The default account is the first key as enumerated. It is replaced by the
			// selection's own account only when that account is also a key in OrderParameters.
			string account = OrderParameters.Keys.FirstOrDefault();
			if (Selection.BrokerOrderParameters != (BrokerOrderParameters)null && OrderParameters.ContainsKey(StringDecoder.GetOrderAccount(Selection.BrokerOrderParameters, 736, 'ʋ')))
			{
				account = StringDecoder.GetOrderAccount(Selection.BrokerOrderParameters, 838, '\u032D');
			}
			NewOrderRequest request = new NewOrderRequest();
			DataBlobAttribute.SetSymbolSelection<OrderRequest, SymbolSelection>(request, Selection, '\a', 57);
			request.ExpirationDate = NewOrderRequest.GetTimestamp('5', 'l');
			request.Quantity = GuardAttribute.NormalizeValue(Quantity, 81, 61);
			request.Side = (Quantity > 0.0) ? Side.BUY : Side.SELL;
			request.BrokerOrderType = AssemblyResolverAttribute.DecodeString(612441784, 'â', 1);
			request.GenericOrderType = OrderType.MARKET;
			request.OrderModel.type = AssemblyResolverAttribute.DecodeString(612441785, 'F', 0);
			request.OrderModel.quantity = GuardAttribute.NormalizeValue(Quantity, 405, 505);
			request.OrderModel.duration = AssemblyResolverAttribute.DecodeStringFromKey(null, 573626742, null, 0);
			// The instrument is looked up by local symbol under the chosen account. When it is not
			// found, the type is unknown, so the cash, srd, future and option-leg models are all
			// filled.
			InstrumentModel instrument = FindInstrument(Selection.LocalSymbol, account) as InstrumentModel;
			if (instrument == null)
			{
				request.OrderModel.cash = new NewOrderModelCash
				{
					instrumentId = Selection.LocalSymbol,
					side = (Quantity > 0.0) ? AssemblyResolverAttribute.DecodeStringKeyed(5, '.', 197283793, null) : StringDecoder.DecodeString(1830013694, 7, 14)
				};
				request.OrderModel.srd = new NewOrderModelSrd
				{
					instrumentId = Selection.LocalSymbol,
					side = (Quantity > 0.0) ? AssemblyResolverAttribute.DecodeStringKeyed(4, '\f', 197283792, null) : StringDecoder.DecodeString(1830013689, 0, 24)
				};
				request.OrderModel.future = new NewOrderModelFuture
				{
					instrumentId = Selection.LocalSymbol,
					side = (Quantity > 0.0) ? AssemblyResolverAttribute.DecodeStringKeyed(7, 'ø', 197283795, null) : StringDecoder.DecodeString(1830013693, 4, 10)
				};
				request.OrderModel.option = new NewOrderModelOption
				{
					leg1 = new NewOrderModelOptionLeg
					{
						instrumentId = Selection.LocalSymbol,
						side = (Quantity > 0.0) ? AssemblyResolverAttribute.DecodeStringKeyed(7, 'v', 197283795, null) : StringDecoder.DecodeString(1830013691, 2, 18)
					}
				};
			}
			else
			{
				string type = instrument.type;
				// Two type names lead to the cash model. Any type matching none of the branches
				// also falls back to cash in the final else.
				if (AssemblyResolverAttribute.CompareStrings(type, NewOrderRequest.LookupString(2061515202, 'í', 0, 7L), 0, 80) || AssemblyResolverAttribute.CompareStrings(type, AssemblyResolverAttribute.DecodeStringKeyed(5, '\u0086', 197283481, null), 634, 554))
				{
					request.OrderModel.cash = new NewOrderModelCash
					{
						instrumentId = Selection.LocalSymbol,
						side = (Quantity > 0.0) ? AssemblyResolverAttribute.DecodeStringKeyed(3, 'ô', 197283799, null) : StringDecoder.DecodeString(1830013691, 2, 31)
					};
				}
				else if (AssemblyResolverAttribute.CompareStrings(type, AssemblyResolverAttribute.DecodeStringFromKey(null, 573627972, null, 2), 560, 608))
				{
					request.OrderModel.future = new NewOrderModelFuture
					{
						instrumentId = Selection.LocalSymbol,
						side = (Quantity > 0.0) ? AssemblyResolverAttribute.DecodeStringKeyed(1, 'y', 197283797, null) : StringDecoder.DecodeString(1830013692, 5, 3)
					};
				}
				else if (AssemblyResolverAttribute.CompareStrings(type, AssemblyResolverAttribute.DecodeStringKeyed(7, '\u0098', 197283606, null), 586, 538))
				{
					request.OrderModel.srd = new NewOrderModelSrd
					{
						instrumentId = Selection.LocalSymbol,
						side = (Quantity > 0.0) ? AssemblyResolverAttribute.DecodeStringKeyed(1, 'ÿ', 197283797, null) : StringDecoder.DecodeString(1830013681, 8, 24)
					};
				}
				else if (!AssemblyResolverAttribute.CompareStrings(type, StringDecoder.DecodeString(1830014071, 1, 24), 550, 630) && AssemblyResolverAttribute.CompareStrings(type, AssemblyResolverAttribute.DecodeString(612440485, '\u00A0', 3), 599, 519))
				{
					request.OrderModel.option = new NewOrderModelOption
					{
						leg1 = new NewOrderModelOptionLeg
						{
							instrumentId = Selection.LocalSymbol,
							side = (Quantity > 0.0) ? AssemblyResolverAttribute.DecodeStringKeyed(5, '?', 197283793, null) : StringDecoder.DecodeString(1830013681, 8, 9)
						}
					};
				}
				else
				{
					request.OrderModel.cash = new NewOrderModelCash
					{
						instrumentId = Selection.LocalSymbol,
						side = (Quantity > 0.0) ? AssemblyResolverAttribute.DecodeStringKeyed(3, 'ô', 197283799, null) : StringDecoder.DecodeString(1830013691, 2, 31)
					};
				}
			}
			// Broker parameters are attached only when the selection has them; otherwise
			// BrokerParameters keeps whatever the new request starts with.
			if (Selection.BrokerOrderParameters != (BrokerOrderParameters)null)
			{
				request.BrokerParameters = BrokerOrderParameters.CreateCopyOrEmpty(Selection.BrokerOrderParameters);
			}
			return request;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public OrderRequest GetDefaultOrder(SymbolSelection Selection, double Quantity, double LimitStopPrice, double currentPrice, OrderType OrderType)
		{
			// Builds the market order first, then SetOrderPrice applies currentPrice,
			// LimitStopPrice and OrderType to it.
			OrderRequest defaultMarketOrder = GetDefaultMarketOrder(Selection, Quantity);
			SetOrderPrice(defaultMarketOrder, currentPrice, LimitStopPrice, OrderType);
			return defaultMarketOrder;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public List<SingleRealMarketOrder> GetPendingOrders(SymbolSelection symbol)
		{
			// Delegates entirely to the static lookup on SingleRealMarketOrder.
			return SingleRealMarketOrder.GetPendingOrdersForSymbol(symbol);
		}
	}
}
