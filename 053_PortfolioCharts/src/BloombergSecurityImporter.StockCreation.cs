/*
 * Turns panel entries into securities: CreateStock builds a stock and registers it on a strategy
 * context, and CreateOption builds a call or put warrant and attaches it to an existing
 * underlying. Both give every symbol a lot size of 1, a point value of the absolute LowerBound and
 * fixed pricing of 8 decimal digits with a 1e-8 minimum tick. Each creation method returns null as
 * soon as any guard fails. MatchesRatesHeader tests a ticker against the regex of each Bloomberg
 * rates header, and ValidateSymbols hands the symbol set to the shared FX loader.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class BloombergSecurityImporter : SecurityPricer
	{
		private readonly SecurityFactory scratch = new SecurityFactory();

		/// <summary>
		/// Returns null unless the context, entry and underlying are all present and neither the
		/// context nor the underlying is disposed. On success the new stock is already added to the
		/// context, so callers must not add it again.
		/// </summary>
		public override galdaLio.Security CreateStock(ref galdaLio.Strategies.StrategyContext context, ref galdaLio.Underlyings.Underlying underlying, ref OptionPanelState entry)
		{
			if (context == null)
			{
				return null;
			}
			if (StrategyHelpers.IsDisposed<galdaLio.Strategies.StrategyContext>(context, '\u03b1', 897))
			{
				return null;
			}
			if (entry == null)
			{
				return null;
			}
			if (underlying == null)
			{
				return null;
			}
			if (HedgeChartControl.IsSecurityDisposed<galdaLio.Security>(underlying, 508, 422))
			{
				return null;
			}
			// The entry label serves as both the display symbol and the import ticker.
			DataFeed.SymbolSelection symbol = new DataFeed.SymbolSelection
			{
				Symbol = entry.Label,
				LotSize = 1.0,
				PointValue = Math.Abs(entry.LowerBound),
				ImportTicker = entry.Label
			};
			galdaLio.Underlyings.UnderlyingStock underlyingStock = new galdaLio.Underlyings.UnderlyingStock();
			underlyingStock.Name = entry.Label;
			underlyingStock.Symbol = symbol;
			// The download thread is stopped before fixed precision is set and the stock is
			// registered.
			underlyingStock.AbortDownloadThread();
			underlyingStock.SetFixedPriceDecimalDigits(8);
			underlyingStock.SetFixedMinTick(1.0E-08);
			context.AddSecurity(underlyingStock);
			return underlyingStock;
		}

		public override galdaLio.Security CreateOption(ref galdaLio.Underlyings.Underlying underlying, ref OptionPanelState entry)
		{
			if (underlying == null)
			{
				return null;
			}
			if (HedgeChartControl.IsSecurityDisposed<galdaLio.Security>(underlying, 103, 61))
			{
				return null;
			}
			if (entry == null)
			{
				return null;
			}
			// OptionSeries.NONE is rejected here, so the else branch below treats any other series
			// that is not CALL as a put.
			if (entry.Series == DataFeed.OptionSeries.NONE)
			{
				return null;
			}
			DateTime today = PortfolioTabsControl.GetTimestamp(761, '\u02d5');
			// StepSize becomes the strike and LowerBound becomes the point value, so both must
			// pass the positivity check.
			if (!AxisAccess.IsPositive(entry.StepSize, 12, 40))
			{
				return null;
			}
			if (!AxisAccess.IsPositive(entry.LowerBound, 222, 250))
			{
				return null;
			}
			if (!BloombergImportForm.CompareDates(entry.EndDate, today, 734, 670))
			{
				return null;
			}
			string format = frmHedgeSettings.GetString(8, 1271193181, null, typeof(GallalorImport));
			// When the underlying has decimal digits, the strike format gets a suffix of digits +
			// 1 '#' characters. For example, 2 digits give "###".
			if (StrategyChartPart.GetPriceDecimalDigits<galdaLio.Security>(underlying, 18, 73) > 0)
			{
				format = BloombergImportForm.JoinValues<string, string, string>(format, ctlGreeksHistogram.DecodeText(20, 1, 456479464), new string('#', StrategyChartPart.GetPriceDecimalDigits<galdaLio.Security>(underlying, 1, 90) + 1), '\u0252', '\u0267');
			}
			galdaLio.Options.Option option = null;
			string name = string.Empty;
			if (entry.Series == DataFeed.OptionSeries.CALL)
			{
				name = PortfolioSettingsPanel3.FormatText<string, object, object>(ctlGreeksHistogram.DecodeText(31, 4, 456482136), entry.StepSize.ToString(format, PortfolioChartControl2.GetInvariantCulture('\u0311', 801)), CollectionHelpers.FormatDate<string>(ref entry.EndDate, TextDecoder.LookupString(1020528886, 10, 3), '\u00b7', 956), 686, 765);
				option = new galdaLio.Options.WarrantCall();
			}
			else
			{
				name = PortfolioSettingsPanel3.FormatText<string, object, object>(ctlGreeksHistogram.LookupText(null, 1713408818, 4, 3), entry.StepSize.ToString(format, PortfolioChartControl2.GetInvariantCulture('\u028e', 702)), CollectionHelpers.FormatDate<string>(ref entry.EndDate, TextDecoder.LookupString(1020528885, 10, 0), '\u0081', 186), 501, 422);
				option = new galdaLio.Options.WarrantPut();
			}
			// The name formatted above from strike and expiry becomes the Symbol, but the import
			// ticker stays the entry label.
			DataFeed.SymbolSelection symbolSelection = new DataFeed.SymbolSelection();
			symbolSelection.Symbol = name;
			symbolSelection.LotSize = 1.0;
			symbolSelection.PointValue = Math.Abs(entry.LowerBound);
			symbolSelection.ImportTicker = entry.Label;
			option.Name = name;
			option.Strike = entry.StepSize;
			option.UnderlyingPrice = underlying.Last;
			option.ExpiryDate = entry.EndDate;
			option.Symbol = symbolSelection;
			option.SetFixedPriceDecimalDigits(8);
			option.SetFixedMinTick(1.0E-08);
			// Passed by ref, so the underlying receives this instance, which is then returned.
			underlying.AddOption(ref option);
			return option;
		}

		public override bool ValidateSymbols(ref HashSet<string> symbols, galdaLio.BloombergImport.DbBloombergData data)
		{
			// Passes false as the flag and returns the loader's result unchanged.
			return SecurityPricer.LoadFxData(ref symbols, false, data);
		}

		public override bool MatchesRatesHeader(string ticker, galdaLio.BloombergImport.DbBloombergData data)
		{
			if (data == null)
			{
				return false;
			}
			if (PortfolioSettingsPanel2.GetBloombergRatesHeaders<galdaLio.BloombergImport.DbBloombergData>(data, 350, 298) == null)
			{
				return false;
			}
			galdaLio.BloombergImport.DbBloombergRatesHeader[] headers = PortfolioSettingsPanel2.GetBloombergRatesHeaders<galdaLio.BloombergImport.DbBloombergData>(data, 897, 1013);
			// Headers that are null or have no regex are skipped. The method returns true at the
			// first match, and returns false for an empty array or when no header matches.
			for (int index = 0; index < headers.Length; index++)
			{
				galdaLio.BloombergImport.DbBloombergRatesHeader header = headers[index];
				if (header == null)
				{
					continue;
				}
				Regex regex = ChartPartControl3.GetRegex<galdaLio.BloombergImport.DbBloombergRatesHeader>(header, 61, 30);
				if (regex == null)
				{
					continue;
				}
				if (ctlStrategiesQuickAlerts.IsRegexMatch<Regex, string>(ChartPartControl3.GetRegex<galdaLio.BloombergImport.DbBloombergRatesHeader>(header, 540, 575), ticker, 872, 780))
				{
					return true;
				}
			}
			return false;
		}
	}
}
