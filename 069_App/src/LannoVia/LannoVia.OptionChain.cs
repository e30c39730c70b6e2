/*
 * Returns an option chain for a symbol selection, either from a per-security cache file or by
 * downloading it. A cached chain is used only when model data is not requested, the file exists,
 * is not expired and passes a date check against the stock expiry. Otherwise fetch and search
 * tasks are collected into a list and run in parallel. They all share one request object, whose
 * result, success flag and locker object are set up before the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using zalneBex;
using DataFeed;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia: IDataFeed
	{
		/// <summary>
		/// Returns null when the selection or its OptionsData is null, or when no download reports
		/// success with at least one expiry.
		/// </summary>
		public OptionChain GetOptionChain(SymbolSelection selection, OptionsChainDownloadFlags flags = 0, ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null) {
			var request = new BankRequest();
			request.Bank = this;
			request.selection = selection;
			if (request.selection == null)
				return null;

			var downloadModel = flags.HasFlag(OptionsChainDownloadFlags.ModelData);
			var downloadOpenInterest = flags.HasFlag(OptionsChainDownloadFlags.OpenInterest);			

			if (request.selection.OptionsData == null)
				return null;
				
			var cacheFile = Path.Combine(OrderParametersControl.GetAppDataFolder(816, 781), Resources.ErrCodes.DecodeString(268001068, 25, 8, 9));
			cacheFile = Path.Combine(cacheFile, OrderEntryPanel.DecodeString('r', 1, 1955416992));
			SymbolSelectionForm.EnsureDirectory(cacheFile, 'ɋ', 527);
			// A cache path is only built for a positive SecurityID.
			cacheFile = request.selection.SecurityID > 0
						? Path.Combine(cacheFile, request.selection.SecurityID.ToString())
						: string.Empty;

			if (!downloadModel
				&& !SymbolSelectionForm.IsEmptyOrMissingFile(cacheFile, 271, 'ė')
				&& !PropertyGridControl.IsCacheExpired(cacheFile, true, 'Ô', 215))
			{
				OptionChain chain = null;
				try
				{
					var lastWrite = ctlLogin.GetFileWriteTime(cacheFile, 894, 786);
					var stockExpiry = SymbolCache.GetStockExpiry(request.selection.SecurityID);
					// Any exception while reading the cache discards it and falls through to a
					// download.
					if (QuoteRecord.CompareDates(lastWrite, stockExpiry, 810, 811))
						chain = FeedHelpers.LoadOptionChain(cacheFile, 702, 657);
				}
				catch
				{
					chain = null;
				}

				if (chain != null)
				{
					var expiry = chain.GetAllTradingClassExpiries();
					expiry.Sort();
					if (expiry.Count > 0)
					{
						// Adding 86399 seconds moves the earliest expiry to the last second of its
						// day. For an expiry at midnight and a current time of 10:00 that day, the
						// span is about 0.58 days, so the cache is still used.
						var span = expiry[0].AddSeconds(86399) - FeedHelpers.GetTimestamp(163, 'ö');
						if (span.TotalDays > 0)
						{
							var elements = chain.GetElementsAsList();
							if (elements != null)
							{
								foreach (var element in elements)
								{
									if (element == null || element.Symbol == null)
										continue;
									// Cached symbols are upper-cased and given the broker costs of
									// the current selection.
									element.Symbol.Symbol = element.Symbol.Symbol.ToUpper();
									element.Symbol.BrokerCostsID = request.selection.OptionsData.BrokerCostsID;
								}
							}

							QuoteRecord.LoadOpenInterestData(request.selection, chain, 284, 368);
							return chain;
						}
					}
				}
			}
			
			request.result = new OptionChain();
			request.m_result = false;
			request.m_resultLocker = new object();
			var downloadTasks = new List<Func<int>>();
			
			var query = new OptionChainQuery();
			query.Loader = request;
			query.minStrike = 0;
			query.maxStrike = 1000000;
			query.last = INT_GetLastFromHistory(query.Loader.selection);
			// With no usable last price from history, the strike-range midpoint is used: (1000000
			// + 0) / 2 = 500000.
			if (query.last < double.Epsilon)
			{
				query.last = (query.maxStrike + query.minStrike) / 2.0;
			}

			// Styles other than 0, 1 and 2 add no chain fetcher.
			switch (query.Loader.selection.OptionsData.IW_OptChainStyles)
			{
				case 0:
					downloadTasks.Add(query.FetchChain);
					downloadTasks.Add(query.FetchChainAlt);
					break;
				case 1:
					downloadTasks.Add(query.FetchChainAltB);
					break;
				case 2:
					downloadTasks.Add(query.FetchChainAltC);
					break;
			}

			if (downloadOpenInterest)
			{
				// Names are separated by semicolons, with empty entries dropped. Style 0 adds all
				// six searches per name, style 1 the first four, and style 2 the last two.
				var advSearchSymbol = request.selection.OptionsData.IW_AdvSearchSymbol.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				if (advSearchSymbol != null && advSearchSymbol.Length>0)
				foreach (var name in advSearchSymbol)
	            {
					var search = new AdvancedOptionChainQuery();
					search.Loader = request;
					search.name = name;

					var style = search.Loader.selection.OptionsData.IW_OptChainStyles;
					if (style == 0 || style == 1)
	                {
						downloadTasks.Add(search.SearchFirst);
						downloadTasks.Add(search.SearchSecond);
						downloadTasks.Add(search.SearchThird);
						downloadTasks.Add(search.SearchFourth);
					}
					if (style == 0 || style == 2)
	                {
						downloadTasks.Add(search.SearchFifth);
						downloadTasks.Add(search.SearchSixth);
	                }
				}
			}

			// Parallel.ForEach returns only after every task has run.
			Parallel.ForEach(downloadTasks, request.RunLocked);
			downloadTasks.Clear();

			if (request.m_result && request.result.ExpiriesCount > 0)
			{
				Logger.DFIWBank.Info(string.Format(Properties.Resources.LannoVia_dataLoaded, request.selection.Name, request.result.OptionsCount));
				try
				{
					// The cache is written only after a model-data download. A failure in open
					// interest loading or saving is ignored, and the result is still returned.
					if (downloadModel)
					{
						OpenInterest.LoadOpenInterest(request.selection, request.result);
						request.result.SaveToFile(cacheFile);
					}
				}
				catch { }
				return request.result;
			}
			
			return null;
		}
	}
}
