/*
 * Manages the trades and broker accounts of the securities this context holds in its securities
 * list. The trade methods walk that list and act on each live security, skipping null, disposed or
 * non-Security entries. The two account collectors fill a set of account strings taken from the
 * securities' order parameters and a set of all account strings their data feeds report. They
 * succeed when the first set is a subset of the second. CheckBrokerAccountsAndShowWarning uses the
 * per-security collector and shows a warning for the first mismatch. OnTimerElapsed runs
 * Recalculate under a counter that is released in a finally block.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using galdaLio.Portfolio;
using DataFeed;

namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{
		/// <summary>
		/// Does nothing if the list was never built; it does not build it the way
		/// SetAllTradesAsPending does.
		/// </summary>
		public void RemoveAllNonFinalizedTrades()
		{
			if (securities == null)
			{
				return;
			}
			foreach (object obj in securities)
			{
				Security security = obj as Security;
				if (security != null && !security.IsDisposed)
				{
					security.RemoveAllBasketTrades();
				}
			}
		}

		public void RemoveAllWhatIfTrades()
		{
			if (securities == null)
			{
				return;
			}
			using (List<Security>.Enumerator enumerator = securities.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					object obj = enumerator.Current;
					Security security = obj as Security;
					if (security != null && !security.IsDisposed)
					{
						security.RemoveAllWhatIfTrades();
					}
				}
			}
		}

		/// <summary>
		/// Acts only when trading settings exist and manual orders are disabled. The flag is set
		/// and the event fired only after the IsAdministrator check passes, so listeners hear only
		/// of a real change.
		/// </summary>
		public void OverrideCanExecuteManualOrders()
		{
			if (settings.Trading != null)
			{
				if (!settings.Trading.CanExecuteManualOrders)
				{
					if (UnderlyingForward.IsAdministrator(629, 586))
					{
						settings.Trading.CanExecuteManualOrders = true;
						FireOnCanExecuteManualOrders();
					}
				}
			}
		}

		/// <summary>
		/// Returns true with both sets empty when there are no ordered securities. Securities with
		/// a null Symbol or no IDataFeed add nothing.
		/// </summary>
		internal bool TryCollectBrokerAccounts(out HashSet<string> allAccountStrings, out HashSet<string> allBrokerAccountStrings)
		{
			allAccountStrings = new HashSet<string>();
			allBrokerAccountStrings = new HashSet<string>();
			List<Security> orderedSecuritiesList = this.GetOrderedSecuritiesList();
			if (orderedSecuritiesList != null)
			{
				if (orderedSecuritiesList.Count > 0)
				{
					// Feeds go into a set so each distinct feed is asked for its account list
					// once, even when many securities share it.
					HashSet<IDataFeed> hashSet = new HashSet<IDataFeed>();
					foreach (Security security in orderedSecuritiesList)
					{
						if (security.Symbol != null)
						{
							IDataFeed dataFeed = security.DataFeed as IDataFeed;
							if (dataFeed != null)
							{
								hashSet.Add(dataFeed as IDataFeed);
								object accountString = (dataFeed as IDataFeed).GetAccountString(security.Symbol.BrokerOrderParameters);
								string text = accountString as string;
								if (!string.IsNullOrEmpty(text))
								{
									allAccountStrings.Add(text);
								}
							}
						}
					}
					using (HashSet<IDataFeed>.Enumerator enumerator2 = hashSet.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							object obj = enumerator2.Current;
							IDataFeed dataFeed2 = obj as IDataFeed;
							if (dataFeed2 != null)
							{
								object allAccountStrings2 = dataFeed2.GetAllAccountStrings();
								if (allAccountStrings2 != null)
								{
									using (List<string>.Enumerator enumerator3 = (allAccountStrings2 as List<string>).GetEnumerator())
									{
										while (enumerator3.MoveNext())
										{
											object obj2 = enumerator3.Current;
											string text2 = obj2 as string;
											if (!string.IsNullOrEmpty(text2))
											{
												allBrokerAccountStrings.Add(text2);
											}
										}
									}
								}
							}
						}
					}
					// Works on a copy so the out sets stay intact for the caller's warning.
					// Example: securities use {A, B} and feeds list {A, C}, leaving {B}; the count
					// is 1, so the method returns false.
					HashSet<string> hashSet2 = new HashSet<string>(allAccountStrings);
					hashSet2.ExceptWith(allBrokerAccountStrings);
					return hashSet2.Count == 0;
				}
			}
			return true;
		}

		/// <summary>
		/// A null security or Symbol gives two empty sets and true. With no feed or no account
		/// string it returns true before any feed account is read.
		/// </summary>
		internal bool TryCollectSecurityAccounts(Security security, out HashSet<string> allAccountStrings, out HashSet<string> allBrokerAccountStrings)
		{
			allAccountStrings = new HashSet<string>();
			allBrokerAccountStrings = new HashSet<string>();
			if (security != null)
			{
				if (security.Symbol != null)
				{
					object obj = FXOptionEuropeanCallBarrierUpIn.GetDataFeed(security.Symbol, 471, 'ǀ');
					IDataFeed dataFeed = obj as IDataFeed;
					if (dataFeed == null)
					{
						return true;
					}
					object accountString = dataFeed.GetAccountString(security.Symbol.BrokerOrderParameters);
					string text = accountString as string;
					if (string.IsNullOrEmpty(text))
					{
						return true;
					}
					// The security's own account goes in first, so a feed with no account list
					// makes the subset check fail.
					allAccountStrings.Add(accountString as string);
					object allAccountStrings2 = dataFeed.GetAllAccountStrings();
					if (allAccountStrings2 != null)
					{
						using (List<string>.Enumerator enumerator = (allAccountStrings2 as List<string>).GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								object obj2 = enumerator.Current;
								string text2 = obj2 as string;
								if (!string.IsNullOrEmpty(text2))
								{
									allBrokerAccountStrings.Add(text2);
								}
							}
						}
					}
				}
			}
			HashSet<string> hashSet = new HashSet<string>(allAccountStrings);
			hashSet.ExceptWith(allBrokerAccountStrings);
			return hashSet.Count == 0;
		}

		/// <summary>
		/// The parameter hides the field of the same name. A null set counts as success.
		/// </summary>
		public bool CheckBrokerAccountsAndShowWarning(HashSet<Security> securities)
		{
			if (securities != null)
			{
				foreach (object obj in securities)
				{
					Security security = (Security)obj;
					HashSet<string> hashSet;
					HashSet<string> hashSet2;
					// Stops at the first security whose account is missing from its feed. The
					// warning gets that security's two sets.
					if (!this.TryCollectSecurityAccounts(security, out hashSet, out hashSet2))
					{
						StrategyContext.ShowBrokerAccountsWarning(this, hashSet, hashSet2);
						return false;
					}
				}
			}
			return true;
		}

		public void SetAllTradesAsPending()
		{
			// The list is built lazily and kept in the field, so later calls to the other trade
			// methods see it.
			if (this.securities == null)
			{
				this.securities = this.CollectSecurities();
			}
			List<Security> list = this.securities;
			if (list == null)
			{
				return;
			}
			using (List<Security>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					object obj = enumerator.Current;
					Security security = obj as Security;
					if (security != null)
					{
						Security security2 = obj as Security;
						if (security2 != null && !security2.IsDisposed)
						{
							security.SetAllTradesAsPending();
						}
					}
				}
			}
		}

		/// <summary>
		/// Catches and logs every exception so none leaves the timer callback.
		/// </summary>
		private void OnTimerElapsed(object state)
		{
			try
			{
				if (isReady)
				{
					return;
				}
				// The tick is skipped when the counter step reports false. Each successful step is
				// paired with the decrement in the finally block, even if Recalculate throws.
				if (!PortfolioViewExposureSettings.TryIncrementFrom(SafeCounter, 0L, 682, '˓'))
				{
					return;
				}
				try
				{
					UpdateTimer(-1);
					Recalculate(state);
				}
				finally
				{
					FXOptionEuropeanPutBarrierDownOut.DecrementLong(SafeCounter, 730, 731);
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}
	}
}
