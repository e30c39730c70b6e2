/*
 * Each nested state class carries a feed, a request id and a callback, and its Run performs the
 * request and reports through that callback. Chart requests fetch history from the feed and invoke
 * the callback in finally, so failures still report, with null bars and the exception's message.
 * Implied-volatility requests wait on a delay task, then report false.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Threading.Tasks;
using zalneBex;
using DataFeed;
using App.Trading;

namespace Fendetix
{
	public partial class Fendetix : IDataFeed
	{
		private sealed partial class ChartSubscriptionState
		{
			internal void Run()
			{
				string error = string.Empty;
				object result = null;
				try
				{
					result = Feed.GetHistory(Chart, out error, RequestId);
				}
				catch (Exception ex)
				{
					object caught = ex;
					SymbolMapper2.LogException<Logger, Exception>(ControlHelper.SelectLogger(645, 'ʩ'), caught as Exception, 'b', 'M');
					result = null;
					// The error text comes from the caught exception and the result stays null, so
					// the callback receives a null bar list.
					error = SymbolMapper2.GetExceptionMessage<Exception>((Exception)caught, 86, ']');
				}
				finally
				{
					Callback?.Invoke(Feed, CallerId, (List<Bar>)result, error);
				}
			}

			[SecuritySafeCritical]
			static ChartSubscriptionState()
			{
				// Runs once, before the type is first used.
				SymbolMapper2.EnsureResourceResolver();
			}
		}

		internal sealed class ImpliedVolatilityRequestState
		{
			public OnGetImpliedVolatilityHistoryDelegate Callback;

			public Fendetix Feed;

			public Guid RequestId;

			public ImpliedVolatilityRequestState()
			{
			}

			internal void Run()
			{
				// Blocks the calling thread until the delay task finishes.
				StringResolver.WaitForTask<Task>(HistoryParametersControl.DelayTask(50, '˶', 708), 'ɰ', 514);
				Callback?.Invoke(Feed, RequestId, false, ControlHelper.DecodeText(1, '\u0006', 544009132), null);
			}

			[SecuritySafeCritical]
			static ImpliedVolatilityRequestState()
			{
				SymbolMapper2.EnsureResourceResolver();
			}
		}
	}
}
