using zalneBex;
using beeTheoreticals;
using DataFeed;
using System;
using System.Collections.Generic;
using galdaLio.Options;
using galdaLio.Strategies;
using beeSettings;
using System.Text.RegularExpressions;
using galdaLio.Hedging;
using galdaLio.Underlyings;
using veltaNix;
using beeUI;
using elbeRen;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace galdaLio.Underlyings
{
	/// <summary>
	/// Represents the underlying security of a number of
	/// options, futures or combos.
	/// </summary>
	public partial class Underlying : Security
	{
		#region Public properties

		/// <summary>
		/// Resets the stored option prices and
		/// greeks in all Option objects associated with this
		/// underlying in order to force the evaluation of new
		/// prices and greeks using the available models.
		/// </summary>
		public void ResetOptionsPrices()
		{
			// Only entries that are Option instances are zeroed, and other entries are skipped.
			// Passing true to Zero forces new prices and greeks to be evaluated.
			if (OptionList != null)
				foreach (var item in OptionList)
				{
					if (item is Option)
						item.Zero(true);
				}
			// Pending options are reset too, so they also pick up new values once they become
			// active.
			if (PendingOptions != null)
				foreach (var item in PendingOptions)
				{
					if (item != null)
						item.Zero(true);
				}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the file name of the curves cached file for the
		/// specified symbol.
		/// </summary>
		/// <param name="symbol">Analyzed symbol</param>
		/// <returns>
		/// Returns a <see cref="string"/> containing the file name of the cached
		/// volatility curves related to the specified symbol, or an empty string
		/// if the specified symbol has no file name.
		/// </returns>
		public static string GetTheoreticalVolatilityCurvesCacheFileName(SymbolSelection symbol)
		{
			try
			{
                if (symbol == null)
                    return string.Empty;
                string cachePath = TheoreticalsSideViewSettings.TheoreticalVolatilityCurvesCachePath;
                // CreateDirectory does nothing when the folder already exists, so the cache folder
                // is guaranteed before the path is built.
                System.IO.Directory.CreateDirectory(cachePath);
                // Characters matched by the pattern are removed from the identifier, so the result
                // can be used as a file name.
                return System.IO.Path.Combine(cachePath,
					new Regex(invalidFilenameRegex.Replace('?', '_')).Replace(symbol.Identifier, string.Empty));
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
				return string.Empty;
			}
		}

		public static void LoadTheoreticalVolatilityCurvesFromCache(SymbolSelection symbol, out TheoreticalSurfacesCollection surfaces)
		{
			try
			{
				if (symbol == null)
				{
					surfaces = null;
					return;
				}
				// The feed's predefined surfaces are created before the cache is read, so the
				// export below has something to return when no file exists.
				IDataFeed feed = global::DataFeed.AvailableDataFeeds.GetBySymbolSelection(symbol);
				if (null != feed)
					feed.CreatePredefinedVolatilitySurfaces(symbol);
				string fileName = GetTheoreticalVolatilityCurvesCacheFileName(symbol);

				// A cached file takes precedence over the predefined surfaces.
				if (System.IO.File.Exists(fileName))
					surfaces = TheoreticalSurfacesCollection.LoadFromFile(fileName);
				else
					surfaces = symbol.ExportPredefinedVolatilitySurfaces() as TheoreticalSurfacesCollection;
				if (surfaces != null)
				{
					string theoreticalName = string.Empty;
					// The collection name is taken from the first named surface, with Item1
					// checked before Item2. Null pairs are skipped.
					if (surfaces.Surfaces != null)
						foreach (KeyValuePair<string, Tuple<TheoreticalSurface, TheoreticalSurface>> item in surfaces.Surfaces)
						{
							if (item.Value == null)
								continue;
							if (!String.IsNullOrEmpty(item.Value.Item1?.Name))
							{
								theoreticalName = item.Value.Item1.Name;
								break;
							}
							if (!String.IsNullOrEmpty(item.Value.Item2?.Name))
							{
								theoreticalName = item.Value.Item2.Name;
								break;
							}
						}
					// With no named surface, the name is built from the symbol and the file's last
					// write time. For a file that does not exist, FileInfo reports a fixed
					// placeholder time instead of throwing.
					if (string.IsNullOrEmpty(theoreticalName))
					{
						System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
						DateTime fileDate = fi != null ? fi.LastWriteTime : DateTime.Now;
						theoreticalName = string.Format(galdaLio.Strings.Theoreticals_Name, symbol.Name, fileDate.ToString(DateTimeFormats.DateTimeSeconds, System.Threading.Thread.CurrentThread.CurrentUICulture));
					}

					surfaces.SetSurfacesName(theoreticalName);
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
				surfaces = null;
			}
		}

		string GetCurrentCacheFileName()
		{
			try
			{
				// When isEnabled is set, no file name is returned, so nothing is saved.
				if (isEnabled)
					return string.Empty;
				if (m_symbol == null)
					return string.Empty;
				return GetTheoreticalVolatilityCurvesCacheFileName(m_symbol);
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
				return string.Empty;
			}
		}

		void LoadVolatilitySurfaces(out TheoreticalSurfacesCollection surfaces)
		{
			Underlying.LoadTheoreticalVolatilityCurvesFromCache(m_symbol, out surfaces);
		}

		internal void ReloadVolatilitySurfaces()
		{
			Underlying.LoadTheoreticalVolatilityCurvesFromCache(m_symbol, out theoreticalSurfaces);
		}

		void SaveVolatilitySurfaces(TheoreticalSurfacesCollection surfaces)
		{
            if (surfaces == null)
                return;
            var fileName = GetCurrentCacheFileName();

            // An empty file name skips saving without any error.
            if (!string.IsNullOrEmpty(fileName))
                surfaces.SaveToFile(fileName);
            else
                return;
		}

		private double GetOptionVolatility2(OptionSeries series, string tradingClass, DateTime expiration, DateTime now, double strike)
		{
			double result = CachedStdDev;
            // Volatility falls back in order: the cached standard deviation, then the historical
            // volatility if that is NaN or below epsilon, then a fixed 20.0. For example, with a
            // NaN cache and a historical value of 0, the result is 20.0.
            if (double.IsNaN(result) || result < double.Epsilon)
                result = HistoricalVolatility;
            if (result < double.Epsilon)
                result = 20.0d;

            TheoreticalSurface surface = null;
            if (theoreticalSurfaces != null)
                if (theoreticalSurfaces.Surfaces != null)
                {
                    Tuple<TheoreticalSurface, TheoreticalSurface> undefinedSurface;
                    if (!theoreticalSurfaces.Surfaces.TryGetValue(tradingClass, out undefinedSurface))
                        undefinedSurface = null;
                    if (undefinedSurface != null)
                        surface = ((series == OptionSeries.CALL) ? undefinedSurface.Item1 : undefinedSurface.Item2);
                }
            // With no entry for this trading class, the default surfaces of the collection are
            // used instead.
            if (surface == null && theoreticalSurfaces != null)
                surface = GetMergedVolatilitySurface(series);
            // With no surface at all, the scalar fallback volatility is returned unchanged.
            if (surface == null)
                return result;

            // Time to expiry is passed in days. An expiration earlier than now gives a negative
            // value, which goes through as it is.
            TimeSpan time = expiration - now;
            double spot = GetProfitLossPrice(ProfitLossPrice.MEDIAN);
            // The scalar volatility is passed along with the time, spot and strike.
            return surface.GetBlendedVolatility(time.TotalDays, spot, strike, result);
		}

		/// <summary>
		/// Gets the specified surfaces set of this instance.
		/// </summary>
		/// <param name="tradingClass">Name of the specified trading class.</param>
		/// <param name="series">The set of expiration dates of the surface to return.</param>
		/// <returns>Returns an implementation of the <see cref="TheoreticalSurface"/> interface specifying
		/// option strikes versus time to expiration surface for the specified option series, or a null
		/// reference (Nothing in Visual Basic) if no surface can be found.</returns>
		public TheoreticalSurface GetVolatilitySurface(string tradingClass, OptionSeries series)
		{
            if (theoreticalSurfaces == null)
                return null;
            if (theoreticalSurfaces.Surfaces == null)
                return null;

            Tuple<TheoreticalSurface, TheoreticalSurface> surfaces = null;
            if (string.IsNullOrEmpty(tradingClass))
                tradingClass = string.Empty;
            // A missing key or a null entry is replaced by the collection's default pair. A null
            // trading class is looked up as the empty key, because TryGetValue throws on a null
            // key.
            if (!theoreticalSurfaces.Surfaces.TryGetValue(tradingClass, out surfaces) || surfaces == null)
                surfaces = new Tuple<TheoreticalSurface, TheoreticalSurface>(TheoreticalSurface.CreateDefaultSurface(OptionSeries.CALL), TheoreticalSurface.CreateDefaultSurface(OptionSeries.PUT));

            // Here a Monthly series returns Item1 and any other series returns Item2.
            return (series != OptionSeries.CALL) ? surfaces.Item2 : surfaces.Item1;
		}

		/// <summary>
		/// Gets the combined volatility surface of all predefined surfaces in this instance.
		/// </summary>
		/// <returns>Returns an implementation of the <see cref="TheoreticalSurface"/> interface specifying
		/// option strikes versus time to expiration surface for the specified option series, or a null
		/// reference (Nothing in Visual Basic) if no surface can be found.</returns>
		public TheoreticalSurface GetMergedVolatilitySurface(OptionSeries series)
		{
			if (theoreticalSurfaces == null)
				return null;

			Tuple<TheoreticalSurface, TheoreticalSurface> surfaces = new Tuple<TheoreticalSurface, TheoreticalSurface>(TheoreticalSurface.CreateDefaultSurface(OptionSeries.CALL), TheoreticalSurface.CreateDefaultSurface(OptionSeries.PUT));
			return (series != OptionSeries.CALL) ? surfaces.Item2 : surfaces.Item1;
		}

		/// <summary>
		/// Copies the specified volatility surfaces into the current instance.
		/// </summary>
		/// <param name="surfaces">The surfaces collection to be copied.</param>
		public void CopyVolatilitySurfaces(TheoreticalSurfacesCollection surfaces)
		{
			if (surfaces == null)
				return;

			// The first copy creates a new collection from the source. Later copies go into the
			// existing collection, passing false to Copy.
			if (theoreticalSurfaces == null)
				theoreticalSurfaces = new TheoreticalSurfacesCollection(surfaces);
			else
				theoreticalSurfaces.CopyFrom(surfaces, false);
		}

		#endregion
	}
}
