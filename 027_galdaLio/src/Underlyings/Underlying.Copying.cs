/*
 * Tears down an underlying on disposal and builds copies of underlyings. Disposal stops real-time
 * feeds, disposes child futures, forwards and options, drops downloaded data and detaches the
 * downloader's event handlers. CreateCopy picks a copy constructor by runtime type, can pull
 * downloaded data across through CopyDownloadedData, then points the copy's pricing target at its
 * own future with the matching ID. CopyDownloadedData refuses while the source is downloading and
 * copies under the source's syncLock unless told otherwise. It then makes sure the copy has
 * volatility surfaces and its own historical prices.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using calneVo;
using renlaVel;
using elbeRen;
using elbeRen;
using galdaLio;
using DataFeed;
using elbeRen;
using elbeRen;
using galdaLio.Hedging;
using galdaLio;
using galdaLio.Strategies;
using Montecarlo;
using galdaLio.Options;
using galdaLio;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using beeTheoreticals;

namespace galdaLio.Underlyings
{
	public partial class Underlying : Security
	{
		#region Methods

		protected override void Dispose(bool disposing)
		{
			// Cleanup runs only when isEnabled is false, but base.Dispose is reached in every
			// case.
			if (!isEnabled)
			{
				if (disposing)
				{
					StopRealTime(true);

					if (PricingState.IsRunning != null)
					{
						PricingState.IsRunning.Value = true;
					}

					DownloadData dd = downloader;
					dd?.StopHistoryContext();

					if (Futures2 != null)
					{
						// The futures are snapshotted and the collection emptied before each one
						// is stopped and disposed, so the loop never walks a collection that is
						// being changed.
						List<UnderlyingFuture> lstFutures = new List<UnderlyingFuture>(Futures2);
						Futures2.Clear();
						foreach (var obj in lstFutures)
						{
							if (obj is UnderlyingFuture f)
							{
								f.StopRealTime(true);
							}
							if (obj != null) (obj as Security)?.Dispose();
						}
					}


					if (Forwards2 != null)
					{
						List<UnderlyingForward> lstForwards = new List<UnderlyingForward>(Forwards2);
						Forwards2.Clear();
						foreach (var obj in lstForwards)
						{
							obj?.StopRealTime(true);
							obj?.Dispose();
						}
					}
					
					if (OptionList != null)
					{
						// Unlike futures and forwards, the options list is cleared only after the
						// loop over its snapshot has finished.
						List<Option> lstOptions = new List<Option>(OptionList);
						foreach (var obj in lstOptions)
						{
							if (obj is Option o)
							{
								o.StopRealTime(true);
							}
							obj?.Dispose();
						}
					}
					
					OptionList?.Clear();

					if (PendingOptions != null)
					{
						List<Option> lstMinis = new List<Option>(PendingOptions);
						foreach (var item in lstMinis)
						{
							if (item is Option i)
							{
								i.StopRealTime(true);
								i.Dispose();
							}
						}
					}

					PendingOptions?.Clear();

					m_dividends?.Dispose();
					m_dividends = null;
					OptionList = null;
					PendingOptions = null;
					this.Futures2 = null;
					this.Forwards2 = null;
					theoreticalSurfaces = null;
					HistoricalPrices?.Clear();
					HistoricalPrices = null;
					PricingState.ValueByDate?.Clear();
					PricingState.ValueByDate = null;
					PricingState.Target = null;
					DataSymbol = null;
					barSeries = null;
					optionChain?.Clear();
					optionChain = null;
					PutCallParityCalculator?.Dispose();
					PutCallParityCalculator = null;

					if (downloader != null)
					{
						// Detaching these handlers stops the downloader from calling back into
						// this disposed instance and drops its references to it.
						downloader.OnAllDataAvailable -=
							HandleAllDataAvailable;
						downloader.OnDailyHistoryAvailable -=
							OnPriceChanged;
						downloader.OnChainAvailable -=
							OnOptionChainChanged;
						downloader.OnChainDownloadProgress -=
							UpdateChainDownloadStatus;
						downloader = null;
					}

					m_strategy = null;
				}
			}

			base.Dispose(disposing);
		}

		public static Underlying CreateCopy(Underlying rhs,
			bool copyDownloadedData = false,
			bool deepCopy = true,
			bool lockSource = true)
		{
			if (rhs == null) return null;
			Security copy = null;
			// These three types return at once, so they never get downloaded data copied or their
			// pricing target rebound.
			if (rhs is UnderlyingCommodity)
			{
				return new UnderlyingCommodity(rhs as UnderlyingCommodity);
			}

			if (rhs is UnderlyingCurrencyCrossFendetixLinear)
			{
				return new UnderlyingCurrencyCrossFendetixLinear(rhs as
					UnderlyingCurrencyCrossFendetixLinear);
			}
			
			if (rhs is UnderlyingCurrencyCross)
			{
				return new UnderlyingCurrencyCross(rhs as
					UnderlyingCurrencyCross);
			}
			
			// These checks are not else-if, so a later match overwrites copy and the last matching
			// type decides the result. If no type matches, null is returned.
			if (rhs is UnderlyingETF)
			{
				copy = new UnderlyingETF(rhs as UnderlyingETF);
			}

			if (rhs is UnderlyingFuture)
			{
				copy =
					new UnderlyingFuture(rhs as UnderlyingFuture);
			}

			if (rhs is UnderlyingFutureFendetix)
			{
				copy =
					new UnderlyingFutureFendetix(rhs as
						UnderlyingFutureFendetix);
			}

			if (rhs is UnderlyingIndex)
			{
				copy =
					new UnderlyingIndex(rhs as UnderlyingIndex);
			}

			if (rhs is UnderlyingStock)
			{
				copy =
					new UnderlyingStock(rhs as UnderlyingStock);
			}

			if (rhs is UnderlyingForward)
			{
				copy =
					new UnderlyingForward(rhs as UnderlyingForward);
			}
			

			if (copy as Underlying != null && copyDownloadedData)
			{
				CopyDownloadedData(copy as Underlying,
					rhs, deepCopy, lockSource);
			}

			// The copy's target is re-pointed to its own live future whose ID equals the source
			// target's ID. If none matches, Target stays as the copy constructor left it.
			if (copy as Underlying != null && rhs.PricingState.Target != null)
			{
				if ((copy as Underlying).Futures2 != null)
				{
					foreach (var obj in (copy as Underlying).Futures2)
					{
						if (obj is UnderlyingFuture f)
						{
							if (!f.IsDisposed)
							{
								if (f.ID == rhs.PricingState.Target.ID)
								{
									(copy as Underlying).PricingState.Target = obj;
									break;
								}	
							}
						}
					}	
				}
			}
			

			return copy as Underlying;
		}


		public static bool CopyDownloadedData(Underlying u, Underlying rhs,
			bool deepCopy = true, bool lockSource = true)
		{
			if (u == null) return false;
			if (rhs == null) return false;
			// Copying is refused while the source is still downloading, to avoid taking
			// half-loaded data.
			if (rhs.IsDownloadingData) return false;
			try
			{
				// The destination's own download is stopped before its data is replaced.
				u.AbortDownloadThread();
				if (lockSource)
				{
					object sourceLock = rhs.syncLock;
					// Holding the source's lock keeps other code that takes the same lock from
					// changing the source during the copy.
					lock (sourceLock)
					{
						if (!CopyFrom(u, rhs, deepCopy))
						{
							return false;
						}
					}
				}
				else if (!CopyFrom(u, rhs, deepCopy))
				{
					return false;
				}

				if (u.theoreticalSurfaces == null || u.theoreticalSurfaces.Surfaces == null)
				{
					u.theoreticalSurfaces = new TheoreticalSurfacesCollection();
				}

				// Surfaces are reloaded only when the copy produced none.
				if (u.theoreticalSurfaces.Surfaces.Count < 1)
				{
					u.ReloadVolatilitySurfaces();
				}

				// A fresh dictionary gives the copy its own prices, made outside the lock. A null
				// source dictionary throws here and is caught after CopyFrom has already run.
				u.HistoricalPrices = new ConcurrentDictionary<DateTime, double>(rhs.HistoricalPrices);
				return true;
			}
			catch (Exception er)
			{
				// Any failure is logged and reported as false, and whatever was already copied
				// stays in place.
				zalneBex.Logger.Iceberg.Error(er);
				return false;
			}
		}

		#endregion
	}
}
