using System;
using System.Collections.Generic;
using System.Globalization;

namespace PortfolioCharts
{
    // The date column reader GallalorImport.ImportRow.ParseRow calls, which no
    // file holds; as its neighbours SecurityImporterBase.ParseDouble (key, alternate key, parse option, fallback) and
    // SecurityPricer.ParseDate (DateTime.MinValue for a missing or unparsable date). A reading: the fifth argument is the
    // exact format (empty: any format the culture reads), the sixth the culture (null: the current one).
    internal abstract partial class UnderlyingSecurityFactory
    {
        internal static DateTime ParseDateField(ref string[] fields, ref List<string> headers, string key, string alternateKey, string format, IFormatProvider provider)
        {
            string text = SecurityImporterBase.ParseString(ref fields, ref headers, key, alternateKey);
            if (string.IsNullOrEmpty(text))
            {
                return DateTime.MinValue;
            }
            DateTime result;
            bool parsed = string.IsNullOrEmpty(format)
                ? DateTime.TryParse(text, provider, DateTimeStyles.None, out result)
                : DateTime.TryParseExact(text, format, provider, DateTimeStyles.None, out result);
            return parsed ? result : DateTime.MinValue;
        }
    }
}
