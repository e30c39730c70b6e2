/*
 * Exposes three public events about an order (status change, ID change, fill), each fired by an
 * internal Raise method that calls subscribers only when any are attached.
 */
using System;

namespace DataFeed
{
	public partial class RealMarketOrderEvents
	{
		public event OnOrderStatusChangedDelegate OnOrderStatusChanged;

		internal void RaiseOrderStatusChanged(RealMarketOrder order, OrderStatus status)
		{
			this.OnOrderStatusChanged?.Invoke(this, order, status);
		}

		public event OnOrderIDChangedDelegate OnOrderIDChanged;

		internal void RaiseOrderIdChanged(Guid oldId, Guid newId)
		{
			// Copying to a local stops a concurrent unsubscribe from nulling the delegate between
			// the check and the call.
			OnOrderIDChangedDelegate handler = OnOrderIDChanged;
			if (handler != null)
			{
				handler(oldId, newId);
			}
		}

		public event EventHandler<RealMarketOrder> OnFilled;

		internal void RaiseFilled(RealMarketOrder order)
		{
			var handler = OnFilled;
			if (handler != null)
			{
				handler(this, order);
			}
		}

	}
}
