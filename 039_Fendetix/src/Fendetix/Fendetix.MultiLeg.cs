/*
 * Implements the multi-leg part of the data feed interface by declining every request. Order
 * methods return false with an error text from ResourcesFeed, lookups return null, empty or
 * pass-through values, and callbacks get a failure result. Two helpers turn a string into a price
 * through the client. A worker loop runs queued actions from the position store until the closing
 * flag is set.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;

using DataFeed;
using App.Trading;

namespace Fendetix
{
	public partial class Fendetix : IDataFeed
	{
		/// <summary>
		/// The Messages list is left untouched, and only the error text reports the refusal.
		/// </summary>
		public bool PreviewOrder ( MultiLegOrderRequest Request , out string Error , bool DisplayMessages , ref List<string> Messages )
		{
			Error = ResourcesFeed.IMP_MEM34;
			return false;
		}

		public bool PrepareOrder  ( MultiLegOrderRequest Request , out SingleRealMarketOrder notification , out string Error )
		{
			notification = null;
			Error        = ResourcesFeed.UABINORDER;
			return false;
		}

		public bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error)
		{
			Error = ResourcesFeed.NOINTERFACE;
            return false;
        }
		

		public bool ModifyOrder ( Guid PreviousOrderID , MultiLegOrderRequest Request , out Guid OrderID , out string Error )
		{
			OrderID = Guid.Empty;
			Error   = ResourcesFeed.ERRONED;
			return false;
		}
		public void SetOrderPrice ( MultiLegOrderRequest Request , double Price , double OrderPrice , OrderType OrderType )
		{
		}

		public string GetOrderType ( MultiLegOrderRequest Request )
		{
			return string.Empty;
		}

		/// <summary>
		/// The callback runs right away on the calling thread with false, a null request and an
		/// empty Guid, so a caller waiting on it is still told the edit failed.
		/// </summary>
		public bool EditOrder ( Guid PreviousOrderID , Action<bool , MultiLegOrderRequest , Guid , string> OnComplete )
		{
			if ( OnComplete != null )
				OnComplete.Invoke ( false , null , Guid.Empty , ResourcesFeed.IMP_MEM34 );

			return false;
		}

		public bool EditOrder ( Guid PreviousOrderID , Action<bool , MultiLegOrderRequest , Guid , string> OnComplete , UserControl parentControl , Rectangle parentPosition )
		{
			if ( OnComplete != null )
				OnComplete.Invoke ( false , null , Guid.Empty , ResourcesFeed.IMP_MEM34 );

			return false;
		}

		public bool PlaceTakeProfitStopLoss ( MultiLegOrderRequest tpRequest , MultiLegOrderRequest slRequest , out Guid tpOrderID , out Guid slOrderID , out string Error )
		{
			slOrderID = tpOrderID = Guid.Empty;
			Error     = ResourcesFeed.ERRONED;
			return false;
		}

		public MarginsItem GetMargins ( MultiLegOrderRequest Request )
		{
			return null;
		}

		public MultiLegOrderRequest GetDefaultMarketOrder ( MultiLegSymbol Selection , double Quantity )
		{
			return null;
		}

		public MultiLegOrderRequest GetDefaultOrder ( MultiLegSymbol Selection , double Quantity , double LimitPrice , double currentPrice , OrderType OrderType )
		{
			return null;
		}

		/// <summary>
		/// The price comes back unchanged, so 12.3456 stays 12.3456 whatever the symbol.
		/// </summary>
		public double RoundTick ( MultiLegSymbol Selection , double Price )
		{
			return Price;
		}

		/// <summary>
		/// This is a fixed 0.001 for every symbol and price.
		/// </summary>
		public double GetMinTick ( MultiLegSymbol Selection , double Price )
		{
			return 0.001;
		}

		public BookSettingsControl GetAdditionalDOMControl ( MultiLegSymbol symbol )
		{
			return null;
		}

		public List<string> GetKIDs ( MultiLegOrderRequest Request )
		{
			return ( null );
		}

		public OpenPosition GetOpenPositionByMultiLegSymbol ( MultiLegSymbol Selection )
		{
			// This gives OpenPosition.Empty instead of null, so callers can read the result
			// without a null check.
			return OpenPosition.Empty;
		}

		/// <summary>
		/// The completion is handed to ResourcesFeed.CurrentExecuter with OpenPosition.Empty, and
		/// the Guid it carries is the same empty value returned here.
		/// </summary>
		public Guid GetOpenPositionByMultiLegSymbolAsync ( MultiLegSymbol Selection , OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted )
		{
			if ( onCompleted != null )
				ResourcesFeed.CurrentExecuter ( ( ) => 
					onCompleted ( this , Guid.Empty , OpenPosition.Empty ) );

			return Guid.Empty;
		}

		public List<SingleRealMarketOrder> GetPendingOrders ( MultiLegSymbol Selection )
		{
			return null;
		}

		/// <summary>
		/// Checks whether selection can be perceived by data feed and that it is fully initialized as of now. If some of the values are not known,
		/// data feed should try and get this information
		/// </summary>
		public bool IsValidSymbol ( MultiLegSymbol Selection )
		{
			return ( false );
		}

		internal static double ParseAmount(string v)
		{
			// This reads through the shared static instance and yields 0 when either the instance
			// or its client is missing.
			return instance == null ? 0d : ( instance.client == null ? 0d : instance.client.GetIndexPrice ( v ) );
        }
		internal double ParseValue(string v)
		{
			// A null or empty name, or one SymbolMapper cannot resolve, yields NaN instead of
			// ParseAmount's 0, so a missing price is not confused with a real zero.
			if ( string.IsNullOrEmpty ( v ) )
				return double.NaN;
			var r = SymbolMapper.ResolveSymbol ( v );
			if ( string.IsNullOrEmpty ( r ) )
				return double.NaN;
			return client.GetIndexPriceByName ( r );
		}
		#region Thread Management
		private void ProcessQueuedActions ( )
		{
			while ( !closing.Value )
			{
				// Null entries are dropped. An empty queue sleeps 50 ms to avoid spinning, so the
				// closing flag is seen within about 50 ms plus the running action's time.
				if ( !positionStore.PendingActions.TryDequeue ( out var T ) || T == null )
				{
					Thread.Sleep ( 50 );
					continue;
				}
				// An exception thrown here is caught so the loop keeps running later actions.
				try
				{
					T ( );
				}
				catch ( Exception )
				{
				}
			}
		}
		#endregion
	}
}
