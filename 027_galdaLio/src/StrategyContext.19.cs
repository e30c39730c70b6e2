/*
 * Tears down a strategy context and builds its extension set. Dispose(bool) runs at most once,
 * guarded by isReady. When called with true it unregisters the context, waits for active work to
 * drain, disposes extensions and underlyings after detaching its trade handlers, and clears
 * caches. On every call it then clears and nulls its collections and view state, and finally asks
 * StrategiesManagement for a garbage collection. InitializeExtensions creates one instance per
 * registered extension type that the extensions list does not already hold.
 */
using App.Trading;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace galdaLio
{
	public partial class StrategyContext : IDisposable {
		protected virtual void Dispose(bool disposing)
		{
			// isReady is set only at the end of this method, so it works as the already-disposed
			// flag and makes a second call do nothing.
			if (this.isReady)
			{
				return;
			}
			// A false result from the wait is only logged; disposal goes on anyway.
			if (!ChainSelection.WaitCompletion<calneVo.ThreadSafeLong>(this.SafeCounter, 0L, 10000, 10, 940, 910))
			{
				FXOptionCall.LogMessage<object, zalneBex.Logger>(zalneBex.Logger.Iceberg, ParameterBuilder.Ⴍ(1550698959, 4, 13L), 85, '\u0017');
			}
			if (disposing)
			{
				// Any exception in the managed teardown is logged and swallowed, so the field
				// clearing below still runs.
				try
				{
					int removed;
					StrategyContext.ContextRegistry.TryRemove(this, out removed);
					ResetTimer();
					// Polls every 10 ms for up to 10 seconds. For example, if the wait starts at
					// tick 5000 and activeCount is still above zero after tick 15000, a message is
					// logged and disposal continues.
					int num = Environment.TickCount;
					while (Interlocked.Read(ref this.activeCount) > 0L)
					{
						if (Environment.TickCount - num > 10000)
						{
							FXOptionCall.LogMessage<object, zalneBex.Logger>(zalneBex.Logger.Iceberg, "ChainQuoteDownloader is not stopped properly.", 625, 'ȳ');
							break;
						}
						Thread.Sleep(10);
					}
					this.latestSnapshot = null;
					if (this.extensions != null)
					{
						List<StrategyExtension>.Enumerator enumerator = this.extensions.GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								// The type test also skips null entries.
								if (enumerator.Current is StrategyExtension)
								{
									(enumerator.Current as StrategyExtension).Dispose();
								}
							}
						}
						finally
						{
							enumerator.Dispose();
						}
						this.extensions.Clear();
						this.extensions = null;
					}
					if (this.UnderlyingList != null)
					{
						IEnumerator<Underlying> enumerator2 = this.UnderlyingList.GetEnumerator();
						try
						{
							while (enumerator2.MoveNext())
							{
								Underlying underlying = enumerator2.Current;
								if (underlying != null)
								{
									// Handlers are detached from the underlying, its futures, its
									// options and its transient options before it is stopped and
									// disposed. Otherwise those objects would keep calling back
									// into this context.
									underlying.OnAddTrade -= this.FireOnAddTrade;
									underlying.OnRemoveTrade -= this.FireOnRemoveTrade;
									if (underlying.Futures != null)
									{
										List<UnderlyingFuture>.Enumerator enumerator3 = underlying.Futures.GetEnumerator();
										try
										{
											while (enumerator3.MoveNext())
											{
												UnderlyingFuture underlyingFuture = enumerator3.Current;
												if (underlyingFuture != null)
												{
													underlyingFuture.OnAddTrade -= this.FireOnAddTrade;
													underlyingFuture.OnRemoveTrade -= this.FireOnRemoveTrade;
												}
											}
										}
										finally
										{
											enumerator3.Dispose();
										}
									}
									if (underlying.Options != null)
									{
										IEnumerator<Option> enumerator4 = underlying.Options.GetEnumerator();
										try
										{
											while (enumerator4.MoveNext())
											{
												Option option = enumerator4.Current;
												if (option != null)
												{
													option.OnAddTrade -= this.FireOnAddTrade;
													option.OnRemoveTrade -= this.FireOnRemoveTrade;
												}
											}
										}
										finally
										{
											enumerator4.Dispose();
										}
									}
									if (underlying.TransientOptions != null)
									{
										IEnumerator<Option> enumerator5 = underlying.TransientOptions.GetEnumerator();
										try
										{
											while (enumerator5.MoveNext())
											{
												Option option2 = enumerator5.Current;
												if (option2 != null)
												{
													option2.OnAddTrade -= this.FireOnAddTrade;
													option2.OnRemoveTrade -= this.FireOnRemoveTrade;
												}
											}
										}
										finally
										{
											enumerator5.Dispose();
										}
									}
									// Each underlying is stopped and disposed only after its
									// handlers are removed.
									underlying.StopRealTime(true);
									underlying.Dispose();
								}
							}
						}
						finally
						{
							enumerator2.Dispose();
						}
						this.UnderlyingList.Clear();
						this.UnderlyingList = null;
					}
					if (this.formattedPropertiesCache != null)
					{
						this.formattedPropertiesCache.Clear();
						this.formattedPropertiesCache = null;
					}
					if (this.propertyGetters != null)
					{
						if (this.propertyGetters != null)
						{
							this.propertyGetters.Clear();
						}
						this.propertyGetters = null;
					}
					if (this.settings.ႠႥႭ != null)
					{
						this.settings.ႠႥႭ.Dispose();
						this.settings.ႠႥႭ = null;
					}
					if (this.scalping != null)
					{
						this.scalping.OnTradeSuggested -= this.RaiseGammaScalpingTradeSuggested;
						this.scalping.Dispose();
						this.scalping = null;
					}
					// The out variable from the registry removal is reused here; its value is not
					// read.
					StrategyContext.recalcCounts.TryRemove(this, out removed);
				}
				catch (Exception ex)
				{
					galdaLio.GammaScalping.LogException<zalneBex.Logger, Exception>(zalneBex.Logger.Iceberg, ex, 432, 'Ǻ');
				}
			}
			// From here on the statements run even when disposing is false. They only clear and
			// null this object's own collections and references.
			this.settings.ႼႳ = null;
			this.PlanCache = null;
			this.settings.ႼႤ = null;
			this.chartTemplate = null;
			if (this.MixedViewColumns != null)
			{
				this.MixedViewColumns.Clear();
				this.MixedViewColumns = null;
			}
			if (this.TradeViewColumns != null)
			{
				this.TradeViewColumns.Clear();
				this.TradeViewColumns = null;
			}
			if (this.StrategyViewColumns != null)
			{
				this.StrategyViewColumns.Clear();
				this.StrategyViewColumns = null;
			}
			if (this.settings.ႼႼ != null)
			{
				this.settings.ႼႼ.Clear();
				this.settings.ႼႼ = null;
			}
			if (this.priceHistory != null)
			{
				this.priceHistory.Clear();
				this.priceHistory = null;
			}
			this.settings.ႼႷ = null;
			this.whatIfSnapshots = null;
			this.chainView = null;
			if (this.settings.ႼႰ != null)
			{
				this.settings.ႼႰ.Clear();
				this.settings.ႼႰ = null;
			}
			if (this.settings.ႠႥႣ != null)
			{
				this.settings.ႠႥႣ.Clear();
				this.settings.ႠႥႣ = null;
			}
			this.settings.ႠႥႼ = null;
			this.simulation = null;
			if (this.Labels != null)
			{
				this.Labels.Clear();
			}
			this.Labels = null;
			if (this.pendingActions != null)
			{
				this.pendingActions.Clear();
				this.pendingActions = null;
			}
			// Set last, so an exception thrown earlier in this block leaves the context open to
			// another Dispose attempt.
			this.isReady = true;
			StrategiesManagement.RaiseRequestGarbageCollection();
		}

		public void Dispose()
		{
			// Passing true runs the full managed teardown as well as the field clearing.
			this.Dispose(true);
		}

		/// <summary>
		/// Can be called on a populated list. A type gets a new instance only when no existing
		/// entry has exactly that runtime type; a subclass instance does not count as a match.
		/// </summary>
		private void InitializeExtensions()
		{
			if (this.extensions == null)
			{
				this.extensions = new List<StrategyExtension>();
			}
			// The context itself is the only constructor argument, so each registered type needs a
			// constructor that accepts a StrategyContext.
			object[] array = new object[]
			{
				this
			};
			HashSet<Type>.Enumerator enumerator = StrategyExtension.RegisteredExtensions.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					object type = enumerator.Current;
					// Null entries in the registered set are skipped.
					if (type as Type != null)
					{
						bool flag = false;
						using (List<StrategyExtension>.Enumerator enumerator2 = this.extensions.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								IDisposable disposable = enumerator2.Current;
								if (disposable != null && disposable.GetType() == (type as Type))
								{
									flag = true;
									break;
								}
							}
						}
						if (!flag)
						{
							// A failure for one type is logged and the loop moves on to the next
							// type.
							try
							{
								StrategyExtension strategyExtension = Activator.CreateInstance(type as Type, array) as StrategyExtension;
								if (strategyExtension == null)
								{
									zalneBex.Logger.Iceberg.Error("Failed to create instance of StrategyExtension: " + (type as Type).FullName);
								}
							}
							catch (Exception obj)
							{
								zalneBex.Logger.Iceberg.Error(obj);
							}
						}
					}
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
	}
}
