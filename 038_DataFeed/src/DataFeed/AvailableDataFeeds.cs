/*
 * Keeps a shared name-sorted map of data feeds and resolves a feed name to a feed, first by its
 * map key and then by any name in each feed's AllDataFeedNames list. The two selection helpers
 * take the feed name from a selection and pass it to GetByName.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataFeed.Selections;

namespace DataFeed
{
	public static class AvailableDataFeeds
	{
		public static SortedDictionary<string, IDataFeed> DataFeeds = new SortedDictionary<string, IDataFeed>();

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDataFeed GetByChartSelection(ChartSelection cs)
		{
			return GetByName(cs?.SymbolSelection?.DataFeed);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDataFeed GetBySymbolSelection(SymbolSelection symbol)
		{
			return GetByName(symbol?.DataFeed);
		}

		public static IDataFeed GetByName(string name)
		{
			// Null or empty names resolve to no feed, which includes a null selection passed to
			// either helper.
			if (string.IsNullOrEmpty(name))
				return null;

			if (DataFeeds.TryGetValue(name, out var dataFeed) && dataFeed != null)
				return dataFeed;

			// When the key misses or maps to null, the first feed in sorted key order whose alias
			// list holds the name wins.
			foreach (var feed in DataFeeds)
			{
				var names = feed.Value?.AllDataFeedNames;
				if (names == null) continue;

				foreach (var o in names)
					if (name == o)
						return feed.Value;
			}

			return null;
		}
	}
}
