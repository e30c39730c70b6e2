/*
 * Builds an option chain for a selected underlying by sending HTTP requests to a market data
 * server and parsing each text reply into OptionChainElement entries that are added to the
 * caller's OptionChain. When the selection's advanced-search month count is zero or less, one
 * request is sent for the optional expMonth and parsed inline. Otherwise a local function runs in
 * parallel, one request per month starting from the current UTC month, and every run appends to
 * the same result. Each parsed option's symbol is also stored in m_createdSymbolsCache. Expiry
 * times come from the expiry date plus the time to close returned by GetTradingHours, cached per
 * date.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Serialization;
using static calneVo.BrokerCosts;
using DataFeed;
using DataFeed.Resources;
using LannoVia.Properties;
using LannoVia.Resources;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using zalneBex;
using Network.Client.Classes;



namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        /// <summary>
        /// Splits one reply line into its columns; the lines themselves are split on a different
        /// character set.
        /// </summary>
        private static readonly Char[] DATA_SEPARATOR = { '\x07' };

        /// <summary>
        /// Returns 0 on success, -1 on bad arguments, transport failure, a no-result reply or an
        /// empty monthly search, and in the single-request path may return a code parsed from a
        /// server error reply.
        /// </summary>
        private Int32 INT_GetOptionChainAdvancedSearch(SymbolSelection selection, String searchName, Int32 optionType, Int32 optionSubType, OptionChain result, String expMonth = "")
        {
            if (result == null) { return -1; }
            if (this.m_LoginControl == null) { return -1; }
            if (selection == null) { return -1; }
            if (selection.OptionsData == null) { return -1; }
            if (String.IsNullOrWhiteSpace(searchName)) { return -1; }
            // A blank advanced-search market is not treated as a failure: 0 is returned and result
            // is left untouched.
            if (String.IsNullOrWhiteSpace(selection.OptionsData.IW_AdvSearchMarket)) { return 0; }
            // Single-request path: a month count of zero or less sends one query, passing expMonth
            // as given (empty by default).
            if (selection.OptionsData.IW_AdvSearchNumMonths <= 0)
            {
                String bufferString = String.Format(GET_OPTION_CHAIN_ADV_MASK, this.m_LoginControl.GetIP(), searchName, selection.OptionsData.IW_AdvSearchMarket, optionType, optionSubType, expMonth);
                String rspString = String.Empty;

                // The GUID only tags the log line so this request can be matched with later log
                // output.
                Guid socketID = Guid.NewGuid();
                Logger.DFIWBank.InfoFormat("{0} {1}", "GetOptionChainAdvanced()", $"GetOPtSg: {socketID} request: {bufferString}");

                // On a failed Get the exception, if any, is logged and -1 returned; no partial
                // parsing is attempted.
                if (!beeNetwork.HTTPClient.Get(bufferString, out rspString, out Exception inner, 2.0, 0.0, @"Reception for one month of the Option Chain list has ended - time out?", "Market data server for one month of the Option Chain list has reported an error: "))
                {
                    if (inner != null) { Logger.DFIWBank.Error("GetOptionsChain Advanced Search", inner); }
                    return -1;
                }

                if (rspString.Contains(global::LannoVia.Resources.LannoVia.NoResultFound) == true) { return -1; }

                // The error code is the text from index 1 up to the first '}', so a reply made of
                // one leading character, then 42, then '}' returns 42; non-numeric text returns
                // -1.
                if (rspString.StartsWith(global::LannoVia.Resources.ErrCodes.errGADD0))
                {
                    Int32 offset = rspString.IndexOf('}');
                    rspString = rspString.Substring(1, offset - 1);
                    if (!Int32.TryParse(rspString, out Int32 errorCode)) { errorCode = -1; }
                    return errorCode;
                }

                // Trading hours are looked up with the options' own market list, falling back to
                // the underlying's markets when that list is null or empty.
                List<Int32> markets = selection.OptionsData.MarketIDs;
                if (markets == null || markets.Count < 1) { markets = selection.MarketIDs; }

                // Caches the computed expiry time per calendar date so GetTradingHours runs once
                // per distinct expiry in this reply.
                ConcurrentDictionary<DateTime, DateTime> expiryCache = new ConcurrentDictionary<DateTime, DateTime>();
                DateTime now = DateTime.UtcNow;
                String[] optRetLines = rspString.Split(Trading.Ui.OrderParametersControl.GetAppDataFolder(149, 169).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                for (Int32 i = 0; i < optRetLines.Length; i++)
                {
                    String optRetLine = optRetLines[i];

                    String[] values = optRetLine.Split(DATA_SEPARATOR, StringSplitOptions.None);
                    // Lines with fewer than 12 columns are skipped; column 0 is the symbol, 2 the
                    // descriptive name, 9 the expiry text and 11 the series code.
                    if (values.Length < 12) { continue; }
                    String optDatafeedSymbol = values[0];
                    String optDatafeedName = values[2];
                    String optDatafeedExpiruText = values[9];
                    String optDatafeedCodeText = values[11];
                    String[] optDatafeedNameS = optDatafeedName.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (optDatafeedNameS == null) { continue; }
                    if (optDatafeedNameS.Length < 1) { continue; }

                    Double optStrike = 0.0;
                    // Scans the name's words from last to first, dropping one trailing suffix
                    // character, and stops at the first word that parses to a positive number; for
                    // words "X 120" the last word gives strike 120.
                    for (Int32 j = optDatafeedNameS.Length - 1; j >= 0; j--)
                    {
                        String strikeText = optDatafeedNameS[j];
                        if (strikeText.EndsWith(FIRST_STRIKE_SUFFIX) || strikeText.EndsWith(SECOND_STRIKE_SUFFIX))
                        {
                            strikeText = strikeText.Substring(0, strikeText.Length - 1);
                        }
                        if (!Double.TryParse(strikeText, NumberStyles.Any, CultureInfo.InvariantCulture, out optStrike)) { optStrike = 0.0; }
                        if (optStrike >= Double.Epsilon) { break; }
                    }
                    // Names with no positive numeric word are skipped, so a strike of zero never
                    // reaches the chain.
                    if (optStrike < Double.Epsilon) { continue; }

                    // The expiry text must match the exact resource format under the current
                    // culture; unparsable or already-past expiries (compared against UtcNow) are
                    // skipped.
                    if (!DateTime.TryParseExact(optDatafeedExpiruText, global::LannoVia.Resources.ErrCodes.DecodeString(268001166, 6, 6, 4), CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime optExpiryDate)) { continue; }
                    if (optExpiryDate < now) { continue; }
                    if (!expiryCache.TryGetValue(optExpiryDate.Date, out DateTime expiryDate))
                    {
                        // The expiry time is midnight of the expiry date plus timeToClose, so a
                        // timeToClose of 17:30 yields that date at 17:30.
                        SymbolManagerConnector.Connection.GetTradingHours(markets, optExpiryDate, out TimeSpan _, out TimeSpan timeToClose, out Boolean isOpen, true);
                        DateTime expirySave = optExpiryDate.Date;
                        expiryDate = expirySave.Add(timeToClose);
                        expiryCache.AddOrUpdate(optExpiryDate.Date, expiryDate, (key, val) => val);
                    }

                    // Series codes 1, 3 and 6 map to CALL and 2 and 7 to PUT; zero, unparsable or
                    // any other code skips the line.
                    if (!Int32.TryParse(optDatafeedCodeText, out Int32 code)) { code = 0; }
                    if (code == 0) { continue; }

                    OptionSeries optionSeries = OptionSeries.CALL;
                    Boolean isValidSeries = true;
                    switch (code)
                    {
                        case 1: case 3: case 6: optionSeries = OptionSeries.CALL;
                        break;
                        case 2: case 7: optionSeries = OptionSeries.PUT;
                        break;
                        default: isValidSeries = false;
                        break;
                    }
                    if (!isValidSeries) { continue; }

                    OptionChainElement opzione = new OptionChainElement();
                    opzione.Series = optionSeries;
                    opzione.Strike = optStrike;
                    opzione.Expiry = expiryDate;
                    // The option symbol carries the upper-cased feed symbol, the computed expiry
                    // time and the underlying's currency.
                    opzione.Symbol = new SymbolSelection
                    {
                        DataFeed = DataFeedName,
                        Expiry = expiryDate,
                        Symbol = optDatafeedSymbol.ToUpper(),
                        SecurityType = "OPT",
                        Currency = selection.Currency,
                        CurrencyID = selection.CurrencyID
                    };
                    // OptionsData was already checked for null at entry, so the contract
                    // parameters are copied from it here.
                    if (selection.OptionsData != null)
                    {
                        opzione.Symbol.PointValue = selection.OptionsData.PointValue;
                        opzione.Symbol.LotSize = selection.OptionsData.LotSize;
                        opzione.Symbol.TickID = selection.OptionsData.TickID;
                        opzione.Symbol.BrokerCostsID = selection.OptionsData.BrokerCostsID;
                    }

                    // The name is an optional prefix for calls, the strike in invariant format, a
                    // space and the expiry as year and month; a put with strike 25.5 gets "25.5 "
                    // followed by six year-month digits.
                    String optSymbolName = (opzione.Series == OptionSeries.CALL) ? "Error code" : "";
                    optSymbolName = optSymbolName + optStrike.ToString(CultureInfo.InvariantCulture) + " " + optExpiryDate.ToString("yyyyMM");
                    opzione.Symbol.Name = optSymbolName;
                    if (selection.OptionsMarketIDs != null)
                    {
                        // A new list is made so later changes to the selection's list do not reach
                        // the option symbol.
                        opzione.Symbol.MarketIDs = new List<Int32>(selection.OptionsMarketIDs);
                    }

                    // A symbol with the same identification replaces the earlier cached one.
                    m_createdSymbolsCache.AddOrUpdate(INT_GetSymbolIdentificationNoDatafeed(opzione.Symbol), opzione.Symbol, (key, val) => opzione.Symbol);

                    result.Add(opzione);
                }

                return 0;
            }
            // A specific month cannot be combined with a multi-month search.
            if (!String.IsNullOrWhiteSpace(expMonth)) { return -1; }

            // Builds IW_AdvSearchNumMonths + 1 month strings starting from the first day of the
            // current UTC month; a count of 2 gives the current month and the next two, so three
            // requests.
            List<String> expiriesToBeSearched = new List<String>();
            DateTime optionPeriod = DateTime.UtcNow;
            optionPeriod = new DateTime(optionPeriod.Year, optionPeriod.Month, 1, 0, 0, 0, 0);

            for (Int32 i = 0; i < selection.OptionsData.IW_AdvSearchNumMonths + 1; i++)
            {
                expiriesToBeSearched.Add(optionPeriod.ToString(global::LannoVia.Resources.ErrCodes.DecodeString(268001166, 6, 6, 4)));
                optionPeriod = optionPeriod.AddMonths(1);
            }

            // Parallel.ForEach returns only after every month has been processed; result.Add and
            // the symbol cache are therefore called from several threads at once.
            Parallel.ForEach(expiriesToBeSearched, AnalyzeMonthOptionChain);

            // Returns -1 when no month produced any option, including when every request failed.
            if (result.OptionsCount <= 0) {  return -1; }

            return 0;


            // Fetches and parses one month; every failure returns silently so the other months
            // still contribute.
            void AnalyzeMonthOptionChain(String month)
            {
                String rspString = String.Empty;
                

                String bufferString = String.Format(GET_OPTION_CHAIN_ADV_MASK, this.m_LoginControl.GetIP(), searchName, selection.OptionsData.IW_AdvSearchMarket, optionType, optionSubType, month);

                Guid socketID = Guid.NewGuid();
                Logger.DFIWBank.InfoFormat("{0} {1}", "GetOptionChainAdvanced()", $"GetOPtSg: {socketID} cmdRequest: {optionSubType} request: {bufferString}");


                // The wait argument is raised from 2.0 to 15.0 when optionSubType equals
                // THROTTLING_ERROR.
                if (beeNetwork.HTTPClient.Get(bufferString, out rspString, out Exception inner, (optionSubType == THROTTLING_ERROR) ? 15.0 : 2.0, 0.0, @"Reception for one month of the Option Chain list has ended - time out?", "Market data server for one month of the Option Chain list has reported an error: "))
                {
                    if (inner == null)
                    {
                       if (rspString.Contains(global::LannoVia.Resources.LannoVia.NoResultFound) == true) { return; }
                        

                        // Keeps only the text between PREFIX_OPT_MSG_IN and the last '\x07'; with
                        // a 4-character prefix and the last separator at index 40, Substring(4,
                        // 36) keeps characters 4 to 39.
                        if (rspString.Length < PREFIX_OPT_MSG_IN.Length) {  return; }
                        int offset = rspString.LastIndexOf('\x07');
                        if (offset < PREFIX_OPT_MSG_IN.Length) { return; }
                        rspString = rspString.Substring(PREFIX_OPT_MSG_IN.Length, offset - PREFIX_OPT_MSG_IN.Length);
                    }
                           
                    else
                    {
                        Logger.DFIWBank.Error("GetOptionsChain Advanced Search", inner);
                        return; 
                        
                    }
                }
                else { return; }

                // The expiry cache is local to each month's run, so parallel months never share
                // it.
                ConcurrentDictionary<DateTime, DateTime> expiryCache = new ConcurrentDictionary<DateTime, DateTime>();
                DateTime now = DateTime.UtcNow;
                String[] optRetLines = rspString.Split(Trading.Ui.OrderParametersControl.GetAppDataFolder(149, 169).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                for (Int32 i = 0; i < optRetLines.Length; i++)
                {
                    String optRetLine = optRetLines[i];
                    OptRetRecord optionRecord = new OptRetRecord();

                    String[] values = optRetLine.Split(DATA_SEPARATOR, StringSplitOptions.None);
                    // Column positions come from OptField, and lines shorter than TOTAL_FIELDS are
                    // skipped.
                    if (values.Length < (Int32)OptField.TOTAL_FIELDS) { continue; }
                    OptionSeries? optDatfeedSeries = null;
                    String optDatafeedSymbol = values[(Int32)OptField.OPTsymbol];
                    String optDatafeedName = values[(Int32)OptField.OPTmarketName];
                    String optDatafeedExpiruText = values[(Int32)OptField.OPTexpiryDate];
                    String[] optDatafeedNameS = optDatafeedName.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (optDatafeedNameS == null) { continue; }
                    if (optDatafeedNameS.Length < 1) { continue; }

                    Double optStrike = 0;
                    // Words containing Strike, Call or Put are ignored; each other word first
                    // tries the part before '.', then the whole word, so the last non-ignored word
                    // decides; "ABC 120.5 Call" gives 120, as "120" parses first.
                    foreach (String datafeedName in optDatafeedNameS)
                    {
                        if (datafeedName.IndexOf("Strike", StringComparison.InvariantCultureIgnoreCase) >= 0) { continue; }
                        if (datafeedName.IndexOf("Call", StringComparison.InvariantCultureIgnoreCase) >= 0) { continue; }
                        if (datafeedName.IndexOf("Put", StringComparison.InvariantCultureIgnoreCase) >= 0) { continue; }
                        Int32 dotIndex = datafeedName.IndexOf('.');
                        String dataFeedProcessed = (dotIndex >= 0) ? datafeedName.Substring(0, dotIndex) : datafeedName;
                        if (Double.TryParse(dataFeedProcessed, NumberStyles.Number, CultureInfo.InvariantCulture.NumberFormat, out optStrike)) { continue; }
                        if (Double.TryParse(datafeedName, NumberStyles.Number, CultureInfo.InvariantCulture.NumberFormat, out optStrike)) { continue; }
                        // A word that parses neither way resets the strike, so a trailing
                        // non-numeric word discards an earlier value.
                        optStrike = 0.0;
                    }
                    if (Math.Abs(optStrike) < Double.Epsilon) { continue; }
                    DateTime optExpiryDate = DateTime.MinValue;
                    // This path parses expiry text under the invariant culture, unlike the
                    // single-request path.
                    if (!DateTime.TryParseExact(optDatafeedExpiruText, global::LannoVia.Resources.ErrCodes.DecodeString(268001166, 6, 6, 4), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out optExpiryDate)) { continue; }
                    if (optExpiryDate < now) { continue; }
                    if (!expiryCache.TryGetValue(optExpiryDate.Date, out DateTime expiryDate))
                    {
                        List<Int32> markets;
                        // The market list is read under a lock on selection; there is no fallback
                        // to the underlying's markets, so an empty list skips the line.
                        lock (selection)
                            markets = selection.OptionsData.MarketIDs;
                        if (markets == null || markets.Count < 1) { continue; }
                        SymbolManagerConnector.Connection.GetTradingHours(markets, optExpiryDate, out TimeSpan _, out TimeSpan timeToClose, out Boolean isOpen, true);
                        DateTime expirySave = optExpiryDate.Date;
                        expiryDate = expirySave.Add(timeToClose);
                        expiryCache.AddOrUpdate(optExpiryDate.Date, expiryDate, (key, val) => expiryDate);
                    }
                    // The series comes from the name's second word: 1 to 3 and 6 to 7 are CALL, 4
                    // and 5 are PUT; anything else or a missing word leaves it null and the line
                    // is skipped.
                    if (optDatafeedNameS.Length > 1 && Int32.TryParse(optDatafeedNameS[1], out int code))
                    {
                        switch (code)
                        {
                            case  1: case  2: case 3: optDatfeedSeries = OptionSeries.CALL;
                            break;
                            case 4: case 5: optDatfeedSeries = OptionSeries.PUT;
                            break;
                            case 6: case 7: optDatfeedSeries = OptionSeries.CALL;
                            break;

                        }
                     }

                    if (optDatfeedSeries == null) { continue; }

                    optionRecord.optionKind = optDatfeedSeries.Value; 
                 

                    optionRecord.opzione = new OptionChainElement();
                    optionRecord.opzione.Series = optionRecord.optionKind;
                    optionRecord.opzione.Strike = optStrike;
                    optionRecord.opzione.Expiry = expiryDate;

                    // Here the name prefix depends on optionSubType equalling THROTTLING_ERROR,
                    // not on the series.
                    String optSymbolName = (optionSubType == THROTTLING_ERROR) ? "Error code" : "";
                    optSymbolName = optSymbolName + optStrike.ToString(CultureInfo.InvariantCulture) + " " + optExpiryDate.ToString("yyyyMM");

                    // Unlike the single-request path, the symbol's Expiry is the bare date at
                    // midnight and the feed symbol keeps its original case.
                    optionRecord.opzione.Symbol = new SymbolSelection
                    {
                        DataFeed = DataFeedName,
                        Expiry = optExpiryDate.Date,
                        Symbol = optDatafeedSymbol,
                        SecurityType = "OPT",
                        Currency = selection.Currency,
                        CurrencyID = selection.CurrencyID,
                        Name = optSymbolName,
                        MarketIDs = (selection.OptionsMarketIDs == null)? null: new List<Int32>(selection.OptionsMarketIDs)
                    };
                    if (selection.OptionsData != null)
                    {
                        optionRecord.opzione.Symbol.PointValue = selection.OptionsData.PointValue;
                        optionRecord.opzione.Symbol.LotSize = selection.OptionsData.LotSize;
                        optionRecord.opzione.Symbol.TickID = selection.OptionsData.TickID;
                        optionRecord.opzione.Symbol.BrokerCostsID = selection.OptionsData.BrokerCostsID;
                    }
                    else
                    {
                        // Without OptionsData the symbol gets a point value of 1.0 and a lot size
                        // of 1.
                        optionRecord.opzione.Symbol.PointValue = 1.0;
                        optionRecord.opzione.Symbol.LotSize = 1;
                    }
                   

                    // Months run in parallel, so when two store the same identification, whichever
                    // writes last stays in the cache.
                    m_createdSymbolsCache.AddOrUpdate(INT_GetSymbolIdentificationNoDatafeed(optionRecord.opzione.Symbol), optionRecord.opzione.Symbol, (key, val) => optionRecord.opzione.Symbol);

                    result.Add(optionRecord.opzione);

                    
                }//for (Int32 i = 0; i < optRetLines.Length; i++)
            }//void AnalyzeMonthOptionChain
        }
    }
}
