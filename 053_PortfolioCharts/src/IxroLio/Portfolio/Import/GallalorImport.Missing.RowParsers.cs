using System;
using System.Collections.Generic;
using PortfolioCharts;

namespace IxroLio.Portfolio.Import
{
    // The row parsers GallalorImport.StrategyFiles and .RecordFiles call, which no file holds, and
    // the order .RecordFiles's records.Sort() needs (by Venue, which its loop groups on); as the twins GallalorImportPhysical.ParseRecord
    // and ImportRow.ParseRow read columns by name. The column names are hidden texts, read through the twin's wrapper
    // PortfolioRecord.DecodeString, whose table is not in the source (no text); their keys are in no file.
    public static partial class GallalorImport
    {
        internal sealed partial class ImportRecord
        {
            internal static ImportRecord ParseTradeRecord(string line, List<string> header)
            {
                if (header == null || header.Count < 1)
                    return null;
                string[] fields = line.Split(new char[] { ';' });
                return new ImportRecord
                {
                    Strategy = SecurityImporterBase.ParseString(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0')),
                    Account = SecurityImporterBase.ParseString(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0')),
                    Strike = SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    Quantity = SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    Ask = SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    Bid = SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    High = SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    Low = SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    Maturity = SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    Close = SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    Price = SecurityImporterBase.ParseDouble(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    SettlementDate = UnderlyingSecurityFactory.ParseDateField(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, string.Empty, null),
                    ExpiryDate = UnderlyingSecurityFactory.ParseDateField(ref fields, ref header, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, string.Empty, null)
                };
            }
        }

        internal sealed partial class PositionRecord : IComparable
        {
            internal static PositionRecord ParsePositionRecord(string line, List<string> headers)
            {
                if (headers == null || headers.Count < 1)
                    return null;
                string[] fields = line.Split(new char[] { ';' });
                return new PositionRecord
                {
                    Counterparty = SecurityImporterBase.ParseString(ref fields, ref headers, PortfolioRecord.DecodeString(null, 0, 0, '\0')),
                    Cusip = SecurityImporterBase.ParseString(ref fields, ref headers, PortfolioRecord.DecodeString(null, 0, 0, '\0')),
                    Region = SecurityImporterBase.ParseString(ref fields, ref headers, PortfolioRecord.DecodeString(null, 0, 0, '\0')),
                    Venue = SecurityImporterBase.ParseString(ref fields, ref headers, PortfolioRecord.DecodeString(null, 0, 0, '\0')),
                    Delta = SecurityImporterBase.ParseDouble(ref fields, ref headers, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    Gamma = SecurityImporterBase.ParseDouble(ref fields, ref headers, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    Theta = SecurityImporterBase.ParseDouble(ref fields, ref headers, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    Multiplier = SecurityImporterBase.ParseDouble(ref fields, ref headers, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, true, double.NaN),
                    MaturityDate = UnderlyingSecurityFactory.ParseDateField(ref fields, ref headers, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, string.Empty, null),
                    SettledDate = UnderlyingSecurityFactory.ParseDateField(ref fields, ref headers, PortfolioRecord.DecodeString(null, 0, 0, '\0'), string.Empty, string.Empty, null)
                };
            }

            public int CompareTo(object obj)
            {
                PositionRecord other = obj as PositionRecord;
                return other == null ? 1 : string.CompareOrdinal(this.Venue, other.Venue);
            }
        }
    }
}
