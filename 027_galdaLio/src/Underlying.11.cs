using System;
using System.IO;
using App.Trading;
using calneVo;
using renlaVel;
using DataFeed;
using beeTheoreticals;
using LocalizationResources = beeBaseItems.LocalizationResources;

namespace galdaLio
{
	/// <remarks>
	/// <para> - Common abstraction for underlying securities, e.g. indices, equities, commodities, currencies, etc.</para>
	/// <para> - Backing store of related <see cref="Option"/> contracts in a portfolio.</para>
	/// <para> - Typically a common underlying price is used for calculating theoretical prices of related <see cref="Option"/> contracts.</para>
	/// </remarks>
	public partial class Underlying : Security
	{
		/// <summary>
		/// load volatility as a static method to reload without having an instance.
		/// </summary>
		/// <param name="symbol"></param>
		/// <param name="surfaces"></param>
		public static void LoadTheoreticalVolatilityCurvesFromCache(SymbolSelection symbol,
			out TheoreticalSurfacesCollection surfaces)
		{
			// Every early return leaves surfaces null, so callers must handle a null collection.
			surfaces = null;
			if (symbol == null)
				return;

			// Start load data from cache file
			var dataFeed = symbol.GetIDataFeed();
			// Predefined surfaces are created before the cache file is checked, so this happens
			// even when no cache file exists.
			if (dataFeed != null)
				dataFeed.CreatePredefinedVolatilitySurfaces(symbol);

			// Start cache file name check.
			var cacheFileName = GetTheoreticalVolatilityCurvesCacheFileName(symbol);
			if (String.IsNullOrEmpty(cacheFileName))
				return;

			if (!File.Exists(cacheFileName))
				return;

			surfaces = TheoreticalSurfacesCollection.FromCache(cacheFileName, out String _);
			if (surfaces == null)
				return;

			// Start looking for a surface name already assigned.
			String surfacesName = String.Empty;
			if (surfaces.Surfaces != null)
			{
				foreach (var entry in surfaces.Surfaces)
				{
					if (entry.Value == null)
						continue;

					if (entry.Value.Item1 != null
					    && !String.IsNullOrEmpty(OptionBAWPut.GetName(entry.Value.Item1, 500, 428)))
					{
						surfacesName = OptionBAWPut.GetName(entry.Value.Item1, 235, 179);
						break;
					}

					if (entry.Value.Item2 != null
					    && !String.IsNullOrEmpty(OptionBAWPut.GetName(entry.Value.Item2, 194, 154)))
					{
						surfacesName = OptionBAWPut.GetName(entry.Value.Item2, 696, 736);
						break;
					}
				}
			}

			// A collection in which some surface already carries a name keeps it. Only an unnamed
			// collection gets the load status message as its name.
			if (!String.IsNullOrEmpty(surfacesName))
				return;

			// Start file information get.
			Object fileEntry = new FileInfo(cacheFileName);
			var lastWriteTime = fileEntry is FileInfo fileInfo ? fileInfo.LastWriteTime : DateTime.Now;

			String statusMessage =
				String.Format("Loading theoretical volatility surfaces from cache file ({0}): {1} last modified. ",
					symbol.Name, lastWriteTime.ToString(LocalizationResources.DATE_TIME_FORMAT_IFUNDEF));

			surfaces.SetSurfacesName(statusMessage);
		}

		private String ResolveCacheFileName()
		{
			String cacheFileName;
			try
			{
				// An active instance or one without a symbol resolves to an empty name, which
				// makes SaveVolatilitySurfaces write nothing.
				cacheFileName = isActive || m_symbol == null
					? String.Empty
					: GetTheoreticalVolatilityCurvesCacheFileName(m_symbol);
			}
			catch (Exception exception)
			{
				// Errors are logged and treated as "no cache file", so saving is skipped instead
				// of throwing.
				OptionBinomialAmericanCall.GetIcebergLogger('·', 'ι').Error(exception);
				return String.Empty;
			}
			return cacheFileName;
		}

		private void LoadVolatilitySurfaces(out TheoreticalSurfacesCollection surfaces)
		{
			LoadTheoreticalVolatilityCurvesFromCache(m_symbol, out surfaces);
		}

		internal void ReloadVolatilitySurfaces()
		{
			// Passing the field as the out argument sets it to null first, so a load that finds no
			// cache file or cannot read it clears the surfaces already held.
			LoadTheoreticalVolatilityCurvesFromCache(m_symbol, out TheoreticalData.Surfaces);
		}

		private void SaveVolatilitySurfaces(TheoreticalSurfacesCollection surfaces)
		{
			if (surfaces == null)
				return;

			String cacheFileName = ResolveCacheFileName();
			if (String.IsNullOrEmpty(cacheFileName))
				return;

			surfaces.SaveToFile(cacheFileName);
		}
		
		private Double ComputeVolatilityAt(OptionSeries contractCode, String tradingClass, DateTime underlyingDate,
			DateTime seriesDate, Double xPrice)
		{
			// Start get effective volatility value. 
			Double effectiveVolatility = TheoreticalData.Spot;
			// Fallback order is spot, then historical volatility, then 20. For example, a NaN spot
			// with a historical value of 0 gives 20.
			if (IsInvalidNumber(effectiveVolatility, 96, 116) || effectiveVolatility < Double.Epsilon)
				effectiveVolatility = HistoricalVolatility;
			if (effectiveVolatility < Double.Epsilon)
				effectiveVolatility = 20d;

			// Start check if there is a volatility surface for the trading class.
			TheoreticalSurface surface = null;
			var cachedSurfaces = TheoreticalData.Surfaces;
			if (cachedSurfaces != null && cachedSurfaces.Surfaces != null)
			{
				if (!cachedSurfaces.Surfaces.TryGetValue(tradingClass,
					out Tuple<TheoreticalSurface, TheoreticalSurface> volatilitySurfaces))
					volatilitySurfaces = null;

				if (volatilitySurfaces != null)
					surface = contractCode == OptionSeries.Call ? volatilitySurfaces.Item1 : volatilitySurfaces.Item2;
			}

			// If not so, use the surface of the whole collection.
			if (surface == null && cachedSurfaces != null)
			{
				surface = contractCode == OptionSeries.Call
					? PortfolioSimulationParameters.GetMergedSurface(cachedSurfaces, 651, 662)
					: OptionFiniteDiffAmericanCall.GetTheoreticalSurface(cachedSurfaces, 399, 'ƙ');
			}

			// No surface exists, so return the effective volatility value instead.
			if (surface == null)
				return effectiveVolatility;

			var timeToSeries = GenericComparer.GetTimeDifference(underlyingDate, seriesDate, 435, 455);
			var netPrice = GetNetPrice(seriesDate, tradingClass, underlyingDate,
				GetProfitLossPrice(ProfitLossPrice.LAST));

			// Time to expiry goes in as fractional days, with the net price taken at the series
			// date from the last price.
			effectiveVolatility = surface.GetBlendedVolatility(timeToSeries.TotalDays, netPrice, xPrice, effectiveVolatility);
			return effectiveVolatility;
		}

		/// <summary>
		/// </summary>
		/// <param name="tradingClass"></param>
		/// <param name="series"></param>
		/// <returns></returns>
		public TheoreticalSurface GetVolatilitySurface(String tradingClass, OptionSeries series)
		{
			Tuple<TheoreticalSurface, TheoreticalSurface> volatilitySurfaces;
			var cachedSurfaces = TheoreticalData.Surfaces;
			if (cachedSurfaces == null)
				return default;
			if (cachedSurfaces.Surfaces == null)
				return default;

			// Null is mapped to the empty key so the lookup never receives a null key.
			if (String.IsNullOrEmpty(tradingClass))
				tradingClass = String.Empty;

			if (!cachedSurfaces.Surfaces.TryGetValue(tradingClass, out volatilitySurfaces))
				volatilitySurfaces = null;

			// If there is no entry with name tradingClass, the surfaces of the whole collection are used.
			if (volatilitySurfaces == null)
			{
				// This fallback pair is built on each call and is not stored in the collection.
				volatilitySurfaces = new Tuple<TheoreticalSurface, TheoreticalSurface>(
					PortfolioSimulationParameters.GetMergedSurface(cachedSurfaces, 9, 20),
					OptionFiniteDiffAmericanCall.GetTheoreticalSurface(cachedSurfaces, 6, '\u0010'));
			}

			return series == OptionSeries.Call ? volatilitySurfaces.Item1 : volatilitySurfaces.Item2;
		}

		/// <summary>
		/// </summary>
		/// <param name="series"></param>
		/// <returns></returns>
		public TheoreticalSurface GetMergedVolatilitySurface(OptionSeries series)
		{
			var cachedSurfaces = TheoreticalData.Surfaces;
			if (cachedSurfaces == null)
				return default;

			var volatilitySurfaces = new Tuple<TheoreticalSurface, TheoreticalSurface>(
				PortfolioSimulationParameters.GetMergedSurface(cachedSurfaces, 848, 845),
				OptionFiniteDiffAmericanCall.GetTheoreticalSurface(cachedSurfaces, 842, '͜'));
			return series == OptionSeries.Call ? volatilitySurfaces.Item1 : volatilitySurfaces.Item2;
		}

		public void CopyVolatilitySurfaces(TheoreticalSurfacesCollection surfaces)
		{
			if (surfaces == null)
				return;

			// With no collection yet, a new one is built from the argument. Otherwise the argument
			// is copied into the existing instance, so its reference stays the same.
			if (TheoreticalData.Surfaces == null)
			{
				TheoreticalData.Surfaces = new TheoreticalSurfacesCollection(surfaces);
				return;
			}

			GammaScalping.CopySurfaces(TheoreticalData.Surfaces, surfaces, false, 567, 595);
		}

		public void EnsureVolatilitySurfacesExists()
		{
			if (TheoreticalData.Surfaces != null)
				return;
			
			TheoreticalData.Surfaces = new TheoreticalSurfacesCollection();
			// Only a newly created collection is initialised from HistoricalVolatility. An
			// existing one is left untouched.
			FXOptionFendetixBlackScholesCall.FlatAllSurfaces(TheoreticalData.Surfaces, HistoricalVolatility, 'ő', 'Ŷ');
		}

		/// <summary>
		/// </summary>
		/// <param name="xPrice"></param>
		/// <param name="analysisDate"></param>
		/// <param name="referencePrice"></param>
		/// <param name="showDividends"></param>
		/// <param name="selection"></param>
		/// <returns></returns>
		public override Double GetPayoffAt(Double xPrice, DateTime analysisDate, Double referencePrice, Boolean showDividends = true,
			TradeSelection selection = TradeSelection.ALL)
		{
			Double averageLoadPrice;
			Double exposure;
			Double dividends;

			if (IsDisposed)
				return 0.0;

			averageLoadPrice = 0.0;
			exposure = 0.0;
			// ReSharper disable once SwitchStatementMissingSomeCases
			switch (selection)
			{
				case TradeSelection.ALL:
				{
					averageLoadPrice = AverageLoadPrice;
					// Example: Quantity 3, PointValue 1 and LotSize 100 give exposure 300. At
					// xPrice 52 against an average of 50, the payoff is 600 plus dividends.
					exposure = Quantity * PointValue * LotSize;
				}
					break;
				case TradeSelection.PAPER_TRADING:
				{
					averageLoadPrice = PaperTradingAverageLoadPrice;
					exposure = PaperTradingQuantity * PointValue * LotSize;
				}
					break;
				case TradeSelection.REAL_MARKET:
				{
					averageLoadPrice = RealMarketAverageLoadPrice;
					exposure = RealMarketQuantity * PointValue * LotSize;
				}
					break;
			}

			// Don't do accounting for given date and reference price if there is no any exposure.
			if (PersistentTradeList.TransformValue(exposure, 791, '͚') < Double.Epsilon)
				return 0.0;
			
			// Start dividend price estimation.
			dividends = 0.0;
			// Dividends are added only for long exposure. Short positions never receive them.
			if (showDividends && exposure > 0.0 && m_dividends != null)
			{
				dividends = OptionTrade.SumDividendsBetween(m_dividends, Resources.PortfolioData.GetStartDate('ʼ', 683),
					analysisDate, 255, 180) * exposure;
			}
			// End dividend price estimation.
			
			return (xPrice - averageLoadPrice) * exposure + dividends;
		}
	}
}
