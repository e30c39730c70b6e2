/*
 * Sends a notification about an order fill to an HTTP endpoint as JSON. Run checks its inputs,
 * then on a background task waits ten seconds and copies symbol, option, fill and broker-cost data
 * from the order into this instance's public fields. It then caps the string lengths, serializes
 * the instance and posts it. The masked payload and the server reply or error go to the debug log,
 * and the user sees a success or failure task message.
 */
using calneVo;
using zalneBex;
using beeUI;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace DataFeed
{
    /// <summary>
    /// Each public field becomes a JSON property of the same name when serialized, so renaming a
    /// field changes the payload the server receives.
    /// </summary>
    internal sealed class MBOrderStatusNotification
    {
        /// <summary>
        /// Holds 67 when the symbol's Right is "C", 80 when it is "P", and 0 otherwise; a nonzero
        /// value makes Run copy the underlying fields into the Option* fields.
        /// </summary>
        public int CallPut;
        public double Strike;
        public int OrderStatus;
        public int FilledQuantity;
        public double FilledPrice;
        public double BrokerCosts;
        public string Username = string.Empty;
        public string Password = string.Empty;
        public string Account = string.Empty;
        public string Symbol = string.Empty;
        public string Name = string.Empty;
        public string Category = string.Empty;
        public string Expiry = string.Empty;
        /// <summary>
        /// These defaults of 1 stay until Run overwrites them; the Option* ones are set back to 1
        /// whenever the symbol has no recognized right.
        /// </summary>
        public double Multiplier = 1d;
        public double PointValue = 1d;
        public string Currency = string.Empty;
        public double MinTick = 1d;
        public string Exchange = string.Empty;
        public string PrimaryExchange = string.Empty;
        public string OptionSymbol = string.Empty;
        public string OptionName = string.Empty;
        public string OptionExpiry = string.Empty;
        public double OptionMultiplier = 1d;
        public double OptionPointValue = 1d;
        public string OptionCurrency = string.Empty;
        public double OptionMinTick = 1d;
        public string OptionExchange = string.Empty;
        public string OptionPrimaryExchange = string.Empty;
        public DateTime FilledDateTime = DateTime.MinValue;
        public string StrategyName = string.Empty;

        /// <summary>
        /// Returns at once when the order, its symbol or the URL is missing; everything else runs
        /// on a thread-pool task, so the caller sees neither exceptions nor the server result, only
        /// the dialog and the log entry.
        /// </summary>
        public void Run(SingleRealMarketOrder notify, string url, string username, string password)
        {
            if (notify == null || string.IsNullOrEmpty(url))
                return;

            if (notify.Symbol is null)
                return;

            Task.Run(new Action(() =>
            {
                // Blocks the pool thread for ten seconds before anything is read from notify, so
                // any value changed on notify in that window is what gets sent.
                Task.Delay(10000).Wait();

                IDataFeed DataFeed = AvailableDataFeeds.GetBySymbolSelection(notify.Symbol);
                if (DataFeed == null)
                    return;

                // Zero or negative costs count as missing and are computed from the absolute fill
                // quantity, price, point value and lot size, then written back to notify; with no
                // broker-costs entry for the symbol nothing is sent.
                if (notify.BrokerCosts < double.Epsilon)
                {
                    var bc = notify.Symbol.BrokerCostsID.GetBrokerCosts();
                    if (bc is null)
                        return;
                    notify.BrokerCosts = bc.Calculate(Math.Abs(notify.FilledQuantity), notify.FilledPrice, notify.Symbol.PointValue, notify.Symbol.LotSize);
                }
                var d = notify.FilledPrice;
                Username = username;
                Password = password;
                Account = DataFeed.GetAccountString(notify.Symbol.BrokerOrderParameters);
                Symbol = notify.Symbol.Symbol;
                Name = notify.Symbol.Name;
                Category = notify.Symbol.Category;
                Expiry = string.Empty;
                // Symbol.Expiry is used when its year is after 1970, and a strExpiry that parses
                // as yyyyMMdd overrides it; if neither gives a year after 1970, Expiry stays
                // empty.
                var expiry = DateTime.MinValue;
                if (notify.Symbol.Expiry.Year > 1970)
                    expiry = notify.Symbol.Expiry;
                if (!string.IsNullOrEmpty(notify.Symbol.strExpiry))
                {
                    if (!DateTime.TryParseExact(notify.Symbol.strExpiry, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime dt))
                        dt = DateTime.MinValue;
                    if (dt != DateTime.MinValue)
                        expiry = dt;
                }
                if (expiry.Year > 1970)
                    Expiry = expiry.ToString("yyyyMMdd");

                Multiplier = 1d;
                if (!string.IsNullOrEmpty(notify.Symbol.Multiplier))
                {
                    // TryParse writes 0 into Multiplier on failure, hence the reset: "100" gives
                    // 100, "abc" gives 1.
                    if (!double.TryParse(notify.Symbol.Multiplier, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out Multiplier))
                        Multiplier = 1d;
                }

                PointValue = notify.Symbol.PointValue;
                Currency = notify.Symbol.Currency;
                MinTick = DataFeed.GetMinTick(notify.Symbol, d);
                Exchange = notify.Symbol.Exchange;
                PrimaryExchange = notify.Symbol.PrimaryExchange;

                if (string.Equals(notify.Symbol.Right, "C"))
                    CallPut = 67;
                else if (string.Equals(notify.Symbol.Right, "P"))
                    CallPut = 80;
                else
                    CallPut = 0;

                Strike = notify.Symbol.Strike;

                if (CallPut != 0)
                {
                    OptionSymbol = Symbol;
                    OptionName = Name;
                    OptionExpiry = Expiry;
                    OptionMultiplier = Multiplier;
                    OptionPointValue = PointValue;
                    OptionCurrency = Currency;
                    OptionMinTick = MinTick;
                    OptionExchange = Exchange;
                    OptionPrimaryExchange = PrimaryExchange;
                }
                else
                {
                    OptionSymbol = string.Empty;
                    OptionName = string.Empty;
                    OptionExpiry = string.Empty;
                    OptionMultiplier = 1d;
                    OptionPointValue = 1d;
                    OptionCurrency = string.Empty;
                    OptionMinTick = 1d;
                    OptionExchange = string.Empty;
                    OptionPrimaryExchange = string.Empty;
                }

                OrderStatus = (int)notify.Status;
                FilledDateTime = notify.FilledDateTime;
                FilledPrice = notify.FilledPrice;
                // The sign comes from the requested side, not from notify's quantity: a fill of 5
                // or -5 becomes -5 for the four sell or short sides and 5 for any other side.
                FilledQuantity = (int)Math.Abs(notify.FilledQuantity);
                if (notify.RequestSide == Side.Sell ||
                    notify.RequestSide == Side.SellIntraday ||
                    notify.RequestSide == Side.SellOvernight ||
                    notify.RequestSide == Side.ShortOvernight)
                    FilledQuantity = -FilledQuantity;
                StrategyName = notify.StrategyName;
                BrokerCosts = notify.BrokerCosts;

                // A missing fill time is replaced by the current UTC time so the payload always
                // carries a timestamp.
                if (FilledDateTime == DateTime.MinValue)
                    FilledDateTime = SmDateTime.UtcNow;

                // reachedServer becomes true only after the response body is read; any exception
                // from serialization, connecting, or a non-success status, which makes GetResponse
                // throw a WebException, leaves it false and puts the error text in response.
                bool reachedServer = false;
                string response = string.Empty;
                string json = string.Empty;
                try
                {
                    TruncateStrings();
                    json = ToJSON();
                    var request = (HttpWebRequest)WebRequest.Create(url);
                    request.Method = "POST";
                    request.ContentType = "application/json";
                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        streamWriter.Write(json);
                        streamWriter.Flush();
                    }
                    using (var httpResponse = (HttpWebResponse)request.GetResponse())
                    {
                        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            response = streamReader.ReadToEnd();
                        }
                    }
                    reachedServer = true;
                }
                catch (Exception ex)
                {
                    response = $"Error.{Environment.NewLine}" + ex.ExtendedMessage();
                }
                finally
                {
                    // Runs on success and failure alike; when the failure came before
                    // serialization, json is still empty and MaskPassword returns it unchanged.
                    Logger.Main.Debug(string.Format("N: {0}, R: {1}", MaskPassword(json), response));
                }

                // The failure message inserts the error text from response into the localized
                // format string.
                if (reachedServer)
                    beeDialogs.ShowTaskMessage(global::DataFeed.Resources.DataFeed.LocalizedText028(), global::DataFeed.Resources.DataFeed.LocalizedText027(), false, null);
                else
                    beeDialogs.ShowTaskMessage(global::DataFeed.Resources.DataFeed.LocalizedText028(),
                        string.Format(global::DataFeed.Resources.DataFeed.LocalizedText026(), response), true, null);
            }));
        }

        /// <summary>
        /// Parses the payload, replaces its Password property with "***" and returns it as compact
        /// JSON, so the logged text shows the mask while the username and all other values appear
        /// as sent.
        /// </summary>
        private static string MaskPassword(string json)
        {
            if (string.IsNullOrEmpty(json))
                return json;
            var obj = Newtonsoft.Json.Linq.JObject.Parse(json);
            obj["Password"] = "***";
            return obj.ToString(Formatting.None);
        }

        /// <summary>
        /// Passes each string field through Truncate with a per-field limit of 50, 128 or 16;
        /// Username, Password and Expiry are left as they are.
        /// </summary>
        private void TruncateStrings()
        {
            Account = Account.Truncate(50);
            Symbol = Symbol.Truncate(50);
            Name = Name.Truncate(128);
            Category = Category.Truncate(50);
            Currency = Currency.Truncate(16);
            Exchange = Exchange.Truncate(50);
            PrimaryExchange = PrimaryExchange.Truncate(50);
            OptionSymbol = OptionSymbol.Truncate(50);
            OptionName = OptionName.Truncate(128);
            OptionCurrency = OptionCurrency.Truncate(16);
            OptionExchange = OptionExchange.Truncate(50);
            OptionPrimaryExchange = OptionPrimaryExchange.Truncate(50);
            StrategyName = StrategyName.Truncate(128);
        }
        /// <summary>
        /// Serializes every public field of this instance, Username and Password included, which is
        /// why MaskPassword is applied before logging.
        /// </summary>
        private string ToJSON()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
