/*
 * Keeps one depth level's price, volume, order count and position; LoadFrom merges in only the
 * fields a feed item supplies, and Reset sets NaN and int.MinValue markers that IsEmpty reads as
 * empty.
 */
using DataFeed;

namespace ChartRendering
{
	/// <summary>
	/// Holds the state of one market depth level.
	/// </summary>
	internal sealed class DepthLevelState
	{
		public int Position;

		public int OrderCount;

		public double Price;

		public double Volume;

		public void CopyFrom(DepthLevelState other)
		{
			Price = other.Price;
			Volume = other.Volume;
			OrderCount = other.OrderCount;
			Position = other.Position;
		}

		public void LoadFrom(MarketDepthItem item)
		{
			if (item == null) return;

			if (DateHelper.HasValue(item.Price))
			{
				Price = item.Price;
			}

			if (DateHelper.HasValue(item.Size))
			{
				Volume = item.Size;
			}

			// A negative Offers value keeps the previous order count, so an item without a count
			// does not overwrite it.
			if (item.Offers >= 0)
			{
				OrderCount = item.Offers;
			}
		}

		public void Reset()
		{
			OrderCount = int.MinValue;
			Price = double.NaN;
			Volume = double.NaN;
		}

		public bool IsEmpty()
		{
			if (DateHelper.HasValue(Price)) return false;
			if (DateHelper.HasValue(Volume)) return false;
			if (OrderCount >= 0) return false;
			return true;
		}
	}
}
