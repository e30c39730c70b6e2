/*
 * Turns one delimited text line into an instrument record by reading 21 fields by position into
 * its text, date and number fields, using the ValueHelpers converters. If the line has too few
 * fields, ParseRecord sets invalid, logs the count and returns null. If a converter throws, it
 * logs the exception and returns null with invalid still false. ToString shows the record by Name.
 */
using System;

namespace Trading.Helpers
{
	internal sealed partial class InstrumentRecord
	{
		public string Id;
		public string Symbol;
		public string Name;
		public string ExpirationDate;
		public DateTime? SettlementDate;
		public string Exchange;
		public double OpenPrice;
		public double ClosePrice;
		public double HighPrice;
		public double LowPrice;
		public double LastPrice;
		public string Currency;
		public string Category;
		public string Sector;
		public string Industry;
		public string Region;
		public string Venue;
		public double Multiplier;
		public string Notes;
		public string Source;
		public string Comment;

		/// <summary>
		/// Only Name is shown, so records with the same Name look the same in lists or logs.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		public static InstrumentRecord ParseRecord(string line, out bool invalid)
		{
			invalid = false;
			// StringSplitOptions.None keeps empty fields, so an empty column still takes its slot
			// and every later index stays aligned.
			string[] parts = line.Split(TcpConnection.Delimiters, StringSplitOptions.None);
			// Only fields 0 to 20 are read, so a line with more than 21 parts still parses and the
			// extra parts are ignored.
			if (parts.Length < 21)
			{
				invalid = true;
				MetricsSnapshot.LogErrorFormat(ConfigLoader.GetLogger(666, 'ˌ'), MarketDataFeed.LookupString(325514626, '\u0087', 7), (object)parts.Length, line, 523, 581);
				return null;
			}

			// Any exception from a converter stops parsing for the whole line, so a half-filled
			// record is never returned.
			try
			{
				InstrumentRecord record = new InstrumentRecord();
				record.Id = ValueHelpers.TrimmedText(parts[0]);
				record.Symbol = ValueHelpers.TrimmedText(parts[1]);
				record.Name = ValueHelpers.TrimmedText(parts[2]);
				record.ExpirationDate = ValueHelpers.TrimmedText(parts[3]);
				record.SettlementDate = ValueHelpers.ParseDateOrNull(parts[4]);
				record.Exchange = ValueHelpers.TrimmedText(parts[5]);
				record.OpenPrice = ValueHelpers.ParseDoubleOrDefault(parts[6], 0d);
				record.ClosePrice = ValueHelpers.ParseDoubleOrDefault(parts[7], 0d);
				record.HighPrice = ValueHelpers.ParseDoubleOrDefault(parts[8], 0d);
				record.LowPrice = ValueHelpers.ParseDoubleOrDefault(parts[9], 0d);
				record.LastPrice = ValueHelpers.ParseDoubleOrDefault(parts[10], 0d);
				record.Currency = ValueHelpers.TrimmedText(parts[11]);
				record.Category = ValueHelpers.TrimmedText(parts[12]);
				record.Sector = ValueHelpers.TrimmedText(parts[13]);
				record.Industry = ValueHelpers.TrimmedText(parts[14]);
				record.Region = ValueHelpers.TrimmedText(parts[15]);
				record.Venue = ValueHelpers.TrimmedText(parts[16]);
				record.Multiplier = ValueHelpers.ParseDoubleOrDefault(parts[17], 0d);
				record.Notes = ValueHelpers.TrimmedText(parts[18]);
				record.Source = ValueHelpers.TrimmedText(parts[19]);
				record.Comment = ValueHelpers.TrimmedText(parts[20]);
				return record;
			}
			catch (Exception ex)
			{
				ConfigLoader.GetLogger(493, 'ƻ').Error(ex);
				return null;
			}
		}
	}
}
