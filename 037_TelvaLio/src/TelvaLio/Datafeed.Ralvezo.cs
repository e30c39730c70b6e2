/*
 * Loads chart history for one symbol from a REST endpoint and turns it into bars. GetHistory
 * checks the selection and trading account, maps the chart periodicity to a period name, picks a
 * start date and time zone, then sends a GET request and parses the JSON quotes. It sorts and
 * normalizes the bars, compresses them and trims them to the requested count. GetHistoryAsync and
 * GetImpliedVolatilityHistory each pass their work to a request object run on the thread pool and
 * return an id at once. ResolvePeriodName reads the shared PeriodNames map.
 */
using calneVo;
using beeHistoricalData;
using zalneBex;
using beeSettings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using Bar = DataFeed.Bar;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;
using SymbolManagerConnector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TelvaLio
{
    public partial class BririRio : IDataFeed
    {
        /// <summary>
        /// Returns null and sets Error when a check fails or no bar can be built. On success Error
        /// stays empty. HistoryContextID is not read in this method.
        /// </summary>
        public List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID)
        {
            Error = string.Empty;
            if (Selection == null || Selection.SymbolSelection == null || string.IsNullOrEmpty(Selection.SymbolSelection.LocalSymbol))
            {
                Error = "Invalid symbol.";
                Logger.DFRalvezo.Error(Error);
                return null;
            }

            if (OrderParameters == null || OrderParameters.Count < 1)
            {
                Error = "No trading account is available.";
                Logger.DFRalvezo.Error(Error);
                return null;
            }

            // The account is whichever key OrderParameters yields first, so with several accounts
            // the choice follows that collection's enumeration order.
            string AccountKey = OrderParameters.Keys.FirstOrDefault();
            if (string.IsNullOrEmpty(AccountKey))
            {
                Error = "No trading account is selected.";
                Logger.DFRalvezo.Error(Error);
                return null;
            }

            string PeriodName = ResolvePeriodName(Selection);
            if (string.IsNullOrEmpty(PeriodName))
            {
                Error = "The selected interval is not supported.";
                Logger.DFRalvezo.Error(Error);
                return null;
            }

            // The start date depends only on the period name, not on BarsCount, so the request may
            // return more bars than the chart asked for.
            string FromDate = FormatStatementDate(PeriodName);
            if (string.IsNullOrEmpty(FromDate))
            {
                Error = "Could not determine the start date.";
                Logger.DFRalvezo.Error(Error);
                return null;
            }

            // The time zone is chosen in this order: the symbol's own zone, then the zone of its
            // first market, then "UTC".
            string Timezone = string.Empty;
            if (!string.IsNullOrEmpty(Selection.SymbolSelection.Timezone))
            {
                Timezone = Selection.SymbolSelection.Timezone;
            }
            else if (Selection.SymbolSelection.MarketIDs != null && Selection.SymbolSelection.MarketIDs.Count > 0)
            {
                int MarketId = Selection.SymbolSelection.MarketIDs[0];
                MarketDescription MarketDescription;
                if (!SymbolManagerConnector.Connection.markets.TryGetValue(MarketId, out MarketDescription))
                    MarketDescription = null;
                if (MarketDescription != null)
                    Timezone = MarketDescription.TimeZone;
            }
            if (string.IsNullOrEmpty(Timezone))
                Timezone = "UTC";

            // Ids are compared with an exact, case-sensitive match. An id that no system zone has,
            // such as a misspelled one, silently falls back to the machine's local zone.
            TimeZoneInfo ZoneInfo = null;
            foreach (TimeZoneInfo Zone in TimeZoneInfo.GetSystemTimeZones())
            {
                if (string.Equals(Zone.Id, Timezone))
                {
                    ZoneInfo = Zone;
                    break;
                }
            }
            if (ZoneInfo == null)
                ZoneInfo = TimeZoneInfo.Local;

            string Url = string.Format("{0}/{1}/{2}/{3}/{4}", new object[] { "https://api.broker.example", Selection.SymbolSelection.LocalSymbol, AccountKey, FromDate, PeriodName });
            // The shared headers are copied so the request works on its own dictionary.
            Dictionary<string, string> Headers = null;
            if (requestHeaders != null)
                Headers = new Dictionary<string, string>(requestHeaders);
            string Response = ExecuteRequest(Url, Headers, HttpVerb.Get, null, "application/json", HttpStatusCode.OK);

            // An empty response means the request failed. The message falls back from
            // endUserMessage to developerMessage, then to the error id and code, then to a
            // resource text.
            if (string.IsNullOrEmpty(Response))
            {
                if (LastError != null)
                {
                    Error = LastError.endUserMessage;
                    if (string.IsNullOrEmpty(Error))
                        Error = LastError.developerMessage;
                    if (string.IsNullOrEmpty(Error))
                        Error = string.Format("Error {0} ({1})", LastError.errorId, LastError.errorCode);
                }
                if (string.IsNullOrEmpty(Error))
                    Error = Resources.DialogHelpers.GetResourceText37();
                Logger.DFRalvezo.Error(Error);
                return null;
            }

            try
            {
                HistoricalQuotesResponseMode ParsedResponse = null;
                try
                {
                    // A deserialization exception is logged and then handled the same way as a
                    // response with no quotes collection.
                    ParsedResponse = JsonConvert.DeserializeObject<HistoricalQuotesResponseMode>(Response);
                }
                catch (Exception ex)
                {
                    ParsedResponse = null;
                    Logger.DFRalvezo.Error(ex);
                }

                if (ParsedResponse == null || ParsedResponse.historicalQuotesCollection == null || ParsedResponse.historicalQuotesCollection.historicalQuotes == null)
                {
                    Error = "Failed to parse response into HistoricalQuotesResponseMode";
                    Logger.DFRalvezo.Error(Error);
                    return null;
                }

                List<Bar> Bars = new List<Bar>();
                HistoricalQuoteModel[] HistoricalQuotes = ParsedResponse.historicalQuotesCollection.historicalQuotes;
                // A quote is skipped if it is null, if its dateTime does not parse, or if any of
                // first, high, low, last or cumVol is missing. Each bar maps first to open and
                // last to close.
                for (int i = 0; i < HistoricalQuotes.Length; i++)
                {
                    HistoricalQuoteModel quote = HistoricalQuotes[i];
                    if (quote == null)
                        continue;
                    DateTime datetime;
                    if (!DateTime.TryParse(quote.dateTime, out datetime))
                        continue;
                    if (!quote.first.HasValue || !quote.high.HasValue || !quote.low.HasValue || !quote.last.HasValue || !quote.cumVol.HasValue)
                        continue;
                    Bar bar = new Bar(datetime, quote.first.Value, quote.high.Value, quote.low.Value, quote.last.Value, (double)quote.cumVol.Value, 1L);
                    Bars.Add(bar);
                }

                if (Bars.Count < 1)
                {
                    Error = "No results were retrieved.";
                    Logger.DFRalvezo.Error(Error);
                    return null;
                }

                // Bars are sorted before their dates are normalized and compressed, because both
                // steps run over the list in order.
                Bars.Sort();
                NormalizeBarDates(Bars, PeriodName, ZoneInfo);

                // A periodicity of 0 leaves the bars as they came.
                int Periodicity = Selection.GetPeriodicity();
                if (Periodicity != 0)
                    Bars = Bar.CompressBars(Bars, Periodicity);

                // Reversing the sorted list puts its tail first, so Take keeps the last BarsCount
                // bars. For example, 500 bars with BarsCount 300 keep sorted bars 200 to 499.
                if (Bars.Count > Selection.BarsCount)
                {
                    Bars.Reverse();
                    Bars = Bars.Take(Selection.BarsCount).ToList();
                }

                // Sorts again to undo the reversal above.
                Bars.Sort();
                return Bars;
            }
            catch (Exception ex)
            {
                // Errors thrown after the response arrives return null with Error still empty.
                Logger.DFRalvezo.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// The returned id is a new CallbackId. HistoryContextID is stored on the request as
        /// RequestId.
        /// </summary>
        public Guid GetHistoryAsync(ChartSelection Selection, Guid HistoryContextID, OnGetHistoryAsyncCompletedDelegate onCompleted)
        {
            HistoryRequest request = new HistoryRequest();
            request.Owner = this;
            request.Chart = Selection;
            request.RequestId = HistoryContextID;
            request.Callback = onCompleted;
            request.CallbackId = Guid.NewGuid();
            // The work runs on the thread pool, so onCompleted is called from a background thread.
            Task.Run(new Action(request.RunGetHistory));
            return request.CallbackId;
        }

        public void StopHistory(Guid id)
        {
        }

        public CtlHistoryParameters GetHistoryParametersControl()
        {
            return null;
        }

        public string GetHistoricalDataFilteredWarningMessage()
        {
            return string.Empty;
        }

        public Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol, OnGetImpliedVolatilityHistoryDelegate onComplete)
        {
            // The id is created here and returned before the background call to
            // NotifyImpliedVolatility runs.
            ImpliedVolatilityRequest request = new ImpliedVolatilityRequest() { ImpliedVolatilityCallback = onComplete, Owner = this, RequestId = Guid.NewGuid() };
            Task.Run(new Action(request.NotifyImpliedVolatility));
            return request.RequestId;
        }

        /// <summary>
        /// Returns an empty string for a null selection or an unlisted periodicity, and GetHistory
        /// reports that as an unsupported interval.
        /// </summary>
        private static string ResolvePeriodName(ChartSelection Selection)
        {
            if (Selection == null)
                return string.Empty;

            switch (Selection.Periodicity)
            {
                case Periodicity.Minute:
                    // Keeps the last PeriodNames key, in enumeration order, that divides Interval
                    // evenly. For example, with keys 1, 5 and 15 in that order and Interval 30,
                    // all three divide 30, so 15 is chosen. An Interval of 0 is divisible by every
                    // key.
                    int IntervalKey = 1;
                    foreach (KeyValuePair<int, string> Period in PeriodNames)
                    {
                        if (Selection.Interval % Period.Key == 0)
                            IntervalKey = Period.Key;
                    }
                    string Name;
                    // If no key divides Interval and 1 is not a key, the default of 1 finds
                    // nothing, so "OneMinute" is returned.
                    if (!PeriodNames.TryGetValue(IntervalKey, out Name))
                        Name = "OneMinute";
                    return Name;
                case Periodicity.Daily:
                    return "OneDay";
                case Periodicity.Weekly:
                    return "OneWeek";
                case Periodicity.Monthly:
                    return "OneMonth";
                case Periodicity.Yearly:
                    return "OneYear";
                default:
                    return string.Empty;
            }
        }
    }
}
