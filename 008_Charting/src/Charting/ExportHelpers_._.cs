/*
 * Turns a trade and the bar it points to into one comma-separated text line, giving an empty
 * string when the trade, the series or the bar is missing. FormatTradeRecord does the lookups and
 * FormatCsvLine builds the line; two small generic helpers pass through a parameter name and a
 * chart symbol key.
 */
using System;
using System.Globalization;
using System.Text;

namespace Charting
{
	internal sealed partial class ExportHelpers
	{
		/// <summary>
		/// The private constructor stops instances being created, so members are reached only
		/// through the type.
		/// </summary>
		private ExportHelpers()
		{
		}

		public static string FormatTradeRecord(PrinoTec.EasyScript.Trade trade, DataFeed.BarSerie bars)
		{
			if (trade == null)
			{
				return string.Empty;
			}
			if (bars == null)
			{
				return string.Empty;
			}
			// The trade's Record value is the key used to fetch its bar.
			DataFeed.BarInterface bar = bars.GetItem(trade.Record);
			if (bar == null)
			{
				return string.Empty;
			}
			return ExportHelpers.FormatCsvLine(trade.Date, trade.Record, trade.BuyOrSell.ToString(), trade.Price, trade.Quantity, bar.Close, bar.High, bar.Low);
		}

		private static string FormatCsvLine(DateTime date, int record, string side, double price, double quantity, double close, double high, double low)
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Date and record use the current culture's ToString and get a double quote as both
			// surround strings.
			stringBuilder.AppendSurround(date.ToString(), "\"", "\"");
			stringBuilder.Append(',').AppendSurround(record.ToString(), "\"", "\"");
			stringBuilder.Append(',').AppendSurround(side, "\"", "\"");
			stringBuilder.Append(',').AppendSurround(price.ToString(CultureInfo.InvariantCulture), "\"", "\"");
			// From quantity on, fields are not surrounded, and numbers use the invariant culture
			// so the decimal point stays fixed.
			stringBuilder.Append(',').Append(quantity.ToString(CultureInfo.InvariantCulture));
			stringBuilder.Append(',').Append(close.ToString(CultureInfo.InvariantCulture));
			stringBuilder.Append(',').Append(high.ToString(CultureInfo.InvariantCulture));
			stringBuilder.Append(',').Append(low.ToString(CultureInfo.InvariantCulture));
			return stringBuilder.ToString();
		}

		internal static string GetDeclarationName<T0>(T0 param, char key1, int key2) where T0 : beeScripts.Param
		{
			return param.Name;
		}

		internal static string GetSymbolKey<T0>(T0 source, int key1, char key2) where T0 : DataFeed.IChartSource
		{
			return source.GetChartSymbolKey();
		}
	}
}
