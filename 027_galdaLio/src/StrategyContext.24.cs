/*
 * Lookups over UnderlyingList and the options, futures and forwards each underlying holds, by
 * symbol, by instance or by Guid. The loops walk the list in order, skip null or disposed entries
 * and return the first match, or null when nothing matches.
 */
using System;
using System.Linq;

namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{
		public	Underlying FindUnderlying(string underlyingIdentifier)
		{
			if (string.IsNullOrEmpty(underlyingIdentifier))
			{
				return null;
			}
			if (UnderlyingList == null)
			{
				return null;
			}
			foreach (Underlying underlying in UnderlyingList)
			{
				// Underlyings with no Symbol or no option list are never returned here, even when
				// the symbol would match.
				if (underlying == null || underlying.IsDisposed || underlying.Symbol == null || underlying.Options == null)
				{
					continue;
				}
				// The string comparison is exact and case-sensitive.
				if (!(underlying.Symbol.SYMBOL == underlyingIdentifier))
				{
					continue;
				}
				return underlying;
			}
			return null;
		}

		public	Security FindSecurity(Security sec)
		{
			if (sec == null)
			{
				return null;
			}
			if (UnderlyingList == null)
			{
				return null;
			}
			// This check runs before the loop, so a disposed underlying is still found; the method
			// always returns the argument itself, so the result only reports presence.
			if (UnderlyingList.Contains<Security>(sec))
			{
				return sec;
			}
			foreach (Underlying underlying in UnderlyingList)
			{
				if (underlying == null || underlying.IsDisposed)
				{
					continue;
				}
				if (underlying.Options != null)
				{
					if (underlying.Options.Contains<Security>(sec))
					{
						return sec;
					}
				}
				if (underlying.Futures != null && underlying.Futures.Contains<Security>(sec))
				{
					return sec;
				}
				if (underlying.Forwards != null && underlying.Forwards.Contains<Security>(sec))
				{
					return sec;
				}
			}
			return null;
		}

		public	Security FindSecurity(Guid id)
		{
			if (UnderlyingList == null)
			{
				return null;
			}
			foreach (Underlying underlying in UnderlyingList)
			{
				if (underlying == null || underlying.IsDisposed)
				{
					continue;
				}
				if (underlying.Id == id)
				{
					return underlying;
				}
				// Per underlying, the underlying itself is checked first, then options, futures
				// and forwards in that order.
				if (underlying.Options != null)
				{
					foreach (Option item in underlying.Options)
					{
						if (item == null || item.IsDisposed)
						{
							continue;
						}
						if (item.Id == id)
						{
							return item;
						}
					}
				}
				if (underlying.Futures != null)
				{
					foreach (UnderlyingFuture item2 in underlying.Futures)
					{
						if (item2 == null || item2.IsDisposed)
						{
							continue;
						}
						if (item2.Id == id)
						{
							return item2;
						}
					}
				}
				if (underlying.Forwards != null)
				{
					foreach (UnderlyingForward item3 in underlying.Forwards)
					{
						if (item3 == null || item3.IsDisposed)
						{
							continue;
						}
						if (item3.Id == id)
						{
							return item3;
						}
					}
				}
			}
			return null;
		}
	}
}
