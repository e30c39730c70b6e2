/*
 * Fetches the last traded price and the option chain for a symbol over HTTP from the logged-in
 * server's address, parsing the delimited text responses. INT_GetLastFromHistory scans the
 * response rows from the end and returns the first positive price it finds, or 0.
 * INT_GetOptionChain requests options within a strike range, recursively splits the range when the
 * server answers with error -511, and turns each usable line into an OptionChainElement. Each
 * element is added to the caller's OptionChain and its symbol is also stored in
 * m_createdSymbolsCache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Web;

using zalneBex;
using beeSettings;
using beeNetwork;
using DevComponents.DotNetBar;
using beeHistoricalData;
using LannoVia.Properties;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using Trading.Ui;

namespace LannoVia
{
	public partial class LannoVia : IDataFeed
	{
		/// <summary>
		/// Gets the last symbol price from the IWSymbols History.
		/// </summary>
		/// <param name="selection"></param>
		/// <returns></returns>
		private double INT_GetLastFromHistory(SymbolSelection selection)
		{
			// If not logged in, return 
			if (m_LoginControl == null) return 0;
			if (selection == null) return 0;

			// Construct URL and get response 
			string url = string.Format(
				global::LannoVia.Properties.Resources.GetSymbolUrl,
				m_LoginControl.GetIP(),
				selection.Symbol);
			string responseHtml = string.Empty;
			Exception ex = null;
			// On failure the method returns 0, and the exception is logged only when TryHttpGet
			// set one; 0 therefore means both "no price" and "request failed".
			if (!SymbolEditForm.TryHttpGet(url, ref responseHtml, ref ex, 2d, 0d,
				QuoteRecord.DecodeString(3, 1849357036, 'Ë'),
				QuoteRecord.DecodeString(6, 1849357033, '<'), 284, 'ċ'))
			{
				//Check if the response is valid
				if (ex != null)
				{
					Logger.DFIWBank.Error(global::LannoVia.Properties.Resources.WebErrorMsg, ex);
				}
				return 0;
			}

			// Parse the HTML text search for the actual price
			responseHtml = responseHtml.Replace(Environment.NewLine, "").Replace(
				global::LannoVia.Resources.ErrCodes.DecodeString(268001071, 2, 7, 2),
				QuoteRecord.DecodeString(8, 1849357031, '\u000E'));
			// A response containing this marker is treated as carrying no price.
			if (responseHtml.Contains(QuoteRecord.DecodeString(2, 1849356586, 'J'))) return 0;

			// split content into elements 
			string[] elements = responseHtml.Split(OrderParametersControl.GetAppDataFolder(1007, 979).ToCharArray(),
				StringSplitOptions.RemoveEmptyEntries);
			if (elements.Length < 1) return 0;

			// Rows are scanned from the last one backwards, so the price comes from the last row
			// in the response that parses to a positive value.
			for (int i = elements.Length - 1; i >= 0; i--)
			{
				string[] columns = elements[i].Split(new string[] { @"\" }, StringSplitOptions.None);
				// Backslash-separated rows need at least six columns; the price is read from the
				// fifth column (index 4).
				if (columns.Length < 6) continue;

				double lastPrice = 0;
				if (double.TryParse(columns[4], NumberStyles.Any, CultureInfo.InvariantCulture, out lastPrice))
				{
					// Zero and negative prices are skipped and the scan moves to the previous row.
					if (lastPrice < double.Epsilon) continue;

					//Found an alement
					return lastPrice;
				}
				else continue;
			}
			return 0;
		}

		/// <summary>
		/// Requests the options of the selection with strikes between minStrike and maxStrike and adds them to result.
		/// When the server reports error -511 the strike range is split in two halves which are requested separately.
		/// </summary>
		/// <param name="selection"></param>
		/// <param name="last"></param>
		/// <param name="minStrike"></param>
		/// <param name="maxStrike"></param>
		/// <param name="result"></param>
		/// <param name="style"></param>
		/// <returns></returns>
		private int INT_GetOptionChain(
			SymbolSelection selection,
			double last,
			double minStrike,
			double maxStrike,
			OptionChain result,
			string style)
		{
			// Returns -1 when a prerequisite is missing, the request fails or nothing is found; on
			// success the return value is 0.
			if (m_LoginControl == null) return -1;
			if (result == null) return -1;
			if (selection == null) return -1;
			if (selection.OptionsData == null) return -1;

			string symbol = selection.Symbol;
			// IW_Symbol, when set, replaces the plain symbol in the request URL.
			if (selection.OptionsData != null && !string.IsNullOrEmpty(selection.OptionsData.IW_Symbol))
			{
				symbol = selection.OptionsData.IW_Symbol;
			}

			string url = string.Format(
				global::LannoVia.Resources.LannoVia.GetSymbolOptionsTemplate,
				m_LoginControl.GetIP(),
				symbol,
				minStrike.ToString(CultureInfo.InvariantCulture),
				maxStrike.ToString(CultureInfo.InvariantCulture),
				style);

			string request = string.Empty;
			Exception ex = null;
			// A fresh Guid is logged with each URL.
			Logger.DFIWBank.InfoFormat(Properties.Resources.MY_LOGMSG, Guid.NewGuid().ToString(), url);
			if (!SymbolEditForm.TryHttpGet(url, ref request, ref ex, 2d, 0d,
				QuoteRecord.DecodeString(2, 1849357037, 'Ê'),
				QuoteRecord.DecodeString(6, 1849357033, '\u0012'), 950, 'Ρ'))
			{
				//manage errors
				if (ex != null)
				{
					Logger.DFIWBank.Error(Resources.LannoVia.err11, ex);
				}
				return -1;
			}
			if (request.Contains(global::LannoVia.Resources.LannoVia.NoResultFound)) return -1;

			//-511: the range is split in two halves
			int ret = -1;
			// For an error response, the text between the first character and the first '}' is
			// parsed as the code; codes other than -511 are returned unchanged, and unparsable
			// text gives -1.
			if (request.StartsWith(global::LannoVia.Resources.ErrCodes.errGADD0))
			{
				int end = request.IndexOf('}');
				request = request.Substring(1, end - 1);
				if (!int.TryParse(request, out ret)) ret = -1;
				if (ret != -511) return ret;
				// The range is split at last, and each half uses its own midpoint as the next
				// split point: min 80, max 120, last 100 requests 80–100 (next split at 90) and
				// 100–120 (next split at 110). The return values of the two calls are not checked.
				INT_GetOptionChain(selection, (last + minStrike) / 2, minStrike, last, result, style);
				INT_GetOptionChain(selection, (last + maxStrike) / 2, last, maxStrike, result, style);
				return 0;
			}

			// The selection's market IDs are used when the options data lists none.
			List<int> marketIds = selection.OptionsData.MarketIDs;
			if (marketIds == null || marketIds.Count < 1)
			{
				marketIds = selection.MarketIDs;
			}

			// Local to this call, so GetTradingHours runs once per distinct expiry date in this
			// response.
			ConcurrentDictionary<DateTime, DateTime> expiries = new ConcurrentDictionary<DateTime, DateTime>();
			string[] lines = request.Split(OrderParametersControl.GetAppDataFolder(149, 169).ToCharArray(),
				StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < lines.Length; i++)
			{
				string[] fields = lines[i].Split(DATA_SEPARATOR, StringSplitOptions.None);
				// Lines need at least eight fields: type at index 0, strike at 2, expiry at 3 and
				// ticker at 6.
				if (fields.Length < 8) continue;

				string type = fields[0];
				// Lines whose type contains both of these substrings are dropped.
				if (type.Contains(OrderEntryPanel.DecodeString('ö', 8, 1955416949)) &&
					type.Contains(SymbolDetailsPanel.DecodeString(1063058567, 1, 6))) continue;

				double strike = 0;
				if (!double.TryParse(fields[2], NumberStyles.Any, CultureInfo.InvariantCulture, out strike)) continue;

				DateTime expiry = DateTime.MinValue;
				if (!DateTime.TryParseExact(fields[3], global::LannoVia.Resources.ErrCodes.DecodeString(268001166, 6, 6, 4),
					CultureInfo.InvariantCulture, DateTimeStyles.None, out expiry)) continue;

				//Expiry time is the closing time of the market on the expiry day
				DateTime expiryClose;
				if (!expiries.TryGetValue(expiry.Date, out expiryClose))
				{
					TimeSpan opening;
					TimeSpan closing;
					bool isOpen;
					SymbolManagerConnector.Connection.GetTradingHours(marketIds, expiry, out opening, out closing, out isOpen, true);
					expiryClose = expiry.Date.Add(closing);
					// If another entry for the date already exists, that entry is kept.
					expiries.AddOrUpdate(expiry.Date, expiryClose, (date, existing) => existing);
				}

				string ticker = fields[6];
				// The name is a type-dependent prefix followed by the strike, a separator and the
				// formatted expiry date.
				string name = type == OrderEntryPanel.DecodeString('Å', 0, 1955416957)
					? OrderEntryPanel.DecodeString('Ñ', 5, 1955416722)
					: global::LannoVia.Resources.ErrCodes.DecodeString(268001182, 12, 1, 9);
				name = string.Concat(
					name,
					strike.ToString(CultureInfo.InvariantCulture),
					QuoteRecord.DecodeString(1, 1849356570, 'j'),
					expiry.ToString(SymbolDetailsPanel.DecodeString(1063057815, 8, 16)));

				// Only a type equal to this exact string becomes CALL, and every other type
				// becomes PUT; the expiry is the market close on the expiry day.
				OptionChainElement option = new OptionChainElement()
				{
					Series = type == OrderEntryPanel.DecodeString('\u0093', 3, 1955416958) ? OptionSeries.CALL : OptionSeries.PUT,
					Strike = strike,
					Expiry = expiryClose,
					Symbol = new SymbolSelection()
					{
						DataFeed = OrderEntryPanel.DecodeString('Y', 5, 1955416436),
						Expiry = expiryClose,
						Symbol = ticker.ToUpper(),
						SecurityType = SymbolDetailsPanel.DecodeString(1063057499, 8, 8),
						Name = name,
						CurrencyID = selection.CurrencyID,
						Currency = selection.Currency
					}
				};

				if (selection.OptionsData != null)
				{
					option.Symbol.PointValue = selection.OptionsData.PointValue;
					option.Symbol.LotSize = selection.OptionsData.LotSize;
					option.Symbol.TickID = selection.OptionsData.TickID;
					option.Symbol.BrokerCostsID = selection.OptionsData.BrokerCostsID;
				}
				if (selection.OptionsMarketIDs != null)
				{
					// The list is copied, so later changes to the selection's list do not affect
					// the option.
					option.Symbol.MarketIDs = new List<int>(selection.OptionsMarketIDs);
				}

				// A symbol with the same identification replaces the cached one, so the latest
				// response wins.
				m_createdSymbolsCache.AddOrUpdate(
					INT_GetSymbolIdentificationNoDatafeed(option.Symbol),
					option.Symbol,
					(key, existing) => option.Symbol);
				result.Add(option);
			}
			// 0 is also returned when no line produced an option.
			return 0;
		}
	}
}
