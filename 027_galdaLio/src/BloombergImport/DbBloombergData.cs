/*
 * Loads a JSON document into DbBloombergData and turns its arrays into keyed lookup tables.
 * ReadBloombergData fetches the text with TryHttpGet, rejects empty text and text with a certain
 * prefix, and deserializes it with Newtonsoft.Json, which fills the seven array properties.
 * PrepareData must then be called on the result, because ReadBloombergData does not call it and
 * the dictionaries stay empty until it runs. PrepareData rebuilds each dictionary from its array
 * and fails on the first duplicate key. Every failure shows an error dialog and gives null or
 * false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using zalneBex;
using System.Windows.Forms;
using beeUI;

namespace galdaLio.BloombergImport
{
    /// <summary>
    /// Each record type has a pair of members: an array bound to a snake_case JSON key, filled by
    /// deserialization, and a [JsonIgnore] dictionary built from that array by PrepareData.
    /// </summary>
    public class DbBloombergData
    {
        #region Constructor

        /// <summary>
        /// Newtonsoft uses this public parameterless constructor, so the dictionaries already exist
        /// right after deserialization. They stay empty until PrepareData fills them.
        /// </summary>
        public DbBloombergData()
        {
            Analyis = new Dictionary<string, DbBloombergAnalysis>();
            Currencies = new Dictionary<string, DbBloombergCurrencies>();
            Import = new Dictionary<string, DbBloombergImport>();
            Multipliers = new Dictionary<string, DbBloombergMultipliers>();
            NoHistory = new Dictionary<string, DbBloombergNoHistory>();
            RatesData = new Dictionary<string, DbBloombergRatesData>();
            RatesHeader = new Dictionary<string, DbBloombergRatesHeader>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// With NullValueHandling.Ignore, a JSON null skips the setter, so the property stays null,
        /// and a null array is left out when serializing. PrepareData treats a null array the same
        /// as an empty one.
        /// </summary>
        [JsonProperty(PropertyName = "bloomberg_analysis", NullValueHandling = NullValueHandling.Ignore)]
        public DbBloombergAnalysis[] BloombergAnalysis { get; set; }
        [JsonProperty(PropertyName = "bloomberg_currencies", NullValueHandling = NullValueHandling.Ignore)]
        public DbBloombergCurrencies[] BloombergCurrencies { get; set; }
        [JsonProperty(PropertyName = "bloomberg_import", NullValueHandling = NullValueHandling.Ignore)]
        public DbBloombergImport[] BloombergImport { get; set; }
        [JsonProperty(PropertyName = "bloomberg_multipliers", NullValueHandling = NullValueHandling.Ignore)]
        public DbBloombergMultipliers[] BloombergMultipliers { get; set; }
        [JsonProperty(PropertyName = "bloomberg_no_history", NullValueHandling = NullValueHandling.Ignore)]
        public DbBloombergNoHistory[] BloombergNoHistory { get; set; }
        [JsonProperty(PropertyName = "bloomberg_tassi_data", NullValueHandling = NullValueHandling.Ignore)]
        public DbBloombergRatesData[] BloombergRatesData { get; set; }
        [JsonProperty(PropertyName = "bloomberg_tassi_header", NullValueHandling = NullValueHandling.Ignore)]
        public DbBloombergRatesHeader[] BloombergRatesHeader { get; set; }
        /// <summary>
        /// The [JsonIgnore] attribute keeps these lookup tables out of JSON in both directions. The
        /// private setters mean only this class can replace them; callers can still add or remove
        /// entries.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, DbBloombergAnalysis> Analyis { get; private set; }
        [JsonIgnore]
        public Dictionary<string, DbBloombergCurrencies> Currencies { get; private set; }
        [JsonIgnore]
        public Dictionary<string, DbBloombergImport> Import { get; private set; }
        [JsonIgnore]
        public Dictionary<string, DbBloombergMultipliers> Multipliers { get; private set; }
        [JsonIgnore]
        public Dictionary<string, DbBloombergNoHistory> NoHistory { get; private set; }
        [JsonIgnore]
        public Dictionary<string, DbBloombergRatesData> RatesData { get; private set; }
        [JsonIgnore]
        public Dictionary<string, DbBloombergRatesHeader> RatesHeader { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds all seven dictionaries from the current arrays, so calling it again after the
        /// arrays change gives fresh tables. It returns false on a duplicate key or an exception.
        /// In that case the tables built before the failure stay filled, the failing table is
        /// partly filled, and later tables are empty.
        /// </summary>
        public bool PrepareData()
        {
            try
            {
                // Recreates any missing dictionary so the Add calls below never meet a null.
                if (Analyis == null)
                {
                    Analyis = new Dictionary<string, DbBloombergAnalysis>();
                }
                if (Currencies == null)
                {
                    Currencies = new Dictionary<string, DbBloombergCurrencies>();
                }
                if (Import == null)
                {
                    Import = new Dictionary<string, DbBloombergImport>();
                }
                if (Multipliers == null)
                {
                    Multipliers = new Dictionary<string, DbBloombergMultipliers>();
                }
                if (NoHistory == null)
                {
                    NoHistory = new Dictionary<string, DbBloombergNoHistory>();
                }
                if (RatesData == null)
                {
                    RatesData = new Dictionary<string, DbBloombergRatesData>();
                }
                if (RatesHeader == null)
                {
                    RatesHeader = new Dictionary<string, DbBloombergRatesHeader>();
                }
                // Clearing first keeps a second call from reporting every key as a duplicate of
                // itself.
                if (Analyis != null)
                {
                    Analyis.Clear();
                }
                if (Currencies != null)
                {
                    Currencies.Clear();
                }
                if (Import != null)
                {
                    Import.Clear();
                }
                if (Multipliers != null)
                {
                    Multipliers.Clear();
                }
                if (NoHistory != null)
                {
                    NoHistory.Clear();
                }
                if (RatesData != null)
                {
                    RatesData.Clear();
                }
                if (RatesHeader != null)
                {
                    RatesHeader.Clear();
                }
                // Analysis entries are keyed by Pattern, using the dictionary's default
                // case-sensitive ordinal comparer, so "ABC" and "abc" are two different keys.
                if (BloombergAnalysis != null && BloombergAnalysis.Length > 0)
                {
                    foreach (DbBloombergAnalysis el in BloombergAnalysis)
                    {
                        // Null elements and elements with a null key are skipped silently rather
                        // than reported, since a null key would make Dictionary.Add throw.
                        if (el != null && el.Pattern != null)
                        {
                            // The first entry with a given key wins. For example, with two entries
                            // whose Pattern is "X", the first is added, and the second shows the
                            // dialog and ends the method with false, so later arrays are not
                            // processed.
                            if (!Analyis.ContainsKey(el.Pattern))
                            {
                                Analyis.Add(el.Pattern, el);
                            }
                            else
                            {
                                // The dialog message is text from a lookup call with the offending
                                // key appended.
                                beeDialogs.ShowTaskError("Lettura dati Bloomberg", galdaLio.Options.FX.FXOptionFendetixBlackScholesPut.DecodeLookupString(1, typeof(galdaLio.Underlyings.UnderlyingStock), 1921023150) + el.Pattern, true, null);
                                return false;
                            }
                        }
                    }
                }
                // Currencies are keyed by Currency, with the same skip-null and stop-on-duplicate
                // rules as above.
                if (BloombergCurrencies != null && BloombergCurrencies.Length > 0)
                {
                    foreach (DbBloombergCurrencies el in BloombergCurrencies)
                    {
                        if (el != null && el.Currency != null)
                        {
                            if (!Currencies.ContainsKey(el.Currency))
                            {
                                Currencies.Add(el.Currency, el);
                            }
                            else
                            {
                                beeDialogs.ShowTaskError("Lettura dati Bloomberg", galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351666, 22, 4, null) + el.Currency, true, null);
                                return false;
                            }
                        }
                    }
                }
                // Import entries are keyed by UnderlyingName.
                if (this.BloombergImport != null && this.BloombergImport.Length > 0)
                {
                    foreach (DbBloombergImport el in this.BloombergImport)
                    {
                        if (el != null && el.UnderlyingName != null)
                        {
                            if (!Import.ContainsKey(el.UnderlyingName))
                            {
                                Import.Add(el.UnderlyingName, el);
                            }
                            else
                            {
                                beeDialogs.ShowTaskError("Lettura dati Bloomberg", galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.LookupString(8, 5, 1070609316) + el.UnderlyingName, true, null);
                                return false;
                            }
                        }
                    }
                }
                // Multipliers are keyed by Pattern. This Pattern is checked only against other
                // Multipliers, not against the Analysis patterns.
                if (BloombergMultipliers != null && BloombergMultipliers.Length > 0)
                {
                    foreach (DbBloombergMultipliers el in BloombergMultipliers)
                    {
                        if (el != null && el.Pattern != null)
                        {
                            if (!Multipliers.ContainsKey(el.Pattern))
                            {
                                Multipliers.Add(el.Pattern, el);
                            }
                            else
                            {
                                beeDialogs.ShowTaskError("Lettura dati Bloomberg", galdaLio.Options.OptionBAWCall.DecodeString(13, 7, 1462268020) + el.Pattern, true, null);
                                return false;
                            }
                        }
                    }
                }
                // NoHistory entries are keyed by Pattern, again checked only within this array.
                if (BloombergNoHistory != null && BloombergNoHistory.Length > 0)
                {
                    foreach (DbBloombergNoHistory el in BloombergNoHistory)
                    {
                        if (el != null && el.Pattern != null)
                        {
                            if (!NoHistory.ContainsKey(el.Pattern))
                            {
                                NoHistory.Add(el.Pattern, el);
                            }
                            else
                            {
                                beeDialogs.ShowTaskError("Lettura dati Bloomberg", galdaLio.Options.FX.FXOptionDoubleTouchWindow.ResolveString(3, 11, 827616089) + el.Pattern, true, null);
                                return false;
                            }
                        }
                    }
                }
                // Rates data rows are keyed by Ticker, so two rows with the same ticker stop the
                // whole preparation.
                if (BloombergRatesData != null && BloombergRatesData.Length > 0)
                {
                    foreach (DbBloombergRatesData el in BloombergRatesData)
                    {
                        if (el != null && el.Ticker != null)
                        {
                            if (!RatesData.ContainsKey(el.Ticker))
                            {
                                RatesData.Add(el.Ticker, el);
                            }
                            else
                            {
                                beeDialogs.ShowTaskError("Lettura dati Bloomberg", galdaLio.Resources.Strategy.DecodeString(4, typeof(galdaLio.Portfolio.PortfolioViewGreeksSettings), 1625827092) + el.Ticker, true, null);
                                return false;
                            }
                        }
                    }
                }
                // Rates headers are keyed by the raw PortfolioNameRegex text. Two different
                // expressions that match the same names both count as distinct keys.
                if (BloombergRatesHeader != null && BloombergRatesHeader.Length > 0)
                {
                    foreach (DbBloombergRatesHeader el in BloombergRatesHeader)
                    {
                        if (el != null && el.PortfolioNameRegex != null)
                        {
                            if (!RatesHeader.ContainsKey(el.PortfolioNameRegex))
                            {
                                RatesHeader.Add(el.PortfolioNameRegex, el);
                            }
                            else
                            {
                                beeDialogs.ShowTaskError("Lettura dati Bloomberg", Loader.OptionVolatilitySnapshot.GetCachedString(4, 8, 23, 1108837992) + el.PortfolioNameRegex, true, null);
                                return false;
                            }
                        }
                    }
                }
                // Reached only when no array held a duplicate key, so each dictionary now mirrors
                // its array minus null elements and null keys.
                return true;
            }
            catch (Exception ex)
            {
                // Any unexpected exception is logged, then reported in a dialog, and turns into
                // false instead of reaching the caller.
                Logger.Iceberg.Error(ex);
                beeDialogs.ShowTaskError("Lettura dati Bloomberg", "Si è verificato un errore durante la preparazione dei dati Bloomberg", true, null);
                return false;
            }
        }

        /// <summary>
        /// Returns a deserialized instance or null, and shows its own error dialog on every null
        /// path, so callers only need the null check. The returned object has empty dictionaries
        /// until PrepareData is called.
        /// </summary>
        public static DbBloombergData ReadBloombergData()
        {
            try
            {
                // Starts as null so that each early exit and a failed deserialization all lead to
                // the same null result.
                DbBloombergData results = null;
                string text = null;
                Exception ex = null;
                // TryHttpGet fills text by reference when it returns true. A false result goes to
                // the else branch, which reports the error and returns null.
                if (galdaLio.Strategies.SecurityTypeProperties.TryHttpGet<string, string, string>(Loader.AssemblyResolver.DecodeString(2, 8, 330496922, null), ref text, ref ex, 2d, 0d, galdaLio.Options.OptionBAWCall.DecodeString(7, 5, 1462267960), galdaLio.Options.OptionBAWCall.DecodeString(6, 6, 1462267963), 'Ý', 182))
                {
                    // Empty text is rejected before parsing and reported with its own dialog.
                    if (galdaLio.Resources.Strategy.IsEmptyString<string>(text, 493, 411))
                    {
                        beeDialogs.ShowTaskError(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351672, 22, 6, null), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195226940, 0, 0L), true, null);
                        return null;
                    }
                    // Text that starts with the prefix given by the lookup call is also rejected
                    // before deserialization.
                    if (galdaLio.Options.ChainSelection.HasPrefix<string, string>(text, galdaLio.Options.WarrantPut.DecodeString(8, 35493495, null), 109, 100))
                    {
                        beeDialogs.ShowTaskError(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351678, 8, 0, null), Loader.AssemblyResolver.DecodeString(0, 2, 330496943, null), true, null);
                        return null;
                    }
                }
                else
                {
                    // This path handles a failed fetch, so no deserialization is tried.
                    beeDialogs.ShowTaskError(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351674, 21, 4, null), galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351726, 23, 6, null), true, null);
                    return null;
                }
                try
                {
                    // JSON keys not declared on the class are ignored by Newtonsoft's default
                    // settings. Missing keys leave their array properties null, which PrepareData
                    // accepts.
                    results = JsonConvert.DeserializeObject<DbBloombergData>(text);
                }
                catch (Exception ex2)
                {
                    results = null;
                    // A parse failure is only logged here, and the null check below reports it to
                    // the user.
                    galdaLio.Underlyings.UnderlyingBond.LogException<Exception, Logger>(galdaLio.Options.OptionFutureBinomialCall.ResolveLogger('q', 32), ex2, '\u000B', 127);
                }
                // This check catches both a parse exception and JSON that deserializes to null,
                // such as the literal null.
                if (results == null)
                {
                    beeDialogs.ShowTaskError(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351670, 3, 8, null), galdaLio.Options.WarrantPut.DecodeString(0, 35493496, null), true, null);
                    return null;
                }
                // The result is returned without calling PrepareData, so the caller must call it
                // before reading any dictionary.
                return results;
            }
            catch (Exception ex)
            {
                // Exceptions outside the inner parse block, such as those thrown by the fetch call
                // or a dialog, are logged and turned into null.
                Logger.Iceberg.Error(ex);
                beeDialogs.ShowTaskError(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351679, 31, 1, null), galdaLio.Options.WarrantPut.DecodeString(3, 35493499, null), true, null);
                return null;
            }
        }

        #endregion
    }
}
