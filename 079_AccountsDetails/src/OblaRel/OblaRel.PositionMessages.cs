/*
 * Turns one incoming message into a cached open position for a symbol and account set, and raises
 * portfolioChanged when the cache entry is new or changed. HandleMessage2 first scans every field
 * for the symbol, market, account IDs, average price, profit/loss and quantity. It then finds the
 * matching bond account in the user state manager and resolves its dossier, cash, derivate and
 * MiFID entries into broker parameters. A key built from those IDs and the symbol is upserted into
 * orderCache.SelectionsByKey through the OpenPositionComparer.
 */
using XRemoting.Data;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System;
using DataFeed;
using AccountsDetails;


namespace OblaRel
{
	public partial class OblaRel : IDataFeed
	{

        /// <summary>
        /// A null message or null field list is ignored without any effect.
        /// </summary>
        private void HandleMessage2(Message msg)
		{
			OpenPositionComparer setting = new OpenPositionComparer();

			if (msg != null && msg.Fields != null)
			{
				string sSymbol = string.Empty;
				string sMarket = string.Empty;
				// Missing numeric fields keep these defaults: average price stays NaN, quantity
				// stays 0, and a missing profit/loss becomes NaN when the position is built.
				double dAveragePrice = double.NaN;
				double? dProfitLoss = null;
                int iQuantity = 0;
				
				string sBondAccount = string.Empty;
				string sCashAccount = string.Empty;
				string sDossier = string.Empty;
				string sDerivateAccount = string.Empty;
				
				foreach (Field field in msg.Fields)
				{
					#region Portfolio Response

					// Null fields and fields whose content reads as null are skipped, so they
					// never overwrite a value already taken.
					if (field == null || FeedHelpers.ReadFieldContent(field, 329, 350) == null)
						continue;

					string value;

					// The tests are independent, not else-if, so if a name repeats the last
					// occurrence wins.
					if (IsField(field, NamedEntry.DecodeString(1292040808, null, 0, 5), out value))
						sSymbol = value;
					if (IsField(field, BrokerOrderForm.DecodeString(3, typeof(OrderEntry), 1185400275, 21), out value))
						sMarket = value;
					if (IsField(field, AccountTabsControl.LookupString(null, 0, 1658871542, null), out value))
						sBondAccount = value;
					if (IsField(field, ComponentHelpers.ResolveCachedString(1714040858, 8, null), out value))
						sCashAccount = value;
					if (IsField(field, NamedEntry.DecodeString(1292040829, null, 5, 15), out value))
						sDossier = value;
					if (IsField(field, BrokerOrderForm.DecodeString(0, typeof(FeedInitializer), 1185400225, 15), out value))
						sDerivateAccount = value;

					if (StrategyParametersForm.GetFieldName(field, 951, 983) == BrokerOrderForm.DecodeString(2, typeof(ChartOrderPanel), 1185400205, 25))
						dAveragePrice = LoginPanel.GetFieldAsDouble(field, 500, 452);
					if (StrategyParametersForm.GetFieldName(field, 860, 828) == NamedEntry.DecodeString(1292040781, null, 4, 7))
						dProfitLoss = LoginPanel.GetFieldAsDouble(field, 379, 331);
					if (StrategyParametersForm.GetFieldName(field, 655, 751) == AccountTabsControl.LookupString(null, 3, 1658871426, null))
						iQuantity = FeedHelpers.ReadFieldAsInt(field, '\u016A', 296);

					#endregion
				}

				#region Initial validation fields

				// Only symbol and market are required; empty account IDs fall through to the
				// matching and fallbacks below.
				if (string.IsNullOrEmpty(sSymbol) || string.IsNullOrEmpty(sMarket))
					return;

				string symbol = BuildSymbol(sSymbol, sMarket);

				setting.Expected = new OpenPosition
				{
					AveragePrice = dAveragePrice,
					Quantity = iQuantity,
					ProfitLoss = dProfitLoss ?? double.NaN
				};

				#endregion

				#region Account Management

				// Only the first bond account whose ID equals sBondAccount is used; the break at
				// the end of the loop stops the search.
				foreach (BondAccount account in SymbolSelectionControl.GetUserStateManager('\u001C', 28).BondAccounts)
				{
					if (account == null || account.ID != sBondAccount)
						continue;

					Dossier dossier = null;
					CashAccount cashAccount = null;
					DerivateAccount derivateAccount = null;
					MifidService mifid = null;

					#region Account constructor

					// Cash accounts are searched only inside the matched dossier, so a dossier
					// match with no matching cash ID leaves cashAccount null.
					foreach (Dossier doss in account.Dossiers)
					{
						if (doss == null || doss.ID != sDossier)
							continue;

						dossier = doss;
						foreach (CashAccount csh in doss.CashAccounts)
						{
							if (csh == null || csh.ID != sCashAccount)
								continue;

							cashAccount = csh;
							break;
						}
						break;
					}

					#endregion
					
					// When no dossier matched and sDossier equals this looked-up value, the first
					// non-null dossier is taken instead and searched for the cash account.
					if (dossier == null && sDossier == NamedEntry.DecodeString(1292040796, null, 0, 9))
					{
						foreach (Dossier doss in account.Dossiers)
						{
							if (doss == null)
								continue;
							
							dossier = doss;
							foreach (CashAccount csh in doss.CashAccounts)
							{
								if (csh == null || csh.ID != sCashAccount)
									continue;

								cashAccount = csh;
								break;
							}
							break;
						}
					}
					
					foreach (DerivateAccount derivate in account.DerivateAccounts)
					{
						if (derivate == null || derivate.ID != sDerivateAccount)
							continue;

						derivateAccount = derivate;
						break;
					}

					// The first derivate account is used only when the message gave no derivate
					// ID; a non-empty ID that matches nothing leaves it null.
					if (derivateAccount == null && string.IsNullOrEmpty(sDerivateAccount))
					{
						foreach (DerivateAccount derivate in account.DerivateAccounts)
						{
							if (derivate == null)
								continue;

							derivateAccount = derivate;
							break;
						}
					}
					
					// No MiFID ID comes from the message, so the first non-null entry is always
					// used.
					foreach (MifidService mifidService in account.Mifids)
					{
						if (mifidService == null)
							continue;

						mifid = mifidService;
						break;
					}

					setting.Expected.BrokerParameters = BuildAccountParameters(account, cashAccount, derivateAccount, dossier, mifid);
					
					break;
				}

				#endregion

				// No matching bond account, or BuildAccountParameters returning null, drops the message
				// without caching or notifying.
				if (setting.Expected.BrokerParameters == null)
					return;

				// The account string is set on the parameters before they are copied into the key
				// and the selection.
				AccountTabsControl.SetAccountString(setting.Expected.BrokerParameters,
					GetAccountString(setting.Expected.BrokerParameters), '\u02DF', '\u02E3');
				
				// The key combines five IDs with the symbol, so the same symbol under different
				// accounts is cached separately.
				string key = string.Format(AccountTabsControl.LookupString(null, 7, 1658870784, null),
				             setting.Expected.BrokerParameters.ZenvirelBondAccountID,
				             setting.Expected.BrokerParameters.ZenvirelCashAccountID,
				             setting.Expected.BrokerParameters.ZenvirelDossierID,
				             setting.Expected.BrokerParameters.ZenvirelDerivateAccountID,
				             setting.Expected.BrokerParameters.ZenvirelMifidServiceID,
				             symbol);

				SymbolSelection sp = new SymbolSelection
				{
					DataFeed = ComponentHelpers.ResolveCachedString(1714043279, 0, null),
					Symbol = symbol,
					BrokerOrderParameters = setting.Expected.BrokerParameters
				};

				// This pair is stored as-is when the key is absent.
				setting.Unchanged = new Tuple<SymbolSelection, OpenPosition>(sp, setting.Expected);
				
				// Preset to true because Compare runs only for an existing key, so a first insert
				// always notifies; for an existing key, whatever Compare leaves here decides.
				setting.HasChanged = true;
				orderCache.SelectionsByKey.AddOrUpdate(key, 
					setting.Unchanged, setting.Compare);

				if (setting.HasChanged)
					portfolioChanged?.Invoke(sp);
			}
		}
	}
}
