using System;
using System.Collections.Generic;
using IB.Resources;
using calneVo;
using zalneBex;
using System.Collections.Concurrent;
using System.Linq;
using IBApi;
using System.Runtime.InteropServices;
using renlaVel;
using DataFeed;
using SymbolManagerConnector;



#if USING_INTRADAY_DB
#endif

namespace IB
{
	#region Live Data

	public partial class IBDataFeed : IDataFeed, IBApi.EWrapper

	{
		#region IDataFeed Members

		public int CompareRealtimeSymbols(SymbolSelection s1, SymbolSelection s2)
		{
			int ret = 0;

			// An empty member means that we don't want to use this member for the comparing. Equal symbols mean that we have a match.

			#region Symbol Compatibility Conversion

			try
			{
				#region dataFeed

				if (s1 == null)
				{
					if (s2 == null)
						return 0;
					return -1;
				}

				if (s2 == null)
					return 1;

				AdjustFTMIBFutures(s1);
				AdjustFTMIBFutures(s2);

				ret = String.Compare(s1.DataFeed, s2.DataFeed);
				if (ret != 0)
					return ret;

				#endregion dataFeed

				#region conID


				if (s1.ContractID > 0 && s2.ContractID > 0)
				{
					ret = s1.ContractID.CompareTo(s2.ContractID);
					if (ret != 0)
						return ret;
				}

				#endregion conID

				#region symbol

				if (!string.IsNullOrEmpty(s1.Symbol) && !string.IsNullOrEmpty(s2.Symbol))
				{
					ret = String.CompareOrdinal(s1.Symbol, s2.Symbol);
					if (ret != 0)
						return ret;
				}

				#endregion symbol

				#region securityType

				if (!string.IsNullOrEmpty(s1.SecurityType) && !string.IsNullOrEmpty(s2.SecurityType))
				{
					ret = String.CompareOrdinal(s1.SecurityType, s2.SecurityType);
					if (ret != 0)
						return ret;
				}

				#endregion securityType

				#region currency

				if (!string.IsNullOrEmpty(s1.Currency) && !string.IsNullOrEmpty(s2.Currency))
				{
					ret = String.CompareOrdinal(s1.Currency, s2.Currency);
					if (ret != 0)
						return ret;
				}

				#endregion currency

				#region localSymbol / exchange / tradingClass

				HashSet<string> set1 = new HashSet<string>();
				HashSet<string> set2 = new HashSet<string>();

				Action<HashSet<string>, SymbolSelection> add = (set, s) =>
				{
					set.Add(s.Symbol + '#' + s.SecurityType + '#' + s.Currency);
					set.Add(s.Symbol + '#' + s.SecurityType + '#' + (string.IsNullOrEmpty(s.Exchange) ? s.PrimaryExchange : s.Exchange));
				};

				add(set1, s1);
				add(set2, s2);

				if (set1.Count > 0 && set2.Count > 0)
				{
					foreach (string i in set1)
						if (!set2.Contains(i))
							return -1;

					foreach (string i in set2)
						if (!set1.Contains(i))
							return 1;
				}

				#endregion localSymbol / exchange / tradingClass
				#region expiry

				if (!string.IsNullOrEmpty(s1.strExpiry) && !string.IsNullOrEmpty(s2.strExpiry))
				{
					ret = String.CompareOrdinal(s1.strExpiry, s2.strExpiry);
					if (ret != 0)
						return ret;
				}

				#endregion expiry

				#region multiplier

				if (!string.IsNullOrEmpty(s1.Multiplier) && !string.IsNullOrEmpty(s2.Multiplier))
				{
					ret = String.CompareOrdinal(s1.Multiplier, s2.Multiplier);
					if (ret != 0)
						return ret;
				}

				#endregion multiplier

				#region right

				if (!string.IsNullOrEmpty(s1.Right) && !string.IsNullOrEmpty(s2.Right))
				{
					ret = String.CompareOrdinal(s1.Right, s2.Right);
					if (ret != 0)
						return ret;
				}

				#endregion right
				#region strike

				if (s1.Strike.IsValidPrice() && s2.Strike.IsValidPrice())
				{
					if (s1.Strike > s2.Strike)
						return 1;
					if (s1.Strike < s2.Strike)
						return -1;
				}

				#endregion strike
				#region tradingClass

				if (!String.IsNullOrEmpty(s1.TradingClass) && !String.IsNullOrEmpty(s2.TradingClass))
				{
					ret = String.CompareOrdinal(s1.TradingClass, s2.TradingClass);
					if (ret != 0)
						return ret;
				}

				#endregion tradingClass
			}
			catch (Exception e)
			{
				Logger.DFIB.Error(e);
				ret = 0;
			}

			#endregion Symbol Compatibility Conversion

			return ret;
		}

		public int CompareOrderSymbols(SymbolSelection s1, SymbolSelection s2)
		{
			#region Null Cases

			if (s1 == null)
			{
				if (s2 == null)
					return 0;
				return -1;
			}

			if (s2 == null)
				return 1;

			#endregion Null Cases

			int ret = CompareRealtimeSymbols(s1, s2);
			if (ret != 0)
				return ret;
			
			#region BrokerOrderParameters - compare Account

			if (s1.BrokerOrderParameters.IsNull())
			{
				if (s2.BrokerOrderParameters.IsNull())
					return 0;

				return -1;
			}

			if (s2.BrokerOrderParameters.IsNull())
				return 1;
            
            return string.CompareOrdinal(s1.BrokerOrderParameters?.Account,
                s2.BrokerOrderParameters?.Account);

			#endregion BrokerOrderParameters - compare Account
		}

		public virtual Dividends GetDividends(SymbolSelection symbol)
		{
			if (symbol == null)
				return null;

			AdjustFTMIBFutures(symbol);

            return SymbolManagerConnector.Connection.GetDividendsObjectBySecurityID(symbol.SecurityID);
		}

		public List<SymbolSelection> GetSymbolsWithOpenPosition()
		{
			List<SymbolSelection> list = new List<SymbolSelection>();

			char[] sep = new char[] { '#' };

			foreach (KeyValuePair<string, OpenPosition> i in portfolio)
			{
				if(i.Value == null)
					continue;

				string[] a = i.Key.Split(sep);
				if (a == null)
					continue;

				if (a.Length < 2)
					continue;

				int ID;
				string symbol = a[0];

				if (!int.TryParse(a[1], out ID))
					continue;
				if(!m_contractsMap.TryGetValue(ID, out var v) || v is null)
					continue;
				SymbolSelection ss = v.CreateCopy();
				if (ss is null)
					continue;
				if (m_editedSymbols.TryGetValue(ss.ToString(), out var t) &&
					t is not null)
				{
					ss = t.CreateCopy();
				}

				ss.BrokerOrderParameters ??= new IBBrokerOrderParameters();
				ss.BrokerOrderParameters.Account = symbol;

				if (i.Value.BrokerParameters != null)
					ss.BrokerOrderParameters = i.Value.BrokerParameters;

				ss.ContractID = ID;
				list.Add(ss);
			}

			return list;
		}

		public Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
		{
			Guid id = Guid.NewGuid();

			System.Threading.Tasks.Task.Run(() =>
			{
				NotifyGetSymbolsWithOpenPositionCompleted(onCompleted, id, GetSymbolsWithOpenPosition());
			});

			return id;
		}

        #endregion
    }

    #endregion Live Data
}
